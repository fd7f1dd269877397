/*
 * Lays out, loads and draws an options screen built with Unity's immediate-mode GUI in a fixed
 * 1920 by 1080 coordinate space, taken from the background's size. Each screen element has static
 * position and size fields plus a Rect copy; init loads its Texture fields once, and must run
 * before anything that draws a texture. The draw_ methods paint one element, or a whole tab group,
 * at its stored position plus a caller offset, under a temporary tint. The button_ methods draw on
 * Repaint and report a left-click inside the element's Rect on MouseDown. draw_document paints
 * everything at once, with no offset and no tint.
 */
using UnityEngine;

/// <summary>
/// Static holder with no instance state: every field and method is static, so one layout and one
/// set of textures is shared by all callers, and a change to any field moves that element for every
/// caller in the process.
/// </summary>
public class OptionsPsd
{
	/// <summary>
	/// Textures for the elements drawn with GUI.DrawTexture; they stay null until init assigns
	/// them, and Resources.Load also leaves a field null when no asset exists at its path.
	/// </summary>
	public static Texture background;
	public static Texture box;
	/// <summary>
	/// The three bonus-tab buttons share one size, 284 by 141, and sit in a single column at x 206.
	/// </summary>
	public static Texture tabBonus_buttonWatchOutro2;
	public static Texture tabBonus_buttonWatchOutro1;
	public static Texture tabBonus_buttonWatchIntro;
	/// <summary>
	/// Bonus-tab images drawn without a matching button_ method, so they can be painted but this
	/// class never hit-tests them.
	/// </summary>
	public static Texture tabBonus_drunk;
	public static Texture tabBonus_glasses;
	public static Texture tabBonus_hellium;
	public static Texture tabBonus_hands;
	public static Texture tabBonus_difficultySettings;
	/// <summary>
	/// Graphics-tab textures; only buttonApplyResolution among them has a button_ method, while
	/// resolution, qualityLevel and displayMode are drawn as images only.
	/// </summary>
	public static Texture tabGraphics_buttonApplyResolution;
	public static Texture tabGraphics_resolution;
	public static Texture tabGraphics_qualityLevel;
	public static Texture tabGraphics_displayMode;
	/// <summary>
	/// Keyboard-tab button textures for the two right-hand columns; the fields ending in 2 sit in
	/// the outer column at x 1416, and the others in the column at x 1125.
	/// </summary>
	public static Texture tabKeyboard_buttonFire22;
	public static Texture tabKeyboard_buttonFire12;
	public static Texture tabKeyboard_buttonHand2;
	public static Texture tabKeyboard_buttonScores2;
	public static Texture tabKeyboard_buttonRestart2;
	public static Texture tabKeyboard_buttonFire2;
	public static Texture tabKeyboard_buttonFire1;
	public static Texture tabKeyboard_buttonHand;
	public static Texture tabKeyboard_buttonScores;
	public static Texture tabKeyboard_buttonRestart;
	/// <summary>
	/// Keyboard-tab button textures for the two left-hand columns; the fields ending in 2 sit at x
	/// 658, and the plain ones at x 367.
	/// </summary>
	public static Texture tabKeyboard_buttonJump2;
	public static Texture tabKeyboard_buttonMoveRight2;
	public static Texture tabKeyboard_buttonMoveLeft2;
	public static Texture tabKeyboard_buttonMoveBack2;
	public static Texture tabKeyboard_buttonMoveForward2;
	public static Texture tabKeyboard_buttonJump;
	public static Texture tabKeyboard_buttonMoveRight;
	public static Texture tabKeyboard_buttonMoveLeft;
	public static Texture tabKeyboard_buttonMoveBack;
	public static Texture tabKeyboard_buttonMoveForward;
	/// <summary>
	/// Mouse-tab images; neither has a button_ method, so clicks on them are not detected by this
	/// class.
	/// </summary>
	public static Texture tabMouse_crosshair;
	public static Texture tabMouse_mouseY;
	/// <summary>
	/// Textures for the three buttons along the bottom edge and the five along the top edge of the
	/// box, all 284 by 141.
	/// </summary>
	public static Texture buttonRestore;
	public static Texture buttonGameProgress;
	public static Texture buttonBack;
	public static Texture buttonBonus;
	public static Texture buttonAudio;
	public static Texture buttonGraphics;
	public static Texture buttonKeyboard;
	public static Texture buttonMouse;
	
	/// <summary>
	/// Set by the first init call and never cleared, so later calls skip all loading for the rest
	/// of the process.
	/// </summary>
	private static bool inited = false;
	
