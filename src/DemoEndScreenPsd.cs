/*
 * Lays out an end screen on a fixed 1920 by 1080 canvas and draws it with Unity's immediate-mode
 * GUI, keeping every texture, position and size in static fields shared by all callers. init loads
 * the textures once from Resources, guarded by a static flag, and the Texture fields stay null
 * until it has run. Each draw method reads its element's _x, _y, _width and _height fields, adds
 * the caller's offset, tints GUI.color for one DrawTexture or Box call and then restores it. The
 * two button methods draw on Repaint and hit-test the element's _rect field on MouseDown.
 * draw_document paints every element in a fixed back-to-front order, and all of these calls belong
 * inside an OnGUI pass.
 */
using UnityEngine;

public class DemoEndScreenPsd
{
    /// <summary>
    /// Set by the first init call and never cleared, so the textures are loaded at most once
    /// however often init is called.
    /// </summary>
    private static bool inited = false;

    /// <summary>
    /// Each element keeps its geometry twice: the separate _x, _y, _width and _height floats feed
    /// the draw methods, while _rect feeds the button hit test, so editing one set without the
    /// other makes the drawn image and its clickable area drift apart.
    /// </summary>
    public static Texture background;
    /// <summary>
    /// The background sits at the origin with the full canvas size, so it covers everything drawn
    /// after it.
    /// </summary>
    public static float      background_x         = 0;
    public static float      background_y         = 0;
    public static float      background_width     = 1920;
    public static float      background_height    = 1080;
    public static string background_value = string.Empty;
    public static Rect background_rect = new Rect(0, 0, 1920, 1080);
    
    public static Texture backgroundPortal;
    public static float      backgroundPortal_x         = 1379;
    public static float      backgroundPortal_y         = 252;
    public static float      backgroundPortal_width     = 541;
    public static float      backgroundPortal_height    = 828;
    public static string backgroundPortal_value = string.Empty;
    public static Rect backgroundPortal_rect = new Rect(1379, 252, 541, 828);
    
    /// <summary>
    /// The portalClick area spans x 1439 to 1854 and y 239 to 756, starting 13 pixels above
    /// backgroundPortal's top edge at 252.
    /// </summary>
    public static Texture portalClick;
    public static float      portalClick_x         = 1439;
    public static float      portalClick_y         = 239;
    public static float      portalClick_width     = 415;
    public static float      portalClick_height    = 517;
    public static string portalClick_value = string.Empty;
    public static Rect portalClick_rect = new Rect(1439, 239, 415, 517);
    
    public static Texture middle;
    public static float      middle_x         = 526;
    public static float      middle_y         = 166;
    public static float      middle_width     = 838;
    public static float      middle_height    = 718;
    public static string middle_value = string.Empty;
    public static Rect middle_rect = new Rect(526, 166, 838, 718);
    
    /// <summary>
    /// The taunt icon, 43 pixels square at (690, 800), reaches x 733 and y 843, inside the middle
    /// panel's span of x 526 to 1364 and y 166 to 884.
    /// </summary>
    public static Texture taunt;
    public static float      taunt_x         = 690;
    public static float      taunt_y         = 800;
    public static float      taunt_width     = 43;
    public static float      taunt_height    = 43;
    public static string taunt_value = string.Empty;
    public static Rect taunt_rect = new Rect(690, 800, 43, 43);
    
    public static Texture headup;
    public static float      headup_x         = 1756;
    public static float      headup_y         = 880;
    public static float      headup_width     = 80;
    public static float      headup_height    = 170;
    public static string headup_value = string.Empty;
    public static Rect headup_rect = new Rect(1756, 880, 80, 170);
    
    public static Texture pine;
    public static float      pine_x         = 1613;
    public static float      pine_y         = 867;
    public static float      pine_width     = 112;
    public static float      pine_height    = 183;
    public static string pine_value = string.Empty;
    public static Rect pine_rect = new Rect(1613, 867, 112, 183);
    
    public static Texture rallerixLogo;
    public static float      rallerixLogo_x         = 30;
    public static float      rallerixLogo_y         = 859;
    public static float      rallerixLogo_width     = 326;
    public static float      rallerixLogo_height    = 190;
    public static string rallerixLogo_value = string.Empty;
    public static Rect rallerixLogo_rect = new Rect(30, 859, 326, 190);
    
    public static Texture circleStats;
    public static float      circleStats_x         = 81;
    public static float      circleStats_y         = 158;
    public static float      circleStats_width     = 328;
    public static float      circleStats_height    = 338;
    public static string circleStats_value = string.Empty;
    public static Rect circleStats_rect = new Rect(81, 158, 328, 338);
    
