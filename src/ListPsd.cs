/*
 * Holds the fixed layout, textures and immediate-mode GUI drawing for a panel made of a
 * description box, a background image, a display box, and next and previous arrow images in
 * normal, hover, down and disabled looks. All state is static: each element has its own position
 * and size fields, a prebuilt Rect, and a draw method that tints through GUI.color and then
 * restores it. Some elements also have a button method that draws on Repaint and reports a left
 * click on MouseDown. init must run before any textured draw, since the Texture fields stay null
 * until it loads them. draw_document paints every element at its base position, and later calls
 * cover earlier ones.
 */
using UnityEngine;

public class ListPsd {
	/* document texture */
	public static Texture background;
	/// <summary>
	/// Filled only by init. Each field matches an asset path under ListPsd/ in a Resources folder.
	/// </summary>
	public static Texture nextNormal;
	public static Texture nextHover;
	public static Texture nextDown;
	public static Texture nextNormalDisabled;
	public static Texture nextHoverDisabled;
	public static Texture nextDownDisabled;
	public static Texture prevNormal;
	public static Texture prevHover;
	public static Texture prevDown;
	public static Texture prevNormalDisabled;
	public static Texture prevHoverDisabled;
	public static Texture prevDownDisabled;

	/// <summary>
	/// The flag is set before any load runs, so a second call to init returns at once. An asset
	/// that Resources.Load could not find stays null and is never retried.
	/// </summary>
	private static bool inited = false;
	/// <summary>
	/// Call this once before drawing. draw_description_area and draw_display_area use GUI.Box and
	/// no texture, so they work without it.
	/// </summary>
	public static void init() {
		if(inited) return;
		inited = true;
		background = Resources.Load<Texture>("ListPsd/background");
		nextNormal = Resources.Load<Texture>("ListPsd/nextNormal");
		nextHover = Resources.Load<Texture>("ListPsd/nextHover");
		nextDown = Resources.Load<Texture>("ListPsd/nextDown");
		nextNormalDisabled = Resources.Load<Texture>("ListPsd/nextNormalDisabled");
		nextHoverDisabled = Resources.Load<Texture>("ListPsd/nextHoverDisabled");
		nextDownDisabled = Resources.Load<Texture>("ListPsd/nextDownDisabled");
		prevNormal = Resources.Load<Texture>("ListPsd/prevNormal");
		prevHover = Resources.Load<Texture>("ListPsd/prevHover");
		prevDown = Resources.Load<Texture>("ListPsd/prevDown");
		prevNormalDisabled = Resources.Load<Texture>("ListPsd/prevNormalDisabled");
		prevHoverDisabled = Resources.Load<Texture>("ListPsd/prevHoverDisabled");
		prevDownDisabled = Resources.Load<Texture>("ListPsd/prevDownDisabled");
	}

	/// <summary>
	/// Base layout in GUI pixels. The draw method reads these four floats, while any hit test would
	/// read the matching _rect field. The two must be edited together or the drawn box and its rect
	/// drift apart.
	/// </summary>
	public static float description_area_x = 0;
	public static float description_area_y = 19;
	public static float description_area_width = 187;
	public static float description_area_height = 70;
	public static string description_area_value = "";
	public static Rect description_area_rect = new Rect(0, 19, 187, 70);
	/// <summary>
	/// The offsets shift the box from its base position. alpha, r, g and b build a tint for
	/// GUI.color, and the default of 1 for each draws the skin's box untinted. The label is empty,
	/// so the result is a bare skin box.
	/// </summary>
	public static void draw_description_area(float offsetX = 0, float offsetY = 0, float alpha = 1, float r = 1, float g = 1, float b = 1) {
		// The caller's color is saved so the tint applies only to this box and later controls draw
		// unchanged.
		Color guiColor = GUI.color;
		GUI.color = new Color(r, g, b, alpha);
		GUI.Box(new Rect(ListPsd.description_area_x + offsetX, ListPsd.description_area_y + offsetY, ListPsd.description_area_width, ListPsd.description_area_height), "");
		GUI.color = guiColor;
	}

