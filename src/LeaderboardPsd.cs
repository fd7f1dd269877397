/*
 * Lays out and draws a fixed leaderboard screen with Unity's immediate-mode GUI, using hard-coded
 * positions and sizes. init loads the shared static textures from Resources once. Call it before
 * any draw or button method, since those read the textures it assigns. Each draw method tints
 * GUI.color, draws one element at its stored position plus an offset, then restores the previous
 * color. The button methods wrap a draw method and report a left click inside that element's
 * stored rectangle. draw_document paints every element at once in a fixed back-to-front order.
 */
using UnityEngine;

/// <summary>
/// All members are static, so every caller shares one set of textures and one layout; there is no
/// per-instance state.
/// </summary>
public class LeaderboardPsd {

  /// <summary>
  /// Each texture stays null until init runs, then holds the asset at the Resources path
  /// LeaderboardPsd/ plus the field's own name.
  /// </summary>
  public static Texture rightWing;
  public static Texture leftWing;
  public static Texture background;
  public static Texture head;
  public static Texture lameBelow;
  public static Texture topWorldSelected;
  public static Texture topWorldHover;
  public static Texture topWorld;
  public static Texture topFriendsSelected;
  public static Texture topFriends;
  public static Texture topFriendsHover;
  public static Texture place3;
  public static Texture place2;
  public static Texture place1;
  public static Texture scoreHighlight;

  /// <summary>
  /// Set on the first init call and never cleared in this code, so later init calls return at once
  /// even if some load came back null.
  /// </summary>
  private static bool inited = false;

  /// <summary>
  /// Each element keeps its layout twice: the _x/_y/_width/_height floats, which the draw methods
  /// read, and the matching _rect, which only the button methods use for hit testing. They are
  /// separate values, so changing one set at runtime moves the drawing without moving the clickable
  /// area, or the reverse. Coordinates are absolute GUI positions; rightWing spans x 1697 to 1915
  /// and y 171 to 272.
  /// </summary>
  public static float rightWing_x = 1697f;
  public static float rightWing_y = 171f;
  public static float rightWing_width = 218f;
  public static float rightWing_height = 101f;
  public static string rightWing_value = string.Empty;
  public static Rect rightWing_rect = new Rect(1697f, 171f, 218f, 101f);

  /// <summary>
  /// leftWing spans x 1440 to 1658 at the same y and size as rightWing. head (x 1575 to 1783)
  /// overlaps both wings, and draw_document draws head after them so it sits on top.
  /// </summary>
  public static float leftWing_x = 1440f;
  public static float leftWing_y = 171f;
  public static float leftWing_width = 218f;
  public static float leftWing_height = 101f;
  public static string leftWing_value = string.Empty;
  public static Rect leftWing_rect = new Rect(1440f, 171f, 218f, 101f);

  public static float background_x = 1400f;
  public static float background_y = 214f;
  public static float background_width = 554f;
  public static float background_height = 699f;
  public static string background_value = string.Empty;
  public static Rect background_rect = new Rect(1400f, 214f, 554f, 699f);

  public static float head_x = 1575f;
  public static float head_y = 157f;
  public static float head_width = 208f;
  public static float head_height = 194f;
  public static string head_value = string.Empty;
  public static Rect head_rect = new Rect(1575f, 157f, 208f, 194f);

  public static float lameBelow_x = 1517f;
  public static float lameBelow_y = 643f;
  public static float lameBelow_width = 332f;
  public static float lameBelow_height = 32f;
  public static string lameBelow_value = string.Empty;
  public static Rect lameBelow_rect = new Rect(1517f, 643f, 332f, 32f);

  public static float topWorldSelected_x = 1738f;
  public static float topWorldSelected_y = 256f;
  public static float topWorldSelected_width = 92f;
  public static float topWorldSelected_height = 67f;
  public static string topWorldSelected_value = string.Empty;
  public static Rect topWorldSelected_rect = new Rect(1738f, 256f, 92f, 67f);

