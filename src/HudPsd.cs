/// <summary>
/// Loads a fixed set of HUD textures once and draws them, or invisible box areas, at hard-coded
/// rectangles through Unity's immediate-mode GUI. Each element has a group of static position and
/// size fields, a Rect built from them, and a draw method that tints, paints and then restores
/// GUI.color. Some elements also have a button method that paints the element on Repaint and, on a
/// left mouse press inside its offset Rect, consumes the event and returns true. init must run
/// before any draw, or the texture fields are still null. All draw and button calls belong inside
/// an OnGUI pass.
/// </summary>
public class HudPsd
{
	/// <summary>
	/// textures.
	/// </summary>
	public static UnityEngine.Texture
		titleOverlay,
		titleOverlaySmall,
		aimOverlay,
		aimTextSlot,
		scoreBackground,
		restartLevel,
		DEBUGLevelName,
		deathOverlay,
		deathSplatter,
		winLayer,
		tooSlowLayer,
		portalOverlay,
		tooSlowOverlay,
		proximityRight,
		proximityLeft,
		run,
		messageBackgroundHighlight,
		messageBackground,
		clitty,
		infoNormal,
		infoUber,
		button2of2,
		button1of2,
		button3of3,
		button2of3,
		button1of3,
		watchReplay,
		timerBackground;

	/// <summary>
	/// init method, inits all textures.
	/// </summary>
	static bool inited = false;
	/// <summary>
	/// Fills every static texture field from the Resources folders under the "HudPsd/" prefix;
	/// Resources.Load returns null for a path it cannot find, so a missing asset leaves its field
	/// null rather than throwing.
	/// </summary>
	public static void init()
	{
		// Repeated calls return here, so textures are loaded at most once per run, and later calls
		// cannot replace a texture that was changed by hand.
		if (inited) return;
		// The flag is raised before the loads, so a failure partway through still leaves it set
		// and a later call will not retry the remaining fields.
		inited = true;
		// Each path is relative to a Resources folder, and the loaded asset is cast to Texture, so
		// a file under that name that is not a texture also yields null.
		titleOverlay = UnityEngine.Resources.Load<UnityEngine.Texture>("HudPsd/titleOverlay");
		titleOverlaySmall = UnityEngine.Resources.Load<UnityEngine.Texture>("HudPsd/titleOverlaySmall");
		aimOverlay = UnityEngine.Resources.Load<UnityEngine.Texture>("HudPsd/aimOverlay");
		aimTextSlot = UnityEngine.Resources.Load<UnityEngine.Texture>("HudPsd/aimTextSlot");
		scoreBackground = UnityEngine.Resources.Load<UnityEngine.Texture>("HudPsd/scoreBackground");
		restartLevel = UnityEngine.Resources.Load<UnityEngine.Texture>("HudPsd/restartLevel");
		DEBUGLevelName = UnityEngine.Resources.Load<UnityEngine.Texture>("HudPsd/DEBUGLevelName");
		deathOverlay = UnityEngine.Resources.Load<UnityEngine.Texture>("HudPsd/deathOverlay");
		deathSplatter = UnityEngine.Resources.Load<UnityEngine.Texture>("HudPsd/deathSplatter");
		winLayer = UnityEngine.Resources.Load<UnityEngine.Texture>("HudPsd/winLayer");
		tooSlowLayer = UnityEngine.Resources.Load<UnityEngine.Texture>("HudPsd/tooSlowLayer");
		portalOverlay = UnityEngine.Resources.Load<UnityEngine.Texture>("HudPsd/portalOverlay");
		tooSlowOverlay = UnityEngine.Resources.Load<UnityEngine.Texture>("HudPsd/tooSlowOverlay");
		proximityRight = UnityEngine.Resources.Load<UnityEngine.Texture>("HudPsd/proximityRight");
		proximityLeft = UnityEngine.Resources.Load<UnityEngine.Texture>("HudPsd/proximityLeft");
		run = UnityEngine.Resources.Load<UnityEngine.Texture>("HudPsd/run");
		messageBackgroundHighlight = UnityEngine.Resources.Load<UnityEngine.Texture>("HudPsd/messageBackgroundHighlight");
		messageBackground = UnityEngine.Resources.Load<UnityEngine.Texture>("HudPsd/messageBackground");
		clitty = UnityEngine.Resources.Load<UnityEngine.Texture>("HudPsd/clitty");
		infoNormal = UnityEngine.Resources.Load<UnityEngine.Texture>("HudPsd/infoNormal");
		infoUber = UnityEngine.Resources.Load<UnityEngine.Texture>("HudPsd/infoUber");
		button2of2 = UnityEngine.Resources.Load<UnityEngine.Texture>("HudPsd/button2of2");
		button1of2 = UnityEngine.Resources.Load<UnityEngine.Texture>("HudPsd/button2of2");
		button3of3 = UnityEngine.Resources.Load<UnityEngine.Texture>("HudPsd/button2of2");
		button2of3 = UnityEngine.Resources.Load<UnityEngine.Texture>("HudPsd/button2of2");
		button1of3 = UnityEngine.Resources.Load<UnityEngine.Texture>("HudPsd/button2of2");
		watchReplay = UnityEngine.Resources.Load<UnityEngine.Texture>("HudPsd/watchReplay");
		timerBackground = UnityEngine.Resources.Load<UnityEngine.Texture>("HudPsd/timerBackground");
	}

	/// <summary>
	/// titleOverlay vars.
	/// </summary>
	public static float titleOverlay_x = 549f;
	public static float titleOverlay_y = 193f;
	public static float titleOverlay_width = 818f;
	public static float titleOverlay_height = 130f;
	public static string titleOverlay_value = string.Empty;
	/// <summary>
	/// C# runs static field initializers in textual order, so this Rect sees the four values above;
	/// it is built only once, though, so later changes to titleOverlay_x and the others reach
	/// draw_titleOverlay, which reads the fields, but not code that reads this Rect.
	/// </summary>
	public static UnityEngine.Rect titleOverlay_rect = new UnityEngine.Rect(titleOverlay_x, titleOverlay_y, titleOverlay_width, titleOverlay_height);