	public static float background_x = 311;
	public static float background_y = 8;
	public static float background_width = 342;
	public static float background_height = 90;
	public static string background_value = "";
	public static Rect background_rect = new Rect(311, 8, 342, 90);
	/// <summary>
	/// The draw methods below follow the same save, tint, draw and restore pattern as
	/// draw_description_area. This one draws the background texture stretched to 342 by 90 at (311,
	/// 8) plus the offsets.
	/// </summary>
	public static void draw_background(float offsetX = 0, float offsetY = 0, float alpha = 1, float r = 1, float g = 1, float b = 1) {
		Color guiColor = GUI.color;
		GUI.color = new Color(r, g, b, alpha);
		GUI.DrawTexture(new Rect(ListPsd.background_x + offsetX, ListPsd.background_y + offsetY, ListPsd.background_width, ListPsd.background_height), ListPsd.background);
		GUI.color = guiColor;
	}

	/// <summary>
	/// The next arrow sits at x 637 to 683. It starts 16 pixels inside the background's right edge
	/// at 653 and sticks out 30 pixels past it.
	/// </summary>
	public static float nextNormal_x = 637;
	public static float nextNormal_y = 18;
	public static float nextNormal_width = 46;
	public static float nextNormal_height = 74;
	public static string nextNormal_value = "";
	public static Rect nextNormal_rect = new Rect(637, 18, 46, 74);
	public static void draw_nextNormal(float offsetX = 0, float offsetY = 0, float alpha = 1, float r = 1, float g = 1, float b = 1) {
		Color guiColor = GUI.color;
		GUI.color = new Color(r, g, b, alpha);
		GUI.DrawTexture(new Rect(ListPsd.nextNormal_x + offsetX, ListPsd.nextNormal_y + offsetY, ListPsd.nextNormal_width, ListPsd.nextNormal_height), ListPsd.nextNormal);
		GUI.color = guiColor;
	}
	/// <summary>
	/// Returns true only during the MouseDown event in which a left click lands inside the offset
	/// rect, and false on every other event, including Repaint. Call it on every OnGUI pass with
	/// the same offsets, so the drawn image and the hit area line up.
	/// </summary>
	public static bool button_nextNormal(float offsetX = 0, float offsetY = 0, float alpha = 1, float r = 1, float g = 1, float b = 1) {
		// Takes a control id on every event. Other controls' ids stay stable across Layout,
		// Repaint and mouse events only if this call happens on every pass, in the same order.
		int buttonId = GUIUtility.GetControlID(FocusType.Passive);
		// GetTypeForControl filters the current event for this id, so mouse events held by another
		// hot control do not reach this button.
		EventType eventType = Event.current.GetTypeForControl(buttonId);
		bool value = false;
		if(eventType == EventType.Repaint)// Draw the appropriate graphics to represent the current state of the button
			ListPsd.draw_nextNormal(offsetX, offsetY, alpha, r, g, b);
		else if(eventType == EventType.MouseDown) {// Check to see if the user has clicked on the button
			// Rect is a struct, so this is a copy, and adding the offsets leaves nextNormal_rect
			// unchanged for the next call. The hit test uses this field, not nextNormal_x and
			// nextNormal_y.
			Rect rect = ListPsd.nextNormal_rect;
			rect.x += offsetX;
			rect.y += offsetY;
			// For example, with offsetX 10 and offsetY 5 the rect becomes (647, 23, 46, 74). A
			// left click at (650, 40) is inside, because Rect.Contains includes the min edge and
			// excludes the max edge. A click at x 693 misses. The point comes from
			// GameCursor.position rather than from Event.current.mousePosition.
			if(Event.current.button == 0 && rect.Contains(GameCursor.position)) {
				value = true;
				// GUI.changed lets an enclosing BeginChangeCheck or EndChangeCheck block see the
				// click.
				GUI.changed = true;
				// Marks the event used, so later controls see EventType.Used and a single click
				// cannot fire two overlapping buttons.
				Event.current.Use();
			}
		}
		return value;
	}