    /// <summary>
    /// The three _area entries have no Texture and are drawn as empty tinted boxes; all are 284 by
    /// 141 at y 908, with back at x 459 to 743, steam at 817 to 1101 and newsletter at 1177 to
    /// 1461, leaving gaps of 74 and 76 pixels.
    /// </summary>
    public static float      newsletter_area_x         = 1177;
    public static float      newsletter_area_y         = 908;
    public static float      newsletter_area_width     = 284;
    public static float      newsletter_area_height    = 141;
    public static string newsletter_area_value = string.Empty;
    public static Rect newsletter_area_rect = new Rect(1177, 908, 284, 141);
    
    public static float      steam_area_x         = 817;
    public static float      steam_area_y         = 908;
    public static float      steam_area_width     = 284;
    public static float      steam_area_height    = 141;
    public static string steam_area_value = string.Empty;
    public static Rect steam_area_rect = new Rect(817, 908, 284, 141);
    
    public static float      back_area_x         = 459;
    public static float      back_area_y         = 908;
    public static float      back_area_width     = 284;
    public static float      back_area_height    = 141;
    public static string back_area_value = string.Empty;
    public static Rect back_area_rect = new Rect(459, 908, 284, 141);
    
    public static Texture title;
    public static float      title_x         = 425;
    public static float      title_y         = 72;
    public static float      title_width     = 1070;
    public static float      title_height    = 65;
    public static string title_value = string.Empty;
    public static Rect title_rect = new Rect(425, 72, 1070, 65);
    

