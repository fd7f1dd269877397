/*
 * Loads a set of message and score overlay textures and draws each one at a fixed layout position
 * using Unity's immediate-mode GUI. init loads every texture once from a Resources folder into
 * static fields. Each draw_ method then places its texture at its stored x, y, width and height
 * plus a caller offset. It tints the texture with a temporary GUI.color and puts the caller's
 * colour back afterwards. All state is static and shared, so init has to run before any draw call,
 * and the draw calls belong inside an OnGUI pass. draw_scoreDistance and draw_document stack
 * several layers in a fixed order, with later layers painted over earlier ones.
 */
using UnityEngine;

/// <summary>
/// Every member is static, so all callers share one set of textures and one set of positions.
/// </summary>
public class MessagePsd {
	/// <summary>
	/// Texture fields are filled by init; each one stays null until init has run, and a draw method
	/// called earlier hands that null to GUI.DrawTexture.
	/// </summary>
	public static Texture dominated;
	public static Texture endless;
	public static Texture dominatedWorse2;
	public static Texture dominatedWorse1;
	public static Texture dominatedUber;
	public static Texture dominatedNormal;
	public static Texture dominatedTopTen;
	public static Texture dominatedTop100;
	public static Texture dominatedPlace3;
	public static Texture dominatedPlace2;
	public static Texture dominatedPlace1;
	public static Texture tooSlow;
	public static Texture bossLevel;
	public static Texture scoreDistance_background;
	public static Texture scoreDistance_firstPlace;
	public static Texture scoreDistance_normal;
	public static Texture scoreDistance_uber;
	public static Texture scoreMiddle;
	public static Texture youDied;

	/// <summary>
	/// Set on the first init call so that later calls return at once instead of loading again.
	/// Nothing resets it, so init cannot be used to reload textures.
	/// </summary>
	private static bool inited = false;


	/// <summary>
	/// Each layer has a group of x, y, width and height, plus a _value string and a _rect holding
	/// the same four numbers. The draw methods read only the four separate floats. To move a layer,
	/// edit those floats. Changing a _rect alone does not change drawing, and changing a float
	/// alone leaves its _rect out of step.
	/// </summary>
	public static float dominated_x = 319;
	public static float dominated_y = 104;
	public static float dominated_width = 1450;
	public static float dominated_height = 811;
	public static string dominated_value = string.Empty;
	public static Rect dominated_rect = new Rect(319, 104, 1450, 811);

	/// <summary>
	/// endless and dominatedWorse2 share exactly the same rectangle, so whichever is drawn later
	/// covers the other completely.
	/// </summary>
	public static float endless_x = 727;
	public static float endless_y = 479;
	public static float endless_width = 459;
	public static float endless_height = 118;
	public static string endless_value = string.Empty;
	public static Rect endless_rect = new Rect(727, 479, 459, 118);

	public static float dominatedWorse2_x = 727;
	public static float dominatedWorse2_y = 479;
	public static float dominatedWorse2_width = 459;
	public static float dominatedWorse2_height = 118;
	public static string dominatedWorse2_value = string.Empty;
	public static Rect dominatedWorse2_rect = new Rect(727, 479, 459, 118);

	public static float dominatedWorse1_x = 628;
	public static float dominatedWorse1_y = 487;
	public static float dominatedWorse1_width = 662;
	public static float dominatedWorse1_height = 126;
	public static string dominatedWorse1_value = string.Empty;
	public static Rect dominatedWorse1_rect = new Rect(628, 487, 662, 126);

	public static float dominatedUber_x = 685;
	public static float dominatedUber_y = 479;
	public static float dominatedUber_width = 548;
	public static float dominatedUber_height = 135;
	public static string dominatedUber_value = string.Empty;
	public static Rect dominatedUber_rect = new Rect(685, 479, 548, 135);

