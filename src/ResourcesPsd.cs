/*
 * Holds a fixed layout of 21 textures, each with a screen position and size, and draws them with
 * Unity's immediate-mode GUI. init loads every texture once from Resources into the static Texture
 * fields, which stay null until it runs. Each draw_ method reads its texture's _x, _y, _width and
 * _height fields, adds an optional offset, tints through GUI.color and then restores the previous
 * color. draw_document calls all 21 draw methods in declaration order, so later layers paint over
 * earlier ones. All state is static and shared by every caller.
 */
using UnityEngine;

/// <summary>
/// Every member is static, so creating an instance gives no separate layout or texture set.
/// </summary>
public class ResourcesPsd {
	/// <summary>
	/// Null until init assigns it. Each drawable below uses the same pattern: a texture, then x, y,
	/// width, height, a string and a Rect.
	/// </summary>
	public static Texture presentAnimation;
	/// <summary>
	/// Positions and sizes are in GUI pixels, with the origin at the top-left and y growing
	/// downward, so this layer spans x 595 to 1325 and y 174 to 966. All layers fit inside the box
	/// from (0,0) to (1914,987): the right-most edge is skullUberCountSlot at 1797 + 117, and the
	/// lowest edge is baconAnimation at 73 + 914.
	/// </summary>
	public static float presentAnimation_x = 595f;
	public static float presentAnimation_y = 174f;
	public static float presentAnimation_width = 730f;
	public static float presentAnimation_height = 792f;
	public static string presentAnimation_value = string.Empty;
	/// <summary>
	/// The draw methods build their own Rect from the four float fields and never read this one.
	/// Editing presentAnimation_x moves the drawing but leaves presentAnimation_rect at its initial
	/// values, so update both together.
	/// </summary>
	public static Rect presentAnimation_rect = new Rect(595f, 174f, 730f, 792f);

	public static Texture baconAnimation;
	public static float baconAnimation_x = 709f;
	public static float baconAnimation_y = 73f;
	public static float baconAnimation_width = 528f;
	public static float baconAnimation_height = 914f;
	public static string baconAnimation_value = string.Empty;
	public static Rect baconAnimation_rect = new Rect(709f, 73f, 528f, 914f);

	/// <summary>
	/// Spans 647..1270 by 204..931, which lies wholly inside the skullAnimationUber rectangle
	/// below.
	/// </summary>
	public static Texture skullAnimationNormal;
	public static float skullAnimationNormal_x = 647f;
	public static float skullAnimationNormal_y = 204f;
	public static float skullAnimationNormal_width = 623f;
	public static float skullAnimationNormal_height = 727f;
	public static string skullAnimationNormal_value = string.Empty;
	public static Rect skullAnimationNormal_rect = new Rect(647f, 204f, 623f, 727f);

	/// <summary>
	/// Starts at y 0 and spans 490..1404 by 0..970. Its rectangle fully contains those of
	/// presentAnimation, skullAnimationNormal and tauntBig, but not baconAnimation's, which reaches
	/// down to 987.
	/// </summary>
	public static Texture skullAnimationUber;
	public static float skullAnimationUber_x = 490f;
	public static float skullAnimationUber_y = 0f;
	public static float skullAnimationUber_width = 914f;
	public static float skullAnimationUber_height = 970f;
	public static string skullAnimationUber_value = string.Empty;
	public static Rect skullAnimationUber_rect = new Rect(490f, 0f, 914f, 970f);

	public static Texture tauntBig;
	public static float tauntBig_x = 800f;
	public static float tauntBig_y = 292f;
	public static float tauntBig_width = 319f;
	public static float tauntBig_height = 496f;
	public static string tauntBig_value = string.Empty;
	public static Rect tauntBig_rect = new Rect(800f, 292f, 319f, 496f);