	/// <summary>
	/// titleOverlaySmall vars.
	/// </summary>
	public static float titleOverlaySmall_x = 14f;
	public static float titleOverlaySmall_y = 20f;
	public static float titleOverlaySmall_width = 436f;
	public static float titleOverlaySmall_height = 88f;
	public static string titleOverlaySmall_value = string.Empty;
	/// <summary>
	/// titleOverlaySmall covers x 14 to 450 and y 20 to 108, in the top-left area, while
	/// titleOverlay starts at y 193 near the middle.
	/// </summary>
	public static UnityEngine.Rect titleOverlaySmall_rect = new UnityEngine.Rect(titleOverlaySmall_x, titleOverlaySmall_y, titleOverlaySmall_width, titleOverlaySmall_height);

	/// <summary>
	/// aimOverlay vars.
	/// </summary>
	public static float aimOverlay_x = 441f;
	public static float aimOverlay_y = 822f;
	public static float aimOverlay_width = 1037f;
	public static float aimOverlay_height = 331f;
	public static string aimOverlay_value = string.Empty;
	/// <summary>
	/// aimOverlay spans x 441 to 1478 and y 822 to 1153, and aimTextSlot below lies wholly inside
	/// it, so drawing the overlay first and the slot second stacks the slot on top.
	/// </summary>
	public static UnityEngine.Rect aimOverlay_rect = new UnityEngine.Rect(aimOverlay_x, aimOverlay_y, aimOverlay_width, aimOverlay_height);

	/// <summary>
	/// aimTextSlot vars.
	/// </summary>
	public static float aimTextSlot_x = 491f;
	public static float aimTextSlot_y = 913f;
	public static float aimTextSlot_width = 934f;
	public static float aimTextSlot_height = 98f;
	public static string aimTextSlot_value = string.Empty;
	/// <summary>
	/// The slot spans x 491 to 1425 and y 913 to 1011, within the aimOverlay bounds of 441 to 1478
	/// and 822 to 1153.
	/// </summary>
	public static UnityEngine.Rect aimTextSlot_rect = new UnityEngine.Rect(aimTextSlot_x, aimTextSlot_y, aimTextSlot_width, aimTextSlot_height);

	/// <summary>
	/// timerText_area vars.
	/// </summary>
	public static float timerText_area_x = 51f;
	public static float timerText_area_y = 966f;
	public static float timerText_area_width = 149f;
	public static float timerText_area_height = 72f;
	public static string timerText_area_value = string.Empty;
	/// <summary>
	/// This area spans x 51 to 200 and y 966 to 1038, which falls inside timerBackground's x 0 to
	/// 308 and y 914 to 1089; there is no texture for it, and draw_timerText_area paints a plain
	/// GUI box.
	/// </summary>
	public static UnityEngine.Rect timerText_area_rect = new UnityEngine.Rect(timerText_area_x, timerText_area_y, timerText_area_width, timerText_area_height);

	/// <summary>
	/// scoreBackground vars.
	/// </summary>
	public static float scoreBackground_x = 1428f;
	public static float scoreBackground_y = 203f;
	public static float scoreBackground_width = 489f;
	public static float scoreBackground_height = 752f;
	public static string scoreBackground_value = string.Empty;
	public static UnityEngine.Rect scoreBackground_rect = new UnityEngine.Rect(scoreBackground_x, scoreBackground_y, scoreBackground_width, scoreBackground_height);

	/// <summary>
	/// scores_area vars.
	/// </summary>
	public static float scores_area_x = 1406f;
	public static float scores_area_y = 178f;
	public static float scores_area_width = 514f;
	public static float scores_area_height = 800f;
	public static string scores_area_value = string.Empty;
	/// <summary>
	/// scores_area spans x 1406 to 1920 and y 178 to 978 and so encloses scoreBackground, which
	/// spans x 1428 to 1917 and y 203 to 955; it is painted as a GUI box, not a texture.
	/// </summary>
	public static UnityEngine.Rect scores_area_rect = new UnityEngine.Rect(scores_area_x, scores_area_y, scores_area_width, scores_area_height);

	/// <summary>
	/// restartLevel vars.
	/// </summary>
	public static float restartLevel_x = 78f;
	public static float restartLevel_y = 43f;
	public static float restartLevel_width = 197f;
	public static float restartLevel_height = 50f;
	public static string restartLevel_value = string.Empty;
	public static UnityEngine.Rect restartLevel_rect = new UnityEngine.Rect(restartLevel_x, restartLevel_y, restartLevel_width, restartLevel_height);

	/// <summary>
	/// DEBUGLevelName vars.
	/// </summary>
	public static float DEBUGLevelName_x = 0f;
	public static float DEBUGLevelName_y = 0f;
	public static float DEBUGLevelName_width = 318f;
	public static float DEBUGLevelName_height = 50f;
	public static string DEBUGLevelName_value = string.Empty;
	/// <summary>
	/// DEBUGLevelName sits at the origin, so with no offset it overlaps the top-left corner where
	/// restartLevel starts at 78, 43.
	/// </summary>
	public static UnityEngine.Rect DEBUGLevelName_rect = new UnityEngine.Rect(DEBUGLevelName_x, DEBUGLevelName_y, DEBUGLevelName_width, DEBUGLevelName_height);

	/// <summary>
	/// deathOverlay vars.
	/// </summary>
	public static float deathOverlay_x = 0f;
	public static float deathOverlay_y = 0f;
	public static float deathOverlay_width = 1920f;
	public static float deathOverlay_height = 1080f;
	public static string deathOverlay_value = string.Empty;
	/// <summary>
	/// The full-size layers from deathOverlay through tooSlowOverlay all start at 0, 0 and measure
	/// 1920 by 1080, so an offset moves the whole layer and leaves an uncovered strip of the same
	/// width on the opposite side.
	/// </summary>
	public static UnityEngine.Rect deathOverlay_rect = new UnityEngine.Rect(deathOverlay_x, deathOverlay_y, deathOverlay_width, deathOverlay_height);

	/// <summary>
	/// deathSplatter vars.
	/// </summary>
	public static float deathSplatter_x = 0f;
	public static float deathSplatter_y = 0f;
	public static float deathSplatter_width = 1920f;
	public static float deathSplatter_height = 1080f;
	public static string deathSplatter_value = string.Empty;
	public static UnityEngine.Rect deathSplatter_rect = new UnityEngine.Rect(deathSplatter_x, deathSplatter_y, deathSplatter_width, deathSplatter_height);

