/*
 * Holds a fixed main-menu layout as static data and draws it with Unity's immediate-mode GUI. Each
 * layer has position and size fields in a 1920 by 1080 space and a matching Rect, and most layers
 * also have a Texture that init loads from Resources under the MainMenuPsd folder. The draw_
 * methods tint one layer and paint it at its stored position plus an offset. Each button_ method
 * wraps a draw_ method, so one call per OnGUI pass both paints the layer on Repaint and reports a
 * left click on MouseDown. init must run before any drawing so the textures are loaded.
 */
using System;
using UnityEngine;
/// <summary>
/// All members are static, so the layout numbers and loaded textures are shared by every caller,
/// and changing a field moves that layer for all of them.
/// </summary>
public class MainMenuPsd {
  /// <summary>
  /// Guards init so repeated calls keep the textures from the first call instead of loading them
  /// again.
  /// </summary>
  private static bool inited = false;  
  /// <summary>
  /// Each layer repeats the same set of _x, _y, _width, _height, _value and _rect fields, and its
  /// draw_ method reads only the four float fields.
  /// </summary>
  public static float background_x = 0;
  public static float background_y = 0;
  public static float background_width = 1920;
  public static float background_height = 1080;
  public static string background_value = string.Empty;
  /// <summary>
  /// Background and marty both start at the origin and span 1920 by 1080; every other layer fits
  /// inside that area, the largest reaching x 1803 (1519 plus 284) and y 1052.
  /// </summary>
  public static Rect background_rect = new Rect(0,0,1920,1080);
  public static float marty_x = 0;
  public static float marty_y = 0;
  public static float marty_width = 1920;
  public static float marty_height = 1080;
  public static string marty_value = string.Empty;
  public static Rect marty_rect = new Rect(0,0,1920,1080);
  public static float rallerix_x = 64;
  public static float rallerix_y = 52;
  public static float rallerix_width = 648;
  public static float rallerix_height = 376;
  public static string rallerix_value = string.Empty;
  public static Rect rallerix_rect = new Rect(64,52,648,376);
  public static float headup_x = 263;
  public static float headup_y = 828;
  public static float headup_width = 80;
  public static float headup_height = 170;
  public static string headup_value = string.Empty;
  public static Rect headup_rect = new Rect(263,828,80,170);
  public static float pine_x = 120;
  public static float pine_y = 815;
  public static float pine_width = 112;
  public static float pine_height = 183;
  public static string pine_value = string.Empty;
  public static Rect pine_rect = new Rect(120,815,112,183);
  /// <summary>
  /// The button column shares x 1519 and a 284 by 141 size. GUI y grows downward, so Exit at 859
  /// sits lowest. Most neighbours are 114 apart, less than the 141 height, so they overlap by 27
  /// pixels: Exit spans 859 to 1000 and Credits spans 745 to 886, sharing 859 to 886.
  /// </summary>
  public static float buttonExit_x = 1519;
  public static float buttonExit_y = 859;
  public static float buttonExit_width = 284;
  public static float buttonExit_height = 141;
  public static string buttonExit_value = string.Empty;
  /// <summary>
  /// The button_ methods hit-test against this Rect, while draw_buttonExit paints from the float
  /// fields above, so moving the button means changing both sets of values, or the clickable area
  /// and the drawn image drift apart.
  /// </summary>
  public static Rect buttonExit_rect = new Rect(1519,859,284,141);
  public static float buttonCredits_x = 1519;
  public static float buttonCredits_y = 745;
  public static float buttonCredits_width = 284;
  public static float buttonCredits_height = 141;
  public static string buttonCredits_value = string.Empty;
  public static Rect buttonCredits_rect = new Rect(1519,745,284,141);
  public static float buttonOptions_x = 1519;
  public static float buttonOptions_y = 631;
  public static float buttonOptions_width = 284;
  public static float buttonOptions_height = 141;
  public static string buttonOptions_value = string.Empty;
  public static Rect buttonOptions_rect = new Rect(1519,631,284,141);
  public static float buttonExtras_x = 1519;
  public static float buttonExtras_y = 517;
  public static float buttonExtras_width = 284;
  public static float buttonExtras_height = 141;
  public static string buttonExtras_value = string.Empty;
  public static Rect buttonExtras_rect = new Rect(1519,517,284,141);
  /// <summary>
  /// PitOfFame sits 145 above Extras rather than 114, so Extras (517 to 658) and PitOfFame (372 to
  /// 513) leave a 4 pixel gap instead of overlapping.
  /// </summary>
  public static float buttonPitOfFame_x = 1519;
  public static float buttonPitOfFame_y = 372;
  public static float buttonPitOfFame_width = 284;
  public static float buttonPitOfFame_height = 141;
  public static string buttonPitOfFame_value = string.Empty;
  public static Rect buttonPitOfFame_rect = new Rect(1519,372,284,141);
  public static float buttonEndless_x = 1519;
  public static float buttonEndless_y = 258;
  public static float buttonEndless_width = 284;
  public static float buttonEndless_height = 141;
  public static string buttonEndless_value = string.Empty;
  public static Rect buttonEndless_rect = new Rect(1519,258,284,141);
  public static float buttonSpeedrun_x = 1519;
  public static float buttonSpeedrun_y = 144;
  public static float buttonSpeedrun_width = 284;
  public static float buttonSpeedrun_height = 141;
  public static string buttonSpeedrun_value = string.Empty;
  public static Rect buttonSpeedrun_rect = new Rect(1519,144,284,141);
  /// <summary>
  /// At y 30, SinglePlayer is the top of the column.
  /// </summary>
  public static float buttonSinglePlayer_x = 1519;
  public static float buttonSinglePlayer_y = 30;
  public static float buttonSinglePlayer_width = 284;
  public static float buttonSinglePlayer_height = 141;
  public static string buttonSinglePlayer_value = string.Empty;
  public static Rect buttonSinglePlayer_rect = new Rect(1519,30,284,141);
  /// <summary>
  /// ChangePlayer stands apart from the column and lies over the name backgrounds. Its x range of
  /// 817 to 1101 falls inside their 751 to 1162, and its y range of 879 to 1020 overlaps both of
  /// them.
  /// </summary>
  public static float buttonChangePlayer_x = 817;
  public static float buttonChangePlayer_y = 879;
  public static float buttonChangePlayer_width = 284;
  public static float buttonChangePlayer_height = 141;
  public static string buttonChangePlayer_value = string.Empty;
  public static Rect buttonChangePlayer_rect = new Rect(817,879,284,141);
  public static float steamNameBackground_x = 751;
  public static float steamNameBackground_y = 882;
  public static float steamNameBackground_width = 411;
  public static float steamNameBackground_height = 170;
  public static string steamNameBackground_value = string.Empty;
  public static Rect steamNameBackground_rect = new Rect(751,882,411,170);
  /// <summary>
  /// The name area is inset in its background by 23 pixels from the left (774 minus 751) and 57
  /// from the top (939 minus 882). The player pair repeats these insets 60 pixels higher (882 minus
  /// 822).
  /// </summary>
  public static float steamName_area_x = 774;
  public static float steamName_area_y = 939;
  public static float steamName_area_width = 369;
  public static float steamName_area_height = 39;
  public static string steamName_area_value = string.Empty;
  public static Rect steamName_area_rect = new Rect(774,939,369,39);
  public static float playerNameBackground_x = 751;
  public static float playerNameBackground_y = 822;
  public static float playerNameBackground_width = 411;
  public static float playerNameBackground_height = 170;
  public static string playerNameBackground_value = string.Empty;
  public static Rect playerNameBackground_rect = new Rect(751,822,411,170);
  public static float playerName_area_x = 774;
  public static float playerName_area_y = 879;
  public static float playerName_area_width = 369;
  public static float playerName_area_height = 39;
  public static string playerName_area_value = string.Empty;
  public static Rect playerName_area_rect = new Rect(774,879,369,39);
  public static float dev_x = 545;
  public static float dev_y = 74;
  public static float dev_width = 835;
  public static float dev_height = 166;
  public static string dev_value = string.Empty;
  public static Rect dev_rect = new Rect(545,74,835,166);
  public static float beta_x = 642;
  public static float beta_y = 1027;
  public static float beta_width = 634;
  public static float beta_height = 25;
  public static string beta_value = string.Empty;
  public static Rect beta_rect = new Rect(642,1027,634,25);
  
  
  /// <summary>
  /// These stay null until init runs. The two _area layers have no texture and are drawn as GUI
  /// boxes instead.
  /// </summary>
  public static Texture background;
  public static Texture marty;
  public static Texture rallerix;
  public static Texture headup;
  public static Texture pine;
  public static Texture buttonExit;
  public static Texture buttonCredits;
  public static Texture buttonOptions;
  public static Texture buttonExtras;
  public static Texture buttonPitOfFame;
  public static Texture buttonEndless;
  public static Texture buttonSpeedrun;
  public static Texture buttonSinglePlayer;
  public static Texture buttonChangePlayer;
  public static Texture steamNameBackground;
  public static Texture playerNameBackground;
  public static Texture dev;
  public static Texture beta;
  /// <summary>
  /// Loads each texture by its Resources path, and only on the first call; call it before the first
  /// draw.
  /// </summary>
  public static void init () {
    // Later calls return here, so the Texture fields keep the objects assigned on the first call.
    if (inited) { return; }
    inited = true;
    background = Resources.Load<Texture>("MainMenuPsd/background");
    marty = Resources.Load<Texture>("MainMenuPsd/marty");
    rallerix = Resources.Load<Texture>("MainMenuPsd/rallerix");
    headup = Resources.Load<Texture>("MainMenuPsd/headup");
    pine = Resources.Load<Texture>("MainMenuPsd/pine");
    buttonExit = Resources.Load<Texture>("MainMenuPsd/buttonExit");
    buttonCredits = Resources.Load<Texture>("MainMenuPsd/buttonExit");
    buttonOptions = Resources.Load<Texture>("MainMenuPsd/buttonExit");
    buttonExtras = Resources.Load<Texture>("MainMenuPsd/buttonExit");
    buttonPitOfFame = Resources.Load<Texture>("MainMenuPsd/buttonExit");
    buttonEndless = Resources.Load<Texture>("MainMenuPsd/buttonExit");
    buttonSpeedrun = Resources.Load<Texture>("MainMenuPsd/buttonExit");
    buttonSinglePlayer = Resources.Load<Texture>("MainMenuPsd/buttonExit");
    buttonChangePlayer = Resources.Load<Texture>("MainMenuPsd/buttonExit");
    steamNameBackground = Resources.Load<Texture>("MainMenuPsd/steamNameBackground");
    playerNameBackground = Resources.Load<Texture>("MainMenuPsd/steamNameBackground");
    dev = Resources.Load<Texture>("MainMenuPsd/dev");
    beta = Resources.Load<Texture>("MainMenuPsd/beta");
  }
  