	/// <summary>
	/// Each element has four floats, a string and a Rect. The draw_ methods read the floats, while
	/// the button_ methods hit-test against the Rect, so the two must be changed together or the
	/// visible image and its clickable area drift apart.
	/// </summary>
	public static float background_x = 0f;
	public static float background_y = 0f;
	public static float background_width = 1920f;
	public static float background_height = 1080f;
	public static string background_value = string.Empty;
	/// <summary>
	/// 1920 by 1080 at the origin, the full reference space; nothing in this class scales these
	/// numbers, so any fitting to the real screen has to happen in the code that calls it.
	/// </summary>
	public static Rect background_rect = new Rect (0f, 0f, 1920f, 1080f);
	/// <summary>
	/// Panel that contains all other elements except the background: its right edge is 117 + 1682 =
	/// 1799 and its bottom edge is 47 + 968 = 1015.
	/// </summary>
	public static float box_x = 117f;
	public static float box_y = 47f;
	public static float box_width = 1682f;
	public static float box_height = 968f;
	public static string box_value = string.Empty;
	public static Rect box_rect = new Rect (117f, 47f, 1682f, 968f);
	/// <summary>
	/// Each tab's Rect is the bounding box of its children: 206 + 1542 = 1748 is the right edge of
	/// pressF6_area (1071 + 677), and 248 + 370 = 618 is the bottom of drunk (512 + 106).
	/// </summary>
	public static float tabBonus_x = 206f;
	public static float tabBonus_y = 248f;
	public static float tabBonus_width = 1542f;
	public static float tabBonus_height = 370f;
	public static string tabBonus_value = string.Empty;
	public static Rect tabBonus_rect = new Rect (206f, 248f, 1542f, 370f);
	/// <summary>
	/// The three bonus buttons step down by 113 pixels but are 141 tall, so neighbours overlap by
	/// 28 pixels; for example WatchIntro spans 248 to 389 and WatchOutro1 starts at 361.
	/// </summary>
	public static float tabBonus_buttonWatchOutro2_x = 206f;
	public static float tabBonus_buttonWatchOutro2_y = 474f;
	public static float tabBonus_buttonWatchOutro2_width = 284f;
	public static float tabBonus_buttonWatchOutro2_height = 141f;
	public static string tabBonus_buttonWatchOutro2_value = string.Empty;
	public static Rect tabBonus_buttonWatchOutro2_rect = new Rect (206f, 474f, 284f, 141f);
	public static float tabBonus_buttonWatchOutro1_x = 206f;
	public static float tabBonus_buttonWatchOutro1_y = 361f;
	public static float tabBonus_buttonWatchOutro1_width = 284f;
	public static float tabBonus_buttonWatchOutro1_height = 141f;
	public static string tabBonus_buttonWatchOutro1_value = string.Empty;
	public static Rect tabBonus_buttonWatchOutro1_rect = new Rect (206f, 361f, 284f, 141f);
	public static float tabBonus_buttonWatchIntro_x = 206f;
	public static float tabBonus_buttonWatchIntro_y = 248f;
	public static float tabBonus_buttonWatchIntro_width = 284f;
	public static float tabBonus_buttonWatchIntro_height = 141f;
	public static string tabBonus_buttonWatchIntro_value = string.Empty;
	public static Rect tabBonus_buttonWatchIntro_rect = new Rect (206f, 248f, 284f, 141f);
	/// <summary>
	/// Box-drawn region whose right edge, 1071 + 677 = 1748, sets the right edge of tabBonus_rect.
	/// </summary>
	public static float tabBonus_pressF6_area_x = 1071f;
	public static float tabBonus_pressF6_area_y = 538f;
	public static float tabBonus_pressF6_area_width = 677f;
	public static float tabBonus_pressF6_area_height = 64f;
	public static string tabBonus_pressF6_area_value = string.Empty;
	public static Rect tabBonus_pressF6_area_rect = new Rect (1071f, 538f, 677f, 64f);
	/// <summary>
	/// drunk, glasses and hellium form a column of 373 by 106 images stepping by 120 (272, 392,
	/// 512); glasses is placed at x 511 rather than 509.
	/// </summary>
	public static float tabBonus_drunk_x = 509f;
	public static float tabBonus_drunk_y = 512f;
	public static float tabBonus_drunk_width = 373f;
	public static float tabBonus_drunk_height = 106f;
	public static string tabBonus_drunk_value = string.Empty;
	public static Rect tabBonus_drunk_rect = new Rect (509f, 512f, 373f, 106f);
	public static float tabBonus_glasses_x = 511f;
	public static float tabBonus_glasses_y = 392f;
	public static float tabBonus_glasses_width = 373f;
	public static float tabBonus_glasses_height = 106f;
	public static string tabBonus_glasses_value = string.Empty;
	public static Rect tabBonus_glasses_rect = new Rect (511f, 392f, 373f, 106f);
	public static float tabBonus_hellium_x = 509f;
	public static float tabBonus_hellium_y = 272f;
	public static float tabBonus_hellium_width = 373f;
	public static float tabBonus_hellium_height = 106f;
	public static string tabBonus_hellium_value = string.Empty;
	public static Rect tabBonus_hellium_rect = new Rect (509f, 272f, 373f, 106f);
	/// <summary>
	/// Long 761 by 106 rows in the right column of the bonus tab, at y 274 and 404, 130 apart.
	/// </summary>
	public static float tabBonus_hands_x = 928f;
	public static float tabBonus_hands_y = 404f;
	public static float tabBonus_hands_width = 761f;
	public static float tabBonus_hands_height = 106f;
	public static string tabBonus_hands_value = string.Empty;
	public static Rect tabBonus_hands_rect = new Rect (928f, 404f, 761f, 106f);
	public static float tabBonus_difficultySettings_x = 928f;
	public static float tabBonus_difficultySettings_y = 274f;
	public static float tabBonus_difficultySettings_width = 761f;
	public static float tabBonus_difficultySettings_height = 106f;
	public static string tabBonus_difficultySettings_value = string.Empty;
	public static Rect tabBonus_difficultySettings_rect = new Rect (928f, 274f, 761f, 106f);
	/// <summary>
	/// Audio tab bounding box: the mute column's right edge 976 + 373 = 1349 and the subtitles
	/// bottom 711 + 106 = 817 give the 774 width and 550 height.
	/// </summary>
	public static float tabAudio_x = 575f;
	public static float tabAudio_y = 267f;
	public static float tabAudio_width = 774f;
	public static float tabAudio_height = 550f;
	public static string tabAudio_value = string.Empty;
	public static Rect tabAudio_rect = new Rect (575f, 267f, 774f, 550f);
	/// <summary>
	/// The lowest audio element, drawn as a GUI.Box under the slider column; it has no button_
	/// method.
	/// </summary>
	public static float tabAudio_subtitles_area_x = 679f;
	public static float tabAudio_subtitles_area_y = 711f;
	public static float tabAudio_subtitles_area_width = 373f;
	public static float tabAudio_subtitles_area_height = 106f;
	public static string tabAudio_subtitles_area_value = string.Empty;
	public static Rect tabAudio_subtitles_area_rect = new Rect (679f, 711f, 373f, 106f);
	/// <summary>
	/// The mute regions form a right column at x 976, stepping up by about 110 to 112 pixels per
	/// row from 599 down to 267.
	/// </summary>
	public static float tabAudio_muteVoicesVolume_area_x = 976f;
	public static float tabAudio_muteVoicesVolume_area_y = 599f;
	public static float tabAudio_muteVoicesVolume_area_width = 373f;
	public static float tabAudio_muteVoicesVolume_area_height = 106f;
	public static string tabAudio_muteVoicesVolume_area_value = string.Empty;
	public static Rect tabAudio_muteVoicesVolume_area_rect = new Rect (976f, 599f, 373f, 106f);
	/// <summary>
	/// The slider regions are 605 by 86 and start at x 575, so they reach x 1180 and overlap the
	/// mute column at x 976 by 204 pixels.
	/// </summary>
	public static float tabAudio_sliderVoicesVolume_area_x = 575f;
	public static float tabAudio_sliderVoicesVolume_area_y = 607f;
	public static float tabAudio_sliderVoicesVolume_area_width = 605f;
	public static float tabAudio_sliderVoicesVolume_area_height = 86f;
	public static string tabAudio_sliderVoicesVolume_area_value = string.Empty;
	public static Rect tabAudio_sliderVoicesVolume_area_rect = new Rect (575f, 607f, 605f, 86f);
	public static float tabAudio_muteSoundsVolume_area_x = 976f;
	public static float tabAudio_muteSoundsVolume_area_y = 489f;
	public static float tabAudio_muteSoundsVolume_area_width = 373f;
	public static float tabAudio_muteSoundsVolume_area_height = 106f;
	public static string tabAudio_muteSoundsVolume_area_value = string.Empty;
	public static Rect tabAudio_muteSoundsVolume_area_rect = new Rect (976f, 489f, 373f, 106f);
	public static float tabAudio_sliderSoundsVolume_area_x = 575f;
	public static float tabAudio_sliderSoundsVolume_area_y = 496f;
	public static float tabAudio_sliderSoundsVolume_area_width = 605f;
	public static float tabAudio_sliderSoundsVolume_area_height = 86f;
	public static string tabAudio_sliderSoundsVolume_area_value = string.Empty;
	public static Rect tabAudio_sliderSoundsVolume_area_rect = new Rect (575f, 496f, 605f, 86f);
	public static float tabAudio_muteMusicVolume_area_x = 976f;
	public static float tabAudio_muteMusicVolume_area_y = 377f;
	public static float tabAudio_muteMusicVolume_area_width = 373f;
	public static float tabAudio_muteMusicVolume_area_height = 106f;
	public static string tabAudio_muteMusicVolume_area_value = string.Empty;
	public static Rect tabAudio_muteMusicVolume_area_rect = new Rect (976f, 377f, 373f, 106f);
	public static float tabAudio_sliderMusicVolume_area_x = 575f;
	public static float tabAudio_sliderMusicVolume_area_y = 386f;
	public static float tabAudio_sliderMusicVolume_area_width = 605f;
	public static float tabAudio_sliderMusicVolume_area_height = 86f;
	public static string tabAudio_sliderMusicVolume_area_value = string.Empty;
	public static Rect tabAudio_sliderMusicVolume_area_rect = new Rect (575f, 386f, 605f, 86f);
	public static float tabAudio_muteGlobalVolume_area_x = 976f;
	public static float tabAudio_muteGlobalVolume_area_y = 267f;
	public static float tabAudio_muteGlobalVolume_area_width = 373f;
	public static float tabAudio_muteGlobalVolume_area_height = 106f;
	public static string tabAudio_muteGlobalVolume_area_value = string.Empty;
	public static Rect tabAudio_muteGlobalVolume_area_rect = new Rect (976f, 267f, 373f, 106f);
	/// <summary>
	/// The global slider row begins at y 275, eight pixels below its mute box at 267, which pairs
	/// each slider with the mute box beside it.
	/// </summary>
	public static float tabAudio_sliderGlobalVolume_area_x = 575f;
	public static float tabAudio_sliderGlobalVolume_area_y = 275f;
	public static float tabAudio_sliderGlobalVolume_area_width = 605f;
	public static float tabAudio_sliderGlobalVolume_area_height = 86f;
	public static string tabAudio_sliderGlobalVolume_area_value = string.Empty;
	public static Rect tabAudio_sliderGlobalVolume_area_rect = new Rect (575f, 275f, 605f, 86f);
	/// <summary>
	/// Graphics tab bounding box: the toggle column's right edge 1185 + 373 = 1558 and the FOV
	/// slider bottom 731 + 86 = 817 give 1314 by 551.
	/// </summary>
	public static float tabGraphics_x = 244f;
	public static float tabGraphics_y = 266f;
	public static float tabGraphics_width = 1314f;
	public static float tabGraphics_height = 551f;
	public static string tabGraphics_value = string.Empty;
	public static Rect tabGraphics_rect = new Rect (244f, 266f, 1314f, 551f);
	/// <summary>
	/// The FOV and brightness sliders stack at x 244, 95 apart (636 and 731), below the three
	/// 761-wide rows above them.
	/// </summary>
	public static float tabGraphics_sliderFov_area_x = 244f;
	public static float tabGraphics_sliderFov_area_y = 731f;
	public static float tabGraphics_sliderFov_area_width = 605f;
	public static float tabGraphics_sliderFov_area_height = 86f;
	public static string tabGraphics_sliderFov_area_value = string.Empty;
	public static Rect tabGraphics_sliderFov_area_rect = new Rect (244f, 731f, 605f, 86f);
	public static float tabGraphics_sliderBrightness_area_x = 244f;
	public static float tabGraphics_sliderBrightness_area_y = 636f;
	public static float tabGraphics_sliderBrightness_area_width = 605f;
	public static float tabGraphics_sliderBrightness_area_height = 86f;
	public static string tabGraphics_sliderBrightness_area_value = string.Empty;
	public static Rect tabGraphics_sliderBrightness_area_rect = new Rect (244f, 636f, 605f, 86f);
	/// <summary>
	/// Right-hand toggle column at x 1185; vsync, screenshake and fullscreenEffects step down by
	/// 110 pixels from 267.
	/// </summary>
	public static float tabGraphics_fullscreenEffects_area_x = 1185f;
	public static float tabGraphics_fullscreenEffects_area_y = 487f;
	public static float tabGraphics_fullscreenEffects_area_width = 373f;
	public static float tabGraphics_fullscreenEffects_area_height = 106f;
	public static string tabGraphics_fullscreenEffects_area_value = string.Empty;
	public static Rect tabGraphics_fullscreenEffects_area_rect = new Rect (1185f, 487f, 373f, 106f);
	public static float tabGraphics_screenshake_area_x = 1185f;
	public static float tabGraphics_screenshake_area_y = 377f;
	public static float tabGraphics_screenshake_area_width = 373f;
	public static float tabGraphics_screenshake_area_height = 106f;
	public static string tabGraphics_screenshake_area_value = string.Empty;
	public static Rect tabGraphics_screenshake_area_rect = new Rect (1185f, 377f, 373f, 106f);
	public static float tabGraphics_vsync_area_x = 1185f;
	public static float tabGraphics_vsync_area_y = 267f;
	public static float tabGraphics_vsync_area_width = 373f;
	public static float tabGraphics_vsync_area_height = 106f;
	public static string tabGraphics_vsync_area_value = string.Empty;
	public static Rect tabGraphics_vsync_area_rect = new Rect (1185f, 267f, 373f, 106f);
	/// <summary>
	/// The only graphics element with a button_ method; at 584,528 it overlaps the resolution row
	/// (244 to 1005 across, 502 to 608 down).
	/// </summary>
	public static float tabGraphics_buttonApplyResolution_x = 584f;
	public static float tabGraphics_buttonApplyResolution_y = 528f;
	public static float tabGraphics_buttonApplyResolution_width = 284f;
	public static float tabGraphics_buttonApplyResolution_height = 141f;
	public static string tabGraphics_buttonApplyResolution_value = string.Empty;
	public static Rect tabGraphics_buttonApplyResolution_rect = new Rect (584f, 528f, 284f, 141f);
	/// <summary>
	/// The graphics rows at x 244 are 761 by 106 and step by 118 (266, 384, 502); displayMode
	/// shares its top edge with tabGraphics_rect.
	/// </summary>
	public static float tabGraphics_resolution_x = 244f;
	public static float tabGraphics_resolution_y = 502f;
	public static float tabGraphics_resolution_width = 761f;
	public static float tabGraphics_resolution_height = 106f;
	public static string tabGraphics_resolution_value = string.Empty;
	public static Rect tabGraphics_resolution_rect = new Rect (244f, 502f, 761f, 106f);
	public static float tabGraphics_qualityLevel_x = 244f;
	public static float tabGraphics_qualityLevel_y = 384f;
	public static float tabGraphics_qualityLevel_width = 761f;
	public static float tabGraphics_qualityLevel_height = 106f;
	public static string tabGraphics_qualityLevel_value = string.Empty;
	public static Rect tabGraphics_qualityLevel_rect = new Rect (244f, 384f, 761f, 106f);
	public static float tabGraphics_displayMode_x = 244f;
	public static float tabGraphics_displayMode_y = 266f;
	public static float tabGraphics_displayMode_width = 761f;
	public static float tabGraphics_displayMode_height = 106f;
	public static string tabGraphics_displayMode_value = string.Empty;
	public static Rect tabGraphics_displayMode_rect = new Rect (244f, 266f, 761f, 106f);
	/// <summary>
	/// Keyboard tab bounding box: 193 + 1507 = 1700 is the right edge of the x 1416 column (1416 +
	/// 284), and 235 + 585 = 820 is the bottom of the lowest row (679 + 141).
	/// </summary>
	public static float tabKeyboard_x = 193f;
	public static float tabKeyboard_y = 235f;
	public static float tabKeyboard_width = 1507f;
	public static float tabKeyboard_height = 585f;
	public static string tabKeyboard_value = string.Empty;
	public static Rect tabKeyboard_rect = new Rect (193f, 235f, 1507f, 585f);
	/// <summary>
	/// Keyboard rows step by 111 (235, 346, 457, 568, 679) while each button is 141 tall, so
	/// vertically adjacent buttons overlap by 30 pixels.
	/// </summary>
	public static float tabKeyboard_buttonFire22_x = 1416f;
	public static float tabKeyboard_buttonFire22_y = 679f;
	public static float tabKeyboard_buttonFire22_width = 284f;
	public static float tabKeyboard_buttonFire22_height = 141f;
	public static string tabKeyboard_buttonFire22_value = string.Empty;
	public static Rect tabKeyboard_buttonFire22_rect = new Rect (1416f, 679f, 284f, 141f);
	public static float tabKeyboard_buttonFire12_x = 1416f;
	public static float tabKeyboard_buttonFire12_y = 568f;
	public static float tabKeyboard_buttonFire12_width = 284f;
	public static float tabKeyboard_buttonFire12_height = 141f;
	public static string tabKeyboard_buttonFire12_value = string.Empty;
	public static Rect tabKeyboard_buttonFire12_rect = new Rect (1416f, 568f, 284f, 141f);
	public static float tabKeyboard_buttonHand2_x = 1416f;
	public static float tabKeyboard_buttonHand2_y = 457f;
	public static float tabKeyboard_buttonHand2_width = 284f;
	public static float tabKeyboard_buttonHand2_height = 141f;
	public static string tabKeyboard_buttonHand2_value = string.Empty;
	public static Rect tabKeyboard_buttonHand2_rect = new Rect (1416f, 457f, 284f, 141f);
	public static float tabKeyboard_buttonScores2_x = 1416f;
	public static float tabKeyboard_buttonScores2_y = 346f;
	public static float tabKeyboard_buttonScores2_width = 284f;
	public static float tabKeyboard_buttonScores2_height = 141f;
	public static string tabKeyboard_buttonScores2_value = string.Empty;
	public static Rect tabKeyboard_buttonScores2_rect = new Rect (1416f, 346f, 284f, 141f);
	public static float tabKeyboard_buttonRestart2_x = 1416f;
	public static float tabKeyboard_buttonRestart2_y = 235f;
	public static float tabKeyboard_buttonRestart2_width = 284f;
	public static float tabKeyboard_buttonRestart2_height = 141f;
	public static string tabKeyboard_buttonRestart2_value = string.Empty;
	public static Rect tabKeyboard_buttonRestart2_rect = new Rect (1416f, 235f, 284f, 141f);
	/// <summary>
	/// The x 1125 column sits 291 pixels left of the x 1416 column; with 284-pixel widths that
	/// leaves a 7-pixel gap between them.
	/// </summary>
	public static float tabKeyboard_buttonFire2_x = 1125f;
	public static float tabKeyboard_buttonFire2_y = 679f;
	public static float tabKeyboard_buttonFire2_width = 284f;
	public static float tabKeyboard_buttonFire2_height = 141f;
	public static string tabKeyboard_buttonFire2_value = string.Empty;
	public static Rect tabKeyboard_buttonFire2_rect = new Rect (1125f, 679f, 284f, 141f);
	/// <summary>
	/// The 164 by 39 regions at x 951 label the right-hand block. Their y values (303, 414, 525,
	/// 637, 747) sit 68 pixels below each button row's top, which is where the 141-pixel buttons
	/// overlap: for example 679 + 68 = 747.
	/// </summary>
	public static float tabKeyboard_fire2_area_x = 951f;
	public static float tabKeyboard_fire2_area_y = 747f;
	public static float tabKeyboard_fire2_area_width = 164f;
	public static float tabKeyboard_fire2_area_height = 39f;
	public static string tabKeyboard_fire2_area_value = string.Empty;
	public static Rect tabKeyboard_fire2_area_rect = new Rect (951f, 747f, 164f, 39f);
	public static float tabKeyboard_buttonFire1_x = 1125f;
	public static float tabKeyboard_buttonFire1_y = 568f;
	public static float tabKeyboard_buttonFire1_width = 284f;
	public static float tabKeyboard_buttonFire1_height = 141f;
	public static string tabKeyboard_buttonFire1_value = string.Empty;
	public static Rect tabKeyboard_buttonFire1_rect = new Rect (1125f, 568f, 284f, 141f);
	public static float tabKeyboard_fire1_area_x = 951f;
	public static float tabKeyboard_fire1_area_y = 637f;
	public static float tabKeyboard_fire1_area_width = 164f;
	public static float tabKeyboard_fire1_area_height = 39f;
	public static string tabKeyboard_fire1_area_value = string.Empty;
	public static Rect tabKeyboard_fire1_area_rect = new Rect (951f, 637f, 164f, 39f);
	public static float tabKeyboard_buttonHand_x = 1125f;
	public static float tabKeyboard_buttonHand_y = 457f;
	public static float tabKeyboard_buttonHand_width = 284f;
	public static float tabKeyboard_buttonHand_height = 141f;
	public static string tabKeyboard_buttonHand_value = string.Empty;
	public static Rect tabKeyboard_buttonHand_rect = new Rect (1125f, 457f, 284f, 141f);
	public static float tabKeyboard_hand_area_x = 951f;
	public static float tabKeyboard_hand_area_y = 525f;
	public static float tabKeyboard_hand_area_width = 164f;
	public static float tabKeyboard_hand_area_height = 39f;
	public static string tabKeyboard_hand_area_value = string.Empty;
	public static Rect tabKeyboard_hand_area_rect = new Rect (951f, 525f, 164f, 39f);
	public static float tabKeyboard_buttonScores_x = 1125f;
	public static float tabKeyboard_buttonScores_y = 346f;
	public static float tabKeyboard_buttonScores_width = 284f;
	public static float tabKeyboard_buttonScores_height = 141f;
	public static string tabKeyboard_buttonScores_value = string.Empty;
	public static Rect tabKeyboard_buttonScores_rect = new Rect (1125f, 346f, 284f, 141f);
	public static float tabKeyboard_scores_area_x = 951f;
	public static float tabKeyboard_scores_area_y = 414f;
	public static float tabKeyboard_scores_area_width = 164f;
	public static float tabKeyboard_scores_area_height = 39f;
	public static string tabKeyboard_scores_area_value = string.Empty;
	public static Rect tabKeyboard_scores_area_rect = new Rect (951f, 414f, 164f, 39f);
	public static float tabKeyboard_buttonRestart_x = 1125f;
	public static float tabKeyboard_buttonRestart_y = 235f;
	public static float tabKeyboard_buttonRestart_width = 284f;
	public static float tabKeyboard_buttonRestart_height = 141f;
	public static string tabKeyboard_buttonRestart_value = string.Empty;
	public static Rect tabKeyboard_buttonRestart_rect = new Rect (1125f, 235f, 284f, 141f);
	public static float tabKeyboard_restart_area_x = 951f;
	public static float tabKeyboard_restart_area_y = 303f;
	public static float tabKeyboard_restart_area_width = 164f;
	public static float tabKeyboard_restart_area_height = 39f;
	public static string tabKeyboard_restart_area_value = string.Empty;
	public static Rect tabKeyboard_restart_area_rect = new Rect (951f, 303f, 164f, 39f);
	/// <summary>
	/// Centred over its column: 1461 + 188 / 2 = 1555, close to the centre of the x 1416 buttons at
	/// 1416 + 142 = 1558; it sits 8 pixels below the first row's top edge.
	/// </summary>
	public static float tabKeyboard_secondaryKeyLabel2_area_x = 1461f;
	public static float tabKeyboard_secondaryKeyLabel2_area_y = 243f;
	public static float tabKeyboard_secondaryKeyLabel2_area_width = 188f;
	public static float tabKeyboard_secondaryKeyLabel2_area_height = 39f;
	public static string tabKeyboard_secondaryKeyLabel2_area_value = string.Empty;
	public static Rect tabKeyboard_secondaryKeyLabel2_area_rect = new Rect (1461f, 243f, 188f, 39f);
	/// <summary>
	/// Centred over the x 1125 column: 1171 + 94 = 1265, against the button centre 1125 + 142 =
	/// 1267.
	/// </summary>
	public static float tabKeyboard_primaryKeyLabel2_area_x = 1171f;
	public static float tabKeyboard_primaryKeyLabel2_area_y = 243f;
	public static float tabKeyboard_primaryKeyLabel2_area_width = 188f;
	public static float tabKeyboard_primaryKeyLabel2_area_height = 39f;
	public static string tabKeyboard_primaryKeyLabel2_area_value = string.Empty;
	public static Rect tabKeyboard_primaryKeyLabel2_area_rect = new Rect (1171f, 243f, 188f, 39f);
	/// <summary>
	/// Second left-hand column at x 658, using the same five row positions as the right-hand block.
	/// </summary>
	public static float tabKeyboard_buttonJump2_x = 658f;
	public static float tabKeyboard_buttonJump2_y = 679f;
	public static float tabKeyboard_buttonJump2_width = 284f;
	public static float tabKeyboard_buttonJump2_height = 141f;
	public static string tabKeyboard_buttonJump2_value = string.Empty;
	public static Rect tabKeyboard_buttonJump2_rect = new Rect (658f, 679f, 284f, 141f);
	public static float tabKeyboard_buttonMoveRight2_x = 658f;
	public static float tabKeyboard_buttonMoveRight2_y = 568f;
	public static float tabKeyboard_buttonMoveRight2_width = 284f;
	public static float tabKeyboard_buttonMoveRight2_height = 141f;
	public static string tabKeyboard_buttonMoveRight2_value = string.Empty;
	public static Rect tabKeyboard_buttonMoveRight2_rect = new Rect (658f, 568f, 284f, 141f);
	public static float tabKeyboard_buttonMoveLeft2_x = 658f;
	public static float tabKeyboard_buttonMoveLeft2_y = 457f;
	public static float tabKeyboard_buttonMoveLeft2_width = 284f;
	public static float tabKeyboard_buttonMoveLeft2_height = 141f;
	public static string tabKeyboard_buttonMoveLeft2_value = string.Empty;
	public static Rect tabKeyboard_buttonMoveLeft2_rect = new Rect (658f, 457f, 284f, 141f);
	public static float tabKeyboard_buttonMoveBack2_x = 658f;
	public static float tabKeyboard_buttonMoveBack2_y = 346f;
	public static float tabKeyboard_buttonMoveBack2_width = 284f;
	public static float tabKeyboard_buttonMoveBack2_height = 141f;
	public static string tabKeyboard_buttonMoveBack2_value = string.Empty;
	public static Rect tabKeyboard_buttonMoveBack2_rect = new Rect (658f, 346f, 284f, 141f);
	public static float tabKeyboard_buttonMoveForward2_x = 658f;
	public static float tabKeyboard_buttonMoveForward2_y = 235f;
	public static float tabKeyboard_buttonMoveForward2_width = 284f;
	public static float tabKeyboard_buttonMoveForward2_height = 141f;
	public static string tabKeyboard_buttonMoveForward2_value = string.Empty;
	public static Rect tabKeyboard_buttonMoveForward2_rect = new Rect (658f, 235f, 284f, 141f);
	/// <summary>
	/// First left-hand column at x 367; the x 367 and x 658 columns are 291 apart, the same spacing
	/// as the right-hand pair.
	/// </summary>
	public static float tabKeyboard_buttonJump_x = 367f;
	public static float tabKeyboard_buttonJump_y = 679f;
	public static float tabKeyboard_buttonJump_width = 284f;
	public static float tabKeyboard_buttonJump_height = 141f;
	public static string tabKeyboard_buttonJump_value = string.Empty;
	public static Rect tabKeyboard_buttonJump_rect = new Rect (367f, 679f, 284f, 141f);
	/// <summary>
	/// Left-hand label regions at x 193 use the same y values as the right-hand labels at x 951;
	/// 193 is also the left edge of tabKeyboard_rect.
	/// </summary>
	public static float tabKeyboard_jump_area_x = 193f;
	public static float tabKeyboard_jump_area_y = 747f;
	public static float tabKeyboard_jump_area_width = 164f;
	public static float tabKeyboard_jump_area_height = 39f;
	public static string tabKeyboard_jump_area_value = string.Empty;
	public static Rect tabKeyboard_jump_area_rect = new Rect (193f, 747f, 164f, 39f);
	public static float tabKeyboard_buttonMoveRight_x = 367f;
	public static float tabKeyboard_buttonMoveRight_y = 568f;
	public static float tabKeyboard_buttonMoveRight_width = 284f;
	public static float tabKeyboard_buttonMoveRight_height = 141f;
	public static string tabKeyboard_buttonMoveRight_value = string.Empty;
	public static Rect tabKeyboard_buttonMoveRight_rect = new Rect (367f, 568f, 284f, 141f);
	public static float tabKeyboard_moveRight_area_x = 193f;
	public static float tabKeyboard_moveRight_area_y = 637f;
	public static float tabKeyboard_moveRight_area_width = 164f;
	public static float tabKeyboard_moveRight_area_height = 39f;
	public static string tabKeyboard_moveRight_area_value = string.Empty;
	public static Rect tabKeyboard_moveRight_area_rect = new Rect (193f, 637f, 164f, 39f);
	public static float tabKeyboard_buttonMoveLeft_x = 367f;
	public static float tabKeyboard_buttonMoveLeft_y = 457f;
	public static float tabKeyboard_buttonMoveLeft_width = 284f;
	public static float tabKeyboard_buttonMoveLeft_height = 141f;
	public static string tabKeyboard_buttonMoveLeft_value = string.Empty;
	public static Rect tabKeyboard_buttonMoveLeft_rect = new Rect (367f, 457f, 284f, 141f);
	public static float tabKeyboard_moveLeft_area_x = 193f;
	public static float tabKeyboard_moveLeft_area_y = 525f;
	public static float tabKeyboard_moveLeft_area_width = 164f;
	public static float tabKeyboard_moveLeft_area_height = 39f;
	public static string tabKeyboard_moveLeft_area_value = string.Empty;
	public static Rect tabKeyboard_moveLeft_area_rect = new Rect (193f, 525f, 164f, 39f);
	public static float tabKeyboard_buttonMoveBack_x = 367f;
	public static float tabKeyboard_buttonMoveBack_y = 346f;
	public static float tabKeyboard_buttonMoveBack_width = 284f;
	public static float tabKeyboard_buttonMoveBack_height = 141f;
	public static string tabKeyboard_buttonMoveBack_value = string.Empty;
	public static Rect tabKeyboard_buttonMoveBack_rect = new Rect (367f, 346f, 284f, 141f);
	public static float tabKeyboard_moveBack_area_x = 193f;
	public static float tabKeyboard_moveBack_area_y = 414f;
	public static float tabKeyboard_moveBack_area_width = 164f;
	public static float tabKeyboard_moveBack_area_height = 39f;
	public static string tabKeyboard_moveBack_area_value = string.Empty;
	public static Rect tabKeyboard_moveBack_area_rect = new Rect (193f, 414f, 164f, 39f);
	public static float tabKeyboard_buttonMoveForward_x = 367f;
	public static float tabKeyboard_buttonMoveForward_y = 235f;
	public static float tabKeyboard_buttonMoveForward_width = 284f;
	public static float tabKeyboard_buttonMoveForward_height = 141f;
	public static string tabKeyboard_buttonMoveForward_value = string.Empty;
	public static Rect tabKeyboard_buttonMoveForward_rect = new Rect (367f, 235f, 284f, 141f);
	public static float tabKeyboard_moveForward_area_x = 193f;
	public static float tabKeyboard_moveForward_area_y = 303f;
	public static float tabKeyboard_moveForward_area_width = 164f;
	public static float tabKeyboard_moveForward_area_height = 39f;
	public static string tabKeyboard_moveForward_area_value = string.Empty;
	public static Rect tabKeyboard_moveForward_area_rect = new Rect (193f, 303f, 164f, 39f);
	/// <summary>
	/// Centred over the x 658 column: 703 + 94 = 797, against the button centre 658 + 142 = 800.
	/// </summary>
	public static float tabKeyboard_secondaryKeyLabel_area_x = 703f;
	public static float tabKeyboard_secondaryKeyLabel_area_y = 243f;
	public static float tabKeyboard_secondaryKeyLabel_area_width = 188f;
	public static float tabKeyboard_secondaryKeyLabel_area_height = 39f;
	public static string tabKeyboard_secondaryKeyLabel_area_value = string.Empty;
	public static Rect tabKeyboard_secondaryKeyLabel_area_rect = new Rect (703f, 243f, 188f, 39f);
	/// <summary>
	/// Centred over the x 367 column: 413 + 94 = 507, against the button centre 367 + 142 = 509.
	/// </summary>
	public static float tabKeyboard_primaryKeyLabel_area_x = 413f;
	public static float tabKeyboard_primaryKeyLabel_area_y = 243f;
	public static float tabKeyboard_primaryKeyLabel_area_width = 188f;
	public static float tabKeyboard_primaryKeyLabel_area_height = 39f;
	public static string tabKeyboard_primaryKeyLabel_area_value = string.Empty;
	public static Rect tabKeyboard_primaryKeyLabel_area_rect = new Rect (413f, 243f, 188f, 39f);
	/// <summary>
	/// Mouse tab bounding box: the crosshair's right edge 745 + 761 = 1506 and bottom 518 + 106 =
	/// 624 give 866 by 334 from the 640,290 corner.
	/// </summary>
	public static float tabMouse_x = 640f;
	public static float tabMouse_y = 290f;
	public static float tabMouse_width = 866f;
	public static float tabMouse_height = 334f;
	public static string tabMouse_value = string.Empty;
	public static Rect tabMouse_rect = new Rect (640f, 290f, 866f, 334f);
	public static float tabMouse_crosshair_x = 745f;
	public static float tabMouse_crosshair_y = 518f;
	public static float tabMouse_crosshair_width = 761f;
	public static float tabMouse_crosshair_height = 106f;
	public static string tabMouse_crosshair_value = string.Empty;
	public static Rect tabMouse_crosshair_rect = new Rect (745f, 518f, 761f, 106f);
	/// <summary>
	/// Placed at x 744, one pixel left of the crosshair at 745, and 121 pixels above it.
	/// </summary>
	public static float tabMouse_mouseY_x = 744f;
	public static float tabMouse_mouseY_y = 397f;
	public static float tabMouse_mouseY_width = 373f;
	public static float tabMouse_mouseY_height = 106f;
	public static string tabMouse_mouseY_value = string.Empty;
	public static Rect tabMouse_mouseY_rect = new Rect (744f, 397f, 373f, 106f);
	/// <summary>
	/// Shares its top-left corner with tabMouse_rect, so it is the first row of the mouse tab.
	/// </summary>
	public static float tabMouse_sliderMouseSensitivity_area_x = 640f;
	public static float tabMouse_sliderMouseSensitivity_area_y = 290f;
	public static float tabMouse_sliderMouseSensitivity_area_width = 605f;
	public static float tabMouse_sliderMouseSensitivity_area_height = 86f;
	public static string tabMouse_sliderMouseSensitivity_area_value = string.Empty;
	public static Rect tabMouse_sliderMouseSensitivity_area_rect = new Rect (640f, 290f, 605f, 86f);
	/// <summary>
	/// The bottom row buttons sit at y 816 and x 197, 817 and 1436, so they run from 816 to 957,
	/// inside the box's bottom edge at 1015.
	/// </summary>
	public static float buttonRestore_x = 1436f;
	public static float buttonRestore_y = 816f;
	public static float buttonRestore_width = 284f;
	public static float buttonRestore_height = 141f;
	public static string buttonRestore_value = string.Empty;
	public static Rect buttonRestore_rect = new Rect (1436f, 816f, 284f, 141f);
	public static float buttonGameProgress_x = 817f;
	public static float buttonGameProgress_y = 816f;
	public static float buttonGameProgress_width = 284f;
	public static float buttonGameProgress_height = 141f;
	public static string buttonGameProgress_value = string.Empty;
	public static Rect buttonGameProgress_rect = new Rect (817f, 816f, 284f, 141f);
	public static float buttonBack_x = 197f;
	public static float buttonBack_y = 816f;
	public static float buttonBack_width = 284f;
	public static float buttonBack_height = 141f;
	public static string buttonBack_value = string.Empty;
	public static Rect buttonBack_rect = new Rect (197f, 816f, 284f, 141f);
	/// <summary>
	/// The top row buttons at y 80 step by about 302 pixels (206, 509, 811, 1114, 1416), leaving
	/// gaps of 18 to 19 pixels between 284-wide buttons, so no two of these hit areas overlap.
	/// </summary>
	public static float buttonBonus_x = 1416f;
	public static float buttonBonus_y = 80f;
	public static float buttonBonus_width = 284f;
	public static float buttonBonus_height = 141f;
	public static string buttonBonus_value = string.Empty;
	public static Rect buttonBonus_rect = new Rect (1416f, 80f, 284f, 141f);
	public static float buttonAudio_x = 1114f;
	public static float buttonAudio_y = 80f;
	public static float buttonAudio_width = 284f;
	public static float buttonAudio_height = 141f;
	public static string buttonAudio_value = string.Empty;
	public static Rect buttonAudio_rect = new Rect (1114f, 80f, 284f, 141f);
	public static float buttonGraphics_x = 811f;
	public static float buttonGraphics_y = 80f;
	public static float buttonGraphics_width = 284f;
	public static float buttonGraphics_height = 141f;
	public static string buttonGraphics_value = string.Empty;
	public static Rect buttonGraphics_rect = new Rect (811f, 80f, 284f, 141f);
	public static float buttonKeyboard_x = 509f;
	public static float buttonKeyboard_y = 80f;
	public static float buttonKeyboard_width = 284f;
	public static float buttonKeyboard_height = 141f;
	public static string buttonKeyboard_value = string.Empty;
	public static Rect buttonKeyboard_rect = new Rect (509f, 80f, 284f, 141f);
	public static float buttonMouse_x = 206f;
	public static float buttonMouse_y = 80f;
	public static float buttonMouse_width = 284f;
	public static float buttonMouse_height = 141f;
	public static string buttonMouse_value = string.Empty;
	public static Rect buttonMouse_rect = new Rect (206f, 80f, 284f, 141f);
	
