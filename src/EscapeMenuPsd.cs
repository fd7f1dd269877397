/*
 * Draws a fixed escape-menu layout of images at absolute positions on a 1920 by 1080 canvas, using
 * Unity's immediate-mode GUI. init loads the textures once from Resources. It must run before
 * drawing, because until then every texture field is unset. Each draw_ method reads the shared
 * static position and size fields, adds the caller's offset, tints through GUI.color and then
 * restores it. Like any GUI call, the draw methods only work inside OnGUI.
 */
using UnityEngine;

public class EscapeMenuPsd {
	/// <summary>
	/// Makes init run its loads once; nothing resets it, so every later call returns at once.
	/// </summary>
	static bool inited = false;
	public static Texture background;
	public static float background_x = 0f;
	public static float background_y = 0f;
	public static float background_width = 1920f;
	public static float background_height = 1080f;
	public static string background_value = string.Empty;
	/// <summary>
	/// The draw methods build their rectangle from the four separate float fields, not from this
	/// Rect, so moving a piece on screen means changing those floats.
	/// </summary>
	public static Rect background_rect = new Rect(0f, 0f, 1920f, 1080f);
	public static Texture box;
	public static float box_x = 578f;
	public static float box_y = 173f;
	public static float box_width = 764f;
	public static float box_height = 714f;
	public static string box_value = string.Empty;
	public static Rect box_rect = new Rect(578f, 173f, 764f, 714f);
	public static Texture menu;
	public static float menu_x = 969f;
	public static float menu_y = 682f;
	public static float menu_width = 284f;
	public static float menu_height = 141f;
	public static string menu_value = string.Empty;
	public static Rect menu_rect = new Rect(969f, 682f, 284f, 141f);
	public static Texture options;
	public static float options_x = 661f;
	public static float options_y = 683f;
	public static float options_width = 284f;
	public static float options_height = 141f;
	public static string options_value = string.Empty;
	public static Rect options_rect = new Rect(661f, 683f, 284f, 141f);
	/// <summary>
	/// This area has no texture field; its draw method paints an empty GUI.Box of this size
	/// instead.
	/// </summary>
	public static float mouseSensitivity_area_x = 654f;
	public static float mouseSensitivity_area_y = 614f;
	public static float mouseSensitivity_area_width = 605f;
	public static float mouseSensitivity_area_height = 86f;
	public static string mouseSensitivity_area_value = string.Empty;
	public static Rect mouseSensitivity_area_rect = new Rect(654f, 614f, 605f, 86f);
	public static Texture map;
	public static float map_x = 815f;
	public static float map_y = 450f;
	public static float map_width = 284f;
	public static float map_height = 141f;
	public static string map_value = string.Empty;
	public static Rect map_rect = new Rect(815f, 450f, 284f, 141f);
	public static Texture nextLevel;
	public static float nextLevel_x = 968f;
	public static float nextLevel_y = 342f;
	public static float nextLevel_width = 284f;
	public static float nextLevel_height = 141f;
	public static string nextLevel_value = string.Empty;
	public static Rect nextLevel_rect = new Rect(968f, 342f, 284f, 141f);
	public static Texture previousLevel;
	public static float previousLevel_x = 661f;
	public static float previousLevel_y = 342f;
	public static float previousLevel_width = 284f;
	public static float previousLevel_height = 141f;
	public static string previousLevel_value = string.Empty;
	public static Rect previousLevel_rect = new Rect(661f, 342f, 284f, 141f);
	public static Texture restart;
	public static float restart_x = 968f;
	public static float restart_y = 201f;
	public static float restart_width = 284f;
	public static float restart_height = 141f;
	public static string restart_value = string.Empty;
	public static Rect restart_rect = new Rect(968f, 201f, 284f, 141f);
	public static Texture resume;
	public static float resume_x = 662f;
	public static float resume_y = 201f;
	public static float resume_width = 284f;
	public static float resume_height = 141f;
	public static string resume_value = string.Empty;
	public static Rect resume_rect = new Rect(662f, 201f, 284f, 141f);
	/// <summary>
	/// Sets the flag before loading, so a second call skips the loads even if an asset was missing,
	/// and Resources.Load then leaves that field null.
	/// </summary>
	public static void init() {
		if (inited) return;
		inited = true;
		background = Resources.Load<Texture>("EscapeMenuPsd/background");
		box = Resources.Load<Texture>("EscapeMenuPsd/box");
		// The seven button pieces from menu through resume all load this same asset, so they share
		// one image and differ only in position.
		menu = Resources.Load<Texture>("EscapeMenuPsd/menu");
		options = Resources.Load<Texture>("EscapeMenuPsd/menu");
		map = Resources.Load<Texture>("EscapeMenuPsd/menu");
		nextLevel = Resources.Load<Texture>("EscapeMenuPsd/menu");
		previousLevel = Resources.Load<Texture>("EscapeMenuPsd/menu");
		restart = Resources.Load<Texture>("EscapeMenuPsd/menu");
		resume = Resources.Load<Texture>("EscapeMenuPsd/menu");
	}
	/// <summary>
	/// The offset moves the piece but never resizes it: offsetX 10 draws the background at x 10,
	/// still 1920 wide. The colour multiplies the texture, so the defaults of 1 draw it unchanged,
	/// and alpha 0.5 draws it half transparent.
	/// </summary>
	public static void draw_background(float offsetX = 0, float offsetY = 0, float alpha = 1, float r = 1, float g = 1, float b = 1) {
		// GUI.color is global GUI state, so the previous value is saved here and restored after
		// drawing; otherwise the tint would carry into every later GUI call in the same pass.
		Color color = GUI.color;
		GUI.color = new Color(r, g, b, alpha);
		GUI.DrawTexture(new Rect(background_x + offsetX, background_y + offsetY, background_width, background_height), background);
		GUI.color = color;
	}
	public static void draw_box(float offsetX = 0, float offsetY = 0, float alpha = 1, float r = 1, float g = 1, float b = 1) {
		Color color = GUI.color;
		GUI.color = new Color(r, g, b, alpha);
		// Example: offsetX -78 places the box at x 500 and offsetY 27 at y 200, with the size kept
		// at 764 by 714.
		GUI.DrawTexture(new Rect(box_x + offsetX, box_y + offsetY, box_width, box_height), box);
		GUI.color = color;
	}
	public static void draw_menu(float offsetX = 0, float offsetY = 0, float alpha = 1, float r = 1, float g = 1, float b = 1) {
		Color color = GUI.color;
		GUI.color = new Color(r, g, b, alpha);
		GUI.DrawTexture(new Rect(menu_x + offsetX, menu_y + offsetY, menu_width, menu_height), menu);
		GUI.color = color;
	}
	public static void draw_options(float offsetX = 0, float offsetY = 0, float alpha = 1, float r = 1, float g = 1, float b = 1) {
		Color color = GUI.color;
		GUI.color = new Color(r, g, b, alpha);
		GUI.DrawTexture(new Rect(options_x + offsetX, options_y + offsetY, options_width, options_height), options);
		GUI.color = color;
	}
	/// <summary>
	/// Draws a blank GUI.Box with the current skin, which the tint also colours, instead of a
	/// texture.
	/// </summary>
	public static void draw_mouseSensitivity_area(float offsetX = 0, float offsetY = 0, float alpha = 1, float r = 1, float g = 1, float b = 1) {
		Color color = GUI.color;
		GUI.color = new Color(r, g, b, alpha);
		// An empty label makes the box show only its frame.
		GUI.Box(new Rect(mouseSensitivity_area_x + offsetX, mouseSensitivity_area_y + offsetY, mouseSensitivity_area_width, mouseSensitivity_area_height), string.Empty);
		GUI.color = color;
	}
	public static void draw_map(float offsetX = 0, float offsetY = 0, float alpha = 1, float r = 1, float g = 1, float b = 1) {
		Color color = GUI.color;
		GUI.color = new Color(r, g, b, alpha);
		GUI.DrawTexture(new Rect(map_x + offsetX, map_y + offsetY, map_width, map_height), map);
		GUI.color = color;
	}
	public static void draw_nextLevel(float offsetX = 0, float offsetY = 0, float alpha = 1, float r = 1, float g = 1, float b = 1) {
		Color color = GUI.color;
		GUI.color = new Color(r, g, b, alpha);
		// Uses the shared menu image loaded in init, placed at x 968, y 342 unless an offset is
		// given.
		GUI.DrawTexture(new Rect(nextLevel_x + offsetX, nextLevel_y + offsetY, nextLevel_width, nextLevel_height), nextLevel);
		GUI.color = color;
	}
	public static void draw_previousLevel(float offsetX = 0, float offsetY = 0, float alpha = 1, float r = 1, float g = 1, float b = 1) {
		Color color = GUI.color;
		GUI.color = new Color(r, g, b, alpha);
		GUI.DrawTexture(new Rect(previousLevel_x + offsetX, previousLevel_y + offsetY, previousLevel_width, previousLevel_height), previousLevel);
		GUI.color = color;
	}
	public static void draw_restart(float offsetX = 0, float offsetY = 0, float alpha = 1, float r = 1, float g = 1, float b = 1) {
		Color color = GUI.color;
		GUI.color = new Color(r, g, b, alpha);
		// Restart and resume sit in the top row at y 201. GUI y grows downward, so this row is
		// drawn nearest the top of the box.
		GUI.DrawTexture(new Rect(restart_x + offsetX, restart_y + offsetY, restart_width, restart_height), restart);
		GUI.color = color;
	}
	public static void draw_resume(float offsetX = 0, float offsetY = 0, float alpha = 1, float r = 1, float g = 1, float b = 1) {
		Color color = GUI.color;
		GUI.color = new Color(r, g, b, alpha);
		GUI.DrawTexture(new Rect(resume_x + offsetX, resume_y + offsetY, resume_width, resume_height), resume);
		GUI.color = color;
	}
	/// <summary>
	/// Paints every piece once with no offset and full colour. GUI draws in call order, so the
	/// background goes first, the box over it, and the buttons and sensitivity area on top.
	/// </summary>
	public static void draw_document() {
		draw_background(0, 0, 1, 1, 1, 1);
		draw_box(0, 0, 1, 1, 1, 1);
		draw_menu(0, 0, 1, 1, 1, 1);
		draw_options(0, 0, 1, 1, 1, 1);
		// Drawn after options and before map; this layer order only matters where pieces overlap.
		draw_mouseSensitivity_area(0, 0, 1, 1, 1, 1);
		draw_map(0, 0, 1, 1, 1, 1);
		draw_nextLevel(0, 0, 1, 1, 1, 1);
		draw_previousLevel(0, 0, 1, 1, 1, 1);
		// Restart and resume come last, so they sit above anything drawn earlier at the same spot.
		draw_restart(0, 0, 1, 1, 1, 1);
		draw_resume(0, 0, 1, 1, 1, 1);
	}
}