  /// <summary>
  /// Offsets move the layer without changing its size. r, g, b and alpha form the GUI.color the
  /// texture is multiplied by, so the defaults of 1 draw it unchanged and alpha 0.5 draws it half
  /// transparent.
  /// </summary>
  public static void draw_background ( float offsetX = 0, float offsetY = 0, float alpha = 1, float r = 1, float g = 1, float b = 1) {
    // Saves the caller's tint so it can be restored; without the restore, this tint would carry
    // into every later GUI call in the same pass.
    Color was = GUI.color;
    GUI.color = new Color( r, g, b, alpha);
    // The rect is rebuilt on each call from the float fields. For example, offsetX 10 draws the
    // background at x 10 while its width stays 1920.
    GUI.DrawTexture(
      new Rect(
        background_x+offsetX,
        background_y+offsetY,
        background_width,
        background_height
      ),
      background
    );
    GUI.color = was;
  }
  
  
  public static void draw_marty ( float offsetX = 0, float offsetY = 0, float alpha = 1, float r = 1, float g = 1, float b = 1) {
    Color was = GUI.color;
    GUI.color = new Color( r, g, b, alpha);
    GUI.DrawTexture(
      new Rect(
        marty_x+offsetX,
        marty_y+offsetY,
        marty_width,
        marty_height
      ),
      marty
    );
    GUI.color = was;
  }
  
  
  /// <summary>
  /// Each draw_ method from here on repeats the same save, tint, draw and restore steps for its own
  /// fields and texture.
  /// </summary>
  public static void draw_rallerix ( float offsetX = 0, float offsetY = 0, float alpha = 1, float r = 1, float g = 1, float b = 1) {
    Color was = GUI.color;
    GUI.color = new Color( r, g, b, alpha);
    GUI.DrawTexture(
      new Rect(
        rallerix_x+offsetX,
        rallerix_y+offsetY,
        rallerix_width,
        rallerix_height
      ),
      rallerix
    );
    GUI.color = was;
  }
  
  
  public static void draw_headup ( float offsetX = 0, float offsetY = 0, float alpha = 1, float r = 1, float g = 1, float b = 1) {
    Color was = GUI.color;
    GUI.color = new Color( r, g, b, alpha);
    GUI.DrawTexture(
      new Rect(
        headup_x+offsetX,
        headup_y+offsetY,
        headup_width,
        headup_height
      ),
      headup
    );
    GUI.color = was;
  }
  
  
  public static void draw_pine ( float offsetX = 0, float offsetY = 0, float alpha = 1, float r = 1, float g = 1, float b = 1) {
    Color was = GUI.color;
    GUI.color = new Color( r, g, b, alpha);
    GUI.DrawTexture(
      new Rect(
        pine_x+offsetX,
        pine_y+offsetY,
        pine_width,
        pine_height
      ),
      pine
    );
    GUI.color = was;
  }
  
  
  /// <summary>
  /// Paints only and never reacts to input; clicks are handled by button_buttonExit.
  /// </summary>
  public static void draw_buttonExit ( float offsetX = 0, float offsetY = 0, float alpha = 1, float r = 1, float g = 1, float b = 1) {
    Color was = GUI.color;
    GUI.color = new Color( r, g, b, alpha);
    GUI.DrawTexture(
      new Rect(
        buttonExit_x+offsetX,
        buttonExit_y+offsetY,
        buttonExit_width,
        buttonExit_height
      ),
      buttonExit
    );
    GUI.color = was;
  }
  /// <summary>
  /// Call once per OnGUI pass. On Repaint it paints, and it returns true only during the MouseDown
  /// event of a left click inside the offset rect, so the caller sees true for one pass per click.
  /// The tint parameters affect only drawing, so a button drawn with alpha 0 still takes clicks.
  /// </summary>
  public static bool button_buttonExit ( float offsetX = 0, float offsetY = 0, float alpha = 1, float r = 1, float g = 1, float b = 1) {
    // Takes a control ID so that GetTypeForControl can report the current event as this control
    // sees it, which can be Used or Ignore instead of the raw type.
    int controlID = GUIUtility.GetControlID(FocusType.Passive);
    EventType eventType = Event.current.GetTypeForControl(controlID);
    bool result = false;
    // Any other event type, such as Layout or MouseUp, matches neither branch and returns false.
    if (eventType == EventType.Repaint){
      draw_buttonExit(offsetX, offsetY, alpha, r, g, b);
    } else
    if (eventType == EventType.MouseDown){
      // Rect is a struct, so shifting this copy leaves buttonExit_rect unchanged; the offset is
      // applied the same way draw_buttonExit applies it.
      Rect rect = buttonExit_rect;
      rect.x += offsetX;
      rect.y += offsetY;
      
      // Only button 0, the left mouse button, counts. The point tested is GameCursor.position, not
      // Event.current.mousePosition, so that position must be in the same space as these rects.
      if (Event.current.button == 0
      && rect.Contains(GameCursor.position)) {
        // GUI.changed lets a caller's change check see the click. Use() marks the event as used,
        // so a later button whose rect overlaps this one sees Used and does not also fire: of two
        // overlapping buttons, the one called first takes the click.
        result = true;
        GUI.changed = true;
        Event.current.Use();
      }
    }
    return result;
  }
  