  /// <summary>
  /// topWorldHover and topWorld share the exact rectangle (1740, 260, 85 by 49). topWorldSelected
  /// starts 2 px left and 4 px up and is larger (ending at x 1830, y 323), so it extends past them
  /// on every side.
  /// </summary>
  public static float topWorldHover_x = 1740f;
  public static float topWorldHover_y = 260f;
  public static float topWorldHover_width = 85f;
  public static float topWorldHover_height = 49f;
  public static string topWorldHover_value = string.Empty;
  public static Rect topWorldHover_rect = new Rect(1740f, 260f, 85f, 49f);

  public static float topWorld_x = 1740f;
  public static float topWorld_y = 260f;
  public static float topWorld_width = 85f;
  public static float topWorld_height = 49f;
  public static string topWorld_value = string.Empty;
  public static Rect topWorld_rect = new Rect(1740f, 260f, 85f, 49f);

  public static float topFriendsSelected_x = 1524f;
  public static float topFriendsSelected_y = 256f;
  public static float topFriendsSelected_width = 105f;
  public static float topFriendsSelected_height = 67f;
  public static string topFriendsSelected_value = string.Empty;
  public static Rect topFriendsSelected_rect = new Rect(1524f, 256f, 105f, 67f);

  /// <summary>
  /// topFriends and topFriendsHover share the rectangle (1526, 261, 95 by 49). topFriendsSelected
  /// at (1524, 256, 105 by 67) surrounds them the same way the world tab's selected image does.
  /// </summary>
  public static float topFriends_x = 1526f;
  public static float topFriends_y = 261f;
  public static float topFriends_width = 95f;
  public static float topFriends_height = 49f;
  public static string topFriends_value = string.Empty;
  public static Rect topFriends_rect = new Rect(1526f, 261f, 95f, 49f);

  public static float topFriendsHover_x = 1526f;
  public static float topFriendsHover_y = 261f;
  public static float topFriendsHover_width = 95f;
  public static float topFriendsHover_height = 49f;
  public static string topFriendsHover_value = string.Empty;
  public static Rect topFriendsHover_rect = new Rect(1526f, 261f, 95f, 49f);

  /// <summary>
  /// The three place images form a column: place1 at y 331, place2 at 374, place3 at 418, so the
  /// rows step by 43 then 44 px. place3 is 22 wide from x 1527; the other two are 29 wide from x
  /// 1522.
  /// </summary>
  public static float place3_x = 1527f;
  public static float place3_y = 418f;
  public static float place3_width = 22f;
  public static float place3_height = 34f;
  public static string place3_value = string.Empty;
  public static Rect place3_rect = new Rect(1527f, 418f, 22f, 34f);

  public static float place2_x = 1522f;
  public static float place2_y = 374f;
  public static float place2_width = 29f;
  public static float place2_height = 34f;
  public static string place2_value = string.Empty;
  public static Rect place2_rect = new Rect(1522f, 374f, 29f, 34f);

  public static float place1_x = 1522f;
  public static float place1_y = 331f;
  public static float place1_width = 29f;
  public static float place1_height = 34f;
  public static string place1_value = string.Empty;
  public static Rect place1_rect = new Rect(1522f, 331f, 29f, 34f);

  /// <summary>
  /// The three score areas share y 320 and height 30 and sit side by side with 3 px gaps: number
  /// 1519 to 1557, name 1560 to 1732, time 1735 to 1834.
  /// </summary>
  public static float scoreTime_area_x = 1735f;
  public static float scoreTime_area_y = 320f;
  public static float scoreTime_area_width = 99f;
  public static float scoreTime_area_height = 30f;
  public static string scoreTime_area_value = string.Empty;
  public static Rect scoreTime_area_rect = new Rect(1735f, 320f, 99f, 30f);

  public static float scoreName_area_x = 1560f;
  public static float scoreName_area_y = 320f;
  public static float scoreName_area_width = 172f;
  public static float scoreName_area_height = 30f;
  public static string scoreName_area_value = string.Empty;
  public static Rect scoreName_area_rect = new Rect(1560f, 320f, 172f, 30f);