	/// <summary>
	/// winLayer vars.
	/// </summary>
	public static float winLayer_x = 0f;
	public static float winLayer_y = 0f;
	public static float winLayer_width = 1920f;
	public static float winLayer_height = 1080f;
	public static string winLayer_value = string.Empty;
	public static UnityEngine.Rect winLayer_rect = new UnityEngine.Rect(winLayer_x, winLayer_y, winLayer_width, winLayer_height);

	/// <summary>
	/// tooSlowLayer vars.
	/// </summary>
	public static float tooSlowLayer_x = 0f;
	public static float tooSlowLayer_y = 0f;
	public static float tooSlowLayer_width = 1920f;
	public static float tooSlowLayer_height = 1080f;
	public static string tooSlowLayer_value = string.Empty;
	public static UnityEngine.Rect tooSlowLayer_rect = new UnityEngine.Rect(tooSlowLayer_x, tooSlowLayer_y, tooSlowLayer_width, tooSlowLayer_height);

	/// <summary>
	/// portalOverlay vars.
	/// </summary>
	public static float portalOverlay_x = 0f;
	public static float portalOverlay_y = 0f;
	public static float portalOverlay_width = 1920f;
	public static float portalOverlay_height = 1080f;
	public static string portalOverlay_value = string.Empty;
	public static UnityEngine.Rect portalOverlay_rect = new UnityEngine.Rect(portalOverlay_x, portalOverlay_y, portalOverlay_width, portalOverlay_height);

	/// <summary>
	/// tooSlowOverlay vars.
	/// </summary>
	public static float tooSlowOverlay_x = 0f;
	public static float tooSlowOverlay_y = 0f;
	public static float tooSlowOverlay_width = 1920f;
	public static float tooSlowOverlay_height = 1080f;
	public static string tooSlowOverlay_value = string.Empty;
	public static UnityEngine.Rect tooSlowOverlay_rect = new UnityEngine.Rect(tooSlowOverlay_x, tooSlowOverlay_y, tooSlowOverlay_width, tooSlowOverlay_height);

	/// <summary>
	/// proximityRight vars.
	/// </summary>
	public static float proximityRight_x = 984f;
	public static float proximityRight_y = 526f;
	public static float proximityRight_width = 8f;
	public static float proximityRight_height = 27f;
	public static string proximityRight_value = string.Empty;
	/// <summary>
	/// The right marker's centre is 984 + 8 / 2 = 988 and the left marker's centre is 928 + 8 / 2 =
	/// 932, so the pair sits symmetrically about x 960.
	/// </summary>
	public static UnityEngine.Rect proximityRight_rect = new UnityEngine.Rect(proximityRight_x, proximityRight_y, proximityRight_width, proximityRight_height);

	/// <summary>
	/// proximityLeft vars.
	/// </summary>
	public static float proximityLeft_x = 928f;
	public static float proximityLeft_y = 527f;
	public static float proximityLeft_width = 8f;
	public static float proximityLeft_height = 26f;
	public static string proximityLeft_value = string.Empty;
	/// <summary>
	/// The left marker is one unit lower and one unit shorter than the right, at y 527 to 553
	/// against 526 to 553, so both end on the same bottom edge.
	/// </summary>
	public static UnityEngine.Rect proximityLeft_rect = new UnityEngine.Rect(proximityLeft_x, proximityLeft_y, proximityLeft_width, proximityLeft_height);

	/// <summary>
	/// run vars.
	/// </summary>
	public static float run_x = 21f;
	public static float run_y = 351f;
	public static float run_width = 1853f;
	public static float run_height = 461f;
	public static string run_value = string.Empty;
	/// <summary>
	/// run_rect is the hit area that button_run tests against after adding its offset.
	/// </summary>
	public static UnityEngine.Rect run_rect = new UnityEngine.Rect(run_x, run_y, run_width, run_height);

	/// <summary>
	/// messageBackgroundHighlight vars.
	/// </summary>
	public static float messageBackgroundHighlight_x = 400f;
	public static float messageBackgroundHighlight_y = 201f;
	public static float messageBackgroundHighlight_width = 1119f;
	public static float messageBackgroundHighlight_height = 70f;
	public static string messageBackgroundHighlight_value = string.Empty;
	/// <summary>
	/// The highlight and the plain message background share the same rectangle, so either can be
	/// painted in place of the other without moving anything.
	/// </summary>
	public static UnityEngine.Rect messageBackgroundHighlight_rect = new UnityEngine.Rect(messageBackgroundHighlight_x, messageBackgroundHighlight_y, messageBackgroundHighlight_width, messageBackgroundHighlight_height);

	/// <summary>
	/// messageBackground vars.
	/// </summary>
	public static float messageBackground_x = 400f;
	public static float messageBackground_y = 201f;
	public static float messageBackground_width = 1119f;
	public static float messageBackground_height = 70f;
	public static string messageBackground_value = string.Empty;
	public static UnityEngine.Rect messageBackground_rect = new UnityEngine.Rect(messageBackground_x, messageBackground_y, messageBackground_width, messageBackground_height);

	/// <summary>
	/// clitty vars.
	/// </summary>
	public static float clitty_x = 1394f;
	public static float clitty_y = 128f;
	public static float clitty_width = 184f;
	public static float clitty_height = 207f;
	public static string clitty_value = string.Empty;
	/// <summary>
	/// clitty and clittyOrigin_area have the same size and y, and clitty sits 1394 - 1222 = 172
	/// units to the right, so an offset of 172 on x lines the origin area up with clitty's default
	/// spot.
	/// </summary>
	public static UnityEngine.Rect clitty_rect = new UnityEngine.Rect(clitty_x, clitty_y, clitty_width, clitty_height);

	/// <summary>
	/// clittyOrigin_area vars.
	/// </summary>
	public static float clittyOrigin_area_x = 1222f;
	public static float clittyOrigin_area_y = 128f;
	public static float clittyOrigin_area_width = 184f;
	public static float clittyOrigin_area_height = 207f;
	public static string clittyOrigin_area_value = string.Empty;
	/// <summary>
	/// The origin area has no texture; draw_clittyOrigin_area paints a GUI box, and
	/// button_clittyOrigin_area hit-tests this Rect without painting.
	/// </summary>
	public static UnityEngine.Rect clittyOrigin_area_rect = new UnityEngine.Rect(clittyOrigin_area_x, clittyOrigin_area_y, clittyOrigin_area_width, clittyOrigin_area_height);