  public static void draw_buttonCredits ( float offsetX = 0, float offsetY = 0, float alpha = 1, float r = 1, float g = 1, float b = 1) {
    Color was = GUI.color;
    GUI.color = new Color( r, g, b, alpha);
    GUI.DrawTexture(
      new Rect(
        buttonCredits_x+offsetX,
        buttonCredits_y+offsetY,
        buttonCredits_width,
        buttonCredits_height
      ),
      buttonCredits
    );
    GUI.color = was;
  }
  /// <summary>
  /// Same pattern as button_buttonExit. In the 27 pixel band it shares with Exit, whichever of the
  /// two is called first during MouseDown takes the click.
  /// </summary>
  public static bool button_buttonCredits ( float offsetX = 0, float offsetY = 0, float alpha = 1, float r = 1, float g = 1, float b = 1) {
    int controlID = GUIUtility.GetControlID(FocusType.Passive);
    EventType eventType = Event.current.GetTypeForControl(controlID);
    bool result = false;
    if (eventType == EventType.Repaint){
      draw_buttonCredits(offsetX, offsetY, alpha, r, g, b);
    } else
    if (eventType == EventType.MouseDown){
      Rect rect = buttonCredits_rect;
      rect.x += offsetX;
      rect.y += offsetY;
      
      if (Event.current.button == 0
      && rect.Contains(GameCursor.position)) {
        result = true;
        GUI.changed = true;
        Event.current.Use();
      }
    }
    return result;
  }
  