  public static float scoreNumber_area_x = 1519f;
  public static float scoreNumber_area_y = 320f;
  public static float scoreNumber_area_width = 38f;
  public static float scoreNumber_area_height = 30f;
  public static string scoreNumber_area_value = string.Empty;
  public static Rect scoreNumber_area_rect = new Rect(1519f, 320f, 38f, 30f);

  /// <summary>
  /// The highlight starts at x 1519 and is 315 wide, ending at 1834, so it spans all three score
  /// areas exactly but starts one pixel lower.
  /// </summary>
  public static float scoreHighlight_x = 1519f;
  public static float scoreHighlight_y = 321f;
  public static float scoreHighlight_width = 315f;
  public static float scoreHighlight_height = 30f;
  public static string scoreHighlight_value = string.Empty;
  public static Rect scoreHighlight_rect = new Rect(1519f, 321f, 315f, 30f);

  /// <summary>
  /// levelNumber (x 1639, width 79) and levelName (x 1598, width 161) share the centre x 1678.5.
  /// levelNumber starts at y 848, one pixel above levelName's bottom edge at 849.
  /// </summary>
  public static float levelNumber_area_x = 1639f;
  public static float levelNumber_area_y = 848f;
  public static float levelNumber_area_width = 79f;
  public static float levelNumber_area_height = 27f;
  public static string levelNumber_area_value = string.Empty;
  public static Rect levelNumber_area_rect = new Rect(1639f, 848f, 79f, 27f);

  public static float levelName_area_x = 1598f;
  public static float levelName_area_y = 822f;
  public static float levelName_area_width = 161f;
  public static float levelName_area_height = 27f;
  public static string levelName_area_value = string.Empty;
  public static Rect levelName_area_rect = new Rect(1598f, 822f, 161f, 27f);

  /// <summary>
  /// Loads all fifteen textures in one pass; the box-drawn _area elements need no texture and work
  /// without it.
  /// </summary>
  public static void init() {
    // The early return makes repeated calls cheap, so init can be called each frame before
    // drawing.
    if(inited) return;
    inited = true;
    // Resources.Load takes a path relative to a Resources folder without file extension and
    // returns null when no matching asset exists, so a missing file surfaces only when drawing.
    rightWing = Resources.Load<Texture>("LeaderboardPsd/rightWing");
    leftWing = Resources.Load<Texture>("LeaderboardPsd/leftWing");
    background = Resources.Load<Texture>("LeaderboardPsd/background");
    head = Resources.Load<Texture>("LeaderboardPsd/head");
    lameBelow = Resources.Load<Texture>("LeaderboardPsd/lameBelow");
    topWorldSelected = Resources.Load<Texture>("LeaderboardPsd/topWorldSelected");
    topWorldHover = Resources.Load<Texture>("LeaderboardPsd/topWorldHover");
    topWorld = Resources.Load<Texture>("LeaderboardPsd/topWorld");
    topFriendsSelected = Resources.Load<Texture>("LeaderboardPsd/topFriendsSelected");
    topFriends = Resources.Load<Texture>("LeaderboardPsd/topFriends");
    topFriendsHover = Resources.Load<Texture>("LeaderboardPsd/topFriendsHover");
    place3 = Resources.Load<Texture>("LeaderboardPsd/place3");
    place2 = Resources.Load<Texture>("LeaderboardPsd/place2");
    place1 = Resources.Load<Texture>("LeaderboardPsd/place1");
    scoreHighlight = Resources.Load<Texture>("LeaderboardPsd/scoreHighlight");
  }