	/// <summary>
	/// Loads every texture field from Resources under the OptionsPsd folder. It must run before any
	/// draw_ or button_ call that paints a texture, or those calls receive null textures.
	/// </summary>
	public static void init()
	{
		// Repeat calls return here, which makes init cheap to call from every GUI pass.
		if (inited)
			return;
		// Set before any load, so a load that returns null is not retried by a later init call.
		inited = true;
		background = Resources.Load<Texture>("OptionsPsd/background");
		box = Resources.Load<Texture>("OptionsPsd/box");
		// Resource paths are relative to a Resources folder and have no file extension;
		// Resources.Load returns null when nothing of type Texture exists at the path.
		tabBonus_buttonWatchOutro2 = Resources.Load<Texture>("OptionsPsd/tabBonus_buttonWatchOutro2");
		// WatchOutro1 and WatchIntro load the WatchOutro2 path, so all three bonus buttons draw
		// the same image; to give one its own image, change only its path here.
		tabBonus_buttonWatchOutro1 = Resources.Load<Texture>("OptionsPsd/tabBonus_buttonWatchOutro2");
		tabBonus_buttonWatchIntro = Resources.Load<Texture>("OptionsPsd/tabBonus_buttonWatchOutro2");
		tabBonus_drunk = Resources.Load<Texture>("OptionsPsd/tabBonus_drunk");
		// glasses and hellium load the drunk path and so draw the same image as drunk.
		tabBonus_glasses = Resources.Load<Texture>("OptionsPsd/tabBonus_drunk");
		tabBonus_hellium = Resources.Load<Texture>("OptionsPsd/tabBonus_drunk");
		tabBonus_hands = Resources.Load<Texture>("OptionsPsd/tabBonus_hands");
		// difficultySettings loads the hands path, like the three graphics rows below.
		tabBonus_difficultySettings = Resources.Load<Texture>("OptionsPsd/tabBonus_hands");
		// The apply-resolution button loads the WatchOutro2 path; the resolution, qualityLevel and
		// displayMode rows load the hands path.
		tabGraphics_buttonApplyResolution = Resources.Load<Texture>("OptionsPsd/tabBonus_buttonWatchOutro2");
		tabGraphics_resolution = Resources.Load<Texture>("OptionsPsd/tabBonus_hands");
		tabGraphics_qualityLevel = Resources.Load<Texture>("OptionsPsd/tabBonus_hands");
		tabGraphics_displayMode = Resources.Load<Texture>("OptionsPsd/tabBonus_hands");
		// Most keyboard buttons load the Fire22 path, so they draw the same image.
		tabKeyboard_buttonFire22 = Resources.Load<Texture>("OptionsPsd/tabKeyboard_buttonFire22");
		tabKeyboard_buttonFire12 = Resources.Load<Texture>("OptionsPsd/tabKeyboard_buttonFire22");
		tabKeyboard_buttonHand2 = Resources.Load<Texture>("OptionsPsd/tabKeyboard_buttonFire22");
		tabKeyboard_buttonScores2 = Resources.Load<Texture>("OptionsPsd/tabKeyboard_buttonFire22");
		// Restart2 loads the WatchOutro2 path, as do Restart, MoveForward2 and MoveForward below,
		// so those four keyboard buttons draw the same image as the bonus buttons rather than the
		// Fire22 image.
		tabKeyboard_buttonRestart2 = Resources.Load<Texture>("OptionsPsd/tabBonus_buttonWatchOutro2");
		tabKeyboard_buttonFire2 = Resources.Load<Texture>("OptionsPsd/tabKeyboard_buttonFire22");
		tabKeyboard_buttonFire1 = Resources.Load<Texture>("OptionsPsd/tabKeyboard_buttonFire22");
		tabKeyboard_buttonHand = Resources.Load<Texture>("OptionsPsd/tabKeyboard_buttonFire22");
		tabKeyboard_buttonScores = Resources.Load<Texture>("OptionsPsd/tabKeyboard_buttonFire22");
		tabKeyboard_buttonRestart = Resources.Load<Texture>("OptionsPsd/tabBonus_buttonWatchOutro2");
		tabKeyboard_buttonJump2 = Resources.Load<Texture>("OptionsPsd/tabKeyboard_buttonFire22");
		tabKeyboard_buttonMoveRight2 = Resources.Load<Texture>("OptionsPsd/tabKeyboard_buttonFire22");
		tabKeyboard_buttonMoveLeft2 = Resources.Load<Texture>("OptionsPsd/tabKeyboard_buttonFire22");
		tabKeyboard_buttonMoveBack2 = Resources.Load<Texture>("OptionsPsd/tabKeyboard_buttonFire22");
		tabKeyboard_buttonMoveForward2 = Resources.Load<Texture>("OptionsPsd/tabBonus_buttonWatchOutro2");
		tabKeyboard_buttonJump = Resources.Load<Texture>("OptionsPsd/tabKeyboard_buttonFire22");
		tabKeyboard_buttonMoveRight = Resources.Load<Texture>("OptionsPsd/tabKeyboard_buttonFire22");
		tabKeyboard_buttonMoveLeft = Resources.Load<Texture>("OptionsPsd/tabKeyboard_buttonFire22");
		tabKeyboard_buttonMoveBack = Resources.Load<Texture>("OptionsPsd/tabKeyboard_buttonFire22");
		tabKeyboard_buttonMoveForward = Resources.Load<Texture>("OptionsPsd/tabBonus_buttonWatchOutro2");
		// The crosshair is the only mouse-tab image loaded from its own path.
		tabMouse_crosshair = Resources.Load<Texture>("OptionsPsd/tabMouse_crosshair");
		// mouseY loads the drunk path, the same image as the three bonus toggles.
		tabMouse_mouseY = Resources.Load<Texture>("OptionsPsd/tabBonus_drunk");
		// All eight buttons on the top and bottom rows load the WatchOutro2 path; they differ only
		// in position.
		buttonRestore = Resources.Load<Texture>("OptionsPsd/tabBonus_buttonWatchOutro2");
		buttonGameProgress = Resources.Load<Texture>("OptionsPsd/tabBonus_buttonWatchOutro2");
		buttonBack = Resources.Load<Texture>("OptionsPsd/tabBonus_buttonWatchOutro2");
		buttonBonus = Resources.Load<Texture>("OptionsPsd/tabBonus_buttonWatchOutro2");
		buttonAudio = Resources.Load<Texture>("OptionsPsd/tabBonus_buttonWatchOutro2");
		buttonGraphics = Resources.Load<Texture>("OptionsPsd/tabBonus_buttonWatchOutro2");
		buttonKeyboard = Resources.Load<Texture>("OptionsPsd/tabBonus_buttonWatchOutro2");
		buttonMouse = Resources.Load<Texture>("OptionsPsd/tabBonus_buttonWatchOutro2");
	}
	
	/// <summary>
	/// Draws the full 1920 by 1080 background. The offset moves it, but width and height are fixed,
	/// so an offset of (100, 0) leaves a 100-pixel strip uncovered on the left.
	/// </summary>
	public static void draw_background(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1f, float g = 1f, float b = 1f)
	{
		// GUI.color is shared by all later IMGUI drawing, so it is saved first and restored after
		// the draw.
		Color oldColor = GUI.color;
		// The tint multiplies the texture colours; the defaults of 1 leave it unchanged, and alpha
		// 0.5 draws it half transparent.
		GUI.color = new Color (r, g, b, alpha);
		// The position is read from the float fields, not background_rect.
		GUI.DrawTexture(new Rect(background_x + offsetX, background_y + offsetY, background_width, background_height), background);
		// Restoring here keeps this element's tint from leaking into the caller's next draw.
		GUI.color = oldColor;
	}
	
	/// <summary>
	/// Draws the panel texture at 117,47 plus the offset; it is usually painted after the
	/// background so it lies on top.
	/// </summary>
	public static void draw_box(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1f, float g = 1f, float b = 1f)
	{
		Color oldColor = GUI.color;
		GUI.color = new Color (r, g, b, alpha);
		GUI.DrawTexture(new Rect(box_x + offsetX, box_y + offsetY, box_width, box_height), box);
		GUI.color = oldColor;
	}
	
	/// <summary>
	/// Draws the box on Repaint and returns true on a left mouse-down inside the offset box_rect;
	/// on other event types it does nothing and returns false.
	/// </summary>
	public static bool button_box(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1f, float g = 1f, float b = 1f)
	{
		// Takes a control ID on every call whatever the event type, which keeps IDs in the same
		// order across the layout, input and repaint passes.
		int id = GUIUtility.GetControlID (FocusType.Passive);
		// Reads the current event as seen by this control ID rather than reading
		// Event.current.type directly.
		EventType eventType = Event.current.GetTypeForControl (id);
		bool pressedButton = false;
		
		// Drawing happens only in the Repaint pass, so a MouseDown pass never paints.
		if (eventType == EventType.Repaint)
		{
			draw_box(offsetX, offsetY, alpha, r, g, b);
		}
		else if (eventType == EventType.MouseDown)
		{
			// Rect is a struct, so this copy can take the offset without changing box_rect. Inside
			// this block the name box means this Rect, not the static Texture field.
			Rect box = box_rect;
			box.x += offsetX;
			box.y += offsetY;
			// Only the left button (0) counts. The point tested comes from GameCursor.position,
			// not Event.current.mousePosition, so both the offset and that position must be in the
			// same 1920 by 1080 space.
			if (Event.current.button == 0 && box.Contains (GameCursor.position))
			{
				// Set only here, so the method returns true once per left-button press, in the
				// MouseDown pass, and not on release.
				pressedButton = true;
				// Marks the GUI as changed, which an enclosing GUI.BeginChangeCheck in the caller
				// can detect.
				GUI.changed = true;
				// Consumes the event: any control checked after this one in the same pass sees it
				// as used and does not react to the same click.
				Event.current.Use ();
			}
		}
		// False in every pass except a MouseDown that hit the rect, including every Repaint.
		return pressedButton;
	}
	
	/// <summary>
	/// Draws only the bonus tab's nine elements, without background or box, in this order; later
	/// calls paint over earlier ones where the rects overlap.
	/// </summary>
	public static void draw_tabBonus(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1f, float g = 1f, float b = 1f)
	{
		draw_tabBonus_buttonWatchOutro2(offsetX, offsetY, alpha, r, g, b);
		draw_tabBonus_buttonWatchOutro1(offsetX, offsetY, alpha, r, g, b);
		draw_tabBonus_buttonWatchIntro(offsetX, offsetY, alpha, r, g, b);
		// Drawn as an empty GUI.Box, not a texture, so it uses the current skin's box style.
		draw_tabBonus_pressF6_area(offsetX, offsetY, alpha, r, g, b);
		draw_tabBonus_drunk(offsetX, offsetY, alpha, r, g, b);
		draw_tabBonus_glasses(offsetX, offsetY, alpha, r, g, b);
		draw_tabBonus_hellium(offsetX, offsetY, alpha, r, g, b);
		draw_tabBonus_hands(offsetX, offsetY, alpha, r, g, b);
		draw_tabBonus_difficultySettings(offsetX, offsetY, alpha, r, g, b);
	}
	
	/// <summary>
	/// Treats the whole tab as one clickable area: any left click inside tabBonus_rect (206 to 1748
	/// across, 248 to 618 down), including over its child buttons, returns true. Because it
	/// consumes the click, any child button_ method called after it in the same GUI pass does not
	/// see that click.
	/// </summary>
	public static bool button_tabBonus(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1f, float g = 1f, float b = 1f)
	{
		int id = GUIUtility.GetControlID (FocusType.Passive);
		EventType eventType = Event.current.GetTypeForControl (id);
		bool pressedButton = false;
		
		if (eventType == EventType.Repaint)
		{
			// On Repaint the whole tab group is drawn through draw_tabBonus, not through the child
			// button_ methods.
			draw_tabBonus(offsetX, offsetY, alpha, r, g, b);
		}
		else if (eventType == EventType.MouseDown)
		{
			// Example: with offset (0, 50) the tested area runs from y 298 to 668, while
			// draw_tabBonus shifts every child image by the same 50.
			Rect tabBonus = tabBonus_rect;
			tabBonus.x += offsetX;
			tabBonus.y += offsetY;
			if (Event.current.button == 0 && tabBonus.Contains (GameCursor.position))
			{
				pressedButton = true;
				GUI.changed = true;
				Event.current.Use ();
			}
		}
		return pressedButton;
	}
	
	/// <summary>
	/// Draws the lowest of the three bonus buttons at 206,474.
	/// </summary>
	public static void draw_tabBonus_buttonWatchOutro2(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1f, float g = 1f, float b = 1f)
	{
		Color oldColor = GUI.color;
		GUI.color = new Color (r, g, b, alpha);
		GUI.DrawTexture(new Rect(tabBonus_buttonWatchOutro2_x + offsetX, tabBonus_buttonWatchOutro2_y + offsetY, tabBonus_buttonWatchOutro2_width, tabBonus_buttonWatchOutro2_height), tabBonus_buttonWatchOutro2);
		GUI.color = oldColor;
	}
	