  public static void draw_buttonOptions ( float offsetX = 0, float offsetY = 0, float alpha = 1, float r = 1, float g = 1, float b = 1) {
    Color was = GUI.color;
    GUI.color = new Color( r, g, b, alpha);
    GUI.DrawTexture(
      new Rect(
        buttonOptions_x+offsetX,
        buttonOptions_y+offsetY,
        buttonOptions_width,
        buttonOptions_height
      ),
      buttonOptions
    );
    GUI.color = was;
  }
  public static bool button_buttonOptions ( float offsetX = 0, float offsetY = 0, float alpha = 1, float r = 1, float g = 1, float b = 1) {
    int controlID = GUIUtility.GetControlID(FocusType.Passive);
    EventType eventType = Event.current.GetTypeForControl(controlID);
    bool result = false;
    if (eventType == EventType.Repaint){
      draw_buttonOptions(offsetX, offsetY, alpha, r, g, b);
    } else
    if (eventType == EventType.MouseDown){
      Rect rect = buttonOptions_rect;
      rect.x += offsetX;
      rect.y += offsetY;
      
      if (Event.current.button == 0
      && rect.Contains(GameCursor.position)) {
        result = true;
        GUI.changed = true;
        Event.current.Use();
      }
    }
    return result;
  }
  
