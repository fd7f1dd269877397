/*
 * Holds fixed screen positions and sizes for a speedrun HUD's images, text regions and two
 * buttons, and draws them with Unity's immediate-mode GUI. init must run before drawing, since it
 * fills the static Texture fields from Resources; until then those fields are null. Each draw_
 * method tints GUI.color, draws one element at its stored position plus an optional offset, then
 * puts the previous color back. The two button_ methods draw on Repaint and report a left click on
 * MouseDown. draw_document draws every element in a fixed order, so later ones paint over earlier
 * ones.
 */
using System;
using System.Linq;
using UnityEngine;

public class SpeedrunHudPsd
{
public SpeedrunHudPsd ()
    {
    }
    /// <summary>
    /// Guards init so the Resources.Load calls run only on the first call; nothing resets it, so
    /// calling init again never reloads the textures.
    /// </summary>
    private static bool inited = false;

    /// <summary>
    /// Each element keeps its position and size twice, as four floats and as a Rect. The draw_
    /// methods read the floats, while the button_ methods hit-test against the _rect field. Moving
    /// a button therefore means changing both, or drawing and clicking will happen in different
    /// places.
    /// </summary>
    public static float button2of2_x = 993;
    public static float button2of2_y = 915;
    public static float button2of2_width = 284;
    public static float button2of2_height = 141;
    public static string button2of2_value = String.Empty;
    public static Texture button2of2;
    public static Rect button2of2_rect = new Rect(993, 915, 284, 141);

    public static float button1of2_x = 641;
    public static float button1of2_y = 915;
    public static float button1of2_width = 284;
    public static float button1of2_height = 141;
    public static string button1of2_value = String.Empty;
    public static Texture button1of2;
    public static Rect button1of2_rect = new Rect(641, 915, 284, 141);

    /// <summary>
    /// Timer background spans x 804 to 1112 and y 2 to 177, and the timer text area below sits
    /// inside it.
    /// </summary>
    public static float timerBackground_x = 804;
    public static float timerBackground_y = 2;
    public static float timerBackground_width = 308;
    public static float timerBackground_height = 175;
    public static string timerBackground_value = String.Empty;
    public static Texture timerBackground;
    public static Rect timerBackground_rect = new Rect(804, 2, 308, 175);

    /// <summary>
    /// Text areas have no Texture field; their draw_ method marks the region with an empty GUI.Box.
    /// This one covers x 871 to 1020 and y 54 to 126, which lies within the timer background.
    /// </summary>
    public static float timerText_area_x = 871;
    public static float timerText_area_y = 54;
    public static float timerText_area_width = 149;
    public static float timerText_area_height = 72;
    public static string timerText_area_value = String.Empty;
    public static Rect timerText_area_rect = new Rect(871, 54, 149, 72);

    public static float levelBackground_x = 1668;
    public static float levelBackground_y = 0;
    public static float levelBackground_width = 308;
    public static float levelBackground_height = 175;
    public static string levelBackground_value = String.Empty;
    public static Texture levelBackground;
    public static Rect levelBackground_rect = new Rect(1668, 0, 308, 175);

    /// <summary>
    /// Lies inside the level background: x 1731 to 1880 falls within 1668 to 1976, and y 35 to 107
    /// within 0 to 175.
    /// </summary>
    public static float levelText_area_x = 1731;
    public static float levelText_area_y = 35;
    public static float levelText_area_width = 149;
    public static float levelText_area_height = 72;
    public static string levelText_area_value = String.Empty;
    public static Rect levelText_area_rect = new Rect(1731, 35, 149, 72);

    /// <summary>
    /// The time, time-diff and name areas share y 141 and height 38, forming one row. From left to
    /// right: name 1560 to 1729, diff 1731 to 1812, time 1816 to 1914.
    /// </summary>
    public static float scoreTime_area_x = 1816;
    public static float scoreTime_area_y = 141;
    public static float scoreTime_area_width = 98;
    public static float scoreTime_area_height = 38;
    public static string scoreTime_area_value = String.Empty;
    public static Rect scoreTime_area_rect = new Rect(1816, 141, 98, 38);