	/// <summary>
	/// Clickable over 206 to 490 across and 474 to 615 down. It shares rows 474 to 502 with
	/// WatchOutro1, so in that strip the button whose button_ method the caller runs first takes
	/// the click.
	/// </summary>
	public static bool button_tabBonus_buttonWatchOutro2(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1f, float g = 1f, float b = 1f)
	{
		int id = GUIUtility.GetControlID (FocusType.Passive);
		EventType eventType = Event.current.GetTypeForControl (id);
		bool pressedButton = false;
		
		if (eventType == EventType.Repaint)
		{
			draw_tabBonus_buttonWatchOutro2(offsetX, offsetY, alpha, r, g, b);
		}
		else if (eventType == EventType.MouseDown)
		{
			// The name buttonWatchOutro2 here is the offset copy of the Rect, separate from the
			// texture field with the tabBonus_ prefix.
			Rect buttonWatchOutro2 = tabBonus_buttonWatchOutro2_rect;
			buttonWatchOutro2.x += offsetX;
			buttonWatchOutro2.y += offsetY;
			if (Event.current.button == 0 && buttonWatchOutro2.Contains (GameCursor.position))
			{
				pressedButton = true;
				GUI.changed = true;
				Event.current.Use ();
			}
		}
		return pressedButton;
	}
	
	/// <summary>
	/// Draws the middle bonus button at 206,361; its image comes from the WatchOutro2 path.
	/// </summary>
	public static void draw_tabBonus_buttonWatchOutro1(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1f, float g = 1f, float b = 1f)
	{
		Color oldColor = GUI.color;
		GUI.color = new Color (r, g, b, alpha);
		GUI.DrawTexture(new Rect(tabBonus_buttonWatchOutro1_x + offsetX, tabBonus_buttonWatchOutro1_y + offsetY, tabBonus_buttonWatchOutro1_width, tabBonus_buttonWatchOutro1_height), tabBonus_buttonWatchOutro1);
		GUI.color = oldColor;
	}
	
	/// <summary>
	/// Clickable over 361 to 502 down, which overlaps WatchIntro above (to 389) and WatchOutro2
	/// below (from 474).
	/// </summary>
	public static bool button_tabBonus_buttonWatchOutro1(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1f, float g = 1f, float b = 1f)
	{
		int id = GUIUtility.GetControlID (FocusType.Passive);
		EventType eventType = Event.current.GetTypeForControl (id);
		bool pressedButton = false;
		
		if (eventType == EventType.Repaint)
		{
			draw_tabBonus_buttonWatchOutro1(offsetX, offsetY, alpha, r, g, b);
		}
		else if (eventType == EventType.MouseDown)
		{
			Rect buttonWatchOutro1 = tabBonus_buttonWatchOutro1_rect;
			buttonWatchOutro1.x += offsetX;
			buttonWatchOutro1.y += offsetY;
			if (Event.current.button == 0 && buttonWatchOutro1.Contains (GameCursor.position))
			{
				pressedButton = true;
				GUI.changed = true;
				Event.current.Use ();
			}
		}
		return pressedButton;
	}
	
	/// <summary>
	/// Draws the top bonus button at 206,248, the same corner as tabBonus_rect.
	/// </summary>
	public static void draw_tabBonus_buttonWatchIntro(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1f, float g = 1f, float b = 1f)
	{
		Color oldColor = GUI.color;
		GUI.color = new Color (r, g, b, alpha);
		GUI.DrawTexture(new Rect(tabBonus_buttonWatchIntro_x + offsetX, tabBonus_buttonWatchIntro_y + offsetY, tabBonus_buttonWatchIntro_width, tabBonus_buttonWatchIntro_height), tabBonus_buttonWatchIntro);
		GUI.color = oldColor;
	}
	
	/// <summary>
	/// Clickable over 248 to 389 down; its lower 28 pixels overlap WatchOutro1.
	/// </summary>
	public static bool button_tabBonus_buttonWatchIntro(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1f, float g = 1f, float b = 1f)
	{
		int id = GUIUtility.GetControlID (FocusType.Passive);
		EventType eventType = Event.current.GetTypeForControl (id);
		bool pressedButton = false;
		
		if (eventType == EventType.Repaint)
		{
			draw_tabBonus_buttonWatchIntro(offsetX, offsetY, alpha, r, g, b);
		}
		else if (eventType == EventType.MouseDown)
		{
			Rect buttonWatchIntro = tabBonus_buttonWatchIntro_rect;
			buttonWatchIntro.x += offsetX;
			buttonWatchIntro.y += offsetY;
			if (Event.current.button == 0 && buttonWatchIntro.Contains (GameCursor.position))
			{
				pressedButton = true;
				GUI.changed = true;
				Event.current.Use ();
			}
		}
		return pressedButton;
	}
	
	/// <summary>
	/// The only bonus element drawn as a box; its 677 by 64 size is narrower in height than the
	/// 106-pixel rows.
	/// </summary>
	public static void draw_tabBonus_pressF6_area(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1f, float g = 1f, float b = 1f)
	{
		Color oldColor = GUI.color;
		GUI.color = new Color (r, g, b, alpha);
		GUI.Box(new Rect(tabBonus_pressF6_area_x + offsetX, tabBonus_pressF6_area_y + offsetY, tabBonus_pressF6_area_width, tabBonus_pressF6_area_height), string.Empty);
		GUI.color = oldColor;
	}
	
	/// <summary>
	/// Bottom image of the drunk, glasses and hellium column (y 512 to 618); with no button_
	/// method, callers must do their own input handling over it.
	/// </summary>
	public static void draw_tabBonus_drunk(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1f, float g = 1f, float b = 1f)
	{
		Color oldColor = GUI.color;
		GUI.color = new Color (r, g, b, alpha);
		GUI.DrawTexture(new Rect(tabBonus_drunk_x + offsetX, tabBonus_drunk_y + offsetY, tabBonus_drunk_width, tabBonus_drunk_height), tabBonus_drunk);
		GUI.color = oldColor;
	}
	
	/// <summary>
	/// Middle image of that column, two pixels to the right of its neighbours.
	/// </summary>
	public static void draw_tabBonus_glasses(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1f, float g = 1f, float b = 1f)
	{
		Color oldColor = GUI.color;
		GUI.color = new Color (r, g, b, alpha);
		GUI.DrawTexture(new Rect(tabBonus_glasses_x + offsetX, tabBonus_glasses_y + offsetY, tabBonus_glasses_width, tabBonus_glasses_height), tabBonus_glasses);
		GUI.color = oldColor;
	}
	
	/// <summary>
	/// Top image of that column at 509,272.
	/// </summary>
	public static void draw_tabBonus_hellium(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1f, float g = 1f, float b = 1f)
	{
		Color oldColor = GUI.color;
		GUI.color = new Color (r, g, b, alpha);
		GUI.DrawTexture(new Rect(tabBonus_hellium_x + offsetX, tabBonus_hellium_y + offsetY, tabBonus_hellium_width, tabBonus_hellium_height), tabBonus_hellium);
		GUI.color = oldColor;
	}
	
	/// <summary>
	/// Lower 761-wide row on the right of the bonus tab (928,404); drawn from the hands texture.
	/// </summary>
	public static void draw_tabBonus_hands(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1f, float g = 1f, float b = 1f)
	{
		Color oldColor = GUI.color;
		GUI.color = new Color (r, g, b, alpha);
		GUI.DrawTexture(new Rect(tabBonus_hands_x + offsetX, tabBonus_hands_y + offsetY, tabBonus_hands_width, tabBonus_hands_height), tabBonus_hands);
		GUI.color = oldColor;
	}
	
	/// <summary>
	/// Upper 761-wide row at 928,274; it draws the same texture as hands because init loads it from
	/// the hands path.
	/// </summary>
	public static void draw_tabBonus_difficultySettings(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1f, float g = 1f, float b = 1f)
	{
		Color oldColor = GUI.color;
		GUI.color = new Color (r, g, b, alpha);
		GUI.DrawTexture(new Rect(tabBonus_difficultySettings_x + offsetX, tabBonus_difficultySettings_y + offsetY, tabBonus_difficultySettings_width, tabBonus_difficultySettings_height), tabBonus_difficultySettings);
		GUI.color = oldColor;
	}
	
	/// <summary>
	/// Draws the audio tab's nine regions, all as empty GUI.Box shapes with no textures, from the
	/// bottom row up to the global row.
	/// </summary>
	public static void draw_tabAudio(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1f, float g = 1f, float b = 1f)
	{
		draw_tabAudio_subtitles_area(offsetX, offsetY, alpha, r, g, b);
		draw_tabAudio_muteVoicesVolume_area(offsetX, offsetY, alpha, r, g, b);
		draw_tabAudio_sliderVoicesVolume_area(offsetX, offsetY, alpha, r, g, b);
		draw_tabAudio_muteSoundsVolume_area(offsetX, offsetY, alpha, r, g, b);
		draw_tabAudio_sliderSoundsVolume_area(offsetX, offsetY, alpha, r, g, b);
		draw_tabAudio_muteMusicVolume_area(offsetX, offsetY, alpha, r, g, b);
		draw_tabAudio_sliderMusicVolume_area(offsetX, offsetY, alpha, r, g, b);
		draw_tabAudio_muteGlobalVolume_area(offsetX, offsetY, alpha, r, g, b);
		draw_tabAudio_sliderGlobalVolume_area(offsetX, offsetY, alpha, r, g, b);
	}
	
	/// <summary>
	/// One clickable area for the whole audio tab (575 to 1349 across, 267 to 817 down); it does
	/// not report which slider or mute box was hit.
	/// </summary>
	public static bool button_tabAudio(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1f, float g = 1f, float b = 1f)
	{
		int id = GUIUtility.GetControlID (FocusType.Passive);
		EventType eventType = Event.current.GetTypeForControl (id);
		bool pressedButton = false;
		
		if (eventType == EventType.Repaint)
		{
			// On Repaint only the boxes are drawn; no texture is involved, so this tab draws even
			// before init runs.
			draw_tabAudio(offsetX, offsetY, alpha, r, g, b);
		}
		else if (eventType == EventType.MouseDown)
		{
			Rect tabAudio = tabAudio_rect;
			tabAudio.x += offsetX;
			tabAudio.y += offsetY;
			if (Event.current.button == 0 && tabAudio.Contains (GameCursor.position))
			{
				pressedButton = true;
				GUI.changed = true;
				Event.current.Use ();
			}
		}
		return pressedButton;
	}
	
	/// <summary>
	/// A 373 by 106 box at 679,711, the lowest audio region, sitting left of the mute column at x
	/// 976.
	/// </summary>
	public static void draw_tabAudio_subtitles_area(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1f, float g = 1f, float b = 1f)
	{
		Color oldColor = GUI.color;
		GUI.color = new Color (r, g, b, alpha);
		GUI.Box(new Rect(tabAudio_subtitles_area_x + offsetX, tabAudio_subtitles_area_y + offsetY, tabAudio_subtitles_area_width, tabAudio_subtitles_area_height), string.Empty);
		GUI.color = oldColor;
	}
	
	/// <summary>
	/// Mute box for voices at 976,599; its row pairs with the voices slider at y 607.
	/// </summary>
	public static void draw_tabAudio_muteVoicesVolume_area(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1f, float g = 1f, float b = 1f)
	{
		Color oldColor = GUI.color;
		GUI.color = new Color (r, g, b, alpha);
		GUI.Box(new Rect(tabAudio_muteVoicesVolume_area_x + offsetX, tabAudio_muteVoicesVolume_area_y + offsetY, tabAudio_muteVoicesVolume_area_width, tabAudio_muteVoicesVolume_area_height), string.Empty);
		GUI.color = oldColor;
	}
	
	/// <summary>
	/// 605 by 86 slider region at 575,607; it reaches x 1180, under the mute box that starts at
	/// 976.
	/// </summary>
	public static void draw_tabAudio_sliderVoicesVolume_area(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1f, float g = 1f, float b = 1f)
	{
		Color oldColor = GUI.color;
		GUI.color = new Color (r, g, b, alpha);
		GUI.Box(new Rect(tabAudio_sliderVoicesVolume_area_x + offsetX, tabAudio_sliderVoicesVolume_area_y + offsetY, tabAudio_sliderVoicesVolume_area_width, tabAudio_sliderVoicesVolume_area_height), string.Empty);
		GUI.color = oldColor;
	}
	
	/// <summary>
	/// Mute box for sounds at 976,489, paired with the sounds slider at y 496.
	/// </summary>
	public static void draw_tabAudio_muteSoundsVolume_area(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1f, float g = 1f, float b = 1f)
	{
		Color oldColor = GUI.color;
		GUI.color = new Color (r, g, b, alpha);
		GUI.Box(new Rect(tabAudio_muteSoundsVolume_area_x + offsetX, tabAudio_muteSoundsVolume_area_y + offsetY, tabAudio_muteSoundsVolume_area_width, tabAudio_muteSoundsVolume_area_height), string.Empty);
		GUI.color = oldColor;
	}
	
	/// <summary>
	/// Sounds slider region at 575,496, about 110 pixels above the voices slider.
	/// </summary>
	public static void draw_tabAudio_sliderSoundsVolume_area(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1f, float g = 1f, float b = 1f)
	{
		Color oldColor = GUI.color;
		GUI.color = new Color (r, g, b, alpha);
		GUI.Box(new Rect(tabAudio_sliderSoundsVolume_area_x + offsetX, tabAudio_sliderSoundsVolume_area_y + offsetY, tabAudio_sliderSoundsVolume_area_width, tabAudio_sliderSoundsVolume_area_height), string.Empty);
		GUI.color = oldColor;
	}
	
	/// <summary>
	/// Mute box for music at 976,377, paired with the music slider at y 386.
	/// </summary>
	public static void draw_tabAudio_muteMusicVolume_area(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1f, float g = 1f, float b = 1f)
	{
		Color oldColor = GUI.color;
		GUI.color = new Color (r, g, b, alpha);
		GUI.Box(new Rect(tabAudio_muteMusicVolume_area_x + offsetX, tabAudio_muteMusicVolume_area_y + offsetY, tabAudio_muteMusicVolume_area_width, tabAudio_muteMusicVolume_area_height), string.Empty);
		GUI.color = oldColor;
	}
	
	/// <summary>
	/// Music slider region at 575,386.
	/// </summary>
	public static void draw_tabAudio_sliderMusicVolume_area(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1f, float g = 1f, float b = 1f)
	{
		Color oldColor = GUI.color;
		GUI.color = new Color (r, g, b, alpha);
		GUI.Box(new Rect(tabAudio_sliderMusicVolume_area_x + offsetX, tabAudio_sliderMusicVolume_area_y + offsetY, tabAudio_sliderMusicVolume_area_width, tabAudio_sliderMusicVolume_area_height), string.Empty);
		GUI.color = oldColor;
	}
	
	/// <summary>
	/// Mute box for the global row at 976,267, which sets the audio tab's top edge.
	/// </summary>
	public static void draw_tabAudio_muteGlobalVolume_area(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1f, float g = 1f, float b = 1f)
	{
		Color oldColor = GUI.color;
		GUI.color = new Color (r, g, b, alpha);
		GUI.Box(new Rect(tabAudio_muteGlobalVolume_area_x + offsetX, tabAudio_muteGlobalVolume_area_y + offsetY, tabAudio_muteGlobalVolume_area_width, tabAudio_muteGlobalVolume_area_height), string.Empty);
		GUI.color = oldColor;
	}
	
	/// <summary>
	/// Global slider region at 575,275, the top slider; drawn last in draw_tabAudio, so it paints
	/// over the top mute box where they overlap.
	/// </summary>
	public static void draw_tabAudio_sliderGlobalVolume_area(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1f, float g = 1f, float b = 1f)
	{
		Color oldColor = GUI.color;
		GUI.color = new Color (r, g, b, alpha);
		GUI.Box(new Rect(tabAudio_sliderGlobalVolume_area_x + offsetX, tabAudio_sliderGlobalVolume_area_y + offsetY, tabAudio_sliderGlobalVolume_area_width, tabAudio_sliderGlobalVolume_area_height), string.Empty);
		GUI.color = oldColor;
	}
	
	/// <summary>
	/// Draws the graphics tab's nine elements; the areas are boxes and the rest are textures, so
	/// init must have run for the textured rows to appear.
	/// </summary>
	public static void draw_tabGraphics(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1f, float g = 1f, float b = 1f)
	{
		draw_tabGraphics_sliderFov_area(offsetX, offsetY, alpha, r, g, b);
		draw_tabGraphics_sliderBrightness_area(offsetX, offsetY, alpha, r, g, b);
		draw_tabGraphics_fullscreenEffects_area(offsetX, offsetY, alpha, r, g, b);
		draw_tabGraphics_screenshake_area(offsetX, offsetY, alpha, r, g, b);
		draw_tabGraphics_vsync_area(offsetX, offsetY, alpha, r, g, b);
		draw_tabGraphics_buttonApplyResolution(offsetX, offsetY, alpha, r, g, b);
		draw_tabGraphics_resolution(offsetX, offsetY, alpha, r, g, b);
		draw_tabGraphics_qualityLevel(offsetX, offsetY, alpha, r, g, b);
		draw_tabGraphics_displayMode(offsetX, offsetY, alpha, r, g, b);
	}
	
	/// <summary>
	/// One clickable area for the whole graphics tab (244 to 1558 across, 266 to 817 down); this
	/// includes the apply-resolution button, so run button_tabGraphics_buttonApplyResolution first
	/// if both are used in one pass.
	/// </summary>
	public static bool button_tabGraphics(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1f, float g = 1f, float b = 1f)
	{
		int id = GUIUtility.GetControlID (FocusType.Passive);
		EventType eventType = Event.current.GetTypeForControl (id);
		bool pressedButton = false;
		
		if (eventType == EventType.Repaint)
		{
			draw_tabGraphics(offsetX, offsetY, alpha, r, g, b);
		}
		else if (eventType == EventType.MouseDown)
		{
			Rect tabGraphics = tabGraphics_rect;
			tabGraphics.x += offsetX;
			tabGraphics.y += offsetY;
			if (Event.current.button == 0 && tabGraphics.Contains (GameCursor.position))
			{
				pressedButton = true;
				GUI.changed = true;
				Event.current.Use ();
			}
		}
		return pressedButton;
	}
	
	/// <summary>
	/// FOV slider region at 244,731, the lowest graphics element.
	/// </summary>
	public static void draw_tabGraphics_sliderFov_area(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1f, float g = 1f, float b = 1f)
	{
		Color oldColor = GUI.color;
		GUI.color = new Color (r, g, b, alpha);
		GUI.Box(new Rect(tabGraphics_sliderFov_area_x + offsetX, tabGraphics_sliderFov_area_y + offsetY, tabGraphics_sliderFov_area_width, tabGraphics_sliderFov_area_height), string.Empty);
		GUI.color = oldColor;
	}
	