  public static void draw_buttonExtras ( float offsetX = 0, float offsetY = 0, float alpha = 1, float r = 1, float g = 1, float b = 1) {
    Color was = GUI.color;
    GUI.color = new Color( r, g, b, alpha);
    GUI.DrawTexture(
      new Rect(
        buttonExtras_x+offsetX,
        buttonExtras_y+offsetY,
        buttonExtras_width,
        buttonExtras_height
      ),
      buttonExtras
    );
    GUI.color = was;
  }
  public static bool button_buttonExtras ( float offsetX = 0, float offsetY = 0, float alpha = 1, float r = 1, float g = 1, float b = 1) {
    int controlID = GUIUtility.GetControlID(FocusType.Passive);
    EventType eventType = Event.current.GetTypeForControl(controlID);
    bool result = false;
    if (eventType == EventType.Repaint){
      draw_buttonExtras(offsetX, offsetY, alpha, r, g, b);
    } else
    if (eventType == EventType.MouseDown){
      Rect rect = buttonExtras_rect;
      rect.x += offsetX;
      rect.y += offsetY;
      
      if (Event.current.button == 0
      && rect.Contains(GameCursor.position)) {
        result = true;
        GUI.changed = true;
        Event.current.Use();
      }
    }
    return result;
  }
  
