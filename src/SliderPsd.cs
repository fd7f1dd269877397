/*
 * Holds a fixed slider layout as static textures, positions and sizes, and draws each piece with
 * Unity's immediate-mode GUI. init loads the textures from Resources once. The draw_ methods must
 * then run inside an OnGUI pass. Each one tints GUI.color, draws one piece at its stored position
 * plus an offset, and restores the previous color. The drag and text areas have no texture and are
 * drawn as empty GUI boxes. draw_document stacks every piece at its stored position to show the
 * whole layout.
 */
using UnityEngine;
using Rewired;

public class SliderPsd {
    /// <summary>
    /// Guards init so the textures load only on the first call. It is never reset, so every later
    /// call returns at once.
    /// </summary>
    private static bool inited = false;
    /// <summary>
    /// Set by init and null until then. Resources.Load also yields null when no asset exists at the
    /// given path.
    /// </summary>
    public static Texture background;
    /// <summary>
    /// Each piece has separate x, y, width and height fields plus a matching _rect. The draw
    /// methods read only the separate fields, so editing one set does not update the other.
    /// </summary>
    public static float background_x = 274;
    public static float background_y = 43;
    public static float background_width = 331;
    public static float background_height = 14;
    public static string background_value = string.Empty;
    public static Rect background_rect = new Rect(274,43,331,14);
    public static Texture display;
    public static float display_x = 203;
    public static float display_y = 32;
    public static float display_width = 55;
    public static float display_height = 36;
    public static string display_value = string.Empty;
    public static Rect display_rect = new Rect(203,32,55,36);
    /// <summary>
    /// The drag area starts one pixel inside the background (275 vs 274, 44 vs 43). It ends at x
    /// 580 against the background's 605 and at y 56 against 57, so it lies fully within it.
    /// </summary>
    public static float drag_area_x = 275;
    public static float drag_area_y = 44;
    public static float drag_area_width = 305;
    public static float drag_area_height = 12;
    public static string drag_area_value = string.Empty;
    public static Rect drag_area_rect = new Rect(275,44,305,12);
    public static float text_area_x = 0;
    public static float text_area_y = 15;
    public static float text_area_width = 187;
    public static float text_area_height = 70;
    public static string text_area_value = string.Empty;
    public static Rect text_area_rect = new Rect(0,15,187,70);
    public static Texture markerHover;
    /// <summary>
    /// All five marker variants share the rect (327,7,25,86). Drawing more than one stacks them on
    /// top of each other, with the last one drawn in front.
    /// </summary>
    public static float markerHover_x = 327;
    public static float markerHover_y = 7;
    public static float markerHover_width = 25;
    public static float markerHover_height = 86;
    public static string markerHover_value = string.Empty;
    public static Rect markerHover_rect = new Rect(327,7,25,86);
    public static Texture markerGrabbed;
    public static float markerGrabbed_x = 327;
    public static float markerGrabbed_y = 7;
    public static float markerGrabbed_width = 25;
    public static float markerGrabbed_height = 86;
    public static string markerGrabbed_value = string.Empty;
    public static Rect markerGrabbed_rect = new Rect(327,7,25,86);
    public static Texture marker;
    public static float marker_x = 327;
    public static float marker_y = 7;
    public static float marker_width = 25;
    public static float marker_height = 86;
    public static string marker_value = string.Empty;
    public static Rect marker_rect = new Rect(327,7,25,86);
    public static Texture markerHoverDisabled;
    public static float markerHoverDisabled_x = 327;
    public static float markerHoverDisabled_y = 7;
    public static float markerHoverDisabled_width = 25;
    public static float markerHoverDisabled_height = 86;
    public static string markerHoverDisabled_value = string.Empty;
    public static Rect markerHoverDisabled_rect = new Rect(327,7,25,86);
    public static Texture markerDisabled;
    public static float markerDisabled_x = 327;
    public static float markerDisabled_y = 7;
    public static float markerDisabled_width = 25;
    public static float markerDisabled_height = 86;
    public static string markerDisabled_value = string.Empty;
    public static Rect markerDisabled_rect = new Rect(327,7,25,86);

    /// <summary>
    /// Must run before any draw method, since those pass these static textures straight to
    /// GUI.DrawTexture.
    /// </summary>
    public static void init() {
        if(inited) return;
        // The flag is set before loading, so a repeat call skips loading even if a load below
        // returned null.
        inited = true;

        background = Resources.Load<Texture>("SliderPsd/background");
        display = Resources.Load<Texture>("SliderPsd/display");
        markerHover = Resources.Load<Texture>("SliderPsd/markerHover");
        markerGrabbed = Resources.Load<Texture>("SliderPsd/markerGrabbed");
        marker = Resources.Load<Texture>("SliderPsd/marker");
        markerHoverDisabled = Resources.Load<Texture>("SliderPsd/markerHoverDisabled");
        markerDisabled = Resources.Load<Texture>("SliderPsd/markerDisabled");
    }