	/// <summary>
	/// Brightness slider region at 244,636, 95 pixels above the FOV slider.
	/// </summary>
	public static void draw_tabGraphics_sliderBrightness_area(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1f, float g = 1f, float b = 1f)
	{
		Color oldColor = GUI.color;
		GUI.color = new Color (r, g, b, alpha);
		GUI.Box(new Rect(tabGraphics_sliderBrightness_area_x + offsetX, tabGraphics_sliderBrightness_area_y + offsetY, tabGraphics_sliderBrightness_area_width, tabGraphics_sliderBrightness_area_height), string.Empty);
		GUI.color = oldColor;
	}
	
	/// <summary>
	/// Toggle region at 1185,487, the lowest of the right-hand column.
	/// </summary>
	public static void draw_tabGraphics_fullscreenEffects_area(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1f, float g = 1f, float b = 1f)
	{
		Color oldColor = GUI.color;
		GUI.color = new Color (r, g, b, alpha);
		GUI.Box(new Rect(tabGraphics_fullscreenEffects_area_x + offsetX, tabGraphics_fullscreenEffects_area_y + offsetY, tabGraphics_fullscreenEffects_area_width, tabGraphics_fullscreenEffects_area_height), string.Empty);
		GUI.color = oldColor;
	}
	
	/// <summary>
	/// Toggle region at 1185,377, the middle of the right-hand column.
	/// </summary>
	public static void draw_tabGraphics_screenshake_area(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1f, float g = 1f, float b = 1f)
	{
		Color oldColor = GUI.color;
		GUI.color = new Color (r, g, b, alpha);
		GUI.Box(new Rect(tabGraphics_screenshake_area_x + offsetX, tabGraphics_screenshake_area_y + offsetY, tabGraphics_screenshake_area_width, tabGraphics_screenshake_area_height), string.Empty);
		GUI.color = oldColor;
	}
	
	/// <summary>
	/// Toggle region at 1185,267, one pixel below the tab's top edge at 266.
	/// </summary>
	public static void draw_tabGraphics_vsync_area(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1f, float g = 1f, float b = 1f)
	{
		Color oldColor = GUI.color;
		GUI.color = new Color (r, g, b, alpha);
		GUI.Box(new Rect(tabGraphics_vsync_area_x + offsetX, tabGraphics_vsync_area_y + offsetY, tabGraphics_vsync_area_width, tabGraphics_vsync_area_height), string.Empty);
		GUI.color = oldColor;
	}
	
	/// <summary>
	/// Draws the apply-resolution button at 584,528 using the WatchOutro2 image.
	/// </summary>
	public static void draw_tabGraphics_buttonApplyResolution(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1f, float g = 1f, float b = 1f)
	{
		Color oldColor = GUI.color;
		GUI.color = new Color (r, g, b, alpha);
		GUI.DrawTexture(new Rect(tabGraphics_buttonApplyResolution_x + offsetX, tabGraphics_buttonApplyResolution_y + offsetY, tabGraphics_buttonApplyResolution_width, tabGraphics_buttonApplyResolution_height), tabGraphics_buttonApplyResolution);
		GUI.color = oldColor;
	}
	
	/// <summary>
	/// Clickable over 584 to 868 across and 528 to 669 down, which covers part of the resolution
	/// row (502 to 608) and the brightness slider (636 to 722).
	/// </summary>
	public static bool button_tabGraphics_buttonApplyResolution(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1f, float g = 1f, float b = 1f)
	{
		int id = GUIUtility.GetControlID (FocusType.Passive);
		EventType eventType = Event.current.GetTypeForControl (id);
		bool pressedButton = false;
		
		if (eventType == EventType.Repaint)
		{
			draw_tabGraphics_buttonApplyResolution(offsetX, offsetY, alpha, r, g, b);
		}
		else if (eventType == EventType.MouseDown)
		{
			Rect buttonApplyResolution = tabGraphics_buttonApplyResolution_rect;
			buttonApplyResolution.x += offsetX;
			buttonApplyResolution.y += offsetY;
			if (Event.current.button == 0 && buttonApplyResolution.Contains (GameCursor.position))
			{
				pressedButton = true;
				GUI.changed = true;
				Event.current.Use ();
			}
		}
		return pressedButton;
	}
	
	/// <summary>
	/// Resolution row at 244,502, drawn after the apply button in draw_tabGraphics, so it paints
	/// over the button's upper part between y 528 and 608.
	/// </summary>
	public static void draw_tabGraphics_resolution(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1f, float g = 1f, float b = 1f)
	{
		Color oldColor = GUI.color;
		GUI.color = new Color (r, g, b, alpha);
		GUI.DrawTexture(new Rect(tabGraphics_resolution_x + offsetX, tabGraphics_resolution_y + offsetY, tabGraphics_resolution_width, tabGraphics_resolution_height), tabGraphics_resolution);
		GUI.color = oldColor;
	}
	
	/// <summary>
	/// Quality-level row at 244,384, 118 pixels above the resolution row.
	/// </summary>
	public static void draw_tabGraphics_qualityLevel(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1f, float g = 1f, float b = 1f)
	{
		Color oldColor = GUI.color;
		GUI.color = new Color (r, g, b, alpha);
		GUI.DrawTexture(new Rect(tabGraphics_qualityLevel_x + offsetX, tabGraphics_qualityLevel_y + offsetY, tabGraphics_qualityLevel_width, tabGraphics_qualityLevel_height), tabGraphics_qualityLevel);
		GUI.color = oldColor;
	}
	
	/// <summary>
	/// Display-mode row at 244,266, the top graphics row.
	/// </summary>
	public static void draw_tabGraphics_displayMode(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1f, float g = 1f, float b = 1f)
	{
		Color oldColor = GUI.color;
		GUI.color = new Color (r, g, b, alpha);
		GUI.DrawTexture(new Rect(tabGraphics_displayMode_x + offsetX, tabGraphics_displayMode_y + offsetY, tabGraphics_displayMode_width, tabGraphics_displayMode_height), tabGraphics_displayMode);
		GUI.color = oldColor;
	}
	
	/// <summary>
	/// Draws the keyboard tab's buttons, their label boxes and the column headers in this order.
	/// The right block is drawn from the bottom row up, so each upper button paints over the top 30
	/// pixels of the one below it; for example Fire12 (568 to 709) covers Fire22's strip from 679
	/// to 709.
	/// </summary>
	public static void draw_tabKeyboard(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1f, float g = 1f, float b = 1f)
	{
		draw_tabKeyboard_buttonFire22(offsetX, offsetY, alpha, r, g, b);
		draw_tabKeyboard_buttonFire12(offsetX, offsetY, alpha, r, g, b);
		draw_tabKeyboard_buttonHand2(offsetX, offsetY, alpha, r, g, b);
		draw_tabKeyboard_buttonScores2(offsetX, offsetY, alpha, r, g, b);
		draw_tabKeyboard_buttonRestart2(offsetX, offsetY, alpha, r, g, b);
		draw_tabKeyboard_buttonFire2(offsetX, offsetY, alpha, r, g, b);
		draw_tabKeyboard_fire2_area(offsetX, offsetY, alpha, r, g, b);
		draw_tabKeyboard_buttonFire1(offsetX, offsetY, alpha, r, g, b);
		draw_tabKeyboard_fire1_area(offsetX, offsetY, alpha, r, g, b);
		draw_tabKeyboard_buttonHand(offsetX, offsetY, alpha, r, g, b);
		draw_tabKeyboard_hand_area(offsetX, offsetY, alpha, r, g, b);
		draw_tabKeyboard_buttonScores(offsetX, offsetY, alpha, r, g, b);
		draw_tabKeyboard_scores_area(offsetX, offsetY, alpha, r, g, b);
		draw_tabKeyboard_buttonRestart(offsetX, offsetY, alpha, r, g, b);
		draw_tabKeyboard_restart_area(offsetX, offsetY, alpha, r, g, b);
		draw_tabKeyboard_secondaryKeyLabel2_area(offsetX, offsetY, alpha, r, g, b);
		draw_tabKeyboard_primaryKeyLabel2_area(offsetX, offsetY, alpha, r, g, b);
		draw_tabKeyboard_buttonJump2(offsetX, offsetY, alpha, r, g, b);
		draw_tabKeyboard_buttonMoveRight2(offsetX, offsetY, alpha, r, g, b);
		draw_tabKeyboard_buttonMoveLeft2(offsetX, offsetY, alpha, r, g, b);
		draw_tabKeyboard_buttonMoveBack2(offsetX, offsetY, alpha, r, g, b);
		draw_tabKeyboard_buttonMoveForward2(offsetX, offsetY, alpha, r, g, b);
		draw_tabKeyboard_buttonJump(offsetX, offsetY, alpha, r, g, b);
		draw_tabKeyboard_jump_area(offsetX, offsetY, alpha, r, g, b);
		draw_tabKeyboard_buttonMoveRight(offsetX, offsetY, alpha, r, g, b);
		draw_tabKeyboard_moveRight_area(offsetX, offsetY, alpha, r, g, b);
		draw_tabKeyboard_buttonMoveLeft(offsetX, offsetY, alpha, r, g, b);
		draw_tabKeyboard_moveLeft_area(offsetX, offsetY, alpha, r, g, b);
		draw_tabKeyboard_buttonMoveBack(offsetX, offsetY, alpha, r, g, b);
		draw_tabKeyboard_moveBack_area(offsetX, offsetY, alpha, r, g, b);
		draw_tabKeyboard_buttonMoveForward(offsetX, offsetY, alpha, r, g, b);
		draw_tabKeyboard_moveForward_area(offsetX, offsetY, alpha, r, g, b);
		draw_tabKeyboard_secondaryKeyLabel_area(offsetX, offsetY, alpha, r, g, b);
		draw_tabKeyboard_primaryKeyLabel_area(offsetX, offsetY, alpha, r, g, b);
	}
	
	/// <summary>
	/// One clickable area for the whole keyboard tab (193 to 1700 across, 235 to 820 down); it does
	/// not report which of the buttons inside was hit.
	/// </summary>
	public static bool button_tabKeyboard(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1f, float g = 1f, float b = 1f)
	{
		int id = GUIUtility.GetControlID (FocusType.Passive);
		EventType eventType = Event.current.GetTypeForControl (id);
		bool pressedButton = false;
		
		if (eventType == EventType.Repaint)
		{
			draw_tabKeyboard(offsetX, offsetY, alpha, r, g, b);
		}
		else if (eventType == EventType.MouseDown)
		{
			Rect tabKeyboard = tabKeyboard_rect;
			tabKeyboard.x += offsetX;
			tabKeyboard.y += offsetY;
			if (Event.current.button == 0 && tabKeyboard.Contains (GameCursor.position))
			{
				pressedButton = true;
				GUI.changed = true;
				Event.current.Use ();
			}
		}
		return pressedButton;
	}
	
	/// <summary>
	/// Bottom button of the x 1416 column, 679 to 820 down.
	/// </summary>
	public static void draw_tabKeyboard_buttonFire22(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1f, float g = 1f, float b = 1f)
	{
		Color oldColor = GUI.color;
		GUI.color = new Color (r, g, b, alpha);
		GUI.DrawTexture(new Rect(tabKeyboard_buttonFire22_x + offsetX, tabKeyboard_buttonFire22_y + offsetY, tabKeyboard_buttonFire22_width, tabKeyboard_buttonFire22_height), tabKeyboard_buttonFire22);
		GUI.color = oldColor;
	}
	
	/// <summary>
	/// Left click over 1416 to 1700 across and 679 to 820 down; the strip from 679 to 709 is shared
	/// with Fire12, so call order in the caller decides which reports the click.
	/// </summary>
	public static bool button_tabKeyboard_buttonFire22(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1f, float g = 1f, float b = 1f)
	{
		int id = GUIUtility.GetControlID (FocusType.Passive);
		EventType eventType = Event.current.GetTypeForControl (id);
		bool pressedButton = false;
		
		if (eventType == EventType.Repaint)
		{
			draw_tabKeyboard_buttonFire22(offsetX, offsetY, alpha, r, g, b);
		}
		else if (eventType == EventType.MouseDown)
		{
			Rect buttonFire22 = tabKeyboard_buttonFire22_rect;
			buttonFire22.x += offsetX;
			buttonFire22.y += offsetY;
			if (Event.current.button == 0 && buttonFire22.Contains (GameCursor.position))
			{
				pressedButton = true;
				GUI.changed = true;
				Event.current.Use ();
			}
		}
		return pressedButton;
	}
	
	/// <summary>
	/// Second-to-bottom button of the x 1416 column, 568 to 709 down.
	/// </summary>
	public static void draw_tabKeyboard_buttonFire12(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1f, float g = 1f, float b = 1f)
	{
		Color oldColor = GUI.color;
		GUI.color = new Color (r, g, b, alpha);
		GUI.DrawTexture(new Rect(tabKeyboard_buttonFire12_x + offsetX, tabKeyboard_buttonFire12_y + offsetY, tabKeyboard_buttonFire12_width, tabKeyboard_buttonFire12_height), tabKeyboard_buttonFire12);
		GUI.color = oldColor;
	}
	
	/// <summary>
	/// Shares the strip 568 to 598 with Hand2 above and 679 to 709 with Fire22 below.
	/// </summary>
	public static bool button_tabKeyboard_buttonFire12(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1f, float g = 1f, float b = 1f)
	{
		int id = GUIUtility.GetControlID (FocusType.Passive);
		EventType eventType = Event.current.GetTypeForControl (id);
		bool pressedButton = false;
		
		if (eventType == EventType.Repaint)
		{
			draw_tabKeyboard_buttonFire12(offsetX, offsetY, alpha, r, g, b);
		}
		else if (eventType == EventType.MouseDown)
		{
			Rect buttonFire12 = tabKeyboard_buttonFire12_rect;
			buttonFire12.x += offsetX;
			buttonFire12.y += offsetY;
			if (Event.current.button == 0 && buttonFire12.Contains (GameCursor.position))
			{
				pressedButton = true;
				GUI.changed = true;
				Event.current.Use ();
			}
		}
		return pressedButton;
	}
	
	/// <summary>
	/// Middle button of the x 1416 column, 457 to 598 down.
	/// </summary>
	public static void draw_tabKeyboard_buttonHand2(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1f, float g = 1f, float b = 1f)
	{
		Color oldColor = GUI.color;
		GUI.color = new Color (r, g, b, alpha);
		GUI.DrawTexture(new Rect(tabKeyboard_buttonHand2_x + offsetX, tabKeyboard_buttonHand2_y + offsetY, tabKeyboard_buttonHand2_width, tabKeyboard_buttonHand2_height), tabKeyboard_buttonHand2);
		GUI.color = oldColor;
	}
	
	/// <summary>
	/// Left click over 457 to 598 down at x 1416; overlaps Scores2 (to 487) and Fire12 (from 568).
	/// </summary>
	public static bool button_tabKeyboard_buttonHand2(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1f, float g = 1f, float b = 1f)
	{
		int id = GUIUtility.GetControlID (FocusType.Passive);
		EventType eventType = Event.current.GetTypeForControl (id);
		bool pressedButton = false;
		
		if (eventType == EventType.Repaint)
		{
			draw_tabKeyboard_buttonHand2(offsetX, offsetY, alpha, r, g, b);
		}
		else if (eventType == EventType.MouseDown)
		{
			Rect buttonHand2 = tabKeyboard_buttonHand2_rect;
			buttonHand2.x += offsetX;
			buttonHand2.y += offsetY;
			if (Event.current.button == 0 && buttonHand2.Contains (GameCursor.position))
			{
				pressedButton = true;
				GUI.changed = true;
				Event.current.Use ();
			}
		}
		return pressedButton;
	}
	
	/// <summary>
	/// Second button of the x 1416 column, 346 to 487 down.
	/// </summary>
	public static void draw_tabKeyboard_buttonScores2(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1f, float g = 1f, float b = 1f)
	{
		Color oldColor = GUI.color;
		GUI.color = new Color (r, g, b, alpha);
		GUI.DrawTexture(new Rect(tabKeyboard_buttonScores2_x + offsetX, tabKeyboard_buttonScores2_y + offsetY, tabKeyboard_buttonScores2_width, tabKeyboard_buttonScores2_height), tabKeyboard_buttonScores2);
		GUI.color = oldColor;
	}
	
	/// <summary>
	/// Left click over 346 to 487 down at x 1416; overlaps Restart2 above by 30 pixels.
	/// </summary>
	public static bool button_tabKeyboard_buttonScores2(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1f, float g = 1f, float b = 1f)
	{
		int id = GUIUtility.GetControlID (FocusType.Passive);
		EventType eventType = Event.current.GetTypeForControl (id);
		bool pressedButton = false;
		
		if (eventType == EventType.Repaint)
		{
			draw_tabKeyboard_buttonScores2(offsetX, offsetY, alpha, r, g, b);
		}
		else if (eventType == EventType.MouseDown)
		{
			Rect buttonScores2 = tabKeyboard_buttonScores2_rect;
			buttonScores2.x += offsetX;
			buttonScores2.y += offsetY;
			if (Event.current.button == 0 && buttonScores2.Contains (GameCursor.position))
			{
				pressedButton = true;
				GUI.changed = true;
				Event.current.Use ();
			}
		}
		return pressedButton;
	}
	
	/// <summary>
	/// Top button of the x 1416 column at y 235; drawn from the WatchOutro2 image, unlike the
	/// Fire22-image buttons below it.
	/// </summary>
	public static void draw_tabKeyboard_buttonRestart2(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1f, float g = 1f, float b = 1f)
	{
		Color oldColor = GUI.color;
		GUI.color = new Color (r, g, b, alpha);
		GUI.DrawTexture(new Rect(tabKeyboard_buttonRestart2_x + offsetX, tabKeyboard_buttonRestart2_y + offsetY, tabKeyboard_buttonRestart2_width, tabKeyboard_buttonRestart2_height), tabKeyboard_buttonRestart2);
		GUI.color = oldColor;
	}
	
	/// <summary>
	/// Left click over 235 to 376 down at x 1416; the label box secondaryKeyLabel2 at y 243 lies
	/// inside this area but has no button_ method of its own.
	/// </summary>
	public static bool button_tabKeyboard_buttonRestart2(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1f, float g = 1f, float b = 1f)
	{
		int id = GUIUtility.GetControlID (FocusType.Passive);
		EventType eventType = Event.current.GetTypeForControl (id);
		bool pressedButton = false;
		
		if (eventType == EventType.Repaint)
		{
			draw_tabKeyboard_buttonRestart2(offsetX, offsetY, alpha, r, g, b);
		}
		else if (eventType == EventType.MouseDown)
		{
			Rect buttonRestart2 = tabKeyboard_buttonRestart2_rect;
			buttonRestart2.x += offsetX;
			buttonRestart2.y += offsetY;
			if (Event.current.button == 0 && buttonRestart2.Contains (GameCursor.position))
			{
				pressedButton = true;
				GUI.changed = true;
				Event.current.Use ();
			}
		}
		return pressedButton;
	}
	