	/// <summary>
	/// The hover, down and disabled variants share the normal arrow's rect exactly. Whichever draw
	/// method runs last in a pass is the one that shows.
	/// </summary>
	public static float nextHover_x = 637;
	public static float nextHover_y = 18;
	public static float nextHover_width = 46;
	public static float nextHover_height = 74;
	public static string nextHover_value = "";
	public static Rect nextHover_rect = new Rect(637, 18, 46, 74);
	/// <summary>
	/// Only draws. No button method reads nextHover_rect.
	/// </summary>
	public static void draw_nextHover(float offsetX = 0, float offsetY = 0, float alpha = 1, float r = 1, float g = 1, float b = 1) {
		Color guiColor = GUI.color;
		GUI.color = new Color(r, g, b, alpha);
		GUI.DrawTexture(new Rect(ListPsd.nextHover_x + offsetX, ListPsd.nextHover_y + offsetY, ListPsd.nextHover_width, ListPsd.nextHover_height), ListPsd.nextHover);
		GUI.color = guiColor;
	}

	public static float nextDown_x = 637;
	public static float nextDown_y = 18;
	public static float nextDown_width = 46;
	public static float nextDown_height = 74;
	public static string nextDown_value = "";
	public static Rect nextDown_rect = new Rect(637, 18, 46, 74);
	public static void draw_nextDown(float offsetX = 0, float offsetY = 0, float alpha = 1, float r = 1, float g = 1, float b = 1) {
		Color guiColor = GUI.color;
		GUI.color = new Color(r, g, b, alpha);
		GUI.DrawTexture(new Rect(ListPsd.nextDown_x + offsetX, ListPsd.nextDown_y + offsetY, ListPsd.nextDown_width, ListPsd.nextDown_height), ListPsd.nextDown);
		GUI.color = guiColor;
	}

	public static float nextNormalDisabled_x = 637;
	public static float nextNormalDisabled_y = 18;
	public static float nextNormalDisabled_width = 46;
	public static float nextNormalDisabled_height = 74;
	public static string nextNormalDisabled_value = "";
	public static Rect nextNormalDisabled_rect = new Rect(637, 18, 46, 74);
	public static void draw_nextNormalDisabled(float offsetX = 0, float offsetY = 0, float alpha = 1, float r = 1, float g = 1, float b = 1) {
		Color guiColor = GUI.color;
		GUI.color = new Color(r, g, b, alpha);
		GUI.DrawTexture(new Rect(ListPsd.nextNormalDisabled_x + offsetX, ListPsd.nextNormalDisabled_y + offsetY, ListPsd.nextNormalDisabled_width, ListPsd.nextNormalDisabled_height), ListPsd.nextNormalDisabled);
		GUI.color = guiColor;
	}
	/// <summary>
	/// Same flow as button_nextNormal, with the disabled image drawn on Repaint. Nothing here
	/// blocks the click, so it still returns true on a left click inside 637, 18, 46, 74 plus the
	/// offsets.
	/// </summary>
	public static bool button_nextNormalDisabled(float offsetX = 0, float offsetY = 0, float alpha = 1, float r = 1, float g = 1, float b = 1) {
		int buttonId = GUIUtility.GetControlID(FocusType.Passive);
		EventType eventType = Event.current.GetTypeForControl(buttonId);
		bool value = false;
		if(eventType == EventType.Repaint)// Draw the appropriate graphics to represent the current state of the button
			ListPsd.draw_nextNormalDisabled(offsetX, offsetY, alpha, r, g, b);
		else if(eventType == EventType.MouseDown) {// Check to see if the user has clicked on the button
			// A local copy, as in button_nextNormal, so the stored rect keeps its base position.
			Rect rect = ListPsd.nextNormalDisabled_rect;
			rect.x += offsetX;
			rect.y += offsetY;
			if(Event.current.button == 0 && rect.Contains(GameCursor.position)) {
				value = true;
				GUI.changed = true;
				Event.current.Use();
			}
		}
		return value;
	}

	public static float nextHoverDisabled_x = 637;
	public static float nextHoverDisabled_y = 18;
	public static float nextHoverDisabled_width = 46;
	public static float nextHoverDisabled_height = 74;
	public static string nextHoverDisabled_value = "";
	public static Rect nextHoverDisabled_rect = new Rect(637, 18, 46, 74);
	public static void draw_nextHoverDisabled(float offsetX = 0, float offsetY = 0, float alpha = 1, float r = 1, float g = 1, float b = 1) {
		Color guiColor = GUI.color;
		GUI.color = new Color(r, g, b, alpha);
		GUI.DrawTexture(new Rect(ListPsd.nextHoverDisabled_x + offsetX, ListPsd.nextHoverDisabled_y + offsetY, ListPsd.nextHoverDisabled_width, ListPsd.nextHoverDisabled_height), ListPsd.nextHoverDisabled);
		GUI.color = guiColor;
	}