    /// <summary>
    /// Draws at (background_x + offsetX, background_y + offsetY) with a fixed size. For example,
    /// offsetX 10 and offsetY 5 place it at (284, 48), 331 by 14. The defaults r=g=b=alpha=1 give a
    /// white tint, which leaves the texture's colors unchanged; alpha 0.5 halves its opacity.
    /// </summary>
    public static void draw_background(float offsetX = 0, float offsetY = 0, float alpha = 1, float r = 1, float g = 1, float b = 1) {
        // Saved so the tint applies only to this draw and does not carry into GUI calls made after
        // it.
        var restoreColor = GUI.color;
        GUI.color = new Color(r, g, b, alpha);
        GUI.DrawTexture(new Rect(background_x + offsetX, background_y + offsetY, background_width, background_height), background);
        GUI.color = restoreColor;
    }

    public static void draw_display(float offsetX = 0, float offsetY = 0, float alpha = 1, float r = 1, float g = 1, float b = 1) {
        var restoreColor = GUI.color;
        GUI.color = new Color(r, g, b, alpha);
        GUI.DrawTexture(new Rect(display_x + offsetX, display_y + offsetY, display_width, display_height), display);
        GUI.color = restoreColor;
    }

    /// <summary>
    /// No texture is loaded for the drag area, so it is drawn as an empty GUI.Box in the current
    /// skin, tinted the same way as the textures.
    /// </summary>
    public static void draw_drag_area(float offsetX = 0, float offsetY = 0, float alpha = 1, float r = 1, float g = 1, float b = 1) {
        var restoreColor = GUI.color;
        GUI.color = new Color(r, g, b, alpha);
        GUI.Box(new Rect(drag_area_x + offsetX, drag_area_y + offsetY, drag_area_width, drag_area_height), string.Empty);
        GUI.color = restoreColor;
    }

    /// <summary>
    /// Also drawn as an empty box. With no offset it covers (0,15) to (187,85), to the left of the
    /// display and background.
    /// </summary>
    public static void draw_text_area(float offsetX = 0, float offsetY = 0, float alpha = 1, float r = 1, float g = 1, float b = 1) {
        var restoreColor = GUI.color;
        GUI.color = new Color(r, g, b, alpha);
        GUI.Box(new Rect(text_area_x + offsetX, text_area_y + offsetY, text_area_width, text_area_height), string.Empty);
        GUI.color = restoreColor;
    }

    public static void draw_markerHover(float offsetX = 0, float offsetY = 0, float alpha = 1, float r = 1, float g = 1, float b = 1) {
        var restoreColor = GUI.color;
        GUI.color = new Color(r, g, b, alpha);
        GUI.DrawTexture(new Rect(markerHover_x + offsetX, markerHover_y + offsetY, markerHover_width, markerHover_height), markerHover);
        GUI.color = restoreColor;
    }

    public static void draw_markerGrabbed(float offsetX = 0, float offsetY = 0, float alpha = 1, float r = 1, float g = 1, float b = 1) {
        var restoreColor = GUI.color;
        GUI.color = new Color(r, g, b, alpha);
        GUI.DrawTexture(new Rect(markerGrabbed_x + offsetX, markerGrabbed_y + offsetY, markerGrabbed_width, markerGrabbed_height), markerGrabbed);
        GUI.color = restoreColor;
    }

    public static void draw_marker(float offsetX = 0, float offsetY = 0, float alpha = 1, float r = 1, float g = 1, float b = 1) {
        var restoreColor = GUI.color;
        GUI.color = new Color(r, g, b, alpha);
        GUI.DrawTexture(new Rect(marker_x + offsetX, marker_y + offsetY, marker_width, marker_height), marker);
        GUI.color = restoreColor;
    }

    /// <summary>
    /// Draws the same way as the other marker variants. This class does not choose which marker
    /// state to show; that choice belongs to the caller.
    /// </summary>
    public static void draw_markerHoverDisabled(float offsetX = 0, float offsetY = 0, float alpha = 1, float r = 1, float g = 1, float b = 1) {
        var restoreColor = GUI.color;
        GUI.color = new Color(r, g, b, alpha);
        GUI.DrawTexture(new Rect(markerHoverDisabled_x + offsetX, markerHoverDisabled_y + offsetY, markerHoverDisabled_width, markerHoverDisabled_height), markerHoverDisabled);
        GUI.color = restoreColor;
    }

    public static void draw_markerDisabled(float offsetX = 0, float offsetY = 0, float alpha = 1, float r = 1, float g = 1, float b = 1) {
        var restoreColor = GUI.color;
        GUI.color = new Color(r, g, b, alpha);
        GUI.DrawTexture(new Rect(markerDisabled_x + offsetX, markerDisabled_y + offsetY, markerDisabled_width, markerDisabled_height), markerDisabled);
        GUI.color = restoreColor;
    }

    /// <summary>
    /// Draws every piece at offset zero with full opacity and a white tint, back to front, so later
    /// calls paint over earlier ones. The boxes land over the background, and markerDisabled ends
    /// up in front of the other four markers sharing its rect.
    /// </summary>
    public static void draw_document() {
        draw_background(0, 0, 1, 1, 1, 1);
        draw_display(0, 0, 1, 1, 1, 1);
        draw_drag_area(0, 0, 1, 1, 1, 1);
        draw_text_area(0, 0, 1, 1, 1, 1);
        draw_markerHover(0, 0, 1, 1, 1, 1);
        draw_markerGrabbed(0, 0, 1, 1, 1, 1);
        draw_marker(0, 0, 1, 1, 1, 1);
        draw_markerHoverDisabled(0, 0, 1, 1, 1, 1);
        draw_markerDisabled(0, 0, 1, 1, 1, 1);
    }
}