	/// <summary>
	/// The present, taunt and bacon count slots share one rectangle, 1534..1651 by 8..119. In
	/// draw_document, baconCountSlot is drawn last of the three and lies over the other two.
	/// </summary>
	public static Texture presentCountSlot;
	public static float presentCountSlot_x = 1534f;
	public static float presentCountSlot_y = 8f;
	public static float presentCountSlot_width = 117f;
	public static float presentCountSlot_height = 111f;
	public static string presentCountSlot_value = string.Empty;
	public static Rect presentCountSlot_rect = new Rect(1534f, 8f, 117f, 111f);

	/// <summary>
	/// Sits inside presentCountSlot, spanning 1569..1623 by 27..85. That is an inset of 35 px from
	/// the slot's left edge, 28 from its right, 19 from its top and 34 from its bottom.
	/// </summary>
	public static Texture presentSmall;
	public static float presentSmall_x = 1569f;
	public static float presentSmall_y = 27f;
	public static float presentSmall_width = 54f;
	public static float presentSmall_height = 58f;
	public static string presentSmall_value = string.Empty;
	public static Rect presentSmall_rect = new Rect(1569f, 27f, 54f, 58f);

	/// <summary>
	/// Has the same rectangle as presentSmall, so drawing it after presentSmall overlays it pixel
	/// for pixel. The Highlight pairs for taunt, bacon and both skull counters follow the same
	/// rule.
	/// </summary>
	public static Texture presentSmallHighlight;
	public static float presentSmallHighlight_x = 1569f;
	public static float presentSmallHighlight_y = 27f;
	public static float presentSmallHighlight_width = 54f;
	public static float presentSmallHighlight_height = 58f;
	public static string presentSmallHighlight_value = string.Empty;
	public static Rect presentSmallHighlight_rect = new Rect(1569f, 27f, 54f, 58f);

	public static Texture tauntCountSlot;
	public static float tauntCountSlot_x = 1534f;
	public static float tauntCountSlot_y = 8f;
	public static float tauntCountSlot_width = 117f;
	public static float tauntCountSlot_height = 111f;
	public static string tauntCountSlot_value = string.Empty;
	public static Rect tauntCountSlot_rect = new Rect(1534f, 8f, 117f, 111f);

	/// <summary>
	/// At 58 by 66 from (1564,23), it ends at x 1622 and y 89, inside the shared slot at 1534..1651
	/// by 8..119.
	/// </summary>
	public static Texture tauntSmall;
	public static float tauntSmall_x = 1564f;
	public static float tauntSmall_y = 23f;
	public static float tauntSmall_width = 58f;
	public static float tauntSmall_height = 66f;
	public static string tauntSmall_value = string.Empty;
	public static Rect tauntSmall_rect = new Rect(1564f, 23f, 58f, 66f);

	public static Texture tauntSmallHighlight;
	public static float tauntSmallHighlight_x = 1564f;
	public static float tauntSmallHighlight_y = 23f;
	public static float tauntSmallHighlight_width = 58f;
	public static float tauntSmallHighlight_height = 66f;
	public static string tauntSmallHighlight_value = string.Empty;
	public static Rect tauntSmallHighlight_rect = new Rect(1564f, 23f, 58f, 66f);

	public static Texture baconCountSlot;
	public static float baconCountSlot_x = 1534f;
	public static float baconCountSlot_y = 8f;
	public static float baconCountSlot_width = 117f;
	public static float baconCountSlot_height = 111f;
	public static string baconCountSlot_value = string.Empty;
	public static Rect baconCountSlot_rect = new Rect(1534f, 8f, 117f, 111f);

	/// <summary>
	/// Has the same x and width as tauntSmall but starts 3 px higher and is 3 px taller, so both
	/// icons end at y 89.
	/// </summary>
	public static Texture baconSmall;
	public static float baconSmall_x = 1564f;
	public static float baconSmall_y = 20f;
	public static float baconSmall_width = 58f;
	public static float baconSmall_height = 69f;
	public static string baconSmall_value = string.Empty;
	public static Rect baconSmall_rect = new Rect(1564f, 20f, 58f, 69f);