	/// <summary>
	/// Bottom button of the x 1125 column, level with Fire22.
	/// </summary>
	public static void draw_tabKeyboard_buttonFire2(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1f, float g = 1f, float b = 1f)
	{
		Color oldColor = GUI.color;
		GUI.color = new Color (r, g, b, alpha);
		GUI.DrawTexture(new Rect(tabKeyboard_buttonFire2_x + offsetX, tabKeyboard_buttonFire2_y + offsetY, tabKeyboard_buttonFire2_width, tabKeyboard_buttonFire2_height), tabKeyboard_buttonFire2);
		GUI.color = oldColor;
	}
	
	/// <summary>
	/// Left click over 1125 to 1409 across and 679 to 820 down.
	/// </summary>
	public static bool button_tabKeyboard_buttonFire2(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1f, float g = 1f, float b = 1f)
	{
		int id = GUIUtility.GetControlID (FocusType.Passive);
		EventType eventType = Event.current.GetTypeForControl (id);
		bool pressedButton = false;
		
		if (eventType == EventType.Repaint)
		{
			draw_tabKeyboard_buttonFire2(offsetX, offsetY, alpha, r, g, b);
		}
		else if (eventType == EventType.MouseDown)
		{
			Rect buttonFire2 = tabKeyboard_buttonFire2_rect;
			buttonFire2.x += offsetX;
			buttonFire2.y += offsetY;
			if (Event.current.button == 0 && buttonFire2.Contains (GameCursor.position))
			{
				pressedButton = true;
				GUI.changed = true;
				Event.current.Use ();
			}
		}
		return pressedButton;
	}
	
	/// <summary>
	/// Label box at 951,747 to the left of the Fire2 row; 951 + 164 = 1115 ends 10 pixels before
	/// the button column at 1125.
	/// </summary>
	public static void draw_tabKeyboard_fire2_area(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1f, float g = 1f, float b = 1f)
	{
		Color oldColor = GUI.color;
		GUI.color = new Color (r, g, b, alpha);
		GUI.Box(new Rect(tabKeyboard_fire2_area_x + offsetX, tabKeyboard_fire2_area_y + offsetY, tabKeyboard_fire2_area_width, tabKeyboard_fire2_area_height), string.Empty);
		GUI.color = oldColor;
	}
	
	/// <summary>
	/// Fourth button of the x 1125 column, 568 to 709 down.
	/// </summary>
	public static void draw_tabKeyboard_buttonFire1(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1f, float g = 1f, float b = 1f)
	{
		Color oldColor = GUI.color;
		GUI.color = new Color (r, g, b, alpha);
		GUI.DrawTexture(new Rect(tabKeyboard_buttonFire1_x + offsetX, tabKeyboard_buttonFire1_y + offsetY, tabKeyboard_buttonFire1_width, tabKeyboard_buttonFire1_height), tabKeyboard_buttonFire1);
		GUI.color = oldColor;
	}
	
	/// <summary>
	/// Left click over 568 to 709 down at x 1125; overlaps Fire2 below by 30 pixels.
	/// </summary>
	public static bool button_tabKeyboard_buttonFire1(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1f, float g = 1f, float b = 1f)
	{
		int id = GUIUtility.GetControlID (FocusType.Passive);
		EventType eventType = Event.current.GetTypeForControl (id);
		bool pressedButton = false;
		
		if (eventType == EventType.Repaint)
		{
			draw_tabKeyboard_buttonFire1(offsetX, offsetY, alpha, r, g, b);
		}
		else if (eventType == EventType.MouseDown)
		{
			Rect buttonFire1 = tabKeyboard_buttonFire1_rect;
			buttonFire1.x += offsetX;
			buttonFire1.y += offsetY;
			if (Event.current.button == 0 && buttonFire1.Contains (GameCursor.position))
			{
				pressedButton = true;
				GUI.changed = true;
				Event.current.Use ();
			}
		}
		return pressedButton;
	}
	
	/// <summary>
	/// Label box at 951,637 beside the Fire1 row.
	/// </summary>
	public static void draw_tabKeyboard_fire1_area(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1f, float g = 1f, float b = 1f)
	{
		Color oldColor = GUI.color;
		GUI.color = new Color (r, g, b, alpha);
		GUI.Box(new Rect(tabKeyboard_fire1_area_x + offsetX, tabKeyboard_fire1_area_y + offsetY, tabKeyboard_fire1_area_width, tabKeyboard_fire1_area_height), string.Empty);
		GUI.color = oldColor;
	}
	
	/// <summary>
	/// Middle button of the x 1125 column, 457 to 598 down.
	/// </summary>
	public static void draw_tabKeyboard_buttonHand(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1f, float g = 1f, float b = 1f)
	{
		Color oldColor = GUI.color;
		GUI.color = new Color (r, g, b, alpha);
		GUI.DrawTexture(new Rect(tabKeyboard_buttonHand_x + offsetX, tabKeyboard_buttonHand_y + offsetY, tabKeyboard_buttonHand_width, tabKeyboard_buttonHand_height), tabKeyboard_buttonHand);
		GUI.color = oldColor;
	}
	
	/// <summary>
	/// Left click over 457 to 598 down at x 1125.
	/// </summary>
	public static bool button_tabKeyboard_buttonHand(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1f, float g = 1f, float b = 1f)
	{
		int id = GUIUtility.GetControlID (FocusType.Passive);
		EventType eventType = Event.current.GetTypeForControl (id);
		bool pressedButton = false;
		
		if (eventType == EventType.Repaint)
		{
			draw_tabKeyboard_buttonHand(offsetX, offsetY, alpha, r, g, b);
		}
		else if (eventType == EventType.MouseDown)
		{
			Rect buttonHand = tabKeyboard_buttonHand_rect;
			buttonHand.x += offsetX;
			buttonHand.y += offsetY;
			if (Event.current.button == 0 && buttonHand.Contains (GameCursor.position))
			{
				pressedButton = true;
				GUI.changed = true;
				Event.current.Use ();
			}
		}
		return pressedButton;
	}
	
	/// <summary>
	/// Label box at 951,525 beside the Hand row.
	/// </summary>
	public static void draw_tabKeyboard_hand_area(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1f, float g = 1f, float b = 1f)
	{
		Color oldColor = GUI.color;
		GUI.color = new Color (r, g, b, alpha);
		GUI.Box(new Rect(tabKeyboard_hand_area_x + offsetX, tabKeyboard_hand_area_y + offsetY, tabKeyboard_hand_area_width, tabKeyboard_hand_area_height), string.Empty);
		GUI.color = oldColor;
	}
	
	/// <summary>
	/// Second button of the x 1125 column, 346 to 487 down.
	/// </summary>
	public static void draw_tabKeyboard_buttonScores(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1f, float g = 1f, float b = 1f)
	{
		Color oldColor = GUI.color;
		GUI.color = new Color (r, g, b, alpha);
		GUI.DrawTexture(new Rect(tabKeyboard_buttonScores_x + offsetX, tabKeyboard_buttonScores_y + offsetY, tabKeyboard_buttonScores_width, tabKeyboard_buttonScores_height), tabKeyboard_buttonScores);
		GUI.color = oldColor;
	}
	
	/// <summary>
	/// Left click over 346 to 487 down at x 1125.
	/// </summary>
	public static bool button_tabKeyboard_buttonScores(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1f, float g = 1f, float b = 1f)
	{
		int id = GUIUtility.GetControlID (FocusType.Passive);
		EventType eventType = Event.current.GetTypeForControl (id);
		bool pressedButton = false;
		
		if (eventType == EventType.Repaint)
		{
			draw_tabKeyboard_buttonScores(offsetX, offsetY, alpha, r, g, b);
		}
		else if (eventType == EventType.MouseDown)
		{
			Rect buttonScores = tabKeyboard_buttonScores_rect;
			buttonScores.x += offsetX;
			buttonScores.y += offsetY;
			if (Event.current.button == 0 && buttonScores.Contains (GameCursor.position))
			{
				pressedButton = true;
				GUI.changed = true;
				Event.current.Use ();
			}
		}
		return pressedButton;
	}
	
	/// <summary>
	/// Label box at 951,414 beside the Scores row.
	/// </summary>
	public static void draw_tabKeyboard_scores_area(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1f, float g = 1f, float b = 1f)
	{
		Color oldColor = GUI.color;
		GUI.color = new Color (r, g, b, alpha);
		GUI.Box(new Rect(tabKeyboard_scores_area_x + offsetX, tabKeyboard_scores_area_y + offsetY, tabKeyboard_scores_area_width, tabKeyboard_scores_area_height), string.Empty);
		GUI.color = oldColor;
	}
	
	/// <summary>
	/// Top button of the x 1125 column, drawn from the WatchOutro2 image.
	/// </summary>
	public static void draw_tabKeyboard_buttonRestart(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1f, float g = 1f, float b = 1f)
	{
		Color oldColor = GUI.color;
		GUI.color = new Color (r, g, b, alpha);
		GUI.DrawTexture(new Rect(tabKeyboard_buttonRestart_x + offsetX, tabKeyboard_buttonRestart_y + offsetY, tabKeyboard_buttonRestart_width, tabKeyboard_buttonRestart_height), tabKeyboard_buttonRestart);
		GUI.color = oldColor;
	}
	
	/// <summary>
	/// Left click over 235 to 376 down at x 1125; primaryKeyLabel2 at y 243 lies inside this area.
	/// </summary>
	public static bool button_tabKeyboard_buttonRestart(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1f, float g = 1f, float b = 1f)
	{
		int id = GUIUtility.GetControlID (FocusType.Passive);
		EventType eventType = Event.current.GetTypeForControl (id);
		bool pressedButton = false;
		
		if (eventType == EventType.Repaint)
		{
			draw_tabKeyboard_buttonRestart(offsetX, offsetY, alpha, r, g, b);
		}
		else if (eventType == EventType.MouseDown)
		{
			Rect buttonRestart = tabKeyboard_buttonRestart_rect;
			buttonRestart.x += offsetX;
			buttonRestart.y += offsetY;
			if (Event.current.button == 0 && buttonRestart.Contains (GameCursor.position))
			{
				pressedButton = true;
				GUI.changed = true;
				Event.current.Use ();
			}
		}
		return pressedButton;
	}
	
	/// <summary>
	/// Label box at 951,303 beside the Restart row, 68 pixels below that row's top edge.
	/// </summary>
	public static void draw_tabKeyboard_restart_area(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1f, float g = 1f, float b = 1f)
	{
		Color oldColor = GUI.color;
		GUI.color = new Color (r, g, b, alpha);
		GUI.Box(new Rect(tabKeyboard_restart_area_x + offsetX, tabKeyboard_restart_area_y + offsetY, tabKeyboard_restart_area_width, tabKeyboard_restart_area_height), string.Empty);
		GUI.color = oldColor;
	}
	
	/// <summary>
	/// Header box over the x 1416 column; drawn before the buttons of the left block but after the
	/// right-block buttons, so it paints over the top of Restart2.
	/// </summary>
	public static void draw_tabKeyboard_secondaryKeyLabel2_area(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1f, float g = 1f, float b = 1f)
	{
		Color oldColor = GUI.color;
		GUI.color = new Color (r, g, b, alpha);
		GUI.Box(new Rect(tabKeyboard_secondaryKeyLabel2_area_x + offsetX, tabKeyboard_secondaryKeyLabel2_area_y + offsetY, tabKeyboard_secondaryKeyLabel2_area_width, tabKeyboard_secondaryKeyLabel2_area_height), string.Empty);
		GUI.color = oldColor;
	}
	
	/// <summary>
	/// Header box over the x 1125 column, painted over the top of Restart.
	/// </summary>
	public static void draw_tabKeyboard_primaryKeyLabel2_area(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1f, float g = 1f, float b = 1f)
	{
		Color oldColor = GUI.color;
		GUI.color = new Color (r, g, b, alpha);
		GUI.Box(new Rect(tabKeyboard_primaryKeyLabel2_area_x + offsetX, tabKeyboard_primaryKeyLabel2_area_y + offsetY, tabKeyboard_primaryKeyLabel2_area_width, tabKeyboard_primaryKeyLabel2_area_height), string.Empty);
		GUI.color = oldColor;
	}
	
	/// <summary>
	/// Bottom button of the x 658 column, 679 to 820 down.
	/// </summary>
	public static void draw_tabKeyboard_buttonJump2(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1f, float g = 1f, float b = 1f)
	{
		Color oldColor = GUI.color;
		GUI.color = new Color (r, g, b, alpha);
		GUI.DrawTexture(new Rect(tabKeyboard_buttonJump2_x + offsetX, tabKeyboard_buttonJump2_y + offsetY, tabKeyboard_buttonJump2_width, tabKeyboard_buttonJump2_height), tabKeyboard_buttonJump2);
		GUI.color = oldColor;
	}
	
	/// <summary>
	/// Left click over 658 to 942 across and 679 to 820 down.
	/// </summary>
	public static bool button_tabKeyboard_buttonJump2(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1f, float g = 1f, float b = 1f)
	{
		int id = GUIUtility.GetControlID (FocusType.Passive);
		EventType eventType = Event.current.GetTypeForControl (id);
		bool pressedButton = false;
		
		if (eventType == EventType.Repaint)
		{
			draw_tabKeyboard_buttonJump2(offsetX, offsetY, alpha, r, g, b);
		}
		else if (eventType == EventType.MouseDown)
		{
			Rect buttonJump2 = tabKeyboard_buttonJump2_rect;
			buttonJump2.x += offsetX;
			buttonJump2.y += offsetY;
			if (Event.current.button == 0 && buttonJump2.Contains (GameCursor.position))
			{
				pressedButton = true;
				GUI.changed = true;
				Event.current.Use ();
			}
		}
		return pressedButton;
	}
	
	/// <summary>
	/// Fourth button of the x 658 column, 568 to 709 down.
	/// </summary>
	public static void draw_tabKeyboard_buttonMoveRight2(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1f, float g = 1f, float b = 1f)
	{
		Color oldColor = GUI.color;
		GUI.color = new Color (r, g, b, alpha);
		GUI.DrawTexture(new Rect(tabKeyboard_buttonMoveRight2_x + offsetX, tabKeyboard_buttonMoveRight2_y + offsetY, tabKeyboard_buttonMoveRight2_width, tabKeyboard_buttonMoveRight2_height), tabKeyboard_buttonMoveRight2);
		GUI.color = oldColor;
	}
	
	/// <summary>
	/// Left click over 568 to 709 down at x 658; overlaps Jump2 by 30 pixels.
	/// </summary>
	public static bool button_tabKeyboard_buttonMoveRight2(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1f, float g = 1f, float b = 1f)
	{
		int id = GUIUtility.GetControlID (FocusType.Passive);
		EventType eventType = Event.current.GetTypeForControl (id);
		bool pressedButton = false;
		
		if (eventType == EventType.Repaint)
		{
			draw_tabKeyboard_buttonMoveRight2(offsetX, offsetY, alpha, r, g, b);
		}
		else if (eventType == EventType.MouseDown)
		{
			Rect buttonMoveRight2 = tabKeyboard_buttonMoveRight2_rect;
			buttonMoveRight2.x += offsetX;
			buttonMoveRight2.y += offsetY;
			if (Event.current.button == 0 && buttonMoveRight2.Contains (GameCursor.position))
			{
				pressedButton = true;
				GUI.changed = true;
				Event.current.Use ();
			}
		}
		return pressedButton;
	}
	
	/// <summary>
	/// Middle button of the x 658 column, 457 to 598 down.
	/// </summary>
	public static void draw_tabKeyboard_buttonMoveLeft2(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1f, float g = 1f, float b = 1f)
	{
		Color oldColor = GUI.color;
		GUI.color = new Color (r, g, b, alpha);
		GUI.DrawTexture(new Rect(tabKeyboard_buttonMoveLeft2_x + offsetX, tabKeyboard_buttonMoveLeft2_y + offsetY, tabKeyboard_buttonMoveLeft2_width, tabKeyboard_buttonMoveLeft2_height), tabKeyboard_buttonMoveLeft2);
		GUI.color = oldColor;
	}
	
	/// <summary>
	/// Left click over 457 to 598 down at x 658.
	/// </summary>
	public static bool button_tabKeyboard_buttonMoveLeft2(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1f, float g = 1f, float b = 1f)
	{
		int id = GUIUtility.GetControlID (FocusType.Passive);
		EventType eventType = Event.current.GetTypeForControl (id);
		bool pressedButton = false;
		
		if (eventType == EventType.Repaint)
		{
			draw_tabKeyboard_buttonMoveLeft2(offsetX, offsetY, alpha, r, g, b);
		}
		else if (eventType == EventType.MouseDown)
		{
			Rect buttonMoveLeft2 = tabKeyboard_buttonMoveLeft2_rect;
			buttonMoveLeft2.x += offsetX;
			buttonMoveLeft2.y += offsetY;
			if (Event.current.button == 0 && buttonMoveLeft2.Contains (GameCursor.position))
			{
				pressedButton = true;
				GUI.changed = true;
				Event.current.Use ();
			}
		}
		return pressedButton;
	}
	
	/// <summary>
	/// Second button of the x 658 column, 346 to 487 down.
	/// </summary>
	public static void draw_tabKeyboard_buttonMoveBack2(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1f, float g = 1f, float b = 1f)
	{
		Color oldColor = GUI.color;
		GUI.color = new Color (r, g, b, alpha);
		GUI.DrawTexture(new Rect(tabKeyboard_buttonMoveBack2_x + offsetX, tabKeyboard_buttonMoveBack2_y + offsetY, tabKeyboard_buttonMoveBack2_width, tabKeyboard_buttonMoveBack2_height), tabKeyboard_buttonMoveBack2);
		GUI.color = oldColor;
	}
	
	/// <summary>
	/// Left click over 346 to 487 down at x 658.
	/// </summary>
	public static bool button_tabKeyboard_buttonMoveBack2(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1f, float g = 1f, float b = 1f)
	{
		int id = GUIUtility.GetControlID (FocusType.Passive);
		EventType eventType = Event.current.GetTypeForControl (id);
		bool pressedButton = false;
		
		if (eventType == EventType.Repaint)
		{
			draw_tabKeyboard_buttonMoveBack2(offsetX, offsetY, alpha, r, g, b);
		}
		else if (eventType == EventType.MouseDown)
		{
			Rect buttonMoveBack2 = tabKeyboard_buttonMoveBack2_rect;
			buttonMoveBack2.x += offsetX;
			buttonMoveBack2.y += offsetY;
			if (Event.current.button == 0 && buttonMoveBack2.Contains (GameCursor.position))
			{
				pressedButton = true;
				GUI.changed = true;
				Event.current.Use ();
			}
		}
		return pressedButton;
	}
	