  /// <summary>
  /// Draws rightWing at its stored position shifted by offsetX and offsetY; width and height are
  /// never scaled by the offsets. r, g, b and alpha form the tint, and the defaults of 1 draw it
  /// opaque and untinted. With offsetX = -100 the image starts at x 1597.
  /// </summary>
  public static void draw_rightWing(
    float offsetX=0, float offsetY=0,
    float alpha=1, float r=1, float g=1, float b=1
  ) {
    // Saving and restoring GUI.color keeps the tint from carrying into any GUI drawing that
    // follows in the same pass.
    Color color_record = GUI.color;
    GUI.color = new Color(r, g, b, alpha);
    // Without a ScaleMode argument, DrawTexture stretches the texture to fill the rectangle, so a
    // texture whose size differs from 218 by 101 is distorted rather than cropped.
    GUI.DrawTexture(
      new Rect(
        rightWing_x + offsetX, rightWing_y + offsetY,
        rightWing_width, rightWing_height
      ), rightWing
    );
    GUI.color = color_record;
  }

  /// <summary>
  /// Same pattern as draw_rightWing, using the leftWing fields.
  /// </summary>
  public static void draw_leftWing(
    float offsetX=0, float offsetY=0,
    float alpha=1, float r=1, float g=1, float b=1
  ) {
    Color color_record = GUI.color;
    GUI.color = new Color(r, g, b, alpha);
    GUI.DrawTexture(
      new Rect(
        leftWing_x + offsetX, leftWing_y + offsetY,
        leftWing_width, leftWing_height
      ), leftWing
    );
    GUI.color = color_record;
  }

  /// <summary>
  /// Draws the largest element, 554 by 699, covering x 1400 to 1954 and y 214 to 913.
  /// </summary>
  public static void draw_background(
    float offsetX=0, float offsetY=0,
    float alpha=1, float r=1, float g=1, float b=1
  ) {
    Color color_record = GUI.color;
    GUI.color = new Color(r, g, b, alpha);
    GUI.DrawTexture(
      new Rect(
        background_x + offsetX, background_y + offsetY,
        background_width, background_height
      ), background
    );
    GUI.color = color_record;
  }

  /// <summary>
  /// Draws head with the shared tint-and-restore pattern; its rectangle reaches down to y 351, into
  /// the background's top area.
  /// </summary>
  public static void draw_head(
    float offsetX=0, float offsetY=0,
    float alpha=1, float r=1, float g=1, float b=1
  ) {
    Color color_record = GUI.color;
    GUI.color = new Color(r, g, b, alpha);
    GUI.DrawTexture(
      new Rect(
        head_x + offsetX, head_y + offsetY,
        head_width, head_height
      ), head
    );
    GUI.color = color_record;
  }

  /// <summary>
  /// Draws lameBelow, a 332 by 32 strip at y 643 to 675.
  /// </summary>
  public static void draw_lameBelow(
    float offsetX=0, float offsetY=0,
    float alpha=1, float r=1, float g=1, float b=1
  ) {
    Color color_record = GUI.color;
    GUI.color = new Color(r, g, b, alpha);
    GUI.DrawTexture(
      new Rect(
        lameBelow_x + offsetX, lameBelow_y + offsetY,
        lameBelow_width, lameBelow_height
      ), lameBelow
    );
    GUI.color = color_record;
  }

  /// <summary>
  /// Draws the selected image for the world tab; only draw_document calls it here, and it has no
  /// button wrapper.
  /// </summary>
  public static void draw_topWorldSelected(
    float offsetX=0, float offsetY=0,
    float alpha=1, float r=1, float g=1, float b=1
  ) {
    Color color_record = GUI.color;
    GUI.color = new Color(r, g, b, alpha);
    GUI.DrawTexture(
      new Rect(
        topWorldSelected_x + offsetX, topWorldSelected_y + offsetY,
        topWorldSelected_width, topWorldSelected_height
      ), topWorldSelected
    );
    GUI.color = color_record;
  }

  /// <summary>
  /// Draw half of button_topWorldHover; calling it directly draws the image without any click
  /// handling.
  /// </summary>
  public static void draw_topWorldHover(
    float offsetX=0, float offsetY=0,
    float alpha=1, float r=1, float g=1, float b=1
  ) {
    Color color_record = GUI.color;
    GUI.color = new Color(r, g, b, alpha);
    GUI.DrawTexture(
      new Rect(
        topWorldHover_x + offsetX, topWorldHover_y + offsetY,
        topWorldHover_width, topWorldHover_height
      ), topWorldHover
    );
    GUI.color = color_record;
  }