	public static Texture baconSmallHighlight;
	public static float baconSmallHighlight_x = 1564f;
	public static float baconSmallHighlight_y = 20f;
	public static float baconSmallHighlight_width = 58f;
	public static float baconSmallHighlight_height = 69f;
	public static string baconSmallHighlight_value = string.Empty;
	public static Rect baconSmallHighlight_rect = new Rect(1564f, 20f, 58f, 69f);

	/// <summary>
	/// Second slot column, 1665 - 1534 = 131 px to the right of the first. skullUberCountSlot at
	/// 1797 sits 132 px further right and ends at 1914.
	/// </summary>
	public static Texture skullCountSlot;
	public static float skullCountSlot_x = 1665f;
	public static float skullCountSlot_y = 8f;
	public static float skullCountSlot_width = 117f;
	public static float skullCountSlot_height = 111f;
	public static string skullCountSlot_value = string.Empty;
	public static Rect skullCountSlot_rect = new Rect(1665f, 8f, 117f, 111f);

	public static Texture skullUberCountSlot;
	public static float skullUberCountSlot_x = 1797f;
	public static float skullUberCountSlot_y = 8f;
	public static float skullUberCountSlot_width = 117f;
	public static float skullUberCountSlot_height = 111f;
	public static string skullUberCountSlot_value = string.Empty;
	public static Rect skullUberCountSlot_rect = new Rect(1797f, 8f, 117f, 111f);

	/// <summary>
	/// Spans 1696..1754 by 26..89, inside skullCountSlot's 1665..1782 by 8..119.
	/// </summary>
	public static Texture skullCountNormal;
	public static float skullCountNormal_x = 1696f;
	public static float skullCountNormal_y = 26f;
	public static float skullCountNormal_width = 58f;
	public static float skullCountNormal_height = 63f;
	public static string skullCountNormal_value = string.Empty;
	public static Rect skullCountNormal_rect = new Rect(1696f, 26f, 58f, 63f);

	public static Texture skullCountNormalHighlight;
	public static float skullCountNormalHighlight_x = 1696f;
	public static float skullCountNormalHighlight_y = 26f;
	public static float skullCountNormalHighlight_width = 58f;
	public static float skullCountNormalHighlight_height = 63f;
	public static string skullCountNormalHighlight_value = string.Empty;
	public static Rect skullCountNormalHighlight_rect = new Rect(1696f, 26f, 58f, 63f);

	/// <summary>
	/// At 82 by 88, this is larger than the other counter icons. Placed at y 5, it overhangs the
	/// top of skullUberCountSlot (y 8) by 3 px, while its sides, 1815..1897, stay inside the slot's
	/// 1797..1914.
	/// </summary>
	public static Texture skullCountUber;
	public static float skullCountUber_x = 1815f;
	public static float skullCountUber_y = 5f;
	public static float skullCountUber_width = 82f;
	public static float skullCountUber_height = 88f;
	public static string skullCountUber_value = string.Empty;
	public static Rect skullCountUber_rect = new Rect(1815f, 5f, 82f, 88f);

	public static Texture skullCountUberHighlight;
	public static float skullCountUberHighlight_x = 1815f;
	public static float skullCountUberHighlight_y = 5f;
	public static float skullCountUberHighlight_width = 82f;
	public static float skullCountUberHighlight_height = 88f;
	public static string skullCountUberHighlight_value = string.Empty;
	public static Rect skullCountUberHighlight_rect = new Rect(1815f, 5f, 82f, 88f);

	/// <summary>
	/// Spans 159..1772 by 10..369. This overlaps the first two slot columns (1534..1651 and
	/// 1665..1782, from y 8 to 119), and draw_document draws it over them.
	/// </summary>
	public static Texture fuckYeah;
	public static float fuckYeah_x = 159f;
	public static float fuckYeah_y = 10f;
	public static float fuckYeah_width = 1613f;
	public static float fuckYeah_height = 359f;
	public static string fuckYeah_value = string.Empty;
	public static Rect fuckYeah_rect = new Rect(159f, 10f, 1613f, 359f);