    public static float scoreTimeDiff_area_x = 1731;
    public static float scoreTimeDiff_area_y = 141;
    public static float scoreTimeDiff_area_width = 81;
    public static float scoreTimeDiff_area_height = 38;
    public static string scoreTimeDiff_area_value = String.Empty;
    public static Rect scoreTimeDiff_area_rect = new Rect(1731, 141, 81, 38);

    public static float scoreName_area_x = 1560;
    public static float scoreName_area_y = 141;
    public static float scoreName_area_width = 169;
    public static float scoreName_area_height = 38;
    public static string scoreName_area_value = String.Empty;
    public static Rect scoreName_area_rect = new Rect(1560, 141, 169, 38);

    /// <summary>
    /// Spans x 1586 to 1914, so its right edge matches the score time area's 1816 + 98. Its y range
    /// of 139 to 180 covers the score row's 141 to 179 with a pixel or two to spare.
    /// </summary>
    public static float scoreSelection_x = 1586;
    public static float scoreSelection_y = 139;
    public static float scoreSelection_width = 328;
    public static float scoreSelection_height = 41;
    public static string scoreSelection_value = String.Empty;
    public static Texture scoreSelection;
    public static Rect scoreSelection_rect = new Rect(1586, 139, 328, 41);

    /// <summary>
    /// The three collectBeer elements nest: the text slot (y 102 to 147) lies within the overlay (y
    /// 60 to 211), and the completed image (y 114 to 142) lies within the slot.
    /// </summary>
    public static float collectBeerOverlay_x = 0;
    public static float collectBeerOverlay_y = 60;
    public static float collectBeerOverlay_width = 424;
    public static float collectBeerOverlay_height = 151;
    public static string collectBeerOverlay_value = String.Empty;
    public static Texture collectBeerOverlay;
    public static Rect collectBeerOverlay_rect = new Rect(0, 60, 424, 151);

    public static float collectBeerTextSlot_x = 0;
    public static float collectBeerTextSlot_y = 102;
    public static float collectBeerTextSlot_width = 426;
    public static float collectBeerTextSlot_height = 45;
    public static string collectBeerTextSlot_value = String.Empty;
    public static Texture collectBeerTextSlot;
    public static Rect collectBeerTextSlot_rect = new Rect(0, 102, 426, 45);

    public static float collectBeerCompleted_x = 63;
    public static float collectBeerCompleted_y = 114;
    public static float collectBeerCompleted_width = 306;
    public static float collectBeerCompleted_height = 28;
    public static string collectBeerCompleted_value = String.Empty;
    public static Texture collectBeerCompleted;
    public static Rect collectBeerCompleted_rect = new Rect(63, 114, 306, 28);

    /// <summary>
    /// The reachPortal group repeats the collectBeer sizes and x values, with each y smaller by 60
    /// (0, 42, 54 against 60, 102, 114). With GUI coordinates growing downward, it sits 60 pixels
    /// above that group.
    /// </summary>
    public static float reachPortalOverlay_x = 0;
    public static float reachPortalOverlay_y = 0;
    public static float reachPortalOverlay_width = 424;
    public static float reachPortalOverlay_height = 151;
    public static string reachPortalOverlay_value = String.Empty;
    public static Texture reachPortalOverlay;
    public static Rect reachPortalOverlay_rect = new Rect(0, 0, 424, 151);

    public static float reachPortalTextSlot_x = 0;
    public static float reachPortalTextSlot_y = 42;
    public static float reachPortalTextSlot_width = 426;
    public static float reachPortalTextSlot_height = 45;
    public static string reachPortalTextSlot_value = String.Empty;
    public static Texture reachPortalTextSlot;
    public static Rect reachPortalTextSlot_rect = new Rect(0, 42, 426, 45);