	/// <summary>
	/// infoNormal vars.
	/// </summary>
	public static float infoNormal_x = 56f;
	public static float infoNormal_y = 73f;
	public static float infoNormal_width = 189f;
	public static float infoNormal_height = 87f;
	public static string infoNormal_value = string.Empty;
	public static UnityEngine.Rect infoNormal_rect = new UnityEngine.Rect(infoNormal_x, infoNormal_y, infoNormal_width, infoNormal_height);

	/// <summary>
	/// infoUber vars.
	/// </summary>
	public static float infoUber_x = 56f;
	public static float infoUber_y = 15f;
	public static float infoUber_width = 189f;
	public static float infoUber_height = 87f;
	public static string infoUber_value = string.Empty;
	/// <summary>
	/// infoUber spans y 15 to 102 and infoNormal spans y 73 to 160 at the same x, so the two
	/// overlap by 29 units vertically when both are drawn.
	/// </summary>
	public static UnityEngine.Rect infoUber_rect = new UnityEngine.Rect(infoUber_x, infoUber_y, infoUber_width, infoUber_height);

	/// <summary>
	/// button2of2 vars.
	/// </summary>
	public static float button2of2_x = 993f;
	public static float button2of2_y = 915f;
	public static float button2of2_width = 284f;
	public static float button2of2_height = 141f;
	public static string button2of2_value = string.Empty;
	/// <summary>
	/// The second of two buttons starts at 993, and the first ends at 641 + 284 = 925, leaving a
	/// 68-unit gap between them.
	/// </summary>
	public static UnityEngine.Rect button2of2_rect = new UnityEngine.Rect(button2of2_x, button2of2_y, button2of2_width, button2of2_height);

	/// <summary>
	/// button1of2 vars.
	/// </summary>
	public static float button1of2_x = 641f;
	public static float button1of2_y = 915f;
	public static float button1of2_width = 284f;
	public static float button1of2_height = 141f;
	public static string button1of2_value = string.Empty;
	public static UnityEngine.Rect button1of2_rect = new UnityEngine.Rect(button1of2_x, button1of2_y, button1of2_width, button1of2_height);

	/// <summary>
	/// button3of3 vars.
	/// </summary>
	public static float button3of3_x = 1143f;
	public static float button3of3_y = 915f;
	public static float button3of3_width = 284f;
	public static float button3of3_height = 141f;
	public static string button3of3_value = string.Empty;
	/// <summary>
	/// In the row of three, the buttons start at 491, 817 and 1143, each 284 wide, so each gap is
	/// 42, for example 817 - (491 + 284) = 42.
	/// </summary>
	public static UnityEngine.Rect button3of3_rect = new UnityEngine.Rect(button3of3_x, button3of3_y, button3of3_width, button3of3_height);

	/// <summary>
	/// button2of3 vars.
	/// </summary>
	public static float button2of3_x = 817f;
	public static float button2of3_y = 915f;
	public static float button2of3_width = 284f;
	public static float button2of3_height = 141f;
	public static string button2of3_value = string.Empty;
	public static UnityEngine.Rect button2of3_rect = new UnityEngine.Rect(button2of3_x, button2of3_y, button2of3_width, button2of3_height);

	/// <summary>
	/// button1of3 vars.
	/// </summary>
	public static float button1of3_x = 491f;
	public static float button1of3_y = 915f;
	public static float button1of3_width = 284f;
	public static float button1of3_height = 141f;
	public static string button1of3_value = string.Empty;
	public static UnityEngine.Rect button1of3_rect = new UnityEngine.Rect(button1of3_x, button1of3_y, button1of3_width, button1of3_height);

	/// <summary>
	/// watchReplay vars.
	/// </summary>
	public static float watchReplay_x = 23f;
	public static float watchReplay_y = 0f;
	public static float watchReplay_width = 284f;
	public static float watchReplay_height = 141f;
	public static string watchReplay_value = string.Empty;
	/// <summary>
	/// watchReplay shares the button size of 284 by 141 but sits at the top-left edge, y 0, not in
	/// the bottom button row at y 915.
	/// </summary>
	public static UnityEngine.Rect watchReplay_rect = new UnityEngine.Rect(watchReplay_x, watchReplay_y, watchReplay_width, watchReplay_height);

	/// <summary>
	/// timerBackground vars.
	/// </summary>
	public static float timerBackground_x = 0f;
	public static float timerBackground_y = 914f;
	public static float timerBackground_width = 308f;
	public static float timerBackground_height = 175f;
	public static string timerBackground_value = string.Empty;
	/// <summary>
	/// The timer background runs from y 914 down to 914 + 175 = 1089.
	/// </summary>
	public static UnityEngine.Rect timerBackground_rect = new UnityEngine.Rect(timerBackground_x, timerBackground_y, timerBackground_width, timerBackground_height);


	/// <summary>
	/// Tints with the given RGBA, paints titleOverlay at its fields plus the offset, and restores
	/// the previous GUI colour; for example, offsetX 10 and offsetY -5 draw at 559, 188 with size
	/// 818 by 130, and the offset never changes the size.
	/// </summary>
	public static void draw_titleOverlay(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1, float g = 1, float b = 1)
	{
		// GUI.color is global IMGUI state, so the caller's colour is saved before being
		// overwritten.
		var oldColor = UnityEngine.GUI.color;
		// GUI.color multiplies the texture's colours, so r, g and b of 1 leave it untinted, and
		// alpha 0.5 halves its opacity.
		UnityEngine.GUI.color = new UnityEngine.Color(r, g, b, alpha);

        // The rectangle is rebuilt from the individual fields on every call rather than read from
        // titleOverlay_rect, so edits to those fields at run time take effect here.
        UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(titleOverlay_x + offsetX, titleOverlay_y + offsetY, titleOverlay_width, titleOverlay_height), titleOverlay);