	public static float dominatedNormal_x = 743;
	public static float dominatedNormal_y = 476;
	public static float dominatedNormal_width = 432;
	public static float dominatedNormal_height = 138;
	public static string dominatedNormal_value = string.Empty;
	public static Rect dominatedNormal_rect = new Rect(743, 476, 432, 138);

	public static float dominatedTopTen_x = 786;
	public static float dominatedTopTen_y = 483;
	public static float dominatedTopTen_width = 330;
	public static float dominatedTopTen_height = 131;
	public static string dominatedTopTen_value = string.Empty;
	public static Rect dominatedTopTen_rect = new Rect(786, 483, 330, 131);

	public static float dominatedTop100_x = 766;
	public static float dominatedTop100_y = 483;
	public static float dominatedTop100_width = 380;
	public static float dominatedTop100_height = 131;
	public static string dominatedTop100_value = string.Empty;
	public static Rect dominatedTop100_rect = new Rect(766, 483, 380, 131);

	public static float dominatedPlace3_x = 739;
	public static float dominatedPlace3_y = 479;
	public static float dominatedPlace3_width = 443;
	public static float dominatedPlace3_height = 135;
	public static string dominatedPlace3_value = string.Empty;
	public static Rect dominatedPlace3_rect = new Rect(739, 479, 443, 135);

	public static float dominatedPlace2_x = 740;
	public static float dominatedPlace2_y = 479;
	public static float dominatedPlace2_width = 443;
	public static float dominatedPlace2_height = 135;
	public static string dominatedPlace2_value = string.Empty;
	public static Rect dominatedPlace2_rect = new Rect(740, 479, 443, 135);

	public static float dominatedPlace1_x = 733;
	public static float dominatedPlace1_y = 479;
	public static float dominatedPlace1_width = 456;
	public static float dominatedPlace1_height = 135;
	public static string dominatedPlace1_value = string.Empty;
	public static Rect dominatedPlace1_rect = new Rect(733, 479, 456, 135);

	/// <summary>
	/// tooSlow starts at the left edge and is 1953 wide. That is wider than the 1450-wide dominated
	/// and youDied layers, which start at x 319.
	/// </summary>
	public static float tooSlow_x = 0;
	public static float tooSlow_y = 104;
	public static float tooSlow_width = 1953;
	public static float tooSlow_height = 811;
	public static string tooSlow_value = string.Empty;
	public static Rect tooSlow_rect = new Rect(0, 104, 1953, 811);

	public static float bossLevel_x = 583;
	public static float bossLevel_y = 406;
	public static float bossLevel_width = 758;
	public static float bossLevel_height = 277;
	public static string bossLevel_value = string.Empty;
	public static Rect bossLevel_rect = new Rect(583, 406, 758, 277);

	/// <summary>
	/// This group has no texture of its own. draw_scoreDistance does not read these numbers; each
	/// part draws at the part's own coordinates. To move the whole widget, shift every
	/// scoreDistance_ sub-group or pass the same offset to all parts.
	/// </summary>
	public static float scoreDistance_x = 1048;
	public static float scoreDistance_y = 601;
	public static float scoreDistance_width = 189;
	public static float scoreDistance_height = 87;
	public static string scoreDistance_value = string.Empty;
	public static Rect scoreDistance_rect = new Rect(1048, 601, 189, 87);

	public static float scoreDistance_background_x = 1048;
	public static float scoreDistance_background_y = 601;
	public static float scoreDistance_background_width = 189;
	public static float scoreDistance_background_height = 87;
	public static string scoreDistance_background_value = string.Empty;
	public static Rect scoreDistance_background_rect = new Rect(1048, 601, 189, 87);