    public static float reachPortalCompleted_x = 63;
    public static float reachPortalCompleted_y = 54;
    public static float reachPortalCompleted_width = 306;
    public static float reachPortalCompleted_height = 28;
    public static string reachPortalCompleted_value = String.Empty;
    public static Texture reachPortalCompleted;
    public static Rect reachPortalCompleted_rect = new Rect(63, 54, 306, 28);


/// <summary>
/// Loads each texture by its Resources path. Resources.Load returns null when no asset matches, and
/// the draw methods then pass that null straight to GUI.DrawTexture. Call it before the first draw_
/// or button_ call; repeat calls return at once.
/// </summary>
public static void init() {
if (inited) {
return;
}
// Set before the loads, so a later call never retries, even if some texture came back null.
inited = true;
button2of2 = Resources.Load<Texture>("SpeedrunHudPsd/button2of2");
button1of2 = Resources.Load<Texture>("SpeedrunHudPsd/button2of2");
timerBackground = Resources.Load<Texture>("SpeedrunHudPsd/timerBackground");
levelBackground = Resources.Load<Texture>("SpeedrunHudPsd/levelBackground");
scoreSelection = Resources.Load<Texture>("SpeedrunHudPsd/scoreSelection");
collectBeerOverlay = Resources.Load<Texture>("SpeedrunHudPsd/collectBeerOverlay");
collectBeerTextSlot = Resources.Load<Texture>("SpeedrunHudPsd/collectBeerTextSlot");
collectBeerCompleted = Resources.Load<Texture>("SpeedrunHudPsd/collectBeerCompleted");
reachPortalOverlay = Resources.Load<Texture>("SpeedrunHudPsd/collectBeerOverlay");
reachPortalTextSlot = Resources.Load<Texture>("SpeedrunHudPsd/collectBeerTextSlot");
reachPortalCompleted = Resources.Load<Texture>("SpeedrunHudPsd/collectBeerCompleted");
}


/// <summary>
/// The offsets shift only the position; width and height stay as stored. The default tint is opaque
/// white, which leaves the texture unchanged; alpha 0.5 would draw it half transparent.
/// </summary>
public static void draw_button2of2(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1f, float g = 1f, float b = 1f) {
// Saved here and restored after drawing, so the tint does not leak into GUI calls made after this
// one.
Color oldColor = GUI.color;
GUI.color = new Color(r, g, b, alpha);
GUI.DrawTexture(new Rect(button2of2_x + offsetX, button2of2_y + offsetY, button2of2_width, button2of2_height), button2of2);
GUI.color = oldColor;
}

/// <summary>
/// Returns true only in the MouseDown pass where the left button goes down inside the shifted rect.
/// On Repaint and all other events it returns false. Callers must call it in every OnGUI pass and
/// act only on the true result. Example: offsetX 10 gives a hit area from x 1003 to 1287 and y 915
/// to 1056.
/// </summary>
public static bool button_button2of2(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1f, float g = 1f, float b = 1f) {
// A control ID is taken on every event, not just the handled ones, so IMGUI hands out IDs in the
// same order on each pass. GetTypeForControl then reports the event type as this control sees it.
int controlID = GUIUtility.GetControlID(FocusType.Passive);
EventType type = Event.current.GetTypeForControl(controlID);
 bool result = false;
if (type == EventType.Repaint) {
draw_button2of2(offsetX, offsetY, alpha, r, g, b);
} else if (type == EventType.MouseDown) {
// Rect is a struct, so adding the offset changes only this local copy, not button2of2_rect.
Rect rect = button2of2_rect;
rect.x += offsetX;
rect.y += offsetY;
if (Event.current.button == 0 && rect.Contains(GameCursor.position)) { // add GameCursor.position cause press cause too many problems
result = true;
// GUI.changed signals enclosing code that a control changed this pass. Use marks the event as
// consumed, so its type becomes Used and later controls do not react to the same click.
GUI.changed = true;
Event.current.Use();
}}
return result;
}

public static void draw_button1of2(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1f, float g = 1f, float b = 1f) {
Color oldColor = GUI.color;
GUI.color = new Color(r, g, b, alpha);
GUI.DrawTexture(new Rect(button1of2_x + offsetX, button1of2_y + offsetY, button1of2_width, button1of2_height), button1of2);
GUI.color = oldColor;
}

/// <summary>
/// Works like button_button2of2 against button1of2_rect. With no offset it hits x 641 to 925 and y
/// 915 to 1056, which leaves a 68 pixel gap before the other button starts at 993.
/// </summary>
public static bool button_button1of2(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1f, float g = 1f, float b = 1f) {
int controlID = GUIUtility.GetControlID(FocusType.Passive);
EventType type = Event.current.GetTypeForControl(controlID);
 bool result = false;
if (type == EventType.Repaint) {
draw_button1of2(offsetX, offsetY, alpha, r, g, b);
} else if (type == EventType.MouseDown) {
Rect rect = button1of2_rect;
rect.x += offsetX;
rect.y += offsetY;
if (Event.current.button == 0 && rect.Contains(GameCursor.position)) { // add GameCursor.position cause press cause too many problems
result = true;
GUI.changed = true;
Event.current.Use();
}}
return result;
}

public static void draw_timerBackground(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1f, float g = 1f, float b = 1f) {
Color oldColor = GUI.color;
GUI.color = new Color(r, g, b, alpha);
GUI.DrawTexture(new Rect(timerBackground_x + offsetX, timerBackground_y + offsetY, timerBackground_width, timerBackground_height), timerBackground);
GUI.color = oldColor;
}

/// <summary>
/// GUI.Box with empty text draws only the current skin's box background. It outlines where timer
/// text would go and shows no text itself; the tint still applies.
/// </summary>
public static void draw_timerText_area(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1f, float g = 1f, float b = 1f) {
Color oldColor = GUI.color;
GUI.color = new Color(r, g, b, alpha);
GUI.Box(new Rect(timerText_area_x + offsetX, timerText_area_y + offsetY, timerText_area_width, timerText_area_height), string.Empty);
GUI.color = oldColor;
}

public static void draw_levelBackground(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1f, float g = 1f, float b = 1f) {
Color oldColor = GUI.color;
GUI.color = new Color(r, g, b, alpha);
GUI.DrawTexture(new Rect(levelBackground_x + offsetX, levelBackground_y + offsetY, levelBackground_width, levelBackground_height), levelBackground);
GUI.color = oldColor;
}

public static void draw_levelText_area(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1f, float g = 1f, float b = 1f) {
Color oldColor = GUI.color;
GUI.color = new Color(r, g, b, alpha);
GUI.Box(new Rect(levelText_area_x + offsetX, levelText_area_y + offsetY, levelText_area_width, levelText_area_height), string.Empty);
GUI.color = oldColor;
}

/// <summary>
/// Same box drawing as the other text areas; an offset moves only this box, so shifting the whole
/// score row needs the same offset on all three area calls.
/// </summary>
public static void draw_scoreTime_area(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1f, float g = 1f, float b = 1f) {
Color oldColor = GUI.color;
GUI.color = new Color(r, g, b, alpha);
GUI.Box(new Rect(scoreTime_area_x + offsetX, scoreTime_area_y + offsetY, scoreTime_area_width, scoreTime_area_height), string.Empty);
GUI.color = oldColor;
}

public static void draw_scoreTimeDiff_area(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1f, float g = 1f, float b = 1f) {
Color oldColor = GUI.color;
GUI.color = new Color(r, g, b, alpha);
GUI.Box(new Rect(scoreTimeDiff_area_x + offsetX, scoreTimeDiff_area_y + offsetY, scoreTimeDiff_area_width, scoreTimeDiff_area_height), string.Empty);
GUI.color = oldColor;
}

public static void draw_scoreName_area(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1f, float g = 1f, float b = 1f) {
Color oldColor = GUI.color;
GUI.color = new Color(r, g, b, alpha);
GUI.Box(new Rect(scoreName_area_x + offsetX, scoreName_area_y + offsetY, scoreName_area_width, scoreName_area_height), string.Empty);
GUI.color = oldColor;
}

/// <summary>
/// Must be drawn after the score areas to appear on top of them, as draw_document does.
/// </summary>
public static void draw_scoreSelection(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1f, float g = 1f, float b = 1f) {
Color oldColor = GUI.color;
GUI.color = new Color(r, g, b, alpha);
GUI.DrawTexture(new Rect(scoreSelection_x + offsetX, scoreSelection_y + offsetY, scoreSelection_width, scoreSelection_height), scoreSelection);
GUI.color = oldColor;
}

public static void draw_collectBeerOverlay(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1f, float g = 1f, float b = 1f) {
Color oldColor = GUI.color;
GUI.color = new Color(r, g, b, alpha);
GUI.DrawTexture(new Rect(collectBeerOverlay_x + offsetX, collectBeerOverlay_y + offsetY, collectBeerOverlay_width, collectBeerOverlay_height), collectBeerOverlay);
GUI.color = oldColor;
}

/// <summary>
/// Uses no offset of its own relative to the overlay. Passing the same offsets to the overlay, slot
/// and completed calls keeps the three nested as laid out above.
/// </summary>
public static void draw_collectBeerTextSlot(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1f, float g = 1f, float b = 1f) {
Color oldColor = GUI.color;
GUI.color = new Color(r, g, b, alpha);
GUI.DrawTexture(new Rect(collectBeerTextSlot_x + offsetX, collectBeerTextSlot_y + offsetY, collectBeerTextSlot_width, collectBeerTextSlot_height), collectBeerTextSlot);
GUI.color = oldColor;
}

public static void draw_collectBeerCompleted(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1f, float g = 1f, float b = 1f) {
Color oldColor = GUI.color;
GUI.color = new Color(r, g, b, alpha);
GUI.DrawTexture(new Rect(collectBeerCompleted_x + offsetX, collectBeerCompleted_y + offsetY, collectBeerCompleted_width, collectBeerCompleted_height), collectBeerCompleted);
GUI.color = oldColor;
}

/// <summary>
/// Shares its size with draw_collectBeerOverlay. The two groups differ only in y, so drawing both
/// at once with no offset stacks them 60 pixels apart.
/// </summary>
public static void draw_reachPortalOverlay(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1f, float g = 1f, float b = 1f) {
Color oldColor = GUI.color;
GUI.color = new Color(r, g, b, alpha);
GUI.DrawTexture(new Rect(reachPortalOverlay_x + offsetX, reachPortalOverlay_y + offsetY, reachPortalOverlay_width, reachPortalOverlay_height), reachPortalOverlay);
GUI.color = oldColor;
}

public static void draw_reachPortalTextSlot(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1f, float g = 1f, float b = 1f) {
Color oldColor = GUI.color;
GUI.color = new Color(r, g, b, alpha);
GUI.DrawTexture(new Rect(reachPortalTextSlot_x + offsetX, reachPortalTextSlot_y + offsetY, reachPortalTextSlot_width, reachPortalTextSlot_height), reachPortalTextSlot);
GUI.color = oldColor;
}

public static void draw_reachPortalCompleted(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1f, float g = 1f, float b = 1f) {
Color oldColor = GUI.color;
GUI.color = new Color(r, g, b, alpha);
GUI.DrawTexture(new Rect(reachPortalCompleted_x + offsetX, reachPortalCompleted_y + offsetY, reachPortalCompleted_width, reachPortalCompleted_height), reachPortalCompleted);
GUI.color = oldColor;
}

/// <summary>
/// Draws all sixteen elements with no offset and full opacity, in call order, so each later element
/// paints over earlier ones where they overlap. That puts the text boxes over their backgrounds,
/// scoreSelection over the score row, and each slot and completed image over its overlay. The
/// buttons are drawn through draw_ here, so no clicks are detected; the button_ methods are needed
/// for that.
/// </summary>
public static void draw_document() {
draw_button2of2();
draw_button1of2();
draw_timerBackground();
draw_timerText_area();
draw_levelBackground();
draw_levelText_area();
draw_scoreTime_area();
draw_scoreTimeDiff_area();
draw_scoreName_area();
draw_scoreSelection();
draw_collectBeerOverlay();
draw_collectBeerTextSlot();
draw_collectBeerCompleted();
draw_reachPortalOverlay();
draw_reachPortalTextSlot();
draw_reachPortalCompleted();
}
}