	/// <summary>
	/// Top button of the x 658 column, drawn from the WatchOutro2 image.
	/// </summary>
	public static void draw_tabKeyboard_buttonMoveForward2(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1f, float g = 1f, float b = 1f)
	{
		Color oldColor = GUI.color;
		GUI.color = new Color (r, g, b, alpha);
		GUI.DrawTexture(new Rect(tabKeyboard_buttonMoveForward2_x + offsetX, tabKeyboard_buttonMoveForward2_y + offsetY, tabKeyboard_buttonMoveForward2_width, tabKeyboard_buttonMoveForward2_height), tabKeyboard_buttonMoveForward2);
		GUI.color = oldColor;
	}
	
	/// <summary>
	/// Left click over 235 to 376 down at x 658; secondaryKeyLabel at y 243 lies inside it.
	/// </summary>
	public static bool button_tabKeyboard_buttonMoveForward2(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1f, float g = 1f, float b = 1f)
	{
		int id = GUIUtility.GetControlID (FocusType.Passive);
		EventType eventType = Event.current.GetTypeForControl (id);
		bool pressedButton = false;
		
		if (eventType == EventType.Repaint)
		{
			draw_tabKeyboard_buttonMoveForward2(offsetX, offsetY, alpha, r, g, b);
		}
		else if (eventType == EventType.MouseDown)
		{
			Rect buttonMoveForward2 = tabKeyboard_buttonMoveForward2_rect;
			buttonMoveForward2.x += offsetX;
			buttonMoveForward2.y += offsetY;
			if (Event.current.button == 0 && buttonMoveForward2.Contains (GameCursor.position))
			{
				pressedButton = true;
				GUI.changed = true;
				Event.current.Use ();
			}
		}
		return pressedButton;
	}
	
	/// <summary>
	/// Bottom button of the x 367 column, 679 to 820 down.
	/// </summary>
	public static void draw_tabKeyboard_buttonJump(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1f, float g = 1f, float b = 1f)
	{
		Color oldColor = GUI.color;
		GUI.color = new Color (r, g, b, alpha);
		GUI.DrawTexture(new Rect(tabKeyboard_buttonJump_x + offsetX, tabKeyboard_buttonJump_y + offsetY, tabKeyboard_buttonJump_width, tabKeyboard_buttonJump_height), tabKeyboard_buttonJump);
		GUI.color = oldColor;
	}
	
	/// <summary>
	/// Left click over 367 to 651 across and 679 to 820 down; the gap to the x 658 column is 7
	/// pixels.
	/// </summary>
	public static bool button_tabKeyboard_buttonJump(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1f, float g = 1f, float b = 1f)
	{
		int id = GUIUtility.GetControlID (FocusType.Passive);
		EventType eventType = Event.current.GetTypeForControl (id);
		bool pressedButton = false;
		
		if (eventType == EventType.Repaint)
		{
			draw_tabKeyboard_buttonJump(offsetX, offsetY, alpha, r, g, b);
		}
		else if (eventType == EventType.MouseDown)
		{
			Rect buttonJump = tabKeyboard_buttonJump_rect;
			buttonJump.x += offsetX;
			buttonJump.y += offsetY;
			if (Event.current.button == 0 && buttonJump.Contains (GameCursor.position))
			{
				pressedButton = true;
				GUI.changed = true;
				Event.current.Use ();
			}
		}
		return pressedButton;
	}
	
	/// <summary>
	/// Label box at 193,747 beside the Jump row; 193 + 164 = 357 ends 10 pixels before the button
	/// column.
	/// </summary>
	public static void draw_tabKeyboard_jump_area(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1f, float g = 1f, float b = 1f)
	{
		Color oldColor = GUI.color;
		GUI.color = new Color (r, g, b, alpha);
		GUI.Box(new Rect(tabKeyboard_jump_area_x + offsetX, tabKeyboard_jump_area_y + offsetY, tabKeyboard_jump_area_width, tabKeyboard_jump_area_height), string.Empty);
		GUI.color = oldColor;
	}
	
	/// <summary>
	/// Fourth button of the x 367 column, 568 to 709 down.
	/// </summary>
	public static void draw_tabKeyboard_buttonMoveRight(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1f, float g = 1f, float b = 1f)
	{
		Color oldColor = GUI.color;
		GUI.color = new Color (r, g, b, alpha);
		GUI.DrawTexture(new Rect(tabKeyboard_buttonMoveRight_x + offsetX, tabKeyboard_buttonMoveRight_y + offsetY, tabKeyboard_buttonMoveRight_width, tabKeyboard_buttonMoveRight_height), tabKeyboard_buttonMoveRight);
		GUI.color = oldColor;
	}
	
	/// <summary>
	/// Left click over 568 to 709 down at x 367.
	/// </summary>
	public static bool button_tabKeyboard_buttonMoveRight(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1f, float g = 1f, float b = 1f)
	{
		int id = GUIUtility.GetControlID (FocusType.Passive);
		EventType eventType = Event.current.GetTypeForControl (id);
		bool pressedButton = false;
		
		if (eventType == EventType.Repaint)
		{
			draw_tabKeyboard_buttonMoveRight(offsetX, offsetY, alpha, r, g, b);
		}
		else if (eventType == EventType.MouseDown)
		{
			Rect buttonMoveRight = tabKeyboard_buttonMoveRight_rect;
			buttonMoveRight.x += offsetX;
			buttonMoveRight.y += offsetY;
			if (Event.current.button == 0 && buttonMoveRight.Contains (GameCursor.position))
			{
				pressedButton = true;
				GUI.changed = true;
				Event.current.Use ();
			}
		}
		return pressedButton;
	}
	
	/// <summary>
	/// Label box at 193,637 beside the MoveRight row.
	/// </summary>
	public static void draw_tabKeyboard_moveRight_area(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1f, float g = 1f, float b = 1f)
	{
		Color oldColor = GUI.color;
		GUI.color = new Color (r, g, b, alpha);
		GUI.Box(new Rect(tabKeyboard_moveRight_area_x + offsetX, tabKeyboard_moveRight_area_y + offsetY, tabKeyboard_moveRight_area_width, tabKeyboard_moveRight_area_height), string.Empty);
		GUI.color = oldColor;
	}
	
	/// <summary>
	/// Middle button of the x 367 column, 457 to 598 down.
	/// </summary>
	public static void draw_tabKeyboard_buttonMoveLeft(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1f, float g = 1f, float b = 1f)
	{
		Color oldColor = GUI.color;
		GUI.color = new Color (r, g, b, alpha);
		GUI.DrawTexture(new Rect(tabKeyboard_buttonMoveLeft_x + offsetX, tabKeyboard_buttonMoveLeft_y + offsetY, tabKeyboard_buttonMoveLeft_width, tabKeyboard_buttonMoveLeft_height), tabKeyboard_buttonMoveLeft);
		GUI.color = oldColor;
	}
	
	/// <summary>
	/// Left click over 457 to 598 down at x 367.
	/// </summary>
	public static bool button_tabKeyboard_buttonMoveLeft(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1f, float g = 1f, float b = 1f)
	{
		int id = GUIUtility.GetControlID (FocusType.Passive);
		EventType eventType = Event.current.GetTypeForControl (id);
		bool pressedButton = false;
		
		if (eventType == EventType.Repaint)
		{
			draw_tabKeyboard_buttonMoveLeft(offsetX, offsetY, alpha, r, g, b);
		}
		else if (eventType == EventType.MouseDown)
		{
			Rect buttonMoveLeft = tabKeyboard_buttonMoveLeft_rect;
			buttonMoveLeft.x += offsetX;
			buttonMoveLeft.y += offsetY;
			if (Event.current.button == 0 && buttonMoveLeft.Contains (GameCursor.position))
			{
				pressedButton = true;
				GUI.changed = true;
				Event.current.Use ();
			}
		}
		return pressedButton;
	}
	
	/// <summary>
	/// Label box at 193,525 beside the MoveLeft row.
	/// </summary>
	public static void draw_tabKeyboard_moveLeft_area(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1f, float g = 1f, float b = 1f)
	{
		Color oldColor = GUI.color;
		GUI.color = new Color (r, g, b, alpha);
		GUI.Box(new Rect(tabKeyboard_moveLeft_area_x + offsetX, tabKeyboard_moveLeft_area_y + offsetY, tabKeyboard_moveLeft_area_width, tabKeyboard_moveLeft_area_height), string.Empty);
		GUI.color = oldColor;
	}
	
	/// <summary>
	/// Second button of the x 367 column, 346 to 487 down.
	/// </summary>
	public static void draw_tabKeyboard_buttonMoveBack(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1f, float g = 1f, float b = 1f)
	{
		Color oldColor = GUI.color;
		GUI.color = new Color (r, g, b, alpha);
		GUI.DrawTexture(new Rect(tabKeyboard_buttonMoveBack_x + offsetX, tabKeyboard_buttonMoveBack_y + offsetY, tabKeyboard_buttonMoveBack_width, tabKeyboard_buttonMoveBack_height), tabKeyboard_buttonMoveBack);
		GUI.color = oldColor;
	}
	
	/// <summary>
	/// Left click over 346 to 487 down at x 367.
	/// </summary>
	public static bool button_tabKeyboard_buttonMoveBack(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1f, float g = 1f, float b = 1f)
	{
		int id = GUIUtility.GetControlID (FocusType.Passive);
		EventType eventType = Event.current.GetTypeForControl (id);
		bool pressedButton = false;
		
		if (eventType == EventType.Repaint)
		{
			draw_tabKeyboard_buttonMoveBack(offsetX, offsetY, alpha, r, g, b);
		}
		else if (eventType == EventType.MouseDown)
		{
			Rect buttonMoveBack = tabKeyboard_buttonMoveBack_rect;
			buttonMoveBack.x += offsetX;
			buttonMoveBack.y += offsetY;
			if (Event.current.button == 0 && buttonMoveBack.Contains (GameCursor.position))
			{
				pressedButton = true;
				GUI.changed = true;
				Event.current.Use ();
			}
		}
		return pressedButton;
	}
	
	/// <summary>
	/// Label box at 193,414 beside the MoveBack row.
	/// </summary>
	public static void draw_tabKeyboard_moveBack_area(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1f, float g = 1f, float b = 1f)
	{
		Color oldColor = GUI.color;
		GUI.color = new Color (r, g, b, alpha);
		GUI.Box(new Rect(tabKeyboard_moveBack_area_x + offsetX, tabKeyboard_moveBack_area_y + offsetY, tabKeyboard_moveBack_area_width, tabKeyboard_moveBack_area_height), string.Empty);
		GUI.color = oldColor;
	}
	
	/// <summary>
	/// Top button of the x 367 column, drawn from the WatchOutro2 image.
	/// </summary>
	public static void draw_tabKeyboard_buttonMoveForward(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1f, float g = 1f, float b = 1f)
	{
		Color oldColor = GUI.color;
		GUI.color = new Color (r, g, b, alpha);
		GUI.DrawTexture(new Rect(tabKeyboard_buttonMoveForward_x + offsetX, tabKeyboard_buttonMoveForward_y + offsetY, tabKeyboard_buttonMoveForward_width, tabKeyboard_buttonMoveForward_height), tabKeyboard_buttonMoveForward);
		GUI.color = oldColor;
	}
	
	/// <summary>
	/// Left click over 235 to 376 down at x 367; primaryKeyLabel at y 243 lies inside it.
	/// </summary>
	public static bool button_tabKeyboard_buttonMoveForward(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1f, float g = 1f, float b = 1f)
	{
		int id = GUIUtility.GetControlID (FocusType.Passive);
		EventType eventType = Event.current.GetTypeForControl (id);
		bool pressedButton = false;
		
		if (eventType == EventType.Repaint)
		{
			draw_tabKeyboard_buttonMoveForward(offsetX, offsetY, alpha, r, g, b);
		}
		else if (eventType == EventType.MouseDown)
		{
			Rect buttonMoveForward = tabKeyboard_buttonMoveForward_rect;
			buttonMoveForward.x += offsetX;
			buttonMoveForward.y += offsetY;
			if (Event.current.button == 0 && buttonMoveForward.Contains (GameCursor.position))
			{
				pressedButton = true;
				GUI.changed = true;
				Event.current.Use ();
			}
		}
		return pressedButton;
	}
	
	/// <summary>
	/// Label box at 193,303 beside the MoveForward row.
	/// </summary>
	public static void draw_tabKeyboard_moveForward_area(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1f, float g = 1f, float b = 1f)
	{
		Color oldColor = GUI.color;
		GUI.color = new Color (r, g, b, alpha);
		GUI.Box(new Rect(tabKeyboard_moveForward_area_x + offsetX, tabKeyboard_moveForward_area_y + offsetY, tabKeyboard_moveForward_area_width, tabKeyboard_moveForward_area_height), string.Empty);
		GUI.color = oldColor;
	}
	
	/// <summary>
	/// Header box over the x 658 column; drawn near the end of draw_tabKeyboard, so it paints over
	/// the MoveForward2 button beneath it.
	/// </summary>
	public static void draw_tabKeyboard_secondaryKeyLabel_area(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1f, float g = 1f, float b = 1f)
	{
		Color oldColor = GUI.color;
		GUI.color = new Color (r, g, b, alpha);
		GUI.Box(new Rect(tabKeyboard_secondaryKeyLabel_area_x + offsetX, tabKeyboard_secondaryKeyLabel_area_y + offsetY, tabKeyboard_secondaryKeyLabel_area_width, tabKeyboard_secondaryKeyLabel_area_height), string.Empty);
		GUI.color = oldColor;
	}
	
	/// <summary>
	/// Header box over the x 367 column and the last element drawn for this tab, so it sits on top
	/// of MoveForward.
	/// </summary>
	public static void draw_tabKeyboard_primaryKeyLabel_area(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1f, float g = 1f, float b = 1f)
	{
		Color oldColor = GUI.color;
		GUI.color = new Color (r, g, b, alpha);
		GUI.Box(new Rect(tabKeyboard_primaryKeyLabel_area_x + offsetX, tabKeyboard_primaryKeyLabel_area_y + offsetY, tabKeyboard_primaryKeyLabel_area_width, tabKeyboard_primaryKeyLabel_area_height), string.Empty);
		GUI.color = oldColor;
	}
	
	/// <summary>
	/// Draws the mouse tab's three elements; the two images need init, while the slider region is a
	/// plain box.
	/// </summary>
	public static void draw_tabMouse(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1f, float g = 1f, float b = 1f)
	{
		draw_tabMouse_crosshair(offsetX, offsetY, alpha, r, g, b);
		draw_tabMouse_mouseY(offsetX, offsetY, alpha, r, g, b);
		draw_tabMouse_sliderMouseSensitivity_area(offsetX, offsetY, alpha, r, g, b);
	}
	
	/// <summary>
	/// One clickable area for the whole mouse tab (640 to 1506 across, 290 to 624 down).
	/// </summary>
	public static bool button_tabMouse(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1f, float g = 1f, float b = 1f)
	{
		int id = GUIUtility.GetControlID (FocusType.Passive);
		EventType eventType = Event.current.GetTypeForControl (id);
		bool pressedButton = false;
		
		if (eventType == EventType.Repaint)
		{
			draw_tabMouse(offsetX, offsetY, alpha, r, g, b);
		}
		else if (eventType == EventType.MouseDown)
		{
			Rect tabMouse = tabMouse_rect;
			tabMouse.x += offsetX;
			tabMouse.y += offsetY;
			if (Event.current.button == 0 && tabMouse.Contains (GameCursor.position))
			{
				pressedButton = true;
				GUI.changed = true;
				Event.current.Use ();
			}
		}
		return pressedButton;
	}
	
	/// <summary>
	/// 761 by 106 crosshair image at 745,518, the widest mouse element, which sets the tab's right
	/// and bottom edges.
	/// </summary>
	public static void draw_tabMouse_crosshair(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1f, float g = 1f, float b = 1f)
	{
		Color oldColor = GUI.color;
		GUI.color = new Color (r, g, b, alpha);
		GUI.DrawTexture(new Rect(tabMouse_crosshair_x + offsetX, tabMouse_crosshair_y + offsetY, tabMouse_crosshair_width, tabMouse_crosshair_height), tabMouse_crosshair);
		GUI.color = oldColor;
	}
	
	/// <summary>
	/// 373 by 106 image at 744,397, using the drunk texture.
	/// </summary>
	public static void draw_tabMouse_mouseY(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1f, float g = 1f, float b = 1f)
	{
		Color oldColor = GUI.color;
		GUI.color = new Color (r, g, b, alpha);
		GUI.DrawTexture(new Rect(tabMouse_mouseY_x + offsetX, tabMouse_mouseY_y + offsetY, tabMouse_mouseY_width, tabMouse_mouseY_height), tabMouse_mouseY);
		GUI.color = oldColor;
	}
	
	/// <summary>
	/// Slider region at 640,290, 605 by 86, drawn as a box.
	/// </summary>
	public static void draw_tabMouse_sliderMouseSensitivity_area(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1f, float g = 1f, float b = 1f)
	{
		Color oldColor = GUI.color;
		GUI.color = new Color (r, g, b, alpha);
		GUI.Box(new Rect(tabMouse_sliderMouseSensitivity_area_x + offsetX, tabMouse_sliderMouseSensitivity_area_y + offsetY, tabMouse_sliderMouseSensitivity_area_width, tabMouse_sliderMouseSensitivity_area_height), string.Empty);
		GUI.color = oldColor;
	}
	
	/// <summary>
	/// Draws the right-hand bottom button at 1436,816.
	/// </summary>
	public static void draw_buttonRestore(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1f, float g = 1f, float b = 1f)
	{
		Color oldColor = GUI.color;
		GUI.color = new Color (r, g, b, alpha);
		GUI.DrawTexture(new Rect(buttonRestore_x + offsetX, buttonRestore_y + offsetY, buttonRestore_width, buttonRestore_height), buttonRestore);
		GUI.color = oldColor;
	}
	
	/// <summary>
	/// Left click over 1436 to 1720 across and 816 to 957 down.
	/// </summary>
	public static bool button_buttonRestore(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1f, float g = 1f, float b = 1f)
	{
		int id = GUIUtility.GetControlID (FocusType.Passive);
		EventType eventType = Event.current.GetTypeForControl (id);
		bool pressedButton = false;
		
		if (eventType == EventType.Repaint)
		{
			draw_buttonRestore(offsetX, offsetY, alpha, r, g, b);
		}
		else if (eventType == EventType.MouseDown)
		{
			Rect buttonRestore = buttonRestore_rect;
			buttonRestore.x += offsetX;
			buttonRestore.y += offsetY;
			if (Event.current.button == 0 && buttonRestore.Contains (GameCursor.position))
			{
				pressedButton = true;
				GUI.changed = true;
				Event.current.Use ();
			}
		}
		return pressedButton;
	}
	