	/// <summary>
	/// Guards init so that later calls return without reloading. Only init sets it, and nothing
	/// here resets it, so textures are loaded at most once per run.
	/// </summary>
	static bool inited = false;

	/// <summary>
	/// Must run before any draw method, or the texture fields are still null. Resources.Load
	/// returns null when no asset of that type exists at a path, and this method does not check for
	/// that.
	/// </summary>
	public static void init() {
		if(inited) {
			return;
		}
		inited = true;
		// Paths are relative to a Resources folder and omit the file extension, as Resources.Load
		// expects. Each path's last segment matches the field it fills.
		presentAnimation = Resources.Load<Texture>("ResourcesPsd/presentAnimation");
		baconAnimation = Resources.Load<Texture>("ResourcesPsd/baconAnimation");
		skullAnimationNormal = Resources.Load<Texture>("ResourcesPsd/skullAnimationNormal");
		skullAnimationUber = Resources.Load<Texture>("ResourcesPsd/skullAnimationUber");
		tauntBig = Resources.Load<Texture>("ResourcesPsd/tauntBig");
		presentCountSlot = Resources.Load<Texture>("ResourcesPsd/presentCountSlot");
		presentSmall = Resources.Load<Texture>("ResourcesPsd/presentSmall");
		presentSmallHighlight = Resources.Load<Texture>("ResourcesPsd/presentSmallHighlight");
		tauntCountSlot = Resources.Load<Texture>("ResourcesPsd/tauntCountSlot");
		tauntSmall = Resources.Load<Texture>("ResourcesPsd/tauntSmall");
		tauntSmallHighlight = Resources.Load<Texture>("ResourcesPsd/tauntSmallHighlight");
		baconCountSlot = Resources.Load<Texture>("ResourcesPsd/baconCountSlot");
		baconSmall = Resources.Load<Texture>("ResourcesPsd/baconSmall");
		baconSmallHighlight = Resources.Load<Texture>("ResourcesPsd/baconSmallHighlight");
		skullCountSlot = Resources.Load<Texture>("ResourcesPsd/skullCountSlot");
		skullUberCountSlot = Resources.Load<Texture>("ResourcesPsd/skullUberCountSlot");
		skullCountNormal = Resources.Load<Texture>("ResourcesPsd/skullCountNormal");
		skullCountNormalHighlight = Resources.Load<Texture>("ResourcesPsd/skullCountNormalHighlight");
		skullCountUber = Resources.Load<Texture>("ResourcesPsd/skullCountUber");
		skullCountUberHighlight = Resources.Load<Texture>("ResourcesPsd/skullCountUberHighlight");
		fuckYeah = Resources.Load<Texture>("ResourcesPsd/fuckYeah");
	}

	/// <summary>
	/// Draws the layer at its stored position plus the offset, at its stored size. r, g, b and
	/// alpha tint it through GUI.color, and the defaults of 1 draw it untinted and opaque. For
	/// example, draw_presentAnimation(-100, 20, 0.5f) draws a half-transparent copy at (495,194)
	/// sized 730 by 792. Like other GUI drawing calls, it has to run inside an OnGUI pass.
	/// </summary>
	public static void draw_presentAnimation(float offsetX = 0f, float offsetY = 0f, float alpha = 1f, float r = 1f, float g = 1f, float b = 1f) {
		// Saved so the tint applies to this texture only. Without the restore, every later GUI
		// call in the same pass would inherit this color and alpha.
		Color before = GUI.color;
		GUI.color = new Color(r, g, b, alpha);
		// The offsets shift the layer but never scale it: width and height always come from the
		// fields.
		GUI.DrawTexture(new Rect(presentAnimation_x + offsetX, presentAnimation_y + offsetY, presentAnimation_width, presentAnimation_height), presentAnimation);
		GUI.color = before;
	}