  public static void draw_buttonPitOfFame ( float offsetX = 0, float offsetY = 0, float alpha = 1, float r = 1, float g = 1, float b = 1) {
    Color was = GUI.color;
    GUI.color = new Color( r, g, b, alpha);
    GUI.DrawTexture(
      new Rect(
        buttonPitOfFame_x+offsetX,
        buttonPitOfFame_y+offsetY,
        buttonPitOfFame_width,
        buttonPitOfFame_height
      ),
      buttonPitOfFame
    );
    GUI.color = was;
  }
  /// <summary>
  /// Same click rules as the other buttons. The gap on the Extras side means no overlap there, but
  /// it still shares y 372 to 399 with Endless.
  /// </summary>
  public static bool button_buttonPitOfFame ( float offsetX = 0, float offsetY = 0, float alpha = 1, float r = 1, float g = 1, float b = 1) {
    int controlID = GUIUtility.GetControlID(FocusType.Passive);
    EventType eventType = Event.current.GetTypeForControl(controlID);
    bool result = false;
    if (eventType == EventType.Repaint){
      draw_buttonPitOfFame(offsetX, offsetY, alpha, r, g, b);
    } else
    if (eventType == EventType.MouseDown){
      Rect rect = buttonPitOfFame_rect;
      rect.x += offsetX;
      rect.y += offsetY;
      
      if (Event.current.button == 0
      && rect.Contains(GameCursor.position)) {
        result = true;
        GUI.changed = true;
        Event.current.Use();
      }
    }
    return result;
  }
  
  public static void draw_buttonEndless ( float offsetX = 0, float offsetY = 0, float alpha = 1, float r = 1, float g = 1, float b = 1) {
    Color was = GUI.color;
    GUI.color = new Color( r, g, b, alpha);
    GUI.DrawTexture(
      new Rect(
        buttonEndless_x+offsetX,
        buttonEndless_y+offsetY,
        buttonEndless_width,
        buttonEndless_height
      ),
      buttonEndless
    );
    GUI.color = was;
  }
  public static bool button_buttonEndless ( float offsetX = 0, float offsetY = 0, float alpha = 1, float r = 1, float g = 1, float b = 1) {
    int controlID = GUIUtility.GetControlID(FocusType.Passive);
    EventType eventType = Event.current.GetTypeForControl(controlID);
    bool result = false;
    if (eventType == EventType.Repaint){
      draw_buttonEndless(offsetX, offsetY, alpha, r, g, b);
    } else
    if (eventType == EventType.MouseDown){
      Rect rect = buttonEndless_rect;
      rect.x += offsetX;
      rect.y += offsetY;
      
      if (Event.current.button == 0
      && rect.Contains(GameCursor.position)) {
        result = true;
        GUI.changed = true;
        Event.current.Use();
      }
    }
    return result;
  }
  
  public static void draw_buttonSpeedrun ( float offsetX = 0, float offsetY = 0, float alpha = 1, float r = 1, float g = 1, float b = 1) {
    Color was = GUI.color;
    GUI.color = new Color( r, g, b, alpha);
    GUI.DrawTexture(
      new Rect(
        buttonSpeedrun_x+offsetX,
        buttonSpeedrun_y+offsetY,
        buttonSpeedrun_width,
        buttonSpeedrun_height
      ),
      buttonSpeedrun
    );
    GUI.color = was;
  }
  public static bool button_buttonSpeedrun ( float offsetX = 0, float offsetY = 0, float alpha = 1, float r = 1, float g = 1, float b = 1) {
    int controlID = GUIUtility.GetControlID(FocusType.Passive);
    EventType eventType = Event.current.GetTypeForControl(controlID);
    bool result = false;
    if (eventType == EventType.Repaint){
      draw_buttonSpeedrun(offsetX, offsetY, alpha, r, g, b);
    } else
    if (eventType == EventType.MouseDown){
      Rect rect = buttonSpeedrun_rect;
      rect.x += offsetX;
      rect.y += offsetY;
      
      if (Event.current.button == 0
      && rect.Contains(GameCursor.position)) {
        result = true;
        GUI.changed = true;
        Event.current.Use();
      }
    }
    return result;
  }
  