  /// <summary>
  /// Acts as a clickable image for one IMGUI event. It draws only during Repaint and returns true
  /// only on a left MouseDown inside the stored rectangle plus the offsets; on every other event it
  /// draws nothing and returns false. Pass the same offsets to both the drawing and the hit test by
  /// calling it once per event with the same arguments.
  /// </summary>
  public static bool button_topWorldHover(
    float offsetX=0, float offsetY=0,
    float alpha=1, float r=1, float g=1, float b=1
  ) {
    // A control ID is taken on every event, not only on handled ones, so the ID sequence stays the
    // same across Layout, Repaint and mouse events. Taking it on only some events would shift the
    // IDs of controls created after this one.
    int controlID = GUIUtility.GetControlID(FocusType.Passive);
    // GetTypeForControl can report a mouse event as ignored for this ID when another control holds
    // the mouse, so such a click is not seen as MouseDown here.
    EventType eventType = Event.current.GetTypeForControl(controlID);
    bool result = false;

    if(eventType == EventType.Repaint) {
      draw_topWorldHover(
        offsetX, offsetY, alpha, r, g, b
      );
    } else
    if(eventType == EventType.MouseDown) {
      // Rect is a struct, so adjustedRect is a copy and the offsets leave topWorldHover_rect
      // unchanged. With offsetX = 20 the hit area becomes x 1760 to 1845.
      Rect adjustedRect = topWorldHover_rect;
      adjustedRect.x += offsetX;
      adjustedRect.y += offsetY;
      // Button 0 is the primary mouse button. The tested point comes from GameCursor.position, not
      // Event.current.mousePosition, so it must be in the same coordinate space as the stored
      // rectangles. Contains counts the left and top edges as inside and the right and bottom
      // edges as outside.
      if(Event.current.button == 0 && adjustedRect.Contains(GameCursor.position)) {
        result = true;
        // GUI.changed lets a caller's BeginChangeCheck and EndChangeCheck see the click. Use()
        // consumes the event, so controls handled later in the pass see it as used and do not also
        // react.
        GUI.changed = true;
        Event.current.Use();
      }
    }
    return result;
  }

  /// <summary>
  /// Draws the plain world tab at the same rectangle as its hover image.
  /// </summary>
  public static void draw_topWorld(
    float offsetX=0, float offsetY=0,
    float alpha=1, float r=1, float g=1, float b=1
  ) {
    Color color_record = GUI.color;
    GUI.color = new Color(r, g, b, alpha);
    GUI.DrawTexture(
      new Rect(
        topWorld_x + offsetX, topWorld_y + offsetY,
        topWorld_width, topWorld_height
      ), topWorld
    );
    GUI.color = color_record;
  }

  /// <summary>
  /// Draws the selected friends tab image; like the selected world image, it has no button wrapper.
  /// </summary>
  public static void draw_topFriendsSelected(
    float offsetX=0, float offsetY=0,
    float alpha=1, float r=1, float g=1, float b=1
  ) {
    Color color_record = GUI.color;
    GUI.color = new Color(r, g, b, alpha);
    GUI.DrawTexture(
      new Rect(
        topFriendsSelected_x + offsetX, topFriendsSelected_y + offsetY,
        topFriendsSelected_width, topFriendsSelected_height
      ), topFriendsSelected
    );
    GUI.color = color_record;
  }

  /// <summary>
  /// Draws the plain friends tab at the same rectangle as its hover image.
  /// </summary>
  public static void draw_topFriends(
    float offsetX=0, float offsetY=0,
    float alpha=1, float r=1, float g=1, float b=1
  ) {
    Color color_record = GUI.color;
    GUI.color = new Color(r, g, b, alpha);
    GUI.DrawTexture(
      new Rect(
        topFriends_x + offsetX, topFriends_y + offsetY,
        topFriends_width, topFriends_height
      ), topFriends
    );
    GUI.color = color_record;
  }