	public static void draw_baconAnimation(float offsetX = 0f, float offsetY = 0f, float alpha = 1f, float r = 1f, float g = 1f, float b = 1f) {
		Color before = GUI.color;
		GUI.color = new Color(r, g, b, alpha);
		GUI.DrawTexture(new Rect(baconAnimation_x + offsetX, baconAnimation_y + offsetY, baconAnimation_width, baconAnimation_height), baconAnimation);
		GUI.color = before;
	}

	public static void draw_skullAnimationNormal(float offsetX = 0f, float offsetY = 0f, float alpha = 1f, float r = 1f, float g = 1f, float b = 1f) {
		Color before = GUI.color;
		GUI.color = new Color(r, g, b, alpha);
		GUI.DrawTexture(new Rect(skullAnimationNormal_x + offsetX, skullAnimationNormal_y + offsetY, skullAnimationNormal_width, skullAnimationNormal_height), skullAnimationNormal);
		GUI.color = before;
	}

	/// <summary>
	/// With no offset, this covers the area of several other large layers, so anything drawn before
	/// it inside 490..1404 by 0..970 may be hidden, depending on the texture's transparency.
	/// </summary>
	public static void draw_skullAnimationUber(float offsetX = 0f, float offsetY = 0f, float alpha = 1f, float r = 1f, float g = 1f, float b = 1f) {
		Color before = GUI.color;
		GUI.color = new Color(r, g, b, alpha);
		GUI.DrawTexture(new Rect(skullAnimationUber_x + offsetX, skullAnimationUber_y + offsetY, skullAnimationUber_width, skullAnimationUber_height), skullAnimationUber);
		GUI.color = before;
	}

	public static void draw_tauntBig(float offsetX = 0f, float offsetY = 0f, float alpha = 1f, float r = 1f, float g = 1f, float b = 1f) {
		Color before = GUI.color;
		GUI.color = new Color(r, g, b, alpha);
		GUI.DrawTexture(new Rect(tauntBig_x + offsetX, tauntBig_y + offsetY, tauntBig_width, tauntBig_height), tauntBig);
		GUI.color = before;
	}

	public static void draw_presentCountSlot(float offsetX = 0f, float offsetY = 0f, float alpha = 1f, float r = 1f, float g = 1f, float b = 1f) {
		Color before = GUI.color;
		GUI.color = new Color(r, g, b, alpha);
		GUI.DrawTexture(new Rect(presentCountSlot_x + offsetX, presentCountSlot_y + offsetY, presentCountSlot_width, presentCountSlot_height), presentCountSlot);
		GUI.color = before;
	}

	public static void draw_presentSmall(float offsetX = 0f, float offsetY = 0f, float alpha = 1f, float r = 1f, float g = 1f, float b = 1f) {
		Color before = GUI.color;
		GUI.color = new Color(r, g, b, alpha);
		GUI.DrawTexture(new Rect(presentSmall_x + offsetX, presentSmall_y + offsetY, presentSmall_width, presentSmall_height), presentSmall);
		GUI.color = before;
	}

	/// <summary>
	/// When called after draw_presentSmall with the same offsets, this overlays it exactly. A
	/// fractional alpha here fades the highlight over the base icon.
	/// </summary>
	public static void draw_presentSmallHighlight(float offsetX = 0f, float offsetY = 0f, float alpha = 1f, float r = 1f, float g = 1f, float b = 1f) {
		Color before = GUI.color;
		GUI.color = new Color(r, g, b, alpha);
		GUI.DrawTexture(new Rect(presentSmallHighlight_x + offsetX, presentSmallHighlight_y + offsetY, presentSmallHighlight_width, presentSmallHighlight_height), presentSmallHighlight);
		GUI.color = before;
	}