  public static void draw_buttonSinglePlayer ( float offsetX = 0, float offsetY = 0, float alpha = 1, float r = 1, float g = 1, float b = 1) {
    Color was = GUI.color;
    GUI.color = new Color( r, g, b, alpha);
    GUI.DrawTexture(
      new Rect(
        buttonSinglePlayer_x+offsetX,
        buttonSinglePlayer_y+offsetY,
        buttonSinglePlayer_width,
        buttonSinglePlayer_height
      ),
      buttonSinglePlayer
    );
    GUI.color = was;
  }
  /// <summary>
  /// SinglePlayer spans y 30 to 171, so its only overlap is with Speedrun, from 144 to 171.
  /// </summary>
  public static bool button_buttonSinglePlayer ( float offsetX = 0, float offsetY = 0, float alpha = 1, float r = 1, float g = 1, float b = 1) {
    int controlID = GUIUtility.GetControlID(FocusType.Passive);
    EventType eventType = Event.current.GetTypeForControl(controlID);
    bool result = false;
    if (eventType == EventType.Repaint){
      draw_buttonSinglePlayer(offsetX, offsetY, alpha, r, g, b);
    } else
    if (eventType == EventType.MouseDown){
      Rect rect = buttonSinglePlayer_rect;
      rect.x += offsetX;
      rect.y += offsetY;
      
      if (Event.current.button == 0
      && rect.Contains(GameCursor.position)) {
        result = true;
        GUI.changed = true;
        Event.current.Use();
      }
    }
    return result;
  }
  
  public static void draw_buttonChangePlayer ( float offsetX = 0, float offsetY = 0, float alpha = 1, float r = 1, float g = 1, float b = 1) {
    Color was = GUI.color;
    GUI.color = new Color( r, g, b, alpha);
    GUI.DrawTexture(
      new Rect(
        buttonChangePlayer_x+offsetX,
        buttonChangePlayer_y+offsetY,
        buttonChangePlayer_width,
        buttonChangePlayer_height
      ),
      buttonChangePlayer
    );
    GUI.color = was;
  }
  /// <summary>
  /// None of the layers this button overlaps has a button_ method, so none of them can use up its
  /// clicks.
  /// </summary>
  public static bool button_buttonChangePlayer ( float offsetX = 0, float offsetY = 0, float alpha = 1, float r = 1, float g = 1, float b = 1) {
    int controlID = GUIUtility.GetControlID(FocusType.Passive);
    EventType eventType = Event.current.GetTypeForControl(controlID);
    bool result = false;
    if (eventType == EventType.Repaint){
      draw_buttonChangePlayer(offsetX, offsetY, alpha, r, g, b);
    } else
    if (eventType == EventType.MouseDown){
      Rect rect = buttonChangePlayer_rect;
      rect.x += offsetX;
      rect.y += offsetY;
      
      if (Event.current.button == 0
      && rect.Contains(GameCursor.position)) {
        result = true;
        GUI.changed = true;
        Event.current.Use();
      }
    }
    return result;
  }
  
  /// <summary>
  /// Paints the steam name backing texture at y 882, which puts it 60 pixels below the player one.
  /// </summary>
  public static void draw_steamNameBackground ( float offsetX = 0, float offsetY = 0, float alpha = 1, float r = 1, float g = 1, float b = 1) {
    Color was = GUI.color;
    GUI.color = new Color( r, g, b, alpha);
    GUI.DrawTexture(
      new Rect(
        steamNameBackground_x+offsetX,
        steamNameBackground_y+offsetY,
        steamNameBackground_width,
        steamNameBackground_height
      ),
      steamNameBackground
    );
    GUI.color = was;
  }
  