	/// <summary>
	/// The text area sits 24 units right of and 20 below the background's corner (1072 - 1048, 621
	/// - 601). It ends at x 1168, exactly where the firstPlace icon begins.
	/// </summary>
	public static float scoreDistance_text_area_x = 1072;
	public static float scoreDistance_text_area_y = 621;
	public static float scoreDistance_text_area_width = 96;
	public static float scoreDistance_text_area_height = 47;
	public static string scoreDistance_text_area_value = string.Empty;
	public static Rect scoreDistance_text_area_rect = new Rect(1072, 621, 96, 47);

	public static float scoreDistance_firstPlace_x = 1168;
	public static float scoreDistance_firstPlace_y = 621;
	public static float scoreDistance_firstPlace_width = 42;
	public static float scoreDistance_firstPlace_height = 48;
	public static string scoreDistance_firstPlace_value = string.Empty;
	public static Rect scoreDistance_firstPlace_rect = new Rect(1168, 621, 42, 48);

	/// <summary>
	/// The normal and uber icons start at x 1172, 4 units right of firstPlace. All three icons end
	/// near x 1210, inside the background's right edge at 1048 + 189 = 1237.
	/// </summary>
	public static float scoreDistance_normal_x = 1172;
	public static float scoreDistance_normal_y = 621;
	public static float scoreDistance_normal_width = 38;
	public static float scoreDistance_normal_height = 51;
	public static string scoreDistance_normal_value = string.Empty;
	public static Rect scoreDistance_normal_rect = new Rect(1172, 621, 38, 51);

	public static float scoreDistance_uber_x = 1172;
	public static float scoreDistance_uber_y = 621;
	public static float scoreDistance_uber_width = 39;
	public static float scoreDistance_uber_height = 44;
	public static string scoreDistance_uber_value = string.Empty;
	public static Rect scoreDistance_uber_rect = new Rect(1172, 621, 39, 44);

	public static float scoreMiddle_x = 806;
	public static float scoreMiddle_y = 576;
	public static float scoreMiddle_width = 306;
	public static float scoreMiddle_height = 128;
	public static string scoreMiddle_value = string.Empty;
	public static Rect scoreMiddle_rect = new Rect(806, 576, 306, 128);

	/// <summary>
	/// youDied uses the same rectangle as dominated, so the two lie exactly over each other.
	/// </summary>
	public static float youDied_x = 319;
	public static float youDied_y = 104;
	public static float youDied_width = 1450;
	public static float youDied_height = 811;
	public static string youDied_value = string.Empty;
	public static Rect youDied_rect = new Rect(319, 104, 1450, 811);


	/// <summary>
	/// Loads each texture by a path relative to a Resources folder, written without a file
	/// extension. Resources.Load returns null when no asset matches, and that null is stored
	/// unchecked. A missing asset therefore shows up only when its draw method runs.
	/// </summary>
	public static void init(){
		if (inited) {
			return;
		}
		inited = true;
		dominated = Resources.Load<Texture>("MessagePsd/dominated");
		endless = Resources.Load<Texture>("MessagePsd/endless");
		dominatedWorse2 = Resources.Load<Texture>("MessagePsd/endless");
		dominatedWorse1 = Resources.Load<Texture>("MessagePsd/dominatedWorse1");
		dominatedUber = Resources.Load<Texture>("MessagePsd/dominatedUber");
		dominatedNormal = Resources.Load<Texture>("MessagePsd/dominatedNormal");
		dominatedTopTen = Resources.Load<Texture>("MessagePsd/dominatedTopTen");
		dominatedTop100 = Resources.Load<Texture>("MessagePsd/dominatedTop100");
		dominatedPlace3 = Resources.Load<Texture>("MessagePsd/dominatedPlace3");
		dominatedPlace2 = Resources.Load<Texture>("MessagePsd/dominatedPlace2");
		dominatedPlace1 = Resources.Load<Texture>("MessagePsd/dominatedPlace1");
		tooSlow = Resources.Load<Texture>("MessagePsd/tooSlow");
		bossLevel = Resources.Load<Texture>("MessagePsd/bossLevel");
		scoreDistance_background = Resources.Load<Texture>("MessagePsd/scoreDistance_background");
		scoreDistance_firstPlace = Resources.Load<Texture>("MessagePsd/scoreDistance_firstPlace");
		scoreDistance_normal = Resources.Load<Texture>("MessagePsd/scoreDistance_normal");
		scoreDistance_uber = Resources.Load<Texture>("MessagePsd/scoreDistance_uber");
		scoreMiddle = Resources.Load<Texture>("MessagePsd/scoreMiddle");
		youDied = Resources.Load<Texture>("MessagePsd/youDied");
	}