  public static void draw_topFriendsHover(
    float offsetX=0, float offsetY=0,
    float alpha=1, float r=1, float g=1, float b=1
  ) {
    Color color_record = GUI.color;
    GUI.color = new Color(r, g, b, alpha);
    GUI.DrawTexture(
      new Rect(
        topFriendsHover_x + offsetX, topFriendsHover_y + offsetY,
        topFriendsHover_width, topFriendsHover_height
      ), topFriendsHover
    );
    GUI.color = color_record;
  }

  /// <summary>
  /// Same event handling as button_topWorldHover, hit-testing topFriendsHover_rect and drawing
  /// through draw_topFriendsHover.
  /// </summary>
  public static bool button_topFriendsHover(
    float offsetX=0, float offsetY=0,
    float alpha=1, float r=1, float g=1, float b=1
  ) {
    int controlID = GUIUtility.GetControlID(FocusType.Passive);
    EventType eventType = Event.current.GetTypeForControl(controlID);
    bool result = false;

    if(eventType == EventType.Repaint) {
      draw_topFriendsHover(
        offsetX, offsetY, alpha, r, g, b
      );
    } else
    if(eventType == EventType.MouseDown) {
      // A copy shifted by the offsets; with offsetY = 10 the hit area covers y 271 to 320.
      Rect adjustedRect = topFriendsHover_rect;
      adjustedRect.x += offsetX;
      adjustedRect.y += offsetY;
      if(Event.current.button == 0 && adjustedRect.Contains(GameCursor.position)) {
        result = true;
        GUI.changed = true;
        Event.current.Use();
      }
    }
    return result;
  }

  public static void draw_place3(
    float offsetX=0, float offsetY=0,
    float alpha=1, float r=1, float g=1, float b=1
  ) {
    Color color_record = GUI.color;
    GUI.color = new Color(r, g, b, alpha);
    GUI.DrawTexture(
      new Rect(
        place3_x + offsetX, place3_y + offsetY,
        place3_width, place3_height
      ), place3
    );
    GUI.color = color_record;
  }

  /// <summary>
  /// Same event handling as button_topWorldHover, for the place3 image at x 1527 to 1549, y 418 to
  /// 452.
  /// </summary>
  public static bool button_place3(
    float offsetX=0, float offsetY=0,
    float alpha=1, float r=1, float g=1, float b=1
  ) {
    int controlID = GUIUtility.GetControlID(FocusType.Passive);
    EventType eventType = Event.current.GetTypeForControl(controlID);
    bool result = false;

    if(eventType == EventType.Repaint) {
      draw_place3(
        offsetX, offsetY, alpha, r, g, b
      );
    } else
    if(eventType == EventType.MouseDown) {
      Rect adjustedRect = place3_rect;
      adjustedRect.x += offsetX;
      adjustedRect.y += offsetY;
      if(Event.current.button == 0 && adjustedRect.Contains(GameCursor.position)) {
        result = true;
        GUI.changed = true;
        Event.current.Use();
      }
    }
    return result;
  }

  public static void draw_place2(
    float offsetX=0, float offsetY=0,
    float alpha=1, float r=1, float g=1, float b=1
  ) {
    Color color_record = GUI.color;
    GUI.color = new Color(r, g, b, alpha);
    GUI.DrawTexture(
      new Rect(
        place2_x + offsetX, place2_y + offsetY,
        place2_width, place2_height
      ), place2
    );
    GUI.color = color_record;
  }