		// Without this restore, the tint and alpha would carry over into every GUI call made after
		// this one in the same pass.
		UnityEngine.GUI.color = oldColor;
	}

	public static void draw_titleOverlaySmall(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1, float g = 1, float b = 1)
	{
		var oldColor = UnityEngine.GUI.color;
		UnityEngine.GUI.color = new UnityEngine.Color(r, g, b, alpha);

        UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(titleOverlaySmall_x + offsetX, titleOverlaySmall_y + offsetY, titleOverlaySmall_width, titleOverlaySmall_height), titleOverlaySmall);

		UnityEngine.GUI.color = oldColor;
	}

	public static void draw_aimOverlay(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1, float g = 1, float b = 1)
	{
		var oldColor = UnityEngine.GUI.color;
		UnityEngine.GUI.color = new UnityEngine.Color(r, g, b, alpha);

        UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(aimOverlay_x + offsetX, aimOverlay_y + offsetY, aimOverlay_width, aimOverlay_height), aimOverlay);

		UnityEngine.GUI.color = oldColor;
	}

	public static void draw_aimTextSlot(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1, float g = 1, float b = 1)
	{
		var oldColor = UnityEngine.GUI.color;
		UnityEngine.GUI.color = new UnityEngine.Color(r, g, b, alpha);

        UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(aimTextSlot_x + offsetX, aimTextSlot_y + offsetY, aimTextSlot_width, aimTextSlot_height), aimTextSlot);

		UnityEngine.GUI.color = oldColor;
	}

	public static void draw_timerText_area(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1, float g = 1, float b = 1)
	{
		var oldColor = UnityEngine.GUI.color;
		UnityEngine.GUI.color = new UnityEngine.Color(r, g, b, alpha);

        // GUI.Box with an empty string draws the current skin's box style with no label, so this
        // element's look comes from the active GUISkin and the tint, not from a loaded texture.
        UnityEngine.GUI.Box(new UnityEngine.Rect(timerText_area_x + offsetX, timerText_area_y + offsetY, timerText_area_width, timerText_area_height), string.Empty);

		UnityEngine.GUI.color = oldColor;
	}

	public static void draw_scoreBackground(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1, float g = 1, float b = 1)
	{
		var oldColor = UnityEngine.GUI.color;
		UnityEngine.GUI.color = new UnityEngine.Color(r, g, b, alpha);

        UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(scoreBackground_x + offsetX, scoreBackground_y + offsetY, scoreBackground_width, scoreBackground_height), scoreBackground);

		UnityEngine.GUI.color = oldColor;
	}

	public static void draw_scores_area(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1, float g = 1, float b = 1)
	{
		var oldColor = UnityEngine.GUI.color;
		UnityEngine.GUI.color = new UnityEngine.Color(r, g, b, alpha);

        // Like the timer text area, the scores area is a skin-styled box, here drawn around the
        // score background.
        UnityEngine.GUI.Box(new UnityEngine.Rect(scores_area_x + offsetX, scores_area_y + offsetY, scores_area_width, scores_area_height), string.Empty);

		UnityEngine.GUI.color = oldColor;
	}

	public static void draw_restartLevel(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1, float g = 1, float b = 1)
	{
		var oldColor = UnityEngine.GUI.color;
		UnityEngine.GUI.color = new UnityEngine.Color(r, g, b, alpha);

        UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(restartLevel_x + offsetX, restartLevel_y + offsetY, restartLevel_width, restartLevel_height), restartLevel);

		UnityEngine.GUI.color = oldColor;
	}

	public static void draw_DEBUGLevelName(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1, float g = 1, float b = 1)
	{
		var oldColor = UnityEngine.GUI.color;
		UnityEngine.GUI.color = new UnityEngine.Color(r, g, b, alpha);

        UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(DEBUGLevelName_x + offsetX, DEBUGLevelName_y + offsetY, DEBUGLevelName_width, DEBUGLevelName_height), DEBUGLevelName);

		UnityEngine.GUI.color = oldColor;
	}

	public static void draw_deathOverlay(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1, float g = 1, float b = 1)
	{
		var oldColor = UnityEngine.GUI.color;
		UnityEngine.GUI.color = new UnityEngine.Color(r, g, b, alpha);

        UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(deathOverlay_x + offsetX, deathOverlay_y + offsetY, deathOverlay_width, deathOverlay_height), deathOverlay);

		UnityEngine.GUI.color = oldColor;
	}

	public static void draw_deathSplatter(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1, float g = 1, float b = 1)
	{
		var oldColor = UnityEngine.GUI.color;
		UnityEngine.GUI.color = new UnityEngine.Color(r, g, b, alpha);

        UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(deathSplatter_x + offsetX, deathSplatter_y + offsetY, deathSplatter_width, deathSplatter_height), deathSplatter);

		UnityEngine.GUI.color = oldColor;
	}

	public static void draw_winLayer(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1, float g = 1, float b = 1)
	{
		var oldColor = UnityEngine.GUI.color;
		UnityEngine.GUI.color = new UnityEngine.Color(r, g, b, alpha);

        UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(winLayer_x + offsetX, winLayer_y + offsetY, winLayer_width, winLayer_height), winLayer);

		UnityEngine.GUI.color = oldColor;
	}

	public static void draw_tooSlowLayer(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1, float g = 1, float b = 1)
	{
		var oldColor = UnityEngine.GUI.color;
		UnityEngine.GUI.color = new UnityEngine.Color(r, g, b, alpha);

        UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(tooSlowLayer_x + offsetX, tooSlowLayer_y + offsetY, tooSlowLayer_width, tooSlowLayer_height), tooSlowLayer);

		UnityEngine.GUI.color = oldColor;
	}

	public static void draw_portalOverlay(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1, float g = 1, float b = 1)
	{
		var oldColor = UnityEngine.GUI.color;
		UnityEngine.GUI.color = new UnityEngine.Color(r, g, b, alpha);

        UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(portalOverlay_x + offsetX, portalOverlay_y + offsetY, portalOverlay_width, portalOverlay_height), portalOverlay);

		UnityEngine.GUI.color = oldColor;
	}

	public static void draw_tooSlowOverlay(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1, float g = 1, float b = 1)
	{
		var oldColor = UnityEngine.GUI.color;
		UnityEngine.GUI.color = new UnityEngine.Color(r, g, b, alpha);

        UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(tooSlowOverlay_x + offsetX, tooSlowOverlay_y + offsetY, tooSlowOverlay_width, tooSlowOverlay_height), tooSlowOverlay);

		UnityEngine.GUI.color = oldColor;
	}

	public static void draw_proximityRight(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1, float g = 1, float b = 1)
	{
		var oldColor = UnityEngine.GUI.color;
		UnityEngine.GUI.color = new UnityEngine.Color(r, g, b, alpha);

        UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(proximityRight_x + offsetX, proximityRight_y + offsetY, proximityRight_width, proximityRight_height), proximityRight);

		UnityEngine.GUI.color = oldColor;
	}

	public static void draw_proximityLeft(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1, float g = 1, float b = 1)
	{
		var oldColor = UnityEngine.GUI.color;
		UnityEngine.GUI.color = new UnityEngine.Color(r, g, b, alpha);

        UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(proximityLeft_x + offsetX, proximityLeft_y + offsetY, proximityLeft_width, proximityLeft_height), proximityLeft);

		UnityEngine.GUI.color = oldColor;
	}

	public static void draw_run(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1, float g = 1, float b = 1)
	{
		var oldColor = UnityEngine.GUI.color;
		UnityEngine.GUI.color = new UnityEngine.Color(r, g, b, alpha);

        UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(run_x + offsetX, run_y + offsetY, run_width, run_height), run);

		UnityEngine.GUI.color = oldColor;
	}

	/// <summary>
	/// Works as an IMGUI button: during Repaint it paints the run texture through draw_run, and
	/// during MouseDown it returns true if the left button was pressed inside run_rect shifted by
	/// the offset; every other event returns false.
	/// </summary>
	public static bool button_run(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1, float g = 1, float b = 1)
	{
		// Passive focus keeps the control from taking keyboard focus, so it reacts only to the
		// mouse.
		const UnityEngine.FocusType focusType = UnityEngine.FocusType.Passive;

		// IMGUI hands out control IDs in call order, so this method must be called in the same
		// order in every event pass of OnGUI, or the IDs of later controls will shift between
		// Layout, Repaint and input events.
		int controlID = UnityEngine.GUIUtility.GetControlID(focusType);
		// GetTypeForControl reports the event as this control should see it, and returns Ignore or
		// Used where the event does not apply to it.
		UnityEngine.EventType typeForControl = UnityEngine.Event.current.GetTypeForControl(controlID);
		bool result = false;

		if (typeForControl == UnityEngine.EventType.Repaint) {
			draw_run(offsetX, offsetY, alpha, r, g, b);
		} else if (typeForControl == UnityEngine.EventType.MouseDown) {
			// Rect is a struct, so the offsets change this local copy and leave run_rect as it
			// was.
			var rect = run_rect;
			rect.x += offsetX;
			rect.y += offsetY;

			// Button 0 is the left mouse button; the point comes from GameCursor.position rather
			// than Event.mousePosition, and Contains includes the left and top edges but not the
			// right and bottom ones, so with no offset x 21 is a hit and x 1874 is not.
			if (UnityEngine.Event.current.button == 0 && rect.Contains(GameCursor.position)) {
				result = true;
				// Setting GUI.changed lets callers that wrap this call in a change check see that
				// the control acted.
				UnityEngine.GUI.changed = true;
				// Using the event marks it as consumed, so controls processed after this one in
				// the same pass see it as Used and do not also react to the same click.
				UnityEngine.Event.current.Use();
			}
		}
		// True comes only from the MouseDown pass, so a click registers on press, not on release,
		// and only once per press.
		return result;
	}

	public static void draw_messageBackgroundHighlight(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1, float g = 1, float b = 1)
	{
		var oldColor = UnityEngine.GUI.color;
		UnityEngine.GUI.color = new UnityEngine.Color(r, g, b, alpha);

        UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(messageBackgroundHighlight_x + offsetX, messageBackgroundHighlight_y + offsetY, messageBackgroundHighlight_width, messageBackgroundHighlight_height), messageBackgroundHighlight);

		UnityEngine.GUI.color = oldColor;
	}

	public static void draw_messageBackground(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1, float g = 1, float b = 1)
	{
		var oldColor = UnityEngine.GUI.color;
		UnityEngine.GUI.color = new UnityEngine.Color(r, g, b, alpha);

        UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(messageBackground_x + offsetX, messageBackground_y + offsetY, messageBackground_width, messageBackground_height), messageBackground);

		UnityEngine.GUI.color = oldColor;
	}

	public static void draw_clitty(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1, float g = 1, float b = 1)
	{
		var oldColor = UnityEngine.GUI.color;
		UnityEngine.GUI.color = new UnityEngine.Color(r, g, b, alpha);

        UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(clitty_x + offsetX, clitty_y + offsetY, clitty_width, clitty_height), clitty);

		UnityEngine.GUI.color = oldColor;
	}

	/// <summary>
	/// Same flow as button_run, painting clitty on Repaint and hit-testing clitty_rect plus the
	/// offset on a left press; for example, offsetX -172 moves the hit area to start at x 1222,
	/// which is the clittyOrigin_area position.
	/// </summary>
	public static bool button_clitty(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1, float g = 1, float b = 1)
	{
		const UnityEngine.FocusType focusType = UnityEngine.FocusType.Passive;

		int controlID = UnityEngine.GUIUtility.GetControlID(focusType);
		UnityEngine.EventType typeForControl = UnityEngine.Event.current.GetTypeForControl(controlID);
		bool result = false;

		if (typeForControl == UnityEngine.EventType.Repaint) {
			draw_clitty(offsetX, offsetY, alpha, r, g, b);
		} else if (typeForControl == UnityEngine.EventType.MouseDown) {
			var rect = clitty_rect;
			rect.x += offsetX;
			rect.y += offsetY;

			if (UnityEngine.Event.current.button == 0 && rect.Contains(GameCursor.position)) {
				result = true;
				UnityEngine.GUI.changed = true;
				UnityEngine.Event.current.Use();
			}
		}
		return result;
	}

	public static void draw_clittyOrigin_area(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1, float g = 1, float b = 1)
	{
		var oldColor = UnityEngine.GUI.color;
		UnityEngine.GUI.color = new UnityEngine.Color(r, g, b, alpha);

        UnityEngine.GUI.Box(new UnityEngine.Rect(clittyOrigin_area_x + offsetX, clittyOrigin_area_y + offsetY, clittyOrigin_area_width, clittyOrigin_area_height), string.Empty);

		UnityEngine.GUI.color = oldColor;
	}

	/// <summary>
	/// Acts as a click target with no visible output: it takes a control ID and responds to a left
	/// press inside clittyOrigin_area_rect, but Repaint paints nothing.
	/// </summary>
	public static bool button_clittyOrigin_area(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1, float g = 1, float b = 1)
	{
		const UnityEngine.FocusType focusType = UnityEngine.FocusType.Passive;

		int controlID = UnityEngine.GUIUtility.GetControlID(focusType);
		UnityEngine.EventType typeForControl = UnityEngine.Event.current.GetTypeForControl(controlID);
		bool result = false;

		// The Repaint branch is empty, so the box drawn by draw_clittyOrigin_area shows only if
		// the caller draws it separately.
		if (typeForControl == UnityEngine.EventType.Repaint) {
		} else if (typeForControl == UnityEngine.EventType.MouseDown) {
			// The same struct-copy rule applies: the offset moves only this local rectangle.
			var rect = clittyOrigin_area_rect;
			rect.x += offsetX;
			rect.y += offsetY;

			if (UnityEngine.Event.current.button == 0 && rect.Contains(GameCursor.position)) {
				result = true;
				UnityEngine.GUI.changed = true;
				UnityEngine.Event.current.Use();
			}
		}
		return result;
	}

	public static void draw_infoNormal(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1, float g = 1, float b = 1)
	{
		var oldColor = UnityEngine.GUI.color;
		UnityEngine.GUI.color = new UnityEngine.Color(r, g, b, alpha);

        UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(infoNormal_x + offsetX, infoNormal_y + offsetY, infoNormal_width, infoNormal_height), infoNormal);

		UnityEngine.GUI.color = oldColor;
	}

	public static void draw_infoUber(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1, float g = 1, float b = 1)
	{
		var oldColor = UnityEngine.GUI.color;
		UnityEngine.GUI.color = new UnityEngine.Color(r, g, b, alpha);

        UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(infoUber_x + offsetX, infoUber_y + offsetY, infoUber_width, infoUber_height), infoUber);

		UnityEngine.GUI.color = oldColor;
	}

	public static void draw_button2of2(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1, float g = 1, float b = 1)
	{
		var oldColor = UnityEngine.GUI.color;
		UnityEngine.GUI.color = new UnityEngine.Color(r, g, b, alpha);

        UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(button2of2_x + offsetX, button2of2_y + offsetY, button2of2_width, button2of2_height), button2of2);

		UnityEngine.GUI.color = oldColor;
	}

	/// <summary>
	/// Hit area with no offset is x 993 to 1277 and y 915 to 1056; an offsetY of -141 lifts both
	/// the painting and the hit area by one button height.
	/// </summary>
	public static bool button_button2of2(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1, float g = 1, float b = 1)
	{
		const UnityEngine.FocusType focusType = UnityEngine.FocusType.Passive;

		int controlID = UnityEngine.GUIUtility.GetControlID(focusType);
		UnityEngine.EventType typeForControl = UnityEngine.Event.current.GetTypeForControl(controlID);
		bool result = false;

		if (typeForControl == UnityEngine.EventType.Repaint) {
			draw_button2of2(offsetX, offsetY, alpha, r, g, b);
		} else if (typeForControl == UnityEngine.EventType.MouseDown) {
			var rect = button2of2_rect;
			rect.x += offsetX;
			rect.y += offsetY;

			if (UnityEngine.Event.current.button == 0 && rect.Contains(GameCursor.position)) {
				result = true;
				UnityEngine.GUI.changed = true;
				UnityEngine.Event.current.Use();
			}
		}
		return result;
	}

	public static void draw_button1of2(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1, float g = 1, float b = 1)
	{
		var oldColor = UnityEngine.GUI.color;
		UnityEngine.GUI.color = new UnityEngine.Color(r, g, b, alpha);

        UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(button1of2_x + offsetX, button1of2_y + offsetY, button1of2_width, button1of2_height), button1of2);

		UnityEngine.GUI.color = oldColor;
	}

	/// <summary>
	/// Paints button1of2's texture and reports a left press inside x 641 to 925 and y 915 to 1056,
	/// each shifted by the offset.
	/// </summary>
	public static bool button_button1of2(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1, float g = 1, float b = 1)
	{
		const UnityEngine.FocusType focusType = UnityEngine.FocusType.Passive;

		int controlID = UnityEngine.GUIUtility.GetControlID(focusType);
		UnityEngine.EventType typeForControl = UnityEngine.Event.current.GetTypeForControl(controlID);
		bool result = false;

		if (typeForControl == UnityEngine.EventType.Repaint) {
			draw_button1of2(offsetX, offsetY, alpha, r, g, b);
		} else if (typeForControl == UnityEngine.EventType.MouseDown) {
			var rect = button1of2_rect;
			rect.x += offsetX;
			rect.y += offsetY;

			if (UnityEngine.Event.current.button == 0 && rect.Contains(GameCursor.position)) {
				result = true;
				UnityEngine.GUI.changed = true;
				UnityEngine.Event.current.Use();
			}
		}
		return result;
	}

	public static void draw_button3of3(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1, float g = 1, float b = 1)
	{
		var oldColor = UnityEngine.GUI.color;
		UnityEngine.GUI.color = new UnityEngine.Color(r, g, b, alpha);

        UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(button3of3_x + offsetX, button3of3_y + offsetY, button3of3_width, button3of3_height), button3of3);

		UnityEngine.GUI.color = oldColor;
	}

	/// <summary>
	/// The rightmost of the three-button row, hit-tested from x 1143 to 1427 before the offset.
	/// </summary>
	public static bool button_button3of3(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1, float g = 1, float b = 1)
	{
		const UnityEngine.FocusType focusType = UnityEngine.FocusType.Passive;

		int controlID = UnityEngine.GUIUtility.GetControlID(focusType);
		UnityEngine.EventType typeForControl = UnityEngine.Event.current.GetTypeForControl(controlID);
		bool result = false;

		if (typeForControl == UnityEngine.EventType.Repaint) {
			draw_button3of3(offsetX, offsetY, alpha, r, g, b);
		} else if (typeForControl == UnityEngine.EventType.MouseDown) {
			var rect = button3of3_rect;
			rect.x += offsetX;
			rect.y += offsetY;

			if (UnityEngine.Event.current.button == 0 && rect.Contains(GameCursor.position)) {
				result = true;
				UnityEngine.GUI.changed = true;
				UnityEngine.Event.current.Use();
			}
		}
		return result;
	}

	public static void draw_button2of3(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1, float g = 1, float b = 1)
	{
		var oldColor = UnityEngine.GUI.color;
		UnityEngine.GUI.color = new UnityEngine.Color(r, g, b, alpha);

        UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(button2of3_x + offsetX, button2of3_y + offsetY, button2of3_width, button2of3_height), button2of3);

		UnityEngine.GUI.color = oldColor;
	}

	/// <summary>
	/// The middle of the three-button row, hit-tested from x 817 to 1101 before the offset.
	/// </summary>
	public static bool button_button2of3(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1, float g = 1, float b = 1)
	{
		const UnityEngine.FocusType focusType = UnityEngine.FocusType.Passive;

		int controlID = UnityEngine.GUIUtility.GetControlID(focusType);
		UnityEngine.EventType typeForControl = UnityEngine.Event.current.GetTypeForControl(controlID);
		bool result = false;

		if (typeForControl == UnityEngine.EventType.Repaint) {
			draw_button2of3(offsetX, offsetY, alpha, r, g, b);
		} else if (typeForControl == UnityEngine.EventType.MouseDown) {
			var rect = button2of3_rect;
			rect.x += offsetX;
			rect.y += offsetY;

			if (UnityEngine.Event.current.button == 0 && rect.Contains(GameCursor.position)) {
				result = true;
				UnityEngine.GUI.changed = true;
				UnityEngine.Event.current.Use();
			}
		}
		return result;
	}

	public static void draw_button1of3(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1, float g = 1, float b = 1)
	{
		var oldColor = UnityEngine.GUI.color;
		UnityEngine.GUI.color = new UnityEngine.Color(r, g, b, alpha);

        UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(button1of3_x + offsetX, button1of3_y + offsetY, button1of3_width, button1of3_height), button1of3);

		UnityEngine.GUI.color = oldColor;
	}

	/// <summary>
	/// The leftmost of the three-button row, hit-tested from x 491 to 775; its left edge lines up
	/// with aimTextSlot's x of 491.
	/// </summary>
	public static bool button_button1of3(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1, float g = 1, float b = 1)
	{
		const UnityEngine.FocusType focusType = UnityEngine.FocusType.Passive;

		int controlID = UnityEngine.GUIUtility.GetControlID(focusType);
		UnityEngine.EventType typeForControl = UnityEngine.Event.current.GetTypeForControl(controlID);
		bool result = false;

		if (typeForControl == UnityEngine.EventType.Repaint) {
			draw_button1of3(offsetX, offsetY, alpha, r, g, b);
		} else if (typeForControl == UnityEngine.EventType.MouseDown) {
			var rect = button1of3_rect;
			rect.x += offsetX;
			rect.y += offsetY;

			if (UnityEngine.Event.current.button == 0 && rect.Contains(GameCursor.position)) {
				result = true;
				UnityEngine.GUI.changed = true;
				UnityEngine.Event.current.Use();
			}
		}
		return result;
	}

	public static void draw_watchReplay(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1, float g = 1, float b = 1)
	{
		var oldColor = UnityEngine.GUI.color;
		UnityEngine.GUI.color = new UnityEngine.Color(r, g, b, alpha);

        UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(watchReplay_x + offsetX, watchReplay_y + offsetY, watchReplay_width, watchReplay_height), watchReplay);

		UnityEngine.GUI.color = oldColor;
	}

	/// <summary>
	/// Paints watchReplay and reports a left press inside x 23 to 307 and y 0 to 141, shifted by
	/// the offset.
	/// </summary>
	public static bool button_watchReplay(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1, float g = 1, float b = 1)
	{
		const UnityEngine.FocusType focusType = UnityEngine.FocusType.Passive;

		int controlID = UnityEngine.GUIUtility.GetControlID(focusType);
		UnityEngine.EventType typeForControl = UnityEngine.Event.current.GetTypeForControl(controlID);
		bool result = false;

		if (typeForControl == UnityEngine.EventType.Repaint) {
			draw_watchReplay(offsetX, offsetY, alpha, r, g, b);
		} else if (typeForControl == UnityEngine.EventType.MouseDown) {
			var rect = watchReplay_rect;
			rect.x += offsetX;
			rect.y += offsetY;

			if (UnityEngine.Event.current.button == 0 && rect.Contains(GameCursor.position)) {
				result = true;
				UnityEngine.GUI.changed = true;
				UnityEngine.Event.current.Use();
			}
		}
		return result;
	}

	/// <summary>
	/// Paints the timer background at 0, 914 plus the offset, after which the box from
	/// draw_timerText_area can be drawn on top of it inside the same area.
	/// </summary>
	public static void draw_timerBackground(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1, float g = 1, float b = 1)
	{
		var oldColor = UnityEngine.GUI.color;
		UnityEngine.GUI.color = new UnityEngine.Color(r, g, b, alpha);

        UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(timerBackground_x + offsetX, timerBackground_y + offsetY, timerBackground_width, timerBackground_height), timerBackground);

		UnityEngine.GUI.color = oldColor;
	}

	/// <summary>
	/// draws every element at its default position, untinted and fully opaque.
	/// </summary>
	public static void draw_document()
	{

		// IMGUI paints in call order, so each element here is drawn over the ones before it; this
		// method calls only the draw methods, so no control IDs are taken and no clicks are
		// handled.
		draw_titleOverlay();
		draw_titleOverlaySmall();
		draw_aimOverlay();
		draw_aimTextSlot();
		// Both box areas are drawn here too, so the skin-styled boxes appear alongside the
		// textures.
		draw_timerText_area();
		draw_scoreBackground();
		draw_scores_area();
		draw_restartLevel();
		draw_DEBUGLevelName();
		// The six full-size layers from here to tooSlowOverlay each cover the whole 1920 by 1080
		// area, so any opaque pixels in them hide the elements drawn before them.
		draw_deathOverlay();
		draw_deathSplatter();
		draw_winLayer();
		draw_tooSlowLayer();
		draw_portalOverlay();
		draw_tooSlowOverlay();
		draw_proximityRight();
		draw_proximityLeft();
		// The plain draw method is called, so the run element is painted but is not clickable in
		// this pass.
		draw_run();
		draw_messageBackgroundHighlight();
		draw_messageBackground();
		draw_clitty();
		// This draws the visible box for the clitty origin area, which button_clittyOrigin_area
		// does not paint.
		draw_clittyOrigin_area();
		draw_infoNormal();
		draw_infoUber();
		draw_button2of2();
		draw_button1of2();
		draw_button3of3();
		draw_button2of3();
		draw_button1of3();
		draw_watchReplay();
		// The timer background comes last, so it is painted over the timer text box drawn earlier
		// at 51, 966.
		draw_timerBackground();
	}
}