	public static float nextDownDisabled_x = 637;
	public static float nextDownDisabled_y = 18;
	public static float nextDownDisabled_width = 46;
	public static float nextDownDisabled_height = 74;
	public static string nextDownDisabled_value = "";
	public static Rect nextDownDisabled_rect = new Rect(637, 18, 46, 74);
	public static void draw_nextDownDisabled(float offsetX = 0, float offsetY = 0, float alpha = 1, float r = 1, float g = 1, float b = 1) {
		Color guiColor = GUI.color;
		GUI.color = new Color(r, g, b, alpha);
		GUI.DrawTexture(new Rect(ListPsd.nextDownDisabled_x + offsetX, ListPsd.nextDownDisabled_y + offsetY, ListPsd.nextDownDisabled_width, ListPsd.nextDownDisabled_height), ListPsd.nextDownDisabled);
		GUI.color = guiColor;
	}

	/// <summary>
	/// The previous arrow spans x 280 to 326. It starts 31 pixels left of the background at 311 and
	/// mirrors the next arrow's 46 by 74 size and y of 18.
	/// </summary>
	public static float prevNormal_x = 280;
	public static float prevNormal_y = 18;
	public static float prevNormal_width = 46;
	public static float prevNormal_height = 74;
	public static string prevNormal_value = "";
	public static Rect prevNormal_rect = new Rect(280, 18, 46, 74);
	public static void draw_prevNormal(float offsetX = 0, float offsetY = 0, float alpha = 1, float r = 1, float g = 1, float b = 1) {
		Color guiColor = GUI.color;
		GUI.color = new Color(r, g, b, alpha);
		GUI.DrawTexture(new Rect(ListPsd.prevNormal_x + offsetX, ListPsd.prevNormal_y + offsetY, ListPsd.prevNormal_width, ListPsd.prevNormal_height), ListPsd.prevNormal);
		GUI.color = guiColor;
	}
	/// <summary>
	/// Left click test on the previous arrow's rect plus the offsets. Only the MouseDown event in
	/// which the click falls inside returns true.
	/// </summary>
	public static bool button_prevNormal(float offsetX = 0, float offsetY = 0, float alpha = 1, float r = 1, float g = 1, float b = 1) {
		int buttonId = GUIUtility.GetControlID(FocusType.Passive);
		EventType eventType = Event.current.GetTypeForControl(buttonId);
		bool value = false;
		if(eventType == EventType.Repaint)// Draw the appropriate graphics to represent the current state of the button
			ListPsd.draw_prevNormal(offsetX, offsetY, alpha, r, g, b);
		else if(eventType == EventType.MouseDown) {// Check to see if the user has clicked on the button
			Rect rect = ListPsd.prevNormal_rect;
			rect.x += offsetX;
			rect.y += offsetY;
			if(Event.current.button == 0 && rect.Contains(GameCursor.position)) {
				value = true;
				GUI.changed = true;
				Event.current.Use();
			}
		}
		return value;
	}

	public static float prevHover_x = 280;
	public static float prevHover_y = 18;
	public static float prevHover_width = 46;
	public static float prevHover_height = 74;
	public static string prevHover_value = "";
	public static Rect prevHover_rect = new Rect(280, 18, 46, 74);
	public static void draw_prevHover(float offsetX = 0, float offsetY = 0, float alpha = 1, float r = 1, float g = 1, float b = 1) {
		Color guiColor = GUI.color;
		GUI.color = new Color(r, g, b, alpha);
		GUI.DrawTexture(new Rect(ListPsd.prevHover_x + offsetX, ListPsd.prevHover_y + offsetY, ListPsd.prevHover_width, ListPsd.prevHover_height), ListPsd.prevHover);
		GUI.color = guiColor;
	}