	public static void draw_tauntCountSlot(float offsetX = 0f, float offsetY = 0f, float alpha = 1f, float r = 1f, float g = 1f, float b = 1f) {
		Color before = GUI.color;
		GUI.color = new Color(r, g, b, alpha);
		GUI.DrawTexture(new Rect(tauntCountSlot_x + offsetX, tauntCountSlot_y + offsetY, tauntCountSlot_width, tauntCountSlot_height), tauntCountSlot);
		GUI.color = before;
	}

	public static void draw_tauntSmall(float offsetX = 0f, float offsetY = 0f, float alpha = 1f, float r = 1f, float g = 1f, float b = 1f) {
		Color before = GUI.color;
		GUI.color = new Color(r, g, b, alpha);
		GUI.DrawTexture(new Rect(tauntSmall_x + offsetX, tauntSmall_y + offsetY, tauntSmall_width, tauntSmall_height), tauntSmall);
		GUI.color = before;
	}

	public static void draw_tauntSmallHighlight(float offsetX = 0f, float offsetY = 0f, float alpha = 1f, float r = 1f, float g = 1f, float b = 1f) {
		Color before = GUI.color;
		GUI.color = new Color(r, g, b, alpha);
		GUI.DrawTexture(new Rect(tauntSmallHighlight_x + offsetX, tauntSmallHighlight_y + offsetY, tauntSmallHighlight_width, tauntSmallHighlight_height), tauntSmallHighlight);
		GUI.color = before;
	}

	public static void draw_baconCountSlot(float offsetX = 0f, float offsetY = 0f, float alpha = 1f, float r = 1f, float g = 1f, float b = 1f) {
		Color before = GUI.color;
		GUI.color = new Color(r, g, b, alpha);
		GUI.DrawTexture(new Rect(baconCountSlot_x + offsetX, baconCountSlot_y + offsetY, baconCountSlot_width, baconCountSlot_height), baconCountSlot);
		GUI.color = before;
	}

	public static void draw_baconSmall(float offsetX = 0f, float offsetY = 0f, float alpha = 1f, float r = 1f, float g = 1f, float b = 1f) {
		Color before = GUI.color;
		GUI.color = new Color(r, g, b, alpha);
		GUI.DrawTexture(new Rect(baconSmall_x + offsetX, baconSmall_y + offsetY, baconSmall_width, baconSmall_height), baconSmall);
		GUI.color = before;
	}

	public static void draw_baconSmallHighlight(float offsetX = 0f, float offsetY = 0f, float alpha = 1f, float r = 1f, float g = 1f, float b = 1f) {
		Color before = GUI.color;
		GUI.color = new Color(r, g, b, alpha);
		GUI.DrawTexture(new Rect(baconSmallHighlight_x + offsetX, baconSmallHighlight_y + offsetY, baconSmallHighlight_width, baconSmallHighlight_height), baconSmallHighlight);
		GUI.color = before;
	}

	public static void draw_skullCountSlot(float offsetX = 0f, float offsetY = 0f, float alpha = 1f, float r = 1f, float g = 1f, float b = 1f) {
		Color before = GUI.color;
		GUI.color = new Color(r, g, b, alpha);
		GUI.DrawTexture(new Rect(skullCountSlot_x + offsetX, skullCountSlot_y + offsetY, skullCountSlot_width, skullCountSlot_height), skullCountSlot);
		GUI.color = before;
	}

	public static void draw_skullUberCountSlot(float offsetX = 0f, float offsetY = 0f, float alpha = 1f, float r = 1f, float g = 1f, float b = 1f) {
		Color before = GUI.color;
		GUI.color = new Color(r, g, b, alpha);
		GUI.DrawTexture(new Rect(skullUberCountSlot_x + offsetX, skullUberCountSlot_y + offsetY, skullUberCountSlot_width, skullUberCountSlot_height), skullUberCountSlot);
		GUI.color = before;
	}