	/// <summary>
	/// Draws the layer at its stored position shifted by offsetX and offsetY; the size never
	/// changes. For example, offsetX 10 and offsetY -20 give a rect of (329, 84, 1450, 811). r, g,
	/// b and alpha form the GUI tint, so the defaults of 1 draw the texture unchanged and alpha 0.5
	/// draws it at half opacity.
	/// </summary>
	public static void draw_dominated(float offsetX = 0, float offsetY = 0, float alpha = 1, float r = 1, float g = 1, float b = 1){
		// Save the caller's tint so it can be put back. Without the restore, every later GUI call
		// in the same OnGUI pass would inherit this layer's colour and alpha.
		Color cacheColor = GUI.color;
		GUI.color = new Color(r, g, b, alpha);
		GUI.DrawTexture(new Rect(dominated_x + offsetX, dominated_y + offsetY, dominated_width, dominated_height), dominated);
		GUI.color = cacheColor;
	}

	/// <summary>
	/// Same pattern as draw_dominated: shift by the offsets, tint with r, g, b and alpha, draw,
	/// then restore GUI.color.
	/// </summary>
	public static void draw_endless(float offsetX = 0, float offsetY = 0, float alpha = 1, float r = 1, float g = 1, float b = 1){
		Color cacheColor = GUI.color;
		GUI.color = new Color(r, g, b, alpha);
		GUI.DrawTexture(new Rect(endless_x + offsetX, endless_y + offsetY, endless_width, endless_height), endless);
		GUI.color = cacheColor;
	}

	/// <summary>
	/// Draws at the same default rectangle as draw_endless, (727, 479, 459, 118), so calling both
	/// with equal offsets leaves only the later one visible.
	/// </summary>
	public static void draw_dominatedWorse2(float offsetX = 0, float offsetY = 0, float alpha = 1, float r = 1, float g = 1, float b = 1){
		Color cacheColor = GUI.color;
		GUI.color = new Color(r, g, b, alpha);
		GUI.DrawTexture(new Rect(dominatedWorse2_x + offsetX, dominatedWorse2_y + offsetY, dominatedWorse2_width, dominatedWorse2_height), dominatedWorse2);
		GUI.color = cacheColor;
	}

	/// <summary>
	/// This layer's rectangle runs from x 628 to 1290, the widest of the centred dominated banners.
	/// </summary>
	public static void draw_dominatedWorse1(float offsetX = 0, float offsetY = 0, float alpha = 1, float r = 1, float g = 1, float b = 1){
		Color cacheColor = GUI.color;
		GUI.color = new Color(r, g, b, alpha);
		GUI.DrawTexture(new Rect(dominatedWorse1_x + offsetX, dominatedWorse1_y + offsetY, dominatedWorse1_width, dominatedWorse1_height), dominatedWorse1);
		GUI.color = cacheColor;
	}

	public static void draw_dominatedUber(float offsetX = 0, float offsetY = 0, float alpha = 1, float r = 1, float g = 1, float b = 1){
		Color cacheColor = GUI.color;
		GUI.color = new Color(r, g, b, alpha);
		GUI.DrawTexture(new Rect(dominatedUber_x + offsetX, dominatedUber_y + offsetY, dominatedUber_width, dominatedUber_height), dominatedUber);
		GUI.color = cacheColor;
	}