  /// <summary>
  /// Same event handling as button_topWorldHover, for place2 at y 374 to 408.
  /// </summary>
  public static bool button_place2(
    float offsetX=0, float offsetY=0,
    float alpha=1, float r=1, float g=1, float b=1
  ) {
    int controlID = GUIUtility.GetControlID(FocusType.Passive);
    EventType eventType = Event.current.GetTypeForControl(controlID);
    bool result = false;

    if(eventType == EventType.Repaint) {
      draw_place2(
        offsetX, offsetY, alpha, r, g, b
      );
    } else
    if(eventType == EventType.MouseDown) {
      Rect adjustedRect = place2_rect;
      adjustedRect.x += offsetX;
      adjustedRect.y += offsetY;
      if(Event.current.button == 0 && adjustedRect.Contains(GameCursor.position)) {
        result = true;
        GUI.changed = true;
        Event.current.Use();
      }
    }
    return result;
  }

  public static void draw_place1(
    float offsetX=0, float offsetY=0,
    float alpha=1, float r=1, float g=1, float b=1
  ) {
    Color color_record = GUI.color;
    GUI.color = new Color(r, g, b, alpha);
    GUI.DrawTexture(
      new Rect(
        place1_x + offsetX, place1_y + offsetY,
        place1_width, place1_height
      ), place1
    );
    GUI.color = color_record;
  }

  /// <summary>
  /// Same event handling as button_topWorldHover, for place1 at y 331 to 365.
  /// </summary>
  public static bool button_place1(
    float offsetX=0, float offsetY=0,
    float alpha=1, float r=1, float g=1, float b=1
  ) {
    int controlID = GUIUtility.GetControlID(FocusType.Passive);
    EventType eventType = Event.current.GetTypeForControl(controlID);
    bool result = false;

    if(eventType == EventType.Repaint) {
      draw_place1(
        offsetX, offsetY, alpha, r, g, b
      );
    } else
    if(eventType == EventType.MouseDown) {
      Rect adjustedRect = place1_rect;
      adjustedRect.x += offsetX;
      adjustedRect.y += offsetY;
      if(Event.current.button == 0 && adjustedRect.Contains(GameCursor.position)) {
        result = true;
        GUI.changed = true;
        Event.current.Use();
      }
    }
    return result;
  }

  /// <summary>
  /// Unlike the texture draws, this paints the current GUI skin's box style with empty content. Its
  /// look therefore depends on GUI.skin rather than a loaded texture, and it works before init.
  /// </summary>
  public static void draw_scoreTime_area(
    float offsetX=0, float offsetY=0,
    float alpha=1, float r=1, float g=1, float b=1
  ) {
    Color color_record = GUI.color;
    GUI.color = new Color(r, g, b, alpha);
    GUI.Box(
      new Rect(
        scoreTime_area_x + offsetX, scoreTime_area_y + offsetY,
        scoreTime_area_width, scoreTime_area_height
      ), string.Empty
    );
    GUI.color = color_record;
  }

  /// <summary>
  /// Same box pattern for the 172 px wide score name area.
  /// </summary>
  public static void draw_scoreName_area(
    float offsetX=0, float offsetY=0,
    float alpha=1, float r=1, float g=1, float b=1
  ) {
    Color color_record = GUI.color;
    GUI.color = new Color(r, g, b, alpha);
    GUI.Box(
      new Rect(
        scoreName_area_x + offsetX, scoreName_area_y + offsetY,
        scoreName_area_width, scoreName_area_height
      ), string.Empty
    );
    GUI.color = color_record;
  }

  /// <summary>
  /// Same box pattern for the 38 px wide score number area.
  /// </summary>
  public static void draw_scoreNumber_area(
    float offsetX=0, float offsetY=0,
    float alpha=1, float r=1, float g=1, float b=1
  ) {
    Color color_record = GUI.color;
    GUI.color = new Color(r, g, b, alpha);
    GUI.Box(
      new Rect(
        scoreNumber_area_x + offsetX, scoreNumber_area_y + offsetY,
        scoreNumber_area_width, scoreNumber_area_height
      ), string.Empty
    );
    GUI.color = color_record;
  }