	/// <summary>
	/// Draws the centre bottom button at 817,816.
	/// </summary>
	public static void draw_buttonGameProgress(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1f, float g = 1f, float b = 1f)
	{
		Color oldColor = GUI.color;
		GUI.color = new Color (r, g, b, alpha);
		GUI.DrawTexture(new Rect(buttonGameProgress_x + offsetX, buttonGameProgress_y + offsetY, buttonGameProgress_width, buttonGameProgress_height), buttonGameProgress);
		GUI.color = oldColor;
	}
	
	/// <summary>
	/// Left click over 817 to 1101 across and 816 to 957 down.
	/// </summary>
	public static bool button_buttonGameProgress(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1f, float g = 1f, float b = 1f)
	{
		int id = GUIUtility.GetControlID (FocusType.Passive);
		EventType eventType = Event.current.GetTypeForControl (id);
		bool pressedButton = false;
		
		if (eventType == EventType.Repaint)
		{
			draw_buttonGameProgress(offsetX, offsetY, alpha, r, g, b);
		}
		else if (eventType == EventType.MouseDown)
		{
			Rect buttonGameProgress = buttonGameProgress_rect;
			buttonGameProgress.x += offsetX;
			buttonGameProgress.y += offsetY;
			if (Event.current.button == 0 && buttonGameProgress.Contains (GameCursor.position))
			{
				pressedButton = true;
				GUI.changed = true;
				Event.current.Use ();
			}
		}
		return pressedButton;
	}
	
	/// <summary>
	/// Draws the left-hand bottom button at 197,816.
	/// </summary>
	public static void draw_buttonBack(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1f, float g = 1f, float b = 1f)
	{
		Color oldColor = GUI.color;
		GUI.color = new Color (r, g, b, alpha);
		GUI.DrawTexture(new Rect(buttonBack_x + offsetX, buttonBack_y + offsetY, buttonBack_width, buttonBack_height), buttonBack);
		GUI.color = oldColor;
	}
	
	/// <summary>
	/// Left click over 197 to 481 across and 816 to 957 down. With offset (10, 0) the area moves to
	/// 207 to 491, matching the drawn image.
	/// </summary>
	public static bool button_buttonBack(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1f, float g = 1f, float b = 1f)
	{
		int id = GUIUtility.GetControlID (FocusType.Passive);
		EventType eventType = Event.current.GetTypeForControl (id);
		bool pressedButton = false;
		
		if (eventType == EventType.Repaint)
		{
			draw_buttonBack(offsetX, offsetY, alpha, r, g, b);
		}
		else if (eventType == EventType.MouseDown)
		{
			Rect buttonBack = buttonBack_rect;
			buttonBack.x += offsetX;
			buttonBack.y += offsetY;
			if (Event.current.button == 0 && buttonBack.Contains (GameCursor.position))
			{
				pressedButton = true;
				GUI.changed = true;
				Event.current.Use ();
			}
		}
		return pressedButton;
	}
	
	/// <summary>
	/// Draws the rightmost top-row button at 1416,80.
	/// </summary>
	public static void draw_buttonBonus(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1f, float g = 1f, float b = 1f)
	{
		Color oldColor = GUI.color;
		GUI.color = new Color (r, g, b, alpha);
		GUI.DrawTexture(new Rect(buttonBonus_x + offsetX, buttonBonus_y + offsetY, buttonBonus_width, buttonBonus_height), buttonBonus);
		GUI.color = oldColor;
	}
	
	/// <summary>
	/// Left click over 1416 to 1700 across and 80 to 221 down, which ends 14 pixels above the
	/// keyboard tab's top at 235.
	/// </summary>
	public static bool button_buttonBonus(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1f, float g = 1f, float b = 1f)
	{
		int id = GUIUtility.GetControlID (FocusType.Passive);
		EventType eventType = Event.current.GetTypeForControl (id);
		bool pressedButton = false;
		
		if (eventType == EventType.Repaint)
		{
			draw_buttonBonus(offsetX, offsetY, alpha, r, g, b);
		}
		else if (eventType == EventType.MouseDown)
		{
			Rect buttonBonus = buttonBonus_rect;
			buttonBonus.x += offsetX;
			buttonBonus.y += offsetY;
			if (Event.current.button == 0 && buttonBonus.Contains (GameCursor.position))
			{
				pressedButton = true;
				GUI.changed = true;
				Event.current.Use ();
			}
		}
		return pressedButton;
	}
	
	/// <summary>
	/// Draws the fourth top-row button at 1114,80.
	/// </summary>
	public static void draw_buttonAudio(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1f, float g = 1f, float b = 1f)
	{
		Color oldColor = GUI.color;
		GUI.color = new Color (r, g, b, alpha);
		GUI.DrawTexture(new Rect(buttonAudio_x + offsetX, buttonAudio_y + offsetY, buttonAudio_width, buttonAudio_height), buttonAudio);
		GUI.color = oldColor;
	}
	
	/// <summary>
	/// Left click over 1114 to 1398 across at the top row.
	/// </summary>
	public static bool button_buttonAudio(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1f, float g = 1f, float b = 1f)
	{
		int id = GUIUtility.GetControlID (FocusType.Passive);
		EventType eventType = Event.current.GetTypeForControl (id);
		bool pressedButton = false;
		
		if (eventType == EventType.Repaint)
		{
			draw_buttonAudio(offsetX, offsetY, alpha, r, g, b);
		}
		else if (eventType == EventType.MouseDown)
		{
			Rect buttonAudio = buttonAudio_rect;
			buttonAudio.x += offsetX;
			buttonAudio.y += offsetY;
			if (Event.current.button == 0 && buttonAudio.Contains (GameCursor.position))
			{
				pressedButton = true;
				GUI.changed = true;
				Event.current.Use ();
			}
		}
		return pressedButton;
	}
	
	/// <summary>
	/// Draws the middle top-row button at 811,80.
	/// </summary>
	public static void draw_buttonGraphics(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1f, float g = 1f, float b = 1f)
	{
		Color oldColor = GUI.color;
		GUI.color = new Color (r, g, b, alpha);
		GUI.DrawTexture(new Rect(buttonGraphics_x + offsetX, buttonGraphics_y + offsetY, buttonGraphics_width, buttonGraphics_height), buttonGraphics);
		GUI.color = oldColor;
	}
	
	/// <summary>
	/// Left click over 811 to 1095 across at the top row.
	/// </summary>
	public static bool button_buttonGraphics(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1f, float g = 1f, float b = 1f)
	{
		int id = GUIUtility.GetControlID (FocusType.Passive);
		EventType eventType = Event.current.GetTypeForControl (id);
		bool pressedButton = false;
		
		if (eventType == EventType.Repaint)
		{
			draw_buttonGraphics(offsetX, offsetY, alpha, r, g, b);
		}
		else if (eventType == EventType.MouseDown)
		{
			Rect buttonGraphics = buttonGraphics_rect;
			buttonGraphics.x += offsetX;
			buttonGraphics.y += offsetY;
			if (Event.current.button == 0 && buttonGraphics.Contains (GameCursor.position))
			{
				pressedButton = true;
				GUI.changed = true;
				Event.current.Use ();
			}
		}
		return pressedButton;
	}
	
	/// <summary>
	/// Draws the second top-row button at 509,80.
	/// </summary>
	public static void draw_buttonKeyboard(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1f, float g = 1f, float b = 1f)
	{
		Color oldColor = GUI.color;
		GUI.color = new Color (r, g, b, alpha);
		GUI.DrawTexture(new Rect(buttonKeyboard_x + offsetX, buttonKeyboard_y + offsetY, buttonKeyboard_width, buttonKeyboard_height), buttonKeyboard);
		GUI.color = oldColor;
	}
	
	/// <summary>
	/// Left click over 509 to 793 across at the top row.
	/// </summary>
	public static bool button_buttonKeyboard(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1f, float g = 1f, float b = 1f)
	{
		int id = GUIUtility.GetControlID (FocusType.Passive);
		EventType eventType = Event.current.GetTypeForControl (id);
		bool pressedButton = false;
		
		if (eventType == EventType.Repaint)
		{
			draw_buttonKeyboard(offsetX, offsetY, alpha, r, g, b);
		}
		else if (eventType == EventType.MouseDown)
		{
			Rect buttonKeyboard = buttonKeyboard_rect;
			buttonKeyboard.x += offsetX;
			buttonKeyboard.y += offsetY;
			if (Event.current.button == 0 && buttonKeyboard.Contains (GameCursor.position))
			{
				pressedButton = true;
				GUI.changed = true;
				Event.current.Use ();
			}
		}
		return pressedButton;
	}
	
	/// <summary>
	/// Draws the leftmost top-row button at 206,80, lined up with the bonus buttons' x of 206.
	/// </summary>
	public static void draw_buttonMouse(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1f, float g = 1f, float b = 1f)
	{
		Color oldColor = GUI.color;
		GUI.color = new Color (r, g, b, alpha);
		GUI.DrawTexture(new Rect(buttonMouse_x + offsetX, buttonMouse_y + offsetY, buttonMouse_width, buttonMouse_height), buttonMouse);
		GUI.color = oldColor;
	}
	
	/// <summary>
	/// Left click over 206 to 490 across and 80 to 221 down.
	/// </summary>
	public static bool button_buttonMouse(float offsetX = 0, float offsetY = 0, float alpha = 1f, float r = 1f, float g = 1f, float b = 1f)
	{
		int id = GUIUtility.GetControlID (FocusType.Passive);
		EventType eventType = Event.current.GetTypeForControl (id);
		bool pressedButton = false;
		
		if (eventType == EventType.Repaint)
		{
			draw_buttonMouse(offsetX, offsetY, alpha, r, g, b);
		}
		else if (eventType == EventType.MouseDown)
		{
			Rect buttonMouse = buttonMouse_rect;
			buttonMouse.x += offsetX;
			buttonMouse.y += offsetY;
			if (Event.current.button == 0 && buttonMouse.Contains (GameCursor.position))
			{
				pressedButton = true;
				GUI.changed = true;
				Event.current.Use ();
			}
		}
		return pressedButton;
	}
	
	/// <summary>
	/// Paints the background, the box, all five tab groups and the eight row buttons in one pass,
	/// with no offset and an untinted colour; the tab groups overlap, so their contents are drawn
	/// on top of each other. It takes no control IDs and handles no input.
	/// </summary>
	public static void draw_document()
	{
		// Order sets stacking: the background first, then the box, then each tab's elements in
		// field order, so later elements cover earlier ones.
		draw_background(0f, 0f, 1f, 1f, 1f, 1f);
		draw_box(0f, 0f, 1f, 1f, 1f, 1f);
		// The tab contents are drawn element by element rather than through draw_tabBonus and the
		// other group methods, but in the same order those methods use.
		draw_tabBonus_buttonWatchOutro2(0f, 0f, 1f, 1f, 1f, 1f);
		draw_tabBonus_buttonWatchOutro1(0f, 0f, 1f, 1f, 1f, 1f);
		draw_tabBonus_buttonWatchIntro(0f, 0f, 1f, 1f, 1f, 1f);
		draw_tabBonus_pressF6_area(0f, 0f, 1f, 1f, 1f, 1f);
		draw_tabBonus_drunk(0f, 0f, 1f, 1f, 1f, 1f);
		draw_tabBonus_glasses(0f, 0f, 1f, 1f, 1f, 1f);
		draw_tabBonus_hellium(0f, 0f, 1f, 1f, 1f, 1f);
		draw_tabBonus_hands(0f, 0f, 1f, 1f, 1f, 1f);
		draw_tabBonus_difficultySettings(0f, 0f, 1f, 1f, 1f, 1f);
		// The audio regions are boxes with no textures, so they appear even before init runs.
		draw_tabAudio_subtitles_area(0f, 0f, 1f, 1f, 1f, 1f);
		draw_tabAudio_muteVoicesVolume_area(0f, 0f, 1f, 1f, 1f, 1f);
		draw_tabAudio_sliderVoicesVolume_area(0f, 0f, 1f, 1f, 1f, 1f);
		draw_tabAudio_muteSoundsVolume_area(0f, 0f, 1f, 1f, 1f, 1f);
		draw_tabAudio_sliderSoundsVolume_area(0f, 0f, 1f, 1f, 1f, 1f);
		draw_tabAudio_muteMusicVolume_area(0f, 0f, 1f, 1f, 1f, 1f);
		draw_tabAudio_sliderMusicVolume_area(0f, 0f, 1f, 1f, 1f, 1f);
		draw_tabAudio_muteGlobalVolume_area(0f, 0f, 1f, 1f, 1f, 1f);
		draw_tabAudio_sliderGlobalVolume_area(0f, 0f, 1f, 1f, 1f, 1f);
		draw_tabGraphics_sliderFov_area(0f, 0f, 1f, 1f, 1f, 1f);
		draw_tabGraphics_sliderBrightness_area(0f, 0f, 1f, 1f, 1f, 1f);
		draw_tabGraphics_fullscreenEffects_area(0f, 0f, 1f, 1f, 1f, 1f);
		draw_tabGraphics_screenshake_area(0f, 0f, 1f, 1f, 1f, 1f);
		draw_tabGraphics_vsync_area(0f, 0f, 1f, 1f, 1f, 1f);
		draw_tabGraphics_buttonApplyResolution(0f, 0f, 1f, 1f, 1f, 1f);
		draw_tabGraphics_resolution(0f, 0f, 1f, 1f, 1f, 1f);
		draw_tabGraphics_qualityLevel(0f, 0f, 1f, 1f, 1f, 1f);
		draw_tabGraphics_displayMode(0f, 0f, 1f, 1f, 1f, 1f);
		// The keyboard elements use the same order as draw_tabKeyboard, so the same 30-pixel
		// overlaps between rows appear here.
		draw_tabKeyboard_buttonFire22(0f, 0f, 1f, 1f, 1f, 1f);
		draw_tabKeyboard_buttonFire12(0f, 0f, 1f, 1f, 1f, 1f);
		draw_tabKeyboard_buttonHand2(0f, 0f, 1f, 1f, 1f, 1f);
		draw_tabKeyboard_buttonScores2(0f, 0f, 1f, 1f, 1f, 1f);
		draw_tabKeyboard_buttonRestart2(0f, 0f, 1f, 1f, 1f, 1f);
		draw_tabKeyboard_buttonFire2(0f, 0f, 1f, 1f, 1f, 1f);
		draw_tabKeyboard_fire2_area(0f, 0f, 1f, 1f, 1f, 1f);
		draw_tabKeyboard_buttonFire1(0f, 0f, 1f, 1f, 1f, 1f);
		draw_tabKeyboard_fire1_area(0f, 0f, 1f, 1f, 1f, 1f);
		draw_tabKeyboard_buttonHand(0f, 0f, 1f, 1f, 1f, 1f);
		draw_tabKeyboard_hand_area(0f, 0f, 1f, 1f, 1f, 1f);
		draw_tabKeyboard_buttonScores(0f, 0f, 1f, 1f, 1f, 1f);
		draw_tabKeyboard_scores_area(0f, 0f, 1f, 1f, 1f, 1f);
		draw_tabKeyboard_buttonRestart(0f, 0f, 1f, 1f, 1f, 1f);
		draw_tabKeyboard_restart_area(0f, 0f, 1f, 1f, 1f, 1f);
		draw_tabKeyboard_secondaryKeyLabel2_area(0f, 0f, 1f, 1f, 1f, 1f);
		draw_tabKeyboard_primaryKeyLabel2_area(0f, 0f, 1f, 1f, 1f, 1f);
		draw_tabKeyboard_buttonJump2(0f, 0f, 1f, 1f, 1f, 1f);
		draw_tabKeyboard_buttonMoveRight2(0f, 0f, 1f, 1f, 1f, 1f);
		draw_tabKeyboard_buttonMoveLeft2(0f, 0f, 1f, 1f, 1f, 1f);
		draw_tabKeyboard_buttonMoveBack2(0f, 0f, 1f, 1f, 1f, 1f);
		draw_tabKeyboard_buttonMoveForward2(0f, 0f, 1f, 1f, 1f, 1f);
		draw_tabKeyboard_buttonJump(0f, 0f, 1f, 1f, 1f, 1f);
		draw_tabKeyboard_jump_area(0f, 0f, 1f, 1f, 1f, 1f);
		draw_tabKeyboard_buttonMoveRight(0f, 0f, 1f, 1f, 1f, 1f);
		draw_tabKeyboard_moveRight_area(0f, 0f, 1f, 1f, 1f, 1f);
		draw_tabKeyboard_buttonMoveLeft(0f, 0f, 1f, 1f, 1f, 1f);
		draw_tabKeyboard_moveLeft_area(0f, 0f, 1f, 1f, 1f, 1f);
		draw_tabKeyboard_buttonMoveBack(0f, 0f, 1f, 1f, 1f, 1f);
		draw_tabKeyboard_moveBack_area(0f, 0f, 1f, 1f, 1f, 1f);
		draw_tabKeyboard_buttonMoveForward(0f, 0f, 1f, 1f, 1f, 1f);
		draw_tabKeyboard_moveForward_area(0f, 0f, 1f, 1f, 1f, 1f);
		draw_tabKeyboard_secondaryKeyLabel_area(0f, 0f, 1f, 1f, 1f, 1f);
		draw_tabKeyboard_primaryKeyLabel_area(0f, 0f, 1f, 1f, 1f, 1f);
		draw_tabMouse_crosshair(0f, 0f, 1f, 1f, 1f, 1f);
		draw_tabMouse_mouseY(0f, 0f, 1f, 1f, 1f, 1f);
		draw_tabMouse_sliderMouseSensitivity_area(0f, 0f, 1f, 1f, 1f, 1f);
		// The eight row buttons come last, so they draw over anything beneath them; none of the
		// tab bounding boxes reaches y 80 to 221 or 816 to 957.
		draw_buttonRestore(0f, 0f, 1f, 1f, 1f, 1f);
		draw_buttonGameProgress(0f, 0f, 1f, 1f, 1f, 1f);
		draw_buttonBack(0f, 0f, 1f, 1f, 1f, 1f);
		draw_buttonBonus(0f, 0f, 1f, 1f, 1f, 1f);
		draw_buttonAudio(0f, 0f, 1f, 1f, 1f, 1f);
		draw_buttonGraphics(0f, 0f, 1f, 1f, 1f, 1f);
		draw_buttonKeyboard(0f, 0f, 1f, 1f, 1f, 1f);
		// The final draw; the caller's GUI.color is unchanged afterwards, because each draw_
		// method restores it.
		draw_buttonMouse(0f, 0f, 1f, 1f, 1f, 1f);
	}
}