	public static void draw_dominatedNormal(float offsetX = 0, float offsetY = 0, float alpha = 1, float r = 1, float g = 1, float b = 1){
		Color cacheColor = GUI.color;
		GUI.color = new Color(r, g, b, alpha);
		GUI.DrawTexture(new Rect(dominatedNormal_x + offsetX, dominatedNormal_y + offsetY, dominatedNormal_width, dominatedNormal_height), dominatedNormal);
		GUI.color = cacheColor;
	}

	/// <summary>
	/// TopTen is the narrowest banner at 330 wide, starting at x 786 so it ends at 1116.
	/// </summary>
	public static void draw_dominatedTopTen(float offsetX = 0, float offsetY = 0, float alpha = 1, float r = 1, float g = 1, float b = 1){
		Color cacheColor = GUI.color;
		GUI.color = new Color(r, g, b, alpha);
		GUI.DrawTexture(new Rect(dominatedTopTen_x + offsetX, dominatedTopTen_y + offsetY, dominatedTopTen_width, dominatedTopTen_height), dominatedTopTen);
		GUI.color = cacheColor;
	}

	public static void draw_dominatedTop100(float offsetX = 0, float offsetY = 0, float alpha = 1, float r = 1, float g = 1, float b = 1){
		Color cacheColor = GUI.color;
		GUI.color = new Color(r, g, b, alpha);
		GUI.DrawTexture(new Rect(dominatedTop100_x + offsetX, dominatedTop100_y + offsetY, dominatedTop100_width, dominatedTop100_height), dominatedTop100);
		GUI.color = cacheColor;
	}

	/// <summary>
	/// The three place banners sit at y 479 with height 135, so swapping one for another keeps the
	/// same vertical band.
	/// </summary>
	public static void draw_dominatedPlace3(float offsetX = 0, float offsetY = 0, float alpha = 1, float r = 1, float g = 1, float b = 1){
		Color cacheColor = GUI.color;
		GUI.color = new Color(r, g, b, alpha);
		GUI.DrawTexture(new Rect(dominatedPlace3_x + offsetX, dominatedPlace3_y + offsetY, dominatedPlace3_width, dominatedPlace3_height), dominatedPlace3);
		GUI.color = cacheColor;
	}

	public static void draw_dominatedPlace2(float offsetX = 0, float offsetY = 0, float alpha = 1, float r = 1, float g = 1, float b = 1){
		Color cacheColor = GUI.color;
		GUI.color = new Color(r, g, b, alpha);
		GUI.DrawTexture(new Rect(dominatedPlace2_x + offsetX, dominatedPlace2_y + offsetY, dominatedPlace2_width, dominatedPlace2_height), dominatedPlace2);
		GUI.color = cacheColor;
	}

	public static void draw_dominatedPlace1(float offsetX = 0, float offsetY = 0, float alpha = 1, float r = 1, float g = 1, float b = 1){
		Color cacheColor = GUI.color;
		GUI.color = new Color(r, g, b, alpha);
		GUI.DrawTexture(new Rect(dominatedPlace1_x + offsetX, dominatedPlace1_y + offsetY, dominatedPlace1_width, dominatedPlace1_height), dominatedPlace1);
		GUI.color = cacheColor;
	}

	/// <summary>
	/// With offsetX 0 this rect spans x 0 to 1953, so any negative offsetX pushes its left part
	/// outside the GUI area.
	/// </summary>
	public static void draw_tooSlow(float offsetX = 0, float offsetY = 0, float alpha = 1, float r = 1, float g = 1, float b = 1){
		Color cacheColor = GUI.color;
		GUI.color = new Color(r, g, b, alpha);
		GUI.DrawTexture(new Rect(tooSlow_x + offsetX, tooSlow_y + offsetY, tooSlow_width, tooSlow_height), tooSlow);
		GUI.color = cacheColor;
	}