  /// <summary>
  /// Draws the highlight texture across the full score row; drawn after the row's boxes, it covers
  /// them.
  /// </summary>
  public static void draw_scoreHighlight(
    float offsetX=0, float offsetY=0,
    float alpha=1, float r=1, float g=1, float b=1
  ) {
    Color color_record = GUI.color;
    GUI.color = new Color(r, g, b, alpha);
    GUI.DrawTexture(
      new Rect(
        scoreHighlight_x + offsetX, scoreHighlight_y + offsetY,
        scoreHighlight_width, scoreHighlight_height
      ), scoreHighlight
    );
    GUI.color = color_record;
  }

  /// <summary>
  /// Same box pattern for the level number area.
  /// </summary>
  public static void draw_levelNumber_area(
    float offsetX=0, float offsetY=0,
    float alpha=1, float r=1, float g=1, float b=1
  ) {
    Color color_record = GUI.color;
    GUI.color = new Color(r, g, b, alpha);
    GUI.Box(
      new Rect(
        levelNumber_area_x + offsetX, levelNumber_area_y + offsetY,
        levelNumber_area_width, levelNumber_area_height
      ), string.Empty
    );
    GUI.color = color_record;
  }

  /// <summary>
  /// Same box pattern for the level name area.
  /// </summary>
  public static void draw_levelName_area(
    float offsetX=0, float offsetY=0,
    float alpha=1, float r=1, float g=1, float b=1
  ) {
    Color color_record = GUI.color;
    GUI.color = new Color(r, g, b, alpha);
    GUI.Box(
      new Rect(
        levelName_area_x + offsetX, levelName_area_y + offsetY,
        levelName_area_width, levelName_area_height
      ), string.Empty
    );
    GUI.color = color_record;
  }

  /// <summary>
  /// Draws every element once, unoffset and untinted, in this order, and later calls paint over
  /// earlier ones. It also draws all three state images of both tabs stacked together. It calls no
  /// button method, so the full layout shown here never reacts to clicks.
  /// </summary>
  public static void draw_document() {
    draw_rightWing(0, 0, 1f, 1f, 1f, 1f);

    draw_leftWing(0, 0, 1f, 1f, 1f, 1f);

    // Drawn after the wings, so the background covers the wings' lower part where they overlap:
    // the background starts at y 214, while the wings reach y 272.
    draw_background(0, 0, 1f, 1f, 1f, 1f);

    // Drawn after the background, so head (down to y 351) sits on top of it.
    draw_head(0, 0, 1f, 1f, 1f, 1f);

    draw_lameBelow(0, 0, 1f, 1f, 1f, 1f);

    // The selected, hover and plain world images are drawn in this order over one another, so the
    // plain image ends up on top.
    draw_topWorldSelected(0, 0, 1f, 1f, 1f, 1f);

    draw_topWorldHover(0, 0, 1f, 1f, 1f, 1f);

    draw_topWorld(0, 0, 1f, 1f, 1f, 1f);

    draw_topFriendsSelected(0, 0, 1f, 1f, 1f, 1f);

    draw_topFriends(0, 0, 1f, 1f, 1f, 1f);

    draw_topFriendsHover(0, 0, 1f, 1f, 1f, 1f);

    // Places are drawn bottom row first; their rectangles do not overlap, so this order changes
    // nothing visible.
    draw_place3(0, 0, 1f, 1f, 1f, 1f);

    draw_place2(0, 0, 1f, 1f, 1f, 1f);

    draw_place1(0, 0, 1f, 1f, 1f, 1f);

    // The three score boxes go down first so the highlight drawn after them tints over the whole
    // row.
    draw_scoreTime_area(0, 0, 1f, 1f, 1f, 1f);

    draw_scoreName_area(0, 0, 1f, 1f, 1f, 1f);

    draw_scoreNumber_area(0, 0, 1f, 1f, 1f, 1f);

    draw_scoreHighlight(0, 0, 1f, 1f, 1f, 1f);

    // The level areas are drawn last, over the lower part of the background.
    draw_levelNumber_area(0, 0, 1f, 1f, 1f, 1f);

    draw_levelName_area(0, 0, 1f, 1f, 1f, 1f);
  }
}