	public static float prevDown_x = 280;
	public static float prevDown_y = 18;
	public static float prevDown_width = 46;
	public static float prevDown_height = 74;
	public static string prevDown_value = "";
	public static Rect prevDown_rect = new Rect(280, 18, 46, 74);
	public static void draw_prevDown(float offsetX = 0, float offsetY = 0, float alpha = 1, float r = 1, float g = 1, float b = 1) {
		Color guiColor = GUI.color;
		GUI.color = new Color(r, g, b, alpha);
		GUI.DrawTexture(new Rect(ListPsd.prevDown_x + offsetX, ListPsd.prevDown_y + offsetY, ListPsd.prevDown_width, ListPsd.prevDown_height), ListPsd.prevDown);
		GUI.color = guiColor;
	}
	/// <summary>
	/// A button built on the down image. It reads prevDown_rect, which holds the same values as
	/// prevNormal_rect, so either method reacts to the same area.
	/// </summary>
	public static bool button_prevDown(float offsetX = 0, float offsetY = 0, float alpha = 1, float r = 1, float g = 1, float b = 1) {
		int buttonId = GUIUtility.GetControlID(FocusType.Passive);
		EventType eventType = Event.current.GetTypeForControl(buttonId);
		bool value = false;
		if(eventType == EventType.Repaint)// Draw the appropriate graphics to represent the current state of the button
			ListPsd.draw_prevDown(offsetX, offsetY, alpha, r, g, b);
		else if(eventType == EventType.MouseDown) {// Check to see if the user has clicked on the button
			// A copy of prevDown_rect. Moving prevDown_x without also moving this rect would shift
			// only the image.
			Rect rect = ListPsd.prevDown_rect;
			rect.x += offsetX;
			rect.y += offsetY;
			if(Event.current.button == 0 && rect.Contains(GameCursor.position)) {
				value = true;
				GUI.changed = true;
				Event.current.Use();
			}
		}
		return value;
	}

	public static float prevNormalDisabled_x = 280;
	public static float prevNormalDisabled_y = 18;
	public static float prevNormalDisabled_width = 46;
	public static float prevNormalDisabled_height = 74;
	public static string prevNormalDisabled_value = "";
	public static Rect prevNormalDisabled_rect = new Rect(280, 18, 46, 74);
	public static void draw_prevNormalDisabled(float offsetX = 0, float offsetY = 0, float alpha = 1, float r = 1, float g = 1, float b = 1) {
		Color guiColor = GUI.color;
		GUI.color = new Color(r, g, b, alpha);
		GUI.DrawTexture(new Rect(ListPsd.prevNormalDisabled_x + offsetX, ListPsd.prevNormalDisabled_y + offsetY, ListPsd.prevNormalDisabled_width, ListPsd.prevNormalDisabled_height), ListPsd.prevNormalDisabled);
		GUI.color = guiColor;
	}
	/// <summary>
	/// Returns a click exactly as button_prevNormal does, while drawing the disabled image on
	/// Repaint.
	/// </summary>
	public static bool button_prevNormalDisabled(float offsetX = 0, float offsetY = 0, float alpha = 1, float r = 1, float g = 1, float b = 1) {
		int buttonId = GUIUtility.GetControlID(FocusType.Passive);
		EventType eventType = Event.current.GetTypeForControl(buttonId);
		bool value = false;
		if(eventType == EventType.Repaint)// Draw the appropriate graphics to represent the current state of the button
			ListPsd.draw_prevNormalDisabled(offsetX, offsetY, alpha, r, g, b);
		else if(eventType == EventType.MouseDown) {// Check to see if the user has clicked on the button
			Rect rect = ListPsd.prevNormalDisabled_rect;
			rect.x += offsetX;
			rect.y += offsetY;
			if(Event.current.button == 0 && rect.Contains(GameCursor.position)) {
				value = true;
				GUI.changed = true;
				Event.current.Use();
			}
		}
		return value;
	}

	public static float prevHoverDisabled_x = 280;
	public static float prevHoverDisabled_y = 18;
	public static float prevHoverDisabled_width = 46;
	public static float prevHoverDisabled_height = 74;
	public static string prevHoverDisabled_value = "";
	public static Rect prevHoverDisabled_rect = new Rect(280, 18, 46, 74);
	public static void draw_prevHoverDisabled(float offsetX = 0, float offsetY = 0, float alpha = 1, float r = 1, float g = 1, float b = 1) {
		Color guiColor = GUI.color;
		GUI.color = new Color(r, g, b, alpha);
		GUI.DrawTexture(new Rect(ListPsd.prevHoverDisabled_x + offsetX, ListPsd.prevHoverDisabled_y + offsetY, ListPsd.prevHoverDisabled_width, ListPsd.prevHoverDisabled_height), ListPsd.prevHoverDisabled);
		GUI.color = guiColor;
	}