	public static void draw_skullCountNormal(float offsetX = 0f, float offsetY = 0f, float alpha = 1f, float r = 1f, float g = 1f, float b = 1f) {
		Color before = GUI.color;
		GUI.color = new Color(r, g, b, alpha);
		GUI.DrawTexture(new Rect(skullCountNormal_x + offsetX, skullCountNormal_y + offsetY, skullCountNormal_width, skullCountNormal_height), skullCountNormal);
		GUI.color = before;
	}

	public static void draw_skullCountNormalHighlight(float offsetX = 0f, float offsetY = 0f, float alpha = 1f, float r = 1f, float g = 1f, float b = 1f) {
		Color before = GUI.color;
		GUI.color = new Color(r, g, b, alpha);
		GUI.DrawTexture(new Rect(skullCountNormalHighlight_x + offsetX, skullCountNormalHighlight_y + offsetY, skullCountNormalHighlight_width, skullCountNormalHighlight_height), skullCountNormalHighlight);
		GUI.color = before;
	}

	/// <summary>
	/// With offsetY left at 0, this draws 3 px above its slot's top edge. Pass the same offsets as
	/// draw_skullUberCountSlot to keep the two aligned.
	/// </summary>
	public static void draw_skullCountUber(float offsetX = 0f, float offsetY = 0f, float alpha = 1f, float r = 1f, float g = 1f, float b = 1f) {
		Color before = GUI.color;
		GUI.color = new Color(r, g, b, alpha);
		GUI.DrawTexture(new Rect(skullCountUber_x + offsetX, skullCountUber_y + offsetY, skullCountUber_width, skullCountUber_height), skullCountUber);
		GUI.color = before;
	}

	public static void draw_skullCountUberHighlight(float offsetX = 0f, float offsetY = 0f, float alpha = 1f, float r = 1f, float g = 1f, float b = 1f) {
		Color before = GUI.color;
		GUI.color = new Color(r, g, b, alpha);
		GUI.DrawTexture(new Rect(skullCountUberHighlight_x + offsetX, skullCountUberHighlight_y + offsetY, skullCountUberHighlight_width, skullCountUberHighlight_height), skullCountUberHighlight);
		GUI.color = before;
	}

	public static void draw_fuckYeah(float offsetX = 0f, float offsetY = 0f, float alpha = 1f, float r = 1f, float g = 1f, float b = 1f) {
		Color before = GUI.color;
		GUI.color = new Color(r, g, b, alpha);
		GUI.DrawTexture(new Rect(fuckYeah_x + offsetX, fuckYeah_y + offsetY, fuckYeah_width, fuckYeah_height), fuckYeah);
		GUI.color = before;
	}

	/// <summary>
	/// Draws the whole layout at offset zero with no tint, in declaration order: the large layers
	/// first, then the slots, icons and highlights, and finally the fuckYeah band. Because each
	/// Highlight is drawn straight over its base icon, the base is covered here. To show only some
	/// layers, or to offset or fade them, call the individual draw methods instead.
	/// </summary>
	public static void draw_document() {
		draw_presentAnimation();
		draw_baconAnimation();
		draw_skullAnimationNormal();
		draw_skullAnimationUber();
		draw_tauntBig();
		draw_presentCountSlot();
		draw_presentSmall();
		draw_presentSmallHighlight();
		draw_tauntCountSlot();
		draw_tauntSmall();
		draw_tauntSmallHighlight();
		draw_baconCountSlot();
		draw_baconSmall();
		draw_baconSmallHighlight();
		draw_skullCountSlot();
		draw_skullUberCountSlot();
		draw_skullCountNormal();
		draw_skullCountNormalHighlight();
		draw_skullCountUber();
		draw_skullCountUberHighlight();
		// This is the last call, so this band paints over every earlier layer it overlaps,
		// including the tops of the first two slot columns.
		draw_fuckYeah();
	}
}