    /// <summary>
    /// Must run before the first draw call; until then every Texture field is null.
    /// </summary>
    public static void init()
    {
        if(inited)
        {
            return;
        }
        // The flag is set before loading, so if a load throws partway through, later calls will
        // not retry it.
        inited = true;
        
        // Paths are relative to a Resources folder, and Resources.Load returns null for a missing
        // asset, leaving that field null without an error here.
        background = Resources.Load<Texture>("DemoEndScreenPsd/background");
        backgroundPortal = Resources.Load<Texture>("DemoEndScreenPsd/backgroundPortal");
        portalClick = Resources.Load<Texture>("DemoEndScreenPsd/portalClick");
        middle = Resources.Load<Texture>("DemoEndScreenPsd/middle");
        taunt = Resources.Load<Texture>("DemoEndScreenPsd/taunt");
        headup = Resources.Load<Texture>("DemoEndScreenPsd/headup");
        pine = Resources.Load<Texture>("DemoEndScreenPsd/pine");
        rallerixLogo = Resources.Load<Texture>("DemoEndScreenPsd/rallerixLogo");
        circleStats = Resources.Load<Texture>("DemoEndScreenPsd/circleStats");
        title = Resources.Load<Texture>("DemoEndScreenPsd/title");
    }
    /// <summary>
    /// Offsets move the image but never resize it, and r, g, b and alpha multiply the texture's
    /// colours; for example, alpha 0.5 with r, g and b at 1 draws the background half transparent.
    /// </summary>
    public static void draw_background(float offsetX = 0, float offsetY = 0, float alpha = 1, float r = 1, float g = 1, float b = 1)
    {
        Color originalColor = GUI.color;
        GUI.color = new Color(r, g, b, alpha);
        GUI.DrawTexture(new Rect(background_x + offsetX, background_y  + offsetY, background_width, background_height), background);
        // Restoring the saved colour keeps the tint from leaking into GUI calls made after this
        // method.
        GUI.color = originalColor;
    }
    
    
    public static void draw_backgroundPortal(float offsetX = 0, float offsetY = 0, float alpha = 1, float r = 1, float g = 1, float b = 1)
    {
        Color originalColor = GUI.color;
        GUI.color = new Color(r, g, b, alpha);
        GUI.DrawTexture(new Rect(backgroundPortal_x + offsetX, backgroundPortal_y  + offsetY, backgroundPortal_width, backgroundPortal_height), backgroundPortal);
        GUI.color = originalColor;
    }
    
    
    public static void draw_portalClick(float offsetX = 0, float offsetY = 0, float alpha = 1, float r = 1, float g = 1, float b = 1)
    {
        Color originalColor = GUI.color;
        GUI.color = new Color(r, g, b, alpha);
        GUI.DrawTexture(new Rect(portalClick_x + offsetX, portalClick_y  + offsetY, portalClick_width, portalClick_height), portalClick);
        GUI.color = originalColor;
    }
    
    
    /// <summary>
    /// Returns true only during the MouseDown event that lands inside the shifted rect; every
    /// Repaint, layout or miss returns false, so the caller must test the result on every OnGUI
    /// pass.
    /// </summary>
    public static bool button_portalClick(float offsetX = 0, float offsetY = 0, float alpha = 1, float r = 1, float g = 1, float b = 1)
    {
        // A passive control ID never takes keyboard focus, and GetTypeForControl reports the
        // current event type as it applies to this ID.
        int id = GUIUtility.GetControlID(FocusType.Passive);
		EventType type = Event.current.GetTypeForControl(id);
        bool value = false;
        
		// The image is drawn only on Repaint, so the same call can be made on every event without
		// drawing more than once per frame.
		if(type == EventType.Repaint)
        {
            draw_portalClick(offsetX, offsetY, alpha, r, g, b);
        }
        else if (type == EventType.MouseDown)
        {
            // Rect is a struct, so this copy can be shifted without moving the shared
            // portalClick_rect; an offset of (10, -5) tests the area from (1449, 234).
            Rect newRect = portalClick_rect;
            newRect.x = newRect.x + offsetX;
            newRect.y = newRect.y + offsetY;
            
            // Only the left mouse button counts, and the point tested is GameCursor.position
            // rather than the event's own mouse position, so both must be in the same canvas
            // coordinates as the rect.
            if (Event.current.button == 0 && newRect.Contains(GameCursor.position))
            {
                value = true;
                // GUI.changed tells surrounding GUI code that input changed something, and Use
                // consumes the event so other controls that handle it later in this pass see it as
                // used.
                GUI.changed = true;
                Event.current.Use();
            }
        }
                
        // Alpha and tint affect only the drawing, so the button still responds to clicks when
        // drawn fully transparent.
        return value;
    }
    
    
    public static void draw_middle(float offsetX = 0, float offsetY = 0, float alpha = 1, float r = 1, float g = 1, float b = 1)
    {
        Color originalColor = GUI.color;
        GUI.color = new Color(r, g, b, alpha);
        GUI.DrawTexture(new Rect(middle_x + offsetX, middle_y  + offsetY, middle_width, middle_height), middle);
        GUI.color = originalColor;
    }
    
    
    public static void draw_taunt(float offsetX = 0, float offsetY = 0, float alpha = 1, float r = 1, float g = 1, float b = 1)
    {
        Color originalColor = GUI.color;
        GUI.color = new Color(r, g, b, alpha);
        GUI.DrawTexture(new Rect(taunt_x + offsetX, taunt_y  + offsetY, taunt_width, taunt_height), taunt);
        GUI.color = originalColor;
    }
    
    
    /// <summary>
    /// Works like button_portalClick, hit-testing taunt_rect shifted by the offset and drawing
    /// through draw_taunt on Repaint.
    /// </summary>
    public static bool button_taunt(float offsetX = 0, float offsetY = 0, float alpha = 1, float r = 1, float g = 1, float b = 1)
    {
        int id = GUIUtility.GetControlID(FocusType.Passive);
		EventType type = Event.current.GetTypeForControl(id);
        bool value = false;
        
		if(type == EventType.Repaint)
        {
            draw_taunt(offsetX, offsetY, alpha, r, g, b);
        }
        else if (type == EventType.MouseDown)
        {
            Rect newRect = taunt_rect;
            newRect.x = newRect.x + offsetX;
            newRect.y = newRect.y + offsetY;
            
            if (Event.current.button == 0 && newRect.Contains(GameCursor.position))
            {
                value = true;
                GUI.changed = true;
                Event.current.Use();
            }
        }
                
        return value;
    }
    
    
    public static void draw_headup(float offsetX = 0, float offsetY = 0, float alpha = 1, float r = 1, float g = 1, float b = 1)
    {
        Color originalColor = GUI.color;
        GUI.color = new Color(r, g, b, alpha);
        GUI.DrawTexture(new Rect(headup_x + offsetX, headup_y  + offsetY, headup_width, headup_height), headup);
        GUI.color = originalColor;
    }
    
    
    public static void draw_pine(float offsetX = 0, float offsetY = 0, float alpha = 1, float r = 1, float g = 1, float b = 1)
    {
        Color originalColor = GUI.color;
        GUI.color = new Color(r, g, b, alpha);
        GUI.DrawTexture(new Rect(pine_x + offsetX, pine_y  + offsetY, pine_width, pine_height), pine);
        GUI.color = originalColor;
    }
    
    
    public static void draw_rallerixLogo(float offsetX = 0, float offsetY = 0, float alpha = 1, float r = 1, float g = 1, float b = 1)
    {
        Color originalColor = GUI.color;
        GUI.color = new Color(r, g, b, alpha);
        GUI.DrawTexture(new Rect(rallerixLogo_x + offsetX, rallerixLogo_y  + offsetY, rallerixLogo_width, rallerixLogo_height), rallerixLogo);
        GUI.color = originalColor;
    }
    
    
    public static void draw_circleStats(float offsetX = 0, float offsetY = 0, float alpha = 1, float r = 1, float g = 1, float b = 1)
    {
        Color originalColor = GUI.color;
        GUI.color = new Color(r, g, b, alpha);
        GUI.DrawTexture(new Rect(circleStats_x + offsetX, circleStats_y  + offsetY, circleStats_width, circleStats_height), circleStats);
        GUI.color = originalColor;
    }
    
    
    /// <summary>
    /// Drawn as a GUI.Box with no text, so its look comes from the current GUI skin's box style,
    /// tinted by the given colour.
    /// </summary>
    public static void draw_newsletter_area(float offsetX = 0, float offsetY = 0, float alpha = 1, float r = 1, float g = 1, float b = 1)
    {
        Color originalColor = GUI.color;
        GUI.color = new Color(r, g, b, alpha);
        GUI.Box(new Rect(newsletter_area_x + offsetX, newsletter_area_y  + offsetY, newsletter_area_width, newsletter_area_height), string.Empty);
        GUI.color = originalColor;
    }
    
    
    /// <summary>
    /// Same empty tinted box as the newsletter area, placed at the middle of the three slots.
    /// </summary>
    public static void draw_steam_area(float offsetX = 0, float offsetY = 0, float alpha = 1, float r = 1, float g = 1, float b = 1)
    {
        Color originalColor = GUI.color;
        GUI.color = new Color(r, g, b, alpha);
        GUI.Box(new Rect(steam_area_x + offsetX, steam_area_y  + offsetY, steam_area_width, steam_area_height), string.Empty);
        GUI.color = originalColor;
    }
    
    
    /// <summary>
    /// Same empty tinted box, in the leftmost of the three slots.
    /// </summary>
    public static void draw_back_area(float offsetX = 0, float offsetY = 0, float alpha = 1, float r = 1, float g = 1, float b = 1)
    {
        Color originalColor = GUI.color;
        GUI.color = new Color(r, g, b, alpha);
        GUI.Box(new Rect(back_area_x + offsetX, back_area_y  + offsetY, back_area_width, back_area_height), string.Empty);
        GUI.color = originalColor;
    }
    
    
    /// <summary>
    /// Drawn last by draw_document, so the title sits on top of every other element it overlaps.
    /// </summary>
    public static void draw_title(float offsetX = 0, float offsetY = 0, float alpha = 1, float r = 1, float g = 1, float b = 1)
    {
        Color originalColor = GUI.color;
        GUI.color = new Color(r, g, b, alpha);
        GUI.DrawTexture(new Rect(title_x + offsetX, title_y  + offsetY, title_width, title_height), title);
        GUI.color = originalColor;
    }
    

    /// <summary>
    /// Later calls paint over earlier ones, so reordering these lines changes which element covers
    /// which; portalClick and taunt are drawn here only as images, not through their button
    /// methods, so nothing drawn by this method responds to clicks.
    /// </summary>
    public static void draw_document()
    {
        // Zero offset, full opacity and white tint draw each element at its stored position with
        // its original colours.
        draw_background(0, 0, 1, 1, 1, 1);
        draw_backgroundPortal(0, 0, 1, 1, 1, 1);
        draw_portalClick(0, 0, 1, 1, 1, 1);
        draw_middle(0, 0, 1, 1, 1, 1);
        draw_taunt(0, 0, 1, 1, 1, 1);
        draw_headup(0, 0, 1, 1, 1, 1);
        draw_pine(0, 0, 1, 1, 1, 1);
        draw_rallerixLogo(0, 0, 1, 1, 1, 1);
        draw_circleStats(0, 0, 1, 1, 1, 1);
        draw_newsletter_area(0, 0, 1, 1, 1, 1);
        draw_steam_area(0, 0, 1, 1, 1, 1);
        draw_back_area(0, 0, 1, 1, 1, 1);
        draw_title(0, 0, 1, 1, 1, 1);
    }
}