	public static float prevDownDisabled_x = 280;
	public static float prevDownDisabled_y = 18;
	public static float prevDownDisabled_width = 46;
	public static float prevDownDisabled_height = 74;
	public static string prevDownDisabled_value = "";
	public static Rect prevDownDisabled_rect = new Rect(280, 18, 46, 74);
	public static void draw_prevDownDisabled(float offsetX = 0, float offsetY = 0, float alpha = 1, float r = 1, float g = 1, float b = 1) {
		Color guiColor = GUI.color;
		GUI.color = new Color(r, g, b, alpha);
		GUI.DrawTexture(new Rect(ListPsd.prevDownDisabled_x + offsetX, ListPsd.prevDownDisabled_y + offsetY, ListPsd.prevDownDisabled_width, ListPsd.prevDownDisabled_height), ListPsd.prevDownDisabled);
		GUI.color = guiColor;
	}

	/// <summary>
	/// The display box spans x 325 to 638. It overlaps the previous arrow by 1 pixel at its left
	/// and the next arrow by 1 pixel at its right, all inside the background's 311 to 653.
	/// </summary>
	public static float display_area_x = 325;
	public static float display_area_y = 35;
	public static float display_area_width = 313;
	public static float display_area_height = 37;
	public static string display_area_value = "";
	public static Rect display_area_rect = new Rect(325, 35, 313, 37);
	/// <summary>
	/// Like draw_description_area, this needs no texture. An empty label gives a bare skin box that
	/// callers can fill with their own content.
	/// </summary>
	public static void draw_display_area(float offsetX = 0, float offsetY = 0, float alpha = 1, float r = 1, float g = 1, float b = 1) {
		Color guiColor = GUI.color;
		GUI.color = new Color(r, g, b, alpha);
		GUI.Box(new Rect(ListPsd.display_area_x + offsetX, ListPsd.display_area_y + offsetY, ListPsd.display_area_width, ListPsd.display_area_height), "");
		GUI.color = guiColor;
	}

	/* ---------- Document ---------- */

	public static void draw_document() {
// Order sets the stacking. The description box goes first and sits beneath everything else. The
// twelve arrow images are drawn in turn on the same two rects, so the disabled-down images end up
// on top of each stack.
ListPsd.draw_description_area(0, 0, 1.0000f, 1.0000f, 1.0000f, 1.0000f);
ListPsd.draw_background(0, 0, 1.0000f, 1.0000f, 1.0000f, 1.0000f);
ListPsd.draw_nextNormal(0, 0, 1.0000f, 1.0000f, 1.0000f, 1.0000f);
ListPsd.draw_nextHover(0, 0, 1.0000f, 1.0000f, 1.0000f, 1.0000f);
ListPsd.draw_nextDown(0, 0, 1.0000f, 1.0000f, 1.0000f, 1.0000f);
ListPsd.draw_nextNormalDisabled(0, 0, 1.0000f, 1.0000f, 1.0000f, 1.0000f);
ListPsd.draw_nextHoverDisabled(0, 0, 1.0000f, 1.0000f, 1.0000f, 1.0000f);
ListPsd.draw_nextDownDisabled(0, 0, 1.0000f, 1.0000f, 1.0000f, 1.0000f);
ListPsd.draw_prevNormal(0, 0, 1.0000f, 1.0000f, 1.0000f, 1.0000f);
ListPsd.draw_prevHover(0, 0, 1.0000f, 1.0000f, 1.0000f, 1.0000f);
ListPsd.draw_prevDown(0, 0, 1.0000f, 1.0000f, 1.0000f, 1.0000f);
ListPsd.draw_prevNormalDisabled(0, 0, 1.0000f, 1.0000f, 1.0000f, 1.0000f);
ListPsd.draw_prevHoverDisabled(0, 0, 1.0000f, 1.0000f, 1.0000f, 1.0000f);
ListPsd.draw_prevDownDisabled(0, 0, 1.0000f, 1.0000f, 1.0000f, 1.0000f);
// Drawn last, so this box covers the 1-pixel overlaps with both arrows.
ListPsd.draw_display_area(0, 0, 1.0000f, 1.0000f, 1.0000f, 1.0000f);
	}
}
