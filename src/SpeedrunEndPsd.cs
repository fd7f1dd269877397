/*
 * Lays out an end screen on a 1920 by 1080 grid: a full-size background, a title, a timer panel, a
 * timer text box and two buttons, each with a stored position. init loads the textures once from
 * Resources. The draw_ methods then paint one piece inside an OnGUI pass with a temporary tint.
 * The two button_ methods add click handling to drawing: they draw on Repaint and, on MouseDown,
 * report a left click inside the offset rect. draw_document paints every piece without any click
 * handling.
 */
using UnityEngine;
using Rewired;
using System;

public class SpeedrunEndPsd {
    /// <summary>
    /// Guards init so the textures load only on the first call. The flag is set before loading and
    /// never cleared.
    /// </summary>
    private static bool inited = false;
    public static Texture portalBackground;
    public static float portalBackground_x = 0;
    public static float portalBackground_y = 0;
    public static float portalBackground_width = 1920;
    public static float portalBackground_height = 1080;
    public static string portalBackground_value = string.Empty;
    /// <summary>
    /// Covers the whole 1920 by 1080 layout from the origin, so drawing it first puts it behind
    /// everything else.
    /// </summary>
    public static Rect portalBackground_rect = new Rect(0,0,1920,1080);
    public static Texture titleOverlay;
    public static float titleOverlay_x = 549;
    public static float titleOverlay_y = 113;
    public static float titleOverlay_width = 818;
    public static float titleOverlay_height = 130;
    public static string titleOverlay_value = string.Empty;
    public static Rect titleOverlay_rect = new Rect(549,113,818,130);
    public static Texture button2of2;
    public static float button2of2_x = 993;
    public static float button2of2_y = 915;
    public static float button2of2_width = 284;
    public static float button2of2_height = 141;
    public static string button2of2_value = string.Empty;
    /// <summary>
    /// The click test in button_button2of2 uses button2of2_rect, while draw_button2of2 reads the
    /// separate float fields. Moving the button therefore means changing both, or the picture and
    /// the clickable area drift apart.
    /// </summary>
    public static Rect button2of2_rect = new Rect(993,915,284,141);
    public static Texture button1of2;
    /// <summary>
    /// Both buttons share y 915 and a size of 284 by 141. Button one spans x 641 to 925 and button
    /// two x 993 to 1277, leaving a 68 pixel gap between them.
    /// </summary>
    public static float button1of2_x = 641;
    public static float button1of2_y = 915;
    public static float button1of2_width = 284;
    public static float button1of2_height = 141;
    public static string button1of2_value = string.Empty;
    public static Rect button1of2_rect = new Rect(641,915,284,141);
    public static Texture timerBackground;
    public static float timerBackground_x = 804;
    public static float timerBackground_y = 2;
    public static float timerBackground_width = 308;
    public static float timerBackground_height = 175;
    public static string timerBackground_value = string.Empty;
    public static Rect timerBackground_rect = new Rect(804,2,308,175);
    /// <summary>
    /// The timer text area sits inside the timer background: x 871 to 1020 within 804 to 1112, and
    /// y 54 to 126 within 2 to 177.
    /// </summary>
    public static float timerText_area_x = 871;
    public static float timerText_area_y = 54;
    public static float timerText_area_width = 149;
    public static float timerText_area_height = 72;
    public static string timerText_area_value = string.Empty;
    public static Rect timerText_area_rect = new Rect(871,54,149,72);

    public static void init() {
        if(inited) return;
        inited = true;

        portalBackground = Resources.Load<Texture>("SpeedrunEndPsd/portalBackground");
        titleOverlay = Resources.Load<Texture>("SpeedrunEndPsd/titleOverlay");
        button2of2 = Resources.Load<Texture>("SpeedrunEndPsd/button2of2");
        button1of2 = Resources.Load<Texture>("SpeedrunEndPsd/button2of2");
        timerBackground = Resources.Load<Texture>("SpeedrunEndPsd/timerBackground");
    }

    public static void draw_portalBackground(float offsetX = 0, float offsetY = 0, float alpha = 1, float r = 1, float g = 1, float b = 1) {
        var restoreColor = GUI.color;
        GUI.color = new Color(r, g, b, alpha);
        GUI.DrawTexture(new Rect(portalBackground_x + offsetX, portalBackground_y + offsetY, portalBackground_width, portalBackground_height), portalBackground);
        GUI.color = restoreColor;
    }

    public static void draw_titleOverlay(float offsetX = 0, float offsetY = 0, float alpha = 1, float r = 1, float g = 1, float b = 1) {
        var restoreColor = GUI.color;
        GUI.color = new Color(r, g, b, alpha);
        GUI.DrawTexture(new Rect(titleOverlay_x + offsetX, titleOverlay_y + offsetY, titleOverlay_width, titleOverlay_height), titleOverlay);
        GUI.color = restoreColor;
    }