  /// <summary>
  /// GUI.Box with an empty label draws only the current skin's box style, tinted by GUI.color; this
  /// method draws no text.
  /// </summary>
  public static void draw_steamName_area ( float offsetX = 0, float offsetY = 0, float alpha = 1, float r = 1, float g = 1, float b = 1) {
    Color was = GUI.color;
    GUI.color = new Color( r, g, b, alpha);
    GUI.Box(
      new Rect(
        steamName_area_x+offsetX,
        steamName_area_y+offsetY,
        steamName_area_width,
        steamName_area_height
      ),
      string.Empty
    );
    GUI.color = was;
  }
  
  
  public static void draw_playerNameBackground ( float offsetX = 0, float offsetY = 0, float alpha = 1, float r = 1, float g = 1, float b = 1) {
    Color was = GUI.color;
    GUI.color = new Color( r, g, b, alpha);
    GUI.DrawTexture(
      new Rect(
        playerNameBackground_x+offsetX,
        playerNameBackground_y+offsetY,
        playerNameBackground_width,
        playerNameBackground_height
      ),
      playerNameBackground
    );
    GUI.color = was;
  }
  
  /// <summary>
  /// Mirrors draw_steamName_area at the player name position, 60 pixels higher.
  /// </summary>
  public static void draw_playerName_area ( float offsetX = 0, float offsetY = 0, float alpha = 1, float r = 1, float g = 1, float b = 1) {
    Color was = GUI.color;
    GUI.color = new Color( r, g, b, alpha);
    GUI.Box(
      new Rect(
        playerName_area_x+offsetX,
        playerName_area_y+offsetY,
        playerName_area_width,
        playerName_area_height
      ),
      string.Empty
    );
    GUI.color = was;
  }
  
  public static void draw_dev ( float offsetX = 0, float offsetY = 0, float alpha = 1, float r = 1, float g = 1, float b = 1) {
    Color was = GUI.color;
    GUI.color = new Color( r, g, b, alpha);
    GUI.DrawTexture(
      new Rect(
        dev_x+offsetX,
        dev_y+offsetY,
        dev_width,
        dev_height
      ),
      dev
    );
    GUI.color = was;
  }
  
  
  /// <summary>
  /// Spans y 1027 to 1052, the lowest point of any layer, still inside the 1080 canvas.
  /// </summary>
  public static void draw_beta ( float offsetX = 0, float offsetY = 0, float alpha = 1, float r = 1, float g = 1, float b = 1) {
    Color was = GUI.color;
    GUI.color = new Color( r, g, b, alpha);
    GUI.DrawTexture(
      new Rect(
        beta_x+offsetX,
        beta_y+offsetY,
        beta_width,
        beta_height
      ),
      beta
    );
    GUI.color = was;
  }
  
  
  /// <summary>
  /// Paints every layer untinted at its stored position, back to front, so later calls cover
  /// earlier ones where they overlap. It only draws and never checks clicks; clicks need the
  /// button_ methods.
  /// </summary>
  public static void draw_document () {
    // Background and marty both fill the whole canvas, so marty is painted over all of the
    // background, which shows only where marty's texture is transparent.
    draw_background(0,0,1,1,1,1);
    draw_marty(0,0,1,1,1,1);
    draw_rallerix(0,0,1,1,1,1);
    draw_headup(0,0,1,1,1,1);
    draw_pine(0,0,1,1,1,1);
    draw_buttonExit(0,0,1,1,1,1);
    draw_buttonCredits(0,0,1,1,1,1);
    draw_buttonOptions(0,0,1,1,1,1);
    draw_buttonExtras(0,0,1,1,1,1);
    draw_buttonPitOfFame(0,0,1,1,1,1);
    draw_buttonEndless(0,0,1,1,1,1);
    draw_buttonSpeedrun(0,0,1,1,1,1);
    draw_buttonSinglePlayer(0,0,1,1,1,1);
    draw_buttonChangePlayer(0,0,1,1,1,1);
    // The name backgrounds are drawn after buttonChangePlayer, so they paint over it where they
    // overlap; for the steam background that is x 817 to 1101 and y 882 to 1020.
    draw_steamNameBackground(0,0,1,1,1,1);
    draw_steamName_area(0,0,1,1,1,1);
    draw_playerNameBackground(0,0,1,1,1,1);
    draw_playerName_area(0,0,1,1,1,1);
    // dev and beta come last, so they sit above any layer they overlap.
    draw_dev(0,0,1,1,1,1);
    draw_beta(0,0,1,1,1,1);
  }
  
}