	/// <summary>
	/// bossLevel covers x 583 to 1341 and y 406 to 683, a taller block than the dominated banners.
	/// </summary>
	public static void draw_bossLevel(float offsetX = 0, float offsetY = 0, float alpha = 1, float r = 1, float g = 1, float b = 1){
		Color cacheColor = GUI.color;
		GUI.color = new Color(r, g, b, alpha);
		GUI.DrawTexture(new Rect(bossLevel_x + offsetX, bossLevel_y + offsetY, bossLevel_width, bossLevel_height), bossLevel);
		GUI.color = cacheColor;
	}

	/// <summary>
	/// Draws the whole score widget by calling its five parts back to front, all with the same
	/// offset and tint. The firstPlace, normal and uber icons are all drawn in nearly the same
	/// spot, so uber, drawn last, sits on top where they overlap. To show just one icon, call the
	/// parts directly instead.
	/// </summary>
	public static void draw_scoreDistance(float offsetX = 0, float offsetY = 0, float alpha = 1, float r = 1, float g = 1, float b = 1){
		draw_scoreDistance_background(offsetX, offsetY, alpha, r, g, b);
		draw_scoreDistance_text_area(offsetX, offsetY, alpha, r, g, b);
		draw_scoreDistance_firstPlace(offsetX, offsetY, alpha, r, g, b);
		draw_scoreDistance_normal(offsetX, offsetY, alpha, r, g, b);
		draw_scoreDistance_uber(offsetX, offsetY, alpha, r, g, b);
	}

	public static void draw_scoreDistance_background(float offsetX = 0, float offsetY = 0, float alpha = 1, float r = 1, float g = 1, float b = 1){
		Color cacheColor = GUI.color;
		GUI.color = new Color(r, g, b, alpha);
		GUI.DrawTexture(new Rect(scoreDistance_background_x + offsetX, scoreDistance_background_y + offsetY, scoreDistance_background_width, scoreDistance_background_height), scoreDistance_background);
		GUI.color = cacheColor;
	}

	/// <summary>
	/// Draws an empty GUI.Box instead of a texture. Its look comes from the active GUI skin's box
	/// style, tinted by GUI.color like the textures.
	/// </summary>
	public static void draw_scoreDistance_text_area(float offsetX = 0, float offsetY = 0, float alpha = 1, float r = 1, float g = 1, float b = 1){
		Color cacheColor = GUI.color;
		GUI.color = new Color(r, g, b, alpha);
		GUI.Box(new Rect(scoreDistance_text_area_x + offsetX, scoreDistance_text_area_y + offsetY, scoreDistance_text_area_width, scoreDistance_text_area_height), string.Empty);
		GUI.color = cacheColor;
	}

	/// <summary>
	/// firstPlace is 42 by 48 at (1168, 621), directly right of the text area.
	/// </summary>
	public static void draw_scoreDistance_firstPlace(float offsetX = 0, float offsetY = 0, float alpha = 1, float r = 1, float g = 1, float b = 1){
		Color cacheColor = GUI.color;
		GUI.color = new Color(r, g, b, alpha);
		GUI.DrawTexture(new Rect(scoreDistance_firstPlace_x + offsetX, scoreDistance_firstPlace_y + offsetY, scoreDistance_firstPlace_width, scoreDistance_firstPlace_height), scoreDistance_firstPlace);
		GUI.color = cacheColor;
	}

	public static void draw_scoreDistance_normal(float offsetX = 0, float offsetY = 0, float alpha = 1, float r = 1, float g = 1, float b = 1){
		Color cacheColor = GUI.color;
		GUI.color = new Color(r, g, b, alpha);
		GUI.DrawTexture(new Rect(scoreDistance_normal_x + offsetX, scoreDistance_normal_y + offsetY, scoreDistance_normal_width, scoreDistance_normal_height), scoreDistance_normal);
		GUI.color = cacheColor;
	}