    public static void draw_button2of2(float offsetX = 0, float offsetY = 0, float alpha = 1, float r = 1, float g = 1, float b = 1) {
        var restoreColor = GUI.color;
        GUI.color = new Color(r, g, b, alpha);
        GUI.DrawTexture(new Rect(button2of2_x + offsetX, button2of2_y + offsetY, button2of2_width, button2of2_height), button2of2);
        GUI.color = restoreColor;
    }

    /// <summary>
    /// Call this once for every OnGUI event, in the same order, because GUIUtility.GetControlID
    /// hands out IDs by call order and a skipped call shifts the IDs of later controls. It returns
    /// true only during the MouseDown event that hits the button, never during Repaint, so the
    /// caller must act on the click in that pass.
    /// </summary>
    public static bool button_button2of2(float offsetX = 0, float offsetY = 0, float alpha = 1, float r = 1, float g = 1, float b = 1) {
        var buttonId = GUIUtility.GetControlID(FocusType.Passive);
        var eventType = Event.current.GetTypeForControl(buttonId);
        bool result = false;

        // Drawing only on Repaint keeps layout and input events from painting.
        if (eventType == EventType.Repaint) {
            draw_button2of2(offsetX, offsetY, alpha, r, g, b);
        } else if (eventType == EventType.MouseDown) {
            var rect = button2of2_rect;
            rect.x += offsetX;
            rect.y += offsetY;

            // Only the left mouse button counts, and the hit test uses GameCursor.position rather
            // than the event's own mouse position. With offset (100, 0) the rect becomes
            // (1093,915,284,141): a left click at (1100, 1000) returns true and one at (1000,
            // 1000) does not.
            if (Event.current.button == 0 && rect.Contains(GameCursor.position)) {
                result = true;
                // GUI.changed tells the surrounding GUI code that something changed this pass. Use
                // marks the event as consumed, so later controls in the pass see it as used and do
                // not also react to the click.
                GUI.changed = true;
                Event.current.Use();
            }
        }

        return result;
    }

    public static void draw_button1of2(float offsetX = 0, float offsetY = 0, float alpha = 1, float r = 1, float g = 1, float b = 1) {
        var restoreColor = GUI.color;
        GUI.color = new Color(r, g, b, alpha);
        GUI.DrawTexture(new Rect(button1of2_x + offsetX, button1of2_y + offsetY, button1of2_width, button1of2_height), button1of2);
        GUI.color = restoreColor;
    }

    /// <summary>
    /// Same logic as button_button2of2, applied to button1of2_rect and draw_button1of2. Each call
    /// requests its own control ID.
    /// </summary>
    public static bool button_button1of2(float offsetX = 0, float offsetY = 0, float alpha = 1, float r = 1, float g = 1, float b = 1) {
        var buttonId = GUIUtility.GetControlID(FocusType.Passive);
        var eventType = Event.current.GetTypeForControl(buttonId);
        bool result = false;

        if (eventType == EventType.Repaint) {
            draw_button1of2(offsetX, offsetY, alpha, r, g, b);
        } else if (eventType == EventType.MouseDown) {
            var rect = button1of2_rect;
            rect.x += offsetX;
            rect.y += offsetY;

            if (Event.current.button == 0 && rect.Contains(GameCursor.position)) {
                result = true;
                GUI.changed = true;
                Event.current.Use();
            }
        }

        return result;
    }

    public static void draw_timerBackground(float offsetX = 0, float offsetY = 0, float alpha = 1, float r = 1, float g = 1, float b = 1) {
        var restoreColor = GUI.color;
        GUI.color = new Color(r, g, b, alpha);
        GUI.DrawTexture(new Rect(timerBackground_x + offsetX, timerBackground_y + offsetY, timerBackground_width, timerBackground_height), timerBackground);
        GUI.color = restoreColor;
    }

    /// <summary>
    /// The timer text area has no texture, so this draws an empty GUI.Box over it in the current
    /// skin, tinted like the textures.
    /// </summary>
    public static void draw_timerText_area(float offsetX = 0, float offsetY = 0, float alpha = 1, float r = 1, float g = 1, float b = 1) {
        var restoreColor = GUI.color;
        GUI.color = new Color(r, g, b, alpha);
        GUI.Box(new Rect(timerText_area_x + offsetX, timerText_area_y + offsetY, timerText_area_width, timerText_area_height), string.Empty);
        GUI.color = restoreColor;
    }

    /// <summary>
    /// Paints back to front with no offset and a full white tint. Both buttons go through their
    /// draw_ methods rather than button_, so this view never reports clicks.
    /// </summary>
    public static void draw_document() {
        draw_portalBackground(0, 0, 1, 1, 1, 1);
        draw_titleOverlay(0, 0, 1, 1, 1, 1);
        draw_button2of2(0, 0, 1, 1, 1, 1);
        draw_button1of2(0, 0, 1, 1, 1, 1);
        draw_timerBackground(0, 0, 1, 1, 1, 1);
        draw_timerText_area(0, 0, 1, 1, 1, 1);
    }
}