	/// <summary>
	/// uber is 39 by 44 at (1172, 621). It moves together with the other score parts only when
	/// every part gets the same offsets, as draw_scoreDistance passes them.
	/// </summary>
	public static void draw_scoreDistance_uber(float offsetX = 0, float offsetY = 0, float alpha = 1, float r = 1, float g = 1, float b = 1){
		Color cacheColor = GUI.color;
		GUI.color = new Color(r, g, b, alpha);
		GUI.DrawTexture(new Rect(scoreDistance_uber_x + offsetX, scoreDistance_uber_y + offsetY, scoreDistance_uber_width, scoreDistance_uber_height), scoreDistance_uber);
		GUI.color = cacheColor;
	}

	/// <summary>
	/// scoreMiddle spans x 806 to 1112 and y 576 to 704, inside the dominated and youDied
	/// rectangles. It appears over them only when drawn after them.
	/// </summary>
	public static void draw_scoreMiddle(float offsetX = 0, float offsetY = 0, float alpha = 1, float r = 1, float g = 1, float b = 1){
		Color cacheColor = GUI.color;
		GUI.color = new Color(r, g, b, alpha);
		GUI.DrawTexture(new Rect(scoreMiddle_x + offsetX, scoreMiddle_y + offsetY, scoreMiddle_width, scoreMiddle_height), scoreMiddle);
		GUI.color = cacheColor;
	}

	/// <summary>
	/// Drawn with the same rectangle as draw_dominated, so the tint and alpha given here decide how
	/// much of an earlier dominated layer shows through.
	/// </summary>
	public static void draw_youDied(float offsetX = 0, float offsetY = 0, float alpha = 1, float r = 1, float g = 1, float b = 1){
		Color cacheColor = GUI.color;
		GUI.color = new Color(r, g, b, alpha);
		GUI.DrawTexture(new Rect(youDied_x + offsetX, youDied_y + offsetY, youDied_width, youDied_height), youDied);
		GUI.color = cacheColor;
	}


	/// <summary>
	/// Draws every layer at its stored position with no offset and no tint, in declaration order.
	/// Later layers cover earlier ones where they overlap. The score parts are called one by one
	/// rather than through draw_scoreDistance, which gives the same order.
	/// </summary>
	public static void draw_document(){
		draw_dominated(0, 0, 1, 1, 1, 1);
		draw_endless(0, 0, 1, 1, 1, 1);
		draw_dominatedWorse2(0, 0, 1, 1, 1, 1);
		draw_dominatedWorse1(0, 0, 1, 1, 1, 1);
		draw_dominatedUber(0, 0, 1, 1, 1, 1);
		draw_dominatedNormal(0, 0, 1, 1, 1, 1);
		draw_dominatedTopTen(0, 0, 1, 1, 1, 1);
		draw_dominatedTop100(0, 0, 1, 1, 1, 1);
		draw_dominatedPlace3(0, 0, 1, 1, 1, 1);
		draw_dominatedPlace2(0, 0, 1, 1, 1, 1);
		draw_dominatedPlace1(0, 0, 1, 1, 1, 1);
		draw_tooSlow(0, 0, 1, 1, 1, 1);
		draw_bossLevel(0, 0, 1, 1, 1, 1);
		draw_scoreDistance_background(0, 0, 1, 1, 1, 1);
		draw_scoreDistance_text_area(0, 0, 1, 1, 1, 1);
		draw_scoreDistance_firstPlace(0, 0, 1, 1, 1, 1);
		draw_scoreDistance_normal(0, 0, 1, 1, 1, 1);
		draw_scoreDistance_uber(0, 0, 1, 1, 1, 1);
		draw_scoreMiddle(0, 0, 1, 1, 1, 1);
		// youDied is drawn last, so it sits above everything else, including the score widget and
		// scoreMiddle.
		draw_youDied(0, 0, 1, 1, 1, 1);
	}
}
