/*
 * Holds the level selector's textures and fixed 1920x1080 rectangles, and draws them with Unity's
 * immediate-mode GUI. init() loads every texture once from Resources under "LevelSelectorPsd/",
 * guarded by a static flag. The draw_ methods paint one texture at its stored position plus an
 * offset, tinted by the given colour, and then put GUI.color back. The button_ methods test for a
 * left click on MouseDown against GameCursor.position; the elevator floor buttons also draw
 * themselves on Repaint, so they are meant to be called from OnGUI on every event. All state is
 * static and shared. The position fields are public and writable, so changing one moves every
 * later draw.
 */
using UnityEngine;

/// <summary>
/// Layout of the level selector on a 1920x1080 screen; call init() before drawing. The callers set the
/// matrix of each group: the slider at the bottom centre, the back button at the bottom left, the
/// turn strips at the sides, the level name at the top centre and the panels in the middle.
/// </summary>
public class LevelSelectorPsd
{
	/// <summary>
	/// Every texture is null until init() runs. No draw_ or button_ method calls init() itself;
	/// each reads these fields directly, so the first GUI pass that draws must come after init().
	/// </summary>
	public static Texture playLevelHighlight;
	public static Texture leftExtendedGlow;
	public static Texture rightExtendedGlow;
	/// <summary>
	/// The slider background and foreground images share one rectangle. Anything drawn between
	/// those two calls lies under the foreground layer.
	/// </summary>
	public static Texture slider_background;
	public static Texture slider_selected;
	public static Texture slider_hover;
	public static Texture slider_hintLong;
	public static Texture slider_skullNormal;
	public static Texture slider_skullUber;
	public static Texture slider_taunt;
	public static Texture slider_elevatorIcon;
	public static Texture slider_elevatorGlow;
	public static Texture slider_lockElevator;
	public static Texture slider_lockBoss;
	public static Texture slider_lockSecret;
	public static Texture slider_foreground;
	/// <summary>
	/// The level panel count icons are drawn in the same spots as their slot frames, so each icon
	/// is drawn after its slot to sit on top of it.
	/// </summary>
	public static Texture levelPanel_background;
	public static Texture levelPanel_skullCountSlot;
	public static Texture levelPanel_skullCountNormal;
	public static Texture levelPanel_skullUberCountSlot;
	public static Texture levelPanel_skullCountUber;
	public static Texture levelPanel_tauntCountSlot;
	public static Texture levelPanel_tauntSmall;
	public static Texture levelPanel_baconCountSlot;
	public static Texture levelPanel_baconSmall;
	/// <summary>
	/// The three lock icons are alternatives for one spot over the play area, on top of
	/// lockBackground.
	/// </summary>
	public static Texture lockBackground;
	public static Texture lockSkull;
	public static Texture lockBacon;
	public static Texture lockTaunt;
	public static Texture circleStats_background;
	/// <summary>
	/// The four saw textures and the floor button states are laid out inside the elevator
	/// background rectangle given further down.
	/// </summary>
	public static Texture elevator_chains;
	public static Texture elevator_background;
	public static Texture elevator_saw1;
	public static Texture elevator_saw2;
	public static Texture elevator_saw3;
	public static Texture elevator_saw4;
	public static Texture elevator_foreground;
	public static Texture elevator_locked;
	public static Texture elevator_lockedHover;
	public static Texture elevator_unlocked;
	public static Texture elevator_unlockedHover;
	public static Texture elevator_current;
	public static Texture elevator_currentHover;
	public static Texture elevator_exclamationBackgroundGlow;
	public static Texture elevator_exclamationGlow;
	public static Texture elevator_exclamation;
	public static Texture levelPanelName;
	public static Texture playLevelCaption;
	
	/// <summary>
	/// Shared by every caller. It is set on the first init() call, and nothing in this class clears
	/// it, so the textures are loaded at most once.
	/// </summary>
	private static bool inited = false;
	
	// playLevelHighlight: full-height glow behind the play area (centre column)
	public static float playLevelHighlight_x = 660f;
	/// <summary>
	/// Centred across the screen: x 660 plus half the width of 600 gives 960, half of 1920. The
	/// full 1080 height covers the screen top to bottom.
	/// </summary>
	public static float playLevelHighlight_y = 0f;
	public static float playLevelHighlight_width = 600f;
	public static float playLevelHighlight_height = 1080f;
	
	// leftExtendedGlow: the left 200 px strip turns the selector left
	public static float leftExtendedGlow_x = 0f;
	/// <summary>
	/// The strip runs from x 0 to x 200. The glow and the active area match only while this width
	/// and buttonLeftExtended_area_width stay equal.
	/// </summary>
	public static float leftExtendedGlow_y = 0f;
	public static float leftExtendedGlow_width = 200f;
	public static float leftExtendedGlow_height = 1080f;
	
	// buttonLeftExtended_area
	public static float buttonLeftExtended_area_width = 200f;
	
	// rightExtendedGlow: the right 200 px strip turns the selector right
	public static float rightExtendedGlow_x = 1720f;
	/// <summary>
	/// 1720 plus 200 ends exactly at the right screen edge of 1920. buttonRightExtended_area_x
	/// repeats the 1720, so moving this glow needs that field moved as well.
	/// </summary>
	public static float rightExtendedGlow_y = 0f;
	public static float rightExtendedGlow_width = 200f;
	public static float rightExtendedGlow_height = 1080f;
	
	// buttonRightExtended_area
	public static float buttonRightExtended_area_x = 1720f;
	
	// buttonBackReserved_area: keeps the left strip from turning while the back button is pointed at
	public static Rect buttonBackReserved_area_rect = new Rect(0f, 900f, 360f, 180f);
	
	// buttonBack: main menu button, drawn by RallerixUI.button
	public static Rect buttonBack_rect = new Rect(38f, 920f, 284f, 141f);
	
	// slider_background: the floor slider at the bottom centre, 12 slots
	public static float slider_background_x = 416f;
	/// <summary>
	/// The slider spans x 416 to 1504 and is centred at 416 + 544 = 960. The elevator slot below
	/// starts 16 px in from its left and 34 px down, at 432, 984, and ends at y 1070, 10 px above
	/// the screen bottom.
	/// </summary>
	public static float slider_background_y = 950f;
	public static float slider_background_width = 1088f;
	public static float slider_background_height = 130f;
	
	// slider_slot_area: the elevator slot; level slots follow it every 88/89 px
	public static Rect slider_slot_area_rect = new Rect(432f, 984f, 86f, 86f);
	
	// slider_selected
	public static float slider_selected_x = 432f;
	/// <summary>
	/// Same rectangle as the elevator slot. At offset 0 the frame marks the elevator slot; callers
	/// reach other slots through offsetX.
	/// </summary>
	public static float slider_selected_y = 984f;
	public static float slider_selected_width = 86f;
	public static float slider_selected_height = 86f;
	
	// slider_hover
	public static float slider_hover_x = 432f;
	/// <summary>
	/// Identical to the selected frame. When both are drawn on one slot they overlap exactly, and
	/// whichever is drawn later ends up on top.
	/// </summary>
	public static float slider_hover_y = 984f;
	public static float slider_hover_width = 86f;
	public static float slider_hover_height = 86f;
	
	// slider_hintLong: level name hint above the pointed slot
	public static float slider_hintLong_x = 335f;
	/// <summary>
	/// Centred over the slot: 335 + 280 / 2 = 475, which is also the slot centre 432 + 86 / 2. Its
	/// bottom edge at 912 + 56 = 968 sits 16 px above the slot top at 984. Passing the slot's own
	/// offsetX therefore keeps it centred over any slot.
	/// </summary>
	public static float slider_hintLong_y = 912f;
	public static float slider_hintLong_width = 280f;
	public static float slider_hintLong_height = 56f;
	/// <summary>
	/// Holds the same values as the four floats above, but draw_slider_hintLong reads only the
	/// floats. A change to one needs the same change to the other, or whatever code uses the Rect
	/// will miss the drawn image.
	/// </summary>
	public static Rect slider_hintLong_rect = new Rect(335f, 912f, 280f, 56f);
	
	// slider_skullNormal, slider_skullUber, slider_taunt: slot badges, drawn at the slot offset
	public static float slider_skullNormal_x = 436f;
	/// <summary>
	/// Inset 4 px into the slot's top-left corner: 436 = 432 + 4 and 988 = 984 + 4. The normal and
	/// uber skull badges use identical rectangles, so drawing both on one slot stacks one over the
	/// other.
	/// </summary>
	public static float slider_skullNormal_y = 988f;
	public static float slider_skullNormal_width = 26f;
	public static float slider_skullNormal_height = 26f;
	
	// slider_skullUber
	public static float slider_skullUber_x = 436f;
	/// <summary>
	/// Same rectangle as slider_skullNormal, so only the badge drawn last is visible on a slot that
	/// gets both.
	/// </summary>
	public static float slider_skullUber_y = 988f;
	public static float slider_skullUber_width = 26f;
	public static float slider_skullUber_height = 26f;
	
	// slider_taunt
	public static float slider_taunt_x = 488f;
	/// <summary>
	/// Inset 4 px into the slot's top-right corner: 432 + 86 − 4 − 26 = 488. It shares the top row
	/// with the skull badge and does not overlap it.
	/// </summary>
	public static float slider_taunt_y = 988f;
	public static float slider_taunt_width = 26f;
	public static float slider_taunt_height = 26f;
	
	// slider_elevatorIcon
	public static float slider_elevatorIcon_x = 432f;
	/// <summary>
	/// Fills the elevator slot exactly, the same rectangle as slider_slot_area_rect.
	/// </summary>
	public static float slider_elevatorIcon_y = 984f;
	public static float slider_elevatorIcon_width = 86f;
	public static float slider_elevatorIcon_height = 86f;
	
	// slider_elevatorGlow
	public static float slider_elevatorGlow_x = 422f;
	/// <summary>
	/// Reaches 10 px past each side of the slot: 422 = 432 − 10 and 106 = 86 + 2 × 10. The glow is
	/// therefore visible around the icon drawn on top of it.
	/// </summary>
	public static float slider_elevatorGlow_y = 974f;
	public static float slider_elevatorGlow_width = 106f;
	public static float slider_elevatorGlow_height = 106f;
	
	// slider_lockElevator
	public static float slider_lockElevator_x = 452f;
	/// <summary>
	/// Centred in the slot: 452 = 432 + (86 − 46) / 2 and 1004 = 984 + 20.
	/// </summary>
	public static float slider_lockElevator_y = 1004f;
	public static float slider_lockElevator_width = 46f;
	public static float slider_lockElevator_height = 46f;
	
	// slider_lockBoss: on slot 9 (SLOT_BOSS), 883 px right of the elevator slot
	public static float slider_lockBoss_x = 1335f;
	/// <summary>
	/// 1335 = 452 + 883, the elevator lock's x moved right by 883. Calling
	/// draw_slider_lockElevator(883) would land on this same spot, but this lock is drawn at offset
	/// 0.
	/// </summary>
	public static float slider_lockBoss_y = 1004f;
	public static float slider_lockBoss_width = 46f;
	public static float slider_lockBoss_height = 46f;
	
	// slider_lockSecret: on slot 10 (SLOT_TAUNT), 971 px right of the elevator slot
	public static float slider_lockSecret_x = 1423f;
	/// <summary>
	/// 1423 = 1335 + 88, one slot to the right of the boss lock, at the same height and size.
	/// </summary>
	public static float slider_lockSecret_y = 1004f;
	public static float slider_lockSecret_width = 46f;
	public static float slider_lockSecret_height = 46f;
	
	// slider_foreground
	public static float slider_foreground_x = 416f;
	/// <summary>
	/// Same rectangle as slider_background. Drawn last, it covers whatever slot art lies under its
	/// opaque parts.
	/// </summary>
	public static float slider_foreground_y = 950f;
	public static float slider_foreground_width = 1088f;
	public static float slider_foreground_height = 130f;
	
	// buttonPlayExtended_area: a click in the middle of the screen plays the selected level
	public static Rect buttonPlayExtended_area_rect = new Rect(700f, 160f, 460f, 700f);
	
	// levelPanel: stats of the selected level, left of the play area
	public static float levelPanel_background_x = 240f;
	/// <summary>
	/// The panel spans x 240 to 680 and y 300 to 720. It reaches 20 px into the play highlight,
	/// which starts at 660. Its label and value rows step 60 px from y 360 to 540: labels from x
	/// 280 to 500, values from x 500 to 640.
	/// </summary>
	public static float levelPanel_background_y = 300f;
	public static float levelPanel_background_width = 440f;
	public static float levelPanel_background_height = 420f;
	
	// levelPanel_finishes_area
	public static Rect levelPanel_finishes_area_rect = new Rect(280f, 360f, 220f, 50f);
	
	// levelPanel_finishesValue_area
	public static Rect levelPanel_finishesValue_area_rect = new Rect(500f, 360f, 140f, 50f);
	
	// levelPanel_deaths_area
	public static Rect levelPanel_deaths_area_rect = new Rect(280f, 420f, 220f, 50f);
	
	// levelPanel_deathsValue_area
	public static Rect levelPanel_deathsValue_area_rect = new Rect(500f, 420f, 140f, 50f);
	
	// levelPanel_restarts_area
	public static Rect levelPanel_restarts_area_rect = new Rect(280f, 480f, 220f, 50f);
	
	// levelPanel_restartsValue_area
	public static Rect levelPanel_restartsValue_area_rect = new Rect(500f, 480f, 140f, 50f);
	
	// levelPanel_tries_area
	public static Rect levelPanel_tries_area_rect = new Rect(280f, 540f, 220f, 50f);
	
	// levelPanel_triesValue_area
	public static Rect levelPanel_triesValue_area_rect = new Rect(500f, 540f, 140f, 50f);
	
	// levelPanel_skullCountSlot
	public static float levelPanel_skullCountSlot_x = 290f;
	/// <summary>
	/// The count slots form one row at y 620 to 690, 95 px apart (x 290, 385, 480). The row ends 30
	/// px above the panel bottom at 720.
	/// </summary>
	public static float levelPanel_skullCountSlot_y = 620f;
	public static float levelPanel_skullCountSlot_width = 70f;
	public static float levelPanel_skullCountSlot_height = 70f;
	
	// levelPanel_skullCountNormal
	public static float levelPanel_skullCountNormal_x = 290f;
	/// <summary>
	/// Same rectangle as the normal skull slot, so the icon sits exactly in its frame.
	/// </summary>
	public static float levelPanel_skullCountNormal_y = 620f;
	public static float levelPanel_skullCountNormal_width = 70f;
	public static float levelPanel_skullCountNormal_height = 70f;
	
	// levelPanel_skullUberCountSlot
	public static float levelPanel_skullUberCountSlot_x = 385f;
	/// <summary>
	/// Second slot in the row: 290 + 95 = 385.
	/// </summary>
	public static float levelPanel_skullUberCountSlot_y = 620f;
	public static float levelPanel_skullUberCountSlot_width = 70f;
	public static float levelPanel_skullUberCountSlot_height = 70f;
	
	// levelPanel_skullCountUber
	public static float levelPanel_skullCountUber_x = 385f;
	/// <summary>
	/// Same rectangle as the uber skull slot it fills.
	/// </summary>
	public static float levelPanel_skullCountUber_y = 620f;
	public static float levelPanel_skullCountUber_width = 70f;
	public static float levelPanel_skullCountUber_height = 70f;
	
	// levelPanel_tauntCountSlot
	public static float levelPanel_tauntCountSlot_x = 480f;
	/// <summary>
	/// Third slot in the row: 385 + 95 = 480.
	/// </summary>
	public static float levelPanel_tauntCountSlot_y = 620f;
	public static float levelPanel_tauntCountSlot_width = 70f;
	public static float levelPanel_tauntCountSlot_height = 70f;
	
	// levelPanel_tauntSmall
	public static float levelPanel_tauntSmall_x = 480f;
	/// <summary>
	/// Same rectangle as the taunt slot it fills.
	/// </summary>
	public static float levelPanel_tauntSmall_y = 620f;
	public static float levelPanel_tauntSmall_width = 70f;
	public static float levelPanel_tauntSmall_height = 70f;
	
	// levelPanel_baconCountSlot
	public static float levelPanel_baconCountSlot_x = 480f;
	/// <summary>
	/// Shares 480, 620 with the taunt slot. The third place in the row shows either the taunt or
	/// the bacon count; drawing both puts one over the other.
	/// </summary>
	public static float levelPanel_baconCountSlot_y = 620f;
	public static float levelPanel_baconCountSlot_width = 70f;
	public static float levelPanel_baconCountSlot_height = 70f;
	
	// levelPanel_baconSmall
	public static float levelPanel_baconSmall_x = 480f;
	/// <summary>
	/// Same rectangle as the bacon slot and the taunt slot.
	/// </summary>
	public static float levelPanel_baconSmall_y = 620f;
	public static float levelPanel_baconSmall_width = 70f;
	public static float levelPanel_baconSmall_height = 70f;
	
	// lockBackground: over the play area while the selected level is locked
	public static float lockBackground_x = 730f;
	/// <summary>
	/// The box spans x 730 to 1130, centred at 930, and y 330 to 630. The lock icon below (870 +
	/// 60) and lockText_area (780 + 150) share that 930 centre line.
	/// </summary>
	public static float lockBackground_y = 330f;
	public static float lockBackground_width = 400f;
	public static float lockBackground_height = 300f;
	
	// lockSkull
	public static float lockSkull_width = 120f;
	/// <summary>
	/// lockSkull, lockBacon and lockTaunt use one rectangle at 870, 360. The width and height
	/// fields repeat the Rect size, so resizing an icon means changing both places.
	/// </summary>
	public static float lockSkull_height = 120f;
	public static Rect lockSkull_rect = new Rect(870f, 360f, 120f, 120f);
	
	// lockBacon
	public static float lockBacon_width = 120f;
	/// <summary>
	/// Same rectangle as lockSkull, so only one lock icon is shown at a time.
	/// </summary>
	public static float lockBacon_height = 120f;
	public static Rect lockBacon_rect = new Rect(870f, 360f, 120f, 120f);
	
	// lockTaunt
	public static float lockTaunt_width = 120f;
	/// <summary>
	/// Same rectangle as lockSkull and lockBacon.
	/// </summary>
	public static float lockTaunt_height = 120f;
	public static Rect lockTaunt_rect = new Rect(870f, 360f, 120f, 120f);
	
	// lockText_area
	public static Rect lockText_area_rect = new Rect(780f, 500f, 300f, 60f);
	
	// circleStats: floor stats, shown while the elevator is selected
	public static float circleStats_background_x = 240f;
	/// <summary>
	/// The panel spans x 240 to 680 and y 250 to 850. The zone name and total are centred at 240 +
	/// 220 = 460. Three count cells sit 130 px apart from x 270. The stat rows step 50 px from 640
	/// to 790, and the last ends at 830, 20 px above the panel bottom.
	/// </summary>
	public static float circleStats_background_y = 250f;
	public static float circleStats_background_width = 440f;
	public static float circleStats_background_height = 600f;
	
	// circleStats_zoneName_area
	public static Rect circleStats_zoneName_area_rect = new Rect(280f, 270f, 360f, 60f);
	
	// circleStats_totalText_area
	public static Rect circleStats_totalText_area_rect = new Rect(360f, 410f, 200f, 40f);
	
	// circleStats_totalValue_area
	public static Rect circleStats_totalValue_area_rect = new Rect(360f, 450f, 200f, 50f);
	
	// circleStats_skullsNormal_area
	public static Rect circleStats_skullsNormal_area_rect = new Rect(270f, 580f, 120f, 40f);
	
	// circleStats_skullsUber_area
	public static Rect circleStats_skullsUber_area_rect = new Rect(400f, 580f, 120f, 40f);
	
	// circleStats_taunts_area
	public static Rect circleStats_taunts_area_rect = new Rect(530f, 580f, 120f, 40f);
	
	// circleStats_finishes_area
	public static Rect circleStats_finishes_area_rect = new Rect(280f, 640f, 220f, 40f);
	
	// circleStats_finishesValue_area
	public static Rect circleStats_finishesValue_area_rect = new Rect(500f, 640f, 140f, 40f);
	
	// circleStats_deaths_area
	public static Rect circleStats_deaths_area_rect = new Rect(280f, 690f, 220f, 40f);
	
	// circleStats_deathsValue_area
	public static Rect circleStats_deathsValue_area_rect = new Rect(500f, 690f, 140f, 40f);
	
	// circleStats_restarts_area
	public static Rect circleStats_restarts_area_rect = new Rect(280f, 740f, 220f, 40f);
	
	// circleStats_restartsValue_area
	public static Rect circleStats_restartsValue_area_rect = new Rect(500f, 740f, 140f, 40f);
	
	// circleStats_tries_area
	public static Rect circleStats_tries_area_rect = new Rect(280f, 790f, 220f, 40f);
	
	// circleStats_triesValue_area
	public static Rect circleStats_triesValue_area_rect = new Rect(500f, 790f, 140f, 40f);
	
	// elevator: the floor panel in the middle; chains are drawn 250 px up, above it
	public static float elevator_chains_x = 900f;
	/// <summary>
	/// Centred at 900 + 120 / 2 = 960. The chains run from y 240 to 550, so 60 px hang above the
	/// elevator background top at 300 and the rest lies over it.
	/// </summary>
	public static float elevator_chains_y = 240f;
	public static float elevator_chains_width = 120f;
	public static float elevator_chains_height = 310f;
	
	// elevator_background
	public static float elevator_background_x = 760f;
	/// <summary>
	/// The elevator spans x 760 to 1160, centred at 960, and y 300 to 820.
	/// </summary>
	public static float elevator_background_y = 300f;
	public static float elevator_background_width = 400f;
	public static float elevator_background_height = 520f;
	
	// elevator_saw1
	public static float elevator_saw1_width = 80f;
	/// <summary>
	/// The saws sit 20 px in from each corner of the elevator: 780 = 760 + 20, 1060 = 1160 − 20 −
	/// 80, 320 = 300 + 20 and 720 = 820 − 20 − 80. This one is the top-left saw.
	/// </summary>
	public static float elevator_saw1_height = 80f;
	public static Rect elevator_saw1_rect = new Rect(780f, 320f, 80f, 80f);
	
	// elevator_saw2
	public static float elevator_saw2_width = 80f;
	/// <summary>
	/// Top-right corner.
	/// </summary>
	public static float elevator_saw2_height = 80f;
	public static Rect elevator_saw2_rect = new Rect(1060f, 320f, 80f, 80f);
	
	// elevator_saw3
	public static float elevator_saw3_width = 80f;
	/// <summary>
	/// Bottom-left corner.
	/// </summary>
	public static float elevator_saw3_height = 80f;
	public static Rect elevator_saw3_rect = new Rect(780f, 720f, 80f, 80f);
	
	// elevator_saw4
	public static float elevator_saw4_width = 80f;
	/// <summary>
	/// Bottom-right corner.
	/// </summary>
	public static float elevator_saw4_height = 80f;
	public static Rect elevator_saw4_rect = new Rect(1060f, 720f, 80f, 80f);
	
	// elevator_foreground
	public static float elevator_foreground_x = 760f;
	/// <summary>
	/// Same rectangle as elevator_background. Drawn after the floor buttons, it lies over them.
	/// </summary>
	public static float elevator_foreground_y = 300f;
	public static float elevator_foreground_width = 400f;
	public static float elevator_foreground_height = 520f;
	
	// elevator floor buttons: floor 0; floor n sits (n % 2) * 133, (n / 2) * 66 further (floor 8 at 60, 264)
	public static float elevator_locked_x = 834f;
	/// <summary>
	/// The six floor-button states share one position. In each button_ method the image comes from
	/// the floats but the click test uses the Rect, so changing only one of them separates where
	/// the button shows from where it reacts.
	/// </summary>
	public static float elevator_locked_y = 420f;
	public static float elevator_locked_width = 120f;
	public static float elevator_locked_height = 58f;
	public static Rect elevator_locked_rect = new Rect(834f, 420f, 120f, 58f);
	
	// elevator_lockedHover
	public static float elevator_lockedHover_x = 834f;
	/// <summary>
	/// Same place as the locked state, so switching to the hover texture does not move the button.
	/// </summary>
	public static float elevator_lockedHover_y = 420f;
	public static float elevator_lockedHover_width = 120f;
	public static float elevator_lockedHover_height = 58f;
	public static Rect elevator_lockedHover_rect = new Rect(834f, 420f, 120f, 58f);
	
	// elevator_unlocked
	public static float elevator_unlocked_x = 834f;
	/// <summary>
	/// Same place as the locked state.
	/// </summary>
	public static float elevator_unlocked_y = 420f;
	public static float elevator_unlocked_width = 120f;
	public static float elevator_unlocked_height = 58f;
	public static Rect elevator_unlocked_rect = new Rect(834f, 420f, 120f, 58f);
	
	// elevator_unlockedHover
	public static float elevator_unlockedHover_x = 834f;
	/// <summary>
	/// Same place as the locked state.
	/// </summary>
	public static float elevator_unlockedHover_y = 420f;
	public static float elevator_unlockedHover_width = 120f;
	public static float elevator_unlockedHover_height = 58f;
	public static Rect elevator_unlockedHover_rect = new Rect(834f, 420f, 120f, 58f);
	
	// elevator_current
	public static float elevator_current_x = 834f;
	/// <summary>
	/// Same place as the locked state.
	/// </summary>
	public static float elevator_current_y = 420f;
	public static float elevator_current_width = 120f;
	public static float elevator_current_height = 58f;
	public static Rect elevator_current_rect = new Rect(834f, 420f, 120f, 58f);
	
	// elevator_currentHover
	public static float elevator_currentHover_x = 834f;
	/// <summary>
	/// Same place as the locked state.
	/// </summary>
	public static float elevator_currentHover_y = 420f;
	public static float elevator_currentHover_width = 120f;
	public static float elevator_currentHover_height = 58f;
	public static Rect elevator_currentHover_rect = new Rect(834f, 420f, 120f, 58f);
	
	// elevator_exclamation: at the top right of a floor button never visited
	public static float elevator_exclamationBackgroundGlow_x = 904f;
	/// <summary>
	/// The three exclamation layers share the centre 950, 430: 904 + 46 and 390 + 40 here. That
	/// point lies 4 px left of and 10 px below the top-right corner of floor 0's button at 954,
	/// 420.
	/// </summary>
	public static float elevator_exclamationBackgroundGlow_y = 390f;
	public static float elevator_exclamationBackgroundGlow_width = 92f;
	public static float elevator_exclamationBackgroundGlow_height = 80f;
	
	// elevator_exclamationGlow
	public static float elevator_exclamationGlow_x = 926f;
	/// <summary>
	/// Centre 926 + 24 = 950 and 400 + 30 = 430, the same centre as the background glow.
	/// </summary>
	public static float elevator_exclamationGlow_y = 400f;
	public static float elevator_exclamationGlow_width = 48f;
	public static float elevator_exclamationGlow_height = 60f;
	
	// elevator_exclamation
	public static float elevator_exclamation_x = 938f;
	/// <summary>
	/// Centre 938 + 12 = 950 and 410 + 20 = 430, the same centre again, so the three layers stay
	/// aligned under one shared offset.
	/// </summary>
	public static float elevator_exclamation_y = 410f;
	public static float elevator_exclamation_width = 24f;
	public static float elevator_exclamation_height = 40f;
	
	// levelPanelName: level name banner at the top centre
	public static float levelPanelName_x = 660f;
	/// <summary>
	/// The banner is centred at 660 + 300 = 960 and spans y 10 to 120.
	/// </summary>
	public static float levelPanelName_y = 10f;
	public static float levelPanelName_width = 600f;
	public static float levelPanelName_height = 110f;
	/// <summary>
	/// Same values as the floats above; draw_levelPanelName reads only the floats.
	/// </summary>
	public static Rect levelPanelName_rect = new Rect(660f, 10f, 600f, 110f);
	
	// playLevelCaption: hover caption under the banner; slides up 60 px behind it when hidden
	public static float playLevelCaption_x = 760f;
	/// <summary>
	/// Starts at y 120, the banner's bottom edge, and is centred at 760 + 200 = 960.
	/// </summary>
	public static float playLevelCaption_y = 120f;
	public static float playLevelCaption_width = 400f;
	public static float playLevelCaption_height = 60f;
	/// <summary>
	/// Same values as the floats above; draw_playLevelCaption reads only the floats.
	/// </summary>
	public static Rect playLevelCaption_rect = new Rect(760f, 120f, 400f, 60f);
	
	/// <summary>
	/// Must run before any draw_ or button_ call. Calling it again costs nothing.
	/// </summary>
	public static void init()
	{
		// Later calls return here, so textures are never reloaded or replaced.
		if (inited) return;
		// The flag is set before any load. A path that yields null is not tried again on a later
		// call.
		inited = true;
		
		// Resources.Load returns null when no asset of that type exists at the path under a
		// Resources folder. The field then stays null.
		playLevelHighlight = Resources.Load<Texture>("LevelSelectorPsd/playLevelHighlight");
		leftExtendedGlow = Resources.Load<Texture>("LevelSelectorPsd/leftExtendedGlow");
		rightExtendedGlow = Resources.Load<Texture>("LevelSelectorPsd/rightExtendedGlow");
		slider_background = Resources.Load<Texture>("LevelSelectorPsd/slider_background");
		slider_selected = Resources.Load<Texture>("LevelSelectorPsd/slider_selected");
		slider_hover = Resources.Load<Texture>("LevelSelectorPsd/slider_hover");
		slider_hintLong = Resources.Load<Texture>("LevelSelectorPsd/slider_hintLong");
		slider_skullNormal = Resources.Load<Texture>("LevelSelectorPsd/slider_skullNormal");
		slider_skullUber = Resources.Load<Texture>("LevelSelectorPsd/slider_skullUber");
		slider_taunt = Resources.Load<Texture>("LevelSelectorPsd/slider_taunt");
		slider_elevatorIcon = Resources.Load<Texture>("LevelSelectorPsd/slider_elevatorIcon");
		slider_elevatorGlow = Resources.Load<Texture>("LevelSelectorPsd/slider_elevatorGlow");
		slider_lockElevator = Resources.Load<Texture>("LevelSelectorPsd/slider_lockElevator");
		slider_lockBoss = Resources.Load<Texture>("LevelSelectorPsd/slider_lockBoss");
		slider_lockSecret = Resources.Load<Texture>("LevelSelectorPsd/slider_lockSecret");
		slider_foreground = Resources.Load<Texture>("LevelSelectorPsd/slider_foreground");
		// Paths repeat the field names under one folder, so renaming an asset means editing the
		// matching line here.
		levelPanel_background = Resources.Load<Texture>("LevelSelectorPsd/levelPanel_background");
		levelPanel_skullCountSlot = Resources.Load<Texture>("LevelSelectorPsd/levelPanel_skullCountSlot");
		levelPanel_skullCountNormal = Resources.Load<Texture>("LevelSelectorPsd/levelPanel_skullCountNormal");
		levelPanel_skullUberCountSlot = Resources.Load<Texture>("LevelSelectorPsd/levelPanel_skullUberCountSlot");
		levelPanel_skullCountUber = Resources.Load<Texture>("LevelSelectorPsd/levelPanel_skullCountUber");
		levelPanel_tauntCountSlot = Resources.Load<Texture>("LevelSelectorPsd/levelPanel_tauntCountSlot");
		levelPanel_tauntSmall = Resources.Load<Texture>("LevelSelectorPsd/levelPanel_tauntSmall");
		levelPanel_baconCountSlot = Resources.Load<Texture>("LevelSelectorPsd/levelPanel_baconCountSlot");
		levelPanel_baconSmall = Resources.Load<Texture>("LevelSelectorPsd/levelPanel_baconSmall");
		lockBackground = Resources.Load<Texture>("LevelSelectorPsd/lockBackground");
		lockSkull = Resources.Load<Texture>("LevelSelectorPsd/lockSkull");
		lockBacon = Resources.Load<Texture>("LevelSelectorPsd/lockBacon");
		lockTaunt = Resources.Load<Texture>("LevelSelectorPsd/lockTaunt");
		circleStats_background = Resources.Load<Texture>("LevelSelectorPsd/circleStats_background");
		elevator_chains = Resources.Load<Texture>("LevelSelectorPsd/elevator_chains");
		elevator_background = Resources.Load<Texture>("LevelSelectorPsd/elevator_background");
		elevator_saw1 = Resources.Load<Texture>("LevelSelectorPsd/elevator_saw1");
		elevator_saw2 = Resources.Load<Texture>("LevelSelectorPsd/elevator_saw2");
		elevator_saw3 = Resources.Load<Texture>("LevelSelectorPsd/elevator_saw3");
		elevator_saw4 = Resources.Load<Texture>("LevelSelectorPsd/elevator_saw4");
		elevator_foreground = Resources.Load<Texture>("LevelSelectorPsd/elevator_foreground");
		elevator_locked = Resources.Load<Texture>("LevelSelectorPsd/elevator_locked");
		elevator_lockedHover = Resources.Load<Texture>("LevelSelectorPsd/elevator_lockedHover");
		elevator_unlocked = Resources.Load<Texture>("LevelSelectorPsd/elevator_unlocked");
		elevator_unlockedHover = Resources.Load<Texture>("LevelSelectorPsd/elevator_unlockedHover");
		elevator_current = Resources.Load<Texture>("LevelSelectorPsd/elevator_current");
		elevator_currentHover = Resources.Load<Texture>("LevelSelectorPsd/elevator_currentHover");
		elevator_exclamationBackgroundGlow = Resources.Load<Texture>("LevelSelectorPsd/elevator_exclamationBackgroundGlow");
		elevator_exclamationGlow = Resources.Load<Texture>("LevelSelectorPsd/elevator_exclamationGlow");
		elevator_exclamation = Resources.Load<Texture>("LevelSelectorPsd/elevator_exclamation");
		levelPanelName = Resources.Load<Texture>("LevelSelectorPsd/levelPanelName");
		playLevelCaption = Resources.Load<Texture>("LevelSelectorPsd/playLevelCaption");
	}
	
	/// <summary>
	/// Every draw_ method follows this pattern. It saves GUI.color, sets the tint, draws at the
	/// stored position plus the offset, and restores the colour. The defaults (alpha 1, white) draw
	/// the texture unchanged.
	/// </summary>
	public static void draw_playLevelHighlight(float offsetX = 0, float offsetY = 0, float alpha=1, float r=1, float g=1, float b=1)
	{
		// GUI.color is global state that tints every later GUI draw, so it is saved before being
		// overwritten.
		Color originalGuiColor = GUI.color;
		// GUI multiplies texture colour by this value. With alpha 0.5 and r, g, b at 1, the
		// texture draws half transparent with its own colours.
		GUI.color = new Color(r,g,b,alpha);
		
		// The offset moves the image; the width and height stay fixed, so an offset never resizes
		// it.
		GUI.DrawTexture(new Rect(playLevelHighlight_x+offsetX, playLevelHighlight_y+offsetY, playLevelHighlight_width, playLevelHighlight_height), playLevelHighlight);
		
		// Without this restore the tint would carry over to every GUI draw after this one in the
		// same pass.
		GUI.color = originalGuiColor;
	}

	public static void draw_leftExtendedGlow(float offsetX = 0, float offsetY = 0, float alpha=1, float r=1, float g=1, float b=1)
	{
		Color originalGuiColor = GUI.color;
		GUI.color = new Color(r,g,b,alpha);
		
		// With offsetX −200 the strip is drawn entirely off screen to the left, at x −200 to 0.
		GUI.DrawTexture(new Rect(leftExtendedGlow_x+offsetX, leftExtendedGlow_y+offsetY, leftExtendedGlow_width, leftExtendedGlow_height), leftExtendedGlow);
		
		GUI.color = originalGuiColor;
	}

	public static void draw_rightExtendedGlow(float offsetX = 0, float offsetY = 0, float alpha=1, float r=1, float g=1, float b=1)
	{
		Color originalGuiColor = GUI.color;
		GUI.color = new Color(r,g,b,alpha);
		
		// With offsetX 200 the strip is drawn entirely off screen to the right, starting at x
		// 1920.
		GUI.DrawTexture(new Rect(rightExtendedGlow_x+offsetX, rightExtendedGlow_y+offsetY, rightExtendedGlow_width, rightExtendedGlow_height), rightExtendedGlow);
		
		GUI.color = originalGuiColor;
	}

	public static void draw_slider_background(float offsetX = 0, float offsetY = 0, float alpha=1, float r=1, float g=1, float b=1)
	{
		Color originalGuiColor = GUI.color;
		GUI.color = new Color(r,g,b,alpha);
		
		// Draw before the slot images and slider_foreground, since later draws cover earlier ones.
		GUI.DrawTexture(new Rect(slider_background_x+offsetX, slider_background_y+offsetY, slider_background_width, slider_background_height), slider_background);
		
		GUI.color = originalGuiColor;
	}

	public static void draw_slider_selected(float offsetX = 0, float offsetY = 0, float alpha=1, float r=1, float g=1, float b=1)
	{
		Color originalGuiColor = GUI.color;
		GUI.color = new Color(r,g,b,alpha);
		
		// offsetX moves the frame onto another slot; at 0 it marks the elevator slot at 432, 984.
		GUI.DrawTexture(new Rect(slider_selected_x+offsetX, slider_selected_y+offsetY, slider_selected_width, slider_selected_height), slider_selected);
		
		GUI.color = originalGuiColor;
	}

	public static void draw_slider_hover(float offsetX = 0, float offsetY = 0, float alpha=1, float r=1, float g=1, float b=1)
	{
		Color originalGuiColor = GUI.color;
		GUI.color = new Color(r,g,b,alpha);
		
		// Uses the same geometry as draw_slider_selected, so the two frames line up on a slot
		// given the same offset.
		GUI.DrawTexture(new Rect(slider_hover_x+offsetX, slider_hover_y+offsetY, slider_hover_width, slider_hover_height), slider_hover);
		
		GUI.color = originalGuiColor;
	}

	public static void draw_slider_hintLong(float offsetX = 0, float offsetY = 0, float alpha=1, float r=1, float g=1, float b=1)
	{
		Color originalGuiColor = GUI.color;
		GUI.color = new Color(r,g,b,alpha);
		
		// Give the same offsetX as the pointed slot to keep the hint centred above it.
		GUI.DrawTexture(new Rect(slider_hintLong_x+offsetX, slider_hintLong_y+offsetY, slider_hintLong_width, slider_hintLong_height), slider_hintLong);
		
		GUI.color = originalGuiColor;
	}

	public static void draw_slider_skullNormal(float offsetX = 0, float offsetY = 0, float alpha=1, float r=1, float g=1, float b=1)
	{
		Color originalGuiColor = GUI.color;
		GUI.color = new Color(r,g,b,alpha);
		
		// Shares the slot offset with the slot it badges. Only the skull type decides between this
		// and draw_slider_skullUber.
		GUI.DrawTexture(new Rect(slider_skullNormal_x+offsetX, slider_skullNormal_y+offsetY, slider_skullNormal_width, slider_skullNormal_height), slider_skullNormal);
		
		GUI.color = originalGuiColor;
	}

	public static void draw_slider_skullUber(float offsetX = 0, float offsetY = 0, float alpha=1, float r=1, float g=1, float b=1)
	{
		Color originalGuiColor = GUI.color;
		GUI.color = new Color(r,g,b,alpha);
		
		// Drawn in the same 26x26 corner as the normal skull badge.
		GUI.DrawTexture(new Rect(slider_skullUber_x+offsetX, slider_skullUber_y+offsetY, slider_skullUber_width, slider_skullUber_height), slider_skullUber);
		
		GUI.color = originalGuiColor;
	}

	public static void draw_slider_taunt(float offsetX = 0, float offsetY = 0, float alpha=1, float r=1, float g=1, float b=1)
	{
		Color originalGuiColor = GUI.color;
		GUI.color = new Color(r,g,b,alpha);
		
		// Takes the same slot offset as the skull badges and lands in the opposite corner.
		GUI.DrawTexture(new Rect(slider_taunt_x+offsetX, slider_taunt_y+offsetY, slider_taunt_width, slider_taunt_height), slider_taunt);
		
		GUI.color = originalGuiColor;
	}

	public static void draw_slider_elevatorIcon(float offsetX = 0, float offsetY = 0, float alpha=1, float r=1, float g=1, float b=1)
	{
		Color originalGuiColor = GUI.color;
		GUI.color = new Color(r,g,b,alpha);
		
		// Fills the slot, so draw_slider_elevatorGlow goes before it to stay visible around the
		// edges.
		GUI.DrawTexture(new Rect(slider_elevatorIcon_x+offsetX, slider_elevatorIcon_y+offsetY, slider_elevatorIcon_width, slider_elevatorIcon_height), slider_elevatorIcon);
		
		GUI.color = originalGuiColor;
	}

	public static void draw_slider_elevatorGlow(float offsetX = 0, float offsetY = 0, float alpha=1, float r=1, float g=1, float b=1)
	{
		Color originalGuiColor = GUI.color;
		GUI.color = new Color(r,g,b,alpha);
		
		// The 106x106 glow extends 10 px around the elevator slot on every side.
		GUI.DrawTexture(new Rect(slider_elevatorGlow_x+offsetX, slider_elevatorGlow_y+offsetY, slider_elevatorGlow_width, slider_elevatorGlow_height), slider_elevatorGlow);
		
		GUI.color = originalGuiColor;
	}

	public static void draw_slider_lockElevator(float offsetX = 0, float offsetY = 0, float alpha=1, float r=1, float g=1, float b=1)
	{
		Color originalGuiColor = GUI.color;
		GUI.color = new Color(r,g,b,alpha);
		
		// Centred on the elevator slot at offset 0; with offsetX 883 it covers the boss lock's
		// spot.
		GUI.DrawTexture(new Rect(slider_lockElevator_x+offsetX, slider_lockElevator_y+offsetY, slider_lockElevator_width, slider_lockElevator_height), slider_lockElevator);
		
		GUI.color = originalGuiColor;
	}

	public static void draw_slider_lockBoss(float offsetX = 0, float offsetY = 0, float alpha=1, float r=1, float g=1, float b=1)
	{
		Color originalGuiColor = GUI.color;
		GUI.color = new Color(r,g,b,alpha);
		
		// At offset 0 this lands on the boss slot, 883 px right of the elevator lock.
		GUI.DrawTexture(new Rect(slider_lockBoss_x+offsetX, slider_lockBoss_y+offsetY, slider_lockBoss_width, slider_lockBoss_height), slider_lockBoss);
		
		GUI.color = originalGuiColor;
	}

	public static void draw_slider_lockSecret(float offsetX = 0, float offsetY = 0, float alpha=1, float r=1, float g=1, float b=1)
	{
		Color originalGuiColor = GUI.color;
		GUI.color = new Color(r,g,b,alpha);
		
		// At offset 0 this lands one slot (88 px) right of the boss lock.
		GUI.DrawTexture(new Rect(slider_lockSecret_x+offsetX, slider_lockSecret_y+offsetY, slider_lockSecret_width, slider_lockSecret_height), slider_lockSecret);
		
		GUI.color = originalGuiColor;
	}

	public static void draw_slider_foreground(float offsetX = 0, float offsetY = 0, float alpha=1, float r=1, float g=1, float b=1)
	{
		Color originalGuiColor = GUI.color;
		GUI.color = new Color(r,g,b,alpha);
		
		// The same rectangle as draw_slider_background, drawn last to frame the slots.
		GUI.DrawTexture(new Rect(slider_foreground_x+offsetX, slider_foreground_y+offsetY, slider_foreground_width, slider_foreground_height), slider_foreground);
		
		GUI.color = originalGuiColor;
	}

	/// <summary>
	/// The area has no image: it only reports a left click inside it.
	/// </summary>
	public static bool button_buttonPlayExtended_area(float offsetX = 0, float offsetY = 0, float alpha=1, float r=1, float g=1, float b=1)
	{
		// Taking an id on every call keeps this area in the control id sequence. Calling it on
		// some events but not others shifts the ids of the controls that follow.
		var control = GUIUtility.GetControlID(FocusType.Passive);
		// Reports the event as this control sees it; mouse events are filtered while another
		// control holds GUIUtility.hotControl.
		var eventType = Event.current.GetTypeForControl(control);
		bool value = false;

		// The area reacts only to the press, not the release, and draws nothing on Repaint.
		if (eventType == EventType.MouseDown)
		{
			// Rect is a struct, so the offset is applied to a copy and the shared field stays
			// unchanged.
			Rect rect = buttonPlayExtended_area_rect;
			rect.x += offsetX; rect.y += offsetY;
			// Only the left button (0) counts, and the hit test uses GameCursor.position rather
			// than the event's mouse position. The Rect spans x 700 to 1160 and y 160 to 860 at
			// offset 0.
			if (Event.current.button == 0 && rect.Contains(GameCursor.position))
			{
				// True is returned only on this one MouseDown event, so the caller's action runs
				// once per press.
				value = true;
				// Lets a caller's GUI.changed check see that a click happened.
				GUI.changed = true;
				// Marks the click as used, so controls handled after this one see it as used and
				// do not react to the same press. Call order decides which overlapping control
				// wins.
				Event.current.Use();
			}
		}
		return value;
	}

	/// <summary>
	/// Draw before the count slots and labels so they lie on top of the panel.
	/// </summary>
	public static void draw_levelPanel_background(float offsetX = 0, float offsetY = 0, float alpha=1, float r=1, float g=1, float b=1)
	{
		Color originalGuiColor = GUI.color;
		GUI.color = new Color(r,g,b,alpha);
		
		GUI.DrawTexture(new Rect(levelPanel_background_x+offsetX, levelPanel_background_y+offsetY, levelPanel_background_width, levelPanel_background_height), levelPanel_background);
		
		GUI.color = originalGuiColor;
	}

	public static void draw_levelPanel_skullCountSlot(float offsetX = 0, float offsetY = 0, float alpha=1, float r=1, float g=1, float b=1)
	{
		Color originalGuiColor = GUI.color;
		GUI.color = new Color(r,g,b,alpha);
		
		// Draw before draw_levelPanel_skullCountNormal, which uses the same rectangle.
		GUI.DrawTexture(new Rect(levelPanel_skullCountSlot_x+offsetX, levelPanel_skullCountSlot_y+offsetY, levelPanel_skullCountSlot_width, levelPanel_skullCountSlot_height), levelPanel_skullCountSlot);
		
		GUI.color = originalGuiColor;
	}

	public static void draw_levelPanel_skullCountNormal(float offsetX = 0, float offsetY = 0, float alpha=1, float r=1, float g=1, float b=1)
	{
		Color originalGuiColor = GUI.color;
		GUI.color = new Color(r,g,b,alpha);
		
		// Covers the slot drawn just before it in the same 70x70 square.
		GUI.DrawTexture(new Rect(levelPanel_skullCountNormal_x+offsetX, levelPanel_skullCountNormal_y+offsetY, levelPanel_skullCountNormal_width, levelPanel_skullCountNormal_height), levelPanel_skullCountNormal);
		
		GUI.color = originalGuiColor;
	}

	public static void draw_levelPanel_skullUberCountSlot(float offsetX = 0, float offsetY = 0, float alpha=1, float r=1, float g=1, float b=1)
	{
		Color originalGuiColor = GUI.color;
		GUI.color = new Color(r,g,b,alpha);
		
		// Draw before draw_levelPanel_skullCountUber, which uses the same rectangle.
		GUI.DrawTexture(new Rect(levelPanel_skullUberCountSlot_x+offsetX, levelPanel_skullUberCountSlot_y+offsetY, levelPanel_skullUberCountSlot_width, levelPanel_skullUberCountSlot_height), levelPanel_skullUberCountSlot);
		
		GUI.color = originalGuiColor;
	}

	public static void draw_levelPanel_skullCountUber(float offsetX = 0, float offsetY = 0, float alpha=1, float r=1, float g=1, float b=1)
	{
		Color originalGuiColor = GUI.color;
		GUI.color = new Color(r,g,b,alpha);
		
		// Covers its slot in the second place of the count row at x 385.
		GUI.DrawTexture(new Rect(levelPanel_skullCountUber_x+offsetX, levelPanel_skullCountUber_y+offsetY, levelPanel_skullCountUber_width, levelPanel_skullCountUber_height), levelPanel_skullCountUber);
		
		GUI.color = originalGuiColor;
	}

	public static void draw_levelPanel_tauntCountSlot(float offsetX = 0, float offsetY = 0, float alpha=1, float r=1, float g=1, float b=1)
	{
		Color originalGuiColor = GUI.color;
		GUI.color = new Color(r,g,b,alpha);
		
		// Third place of the count row, the same square as the bacon slot.
		GUI.DrawTexture(new Rect(levelPanel_tauntCountSlot_x+offsetX, levelPanel_tauntCountSlot_y+offsetY, levelPanel_tauntCountSlot_width, levelPanel_tauntCountSlot_height), levelPanel_tauntCountSlot);
		
		GUI.color = originalGuiColor;
	}

	public static void draw_levelPanel_tauntSmall(float offsetX = 0, float offsetY = 0, float alpha=1, float r=1, float g=1, float b=1)
	{
		Color originalGuiColor = GUI.color;
		GUI.color = new Color(r,g,b,alpha);
		
		// Covers the taunt slot at 480, 620.
		GUI.DrawTexture(new Rect(levelPanel_tauntSmall_x+offsetX, levelPanel_tauntSmall_y+offsetY, levelPanel_tauntSmall_width, levelPanel_tauntSmall_height), levelPanel_tauntSmall);
		
		GUI.color = originalGuiColor;
	}

	public static void draw_levelPanel_baconCountSlot(float offsetX = 0, float offsetY = 0, float alpha=1, float r=1, float g=1, float b=1)
	{
		Color originalGuiColor = GUI.color;
		GUI.color = new Color(r,g,b,alpha);
		
		// Third place of the count row, the same square as the taunt slot.
		GUI.DrawTexture(new Rect(levelPanel_baconCountSlot_x+offsetX, levelPanel_baconCountSlot_y+offsetY, levelPanel_baconCountSlot_width, levelPanel_baconCountSlot_height), levelPanel_baconCountSlot);
		
		GUI.color = originalGuiColor;
	}

	public static void draw_levelPanel_baconSmall(float offsetX = 0, float offsetY = 0, float alpha=1, float r=1, float g=1, float b=1)
	{
		Color originalGuiColor = GUI.color;
		GUI.color = new Color(r,g,b,alpha);
		
		// Covers the bacon slot at 480, 620.
		GUI.DrawTexture(new Rect(levelPanel_baconSmall_x+offsetX, levelPanel_baconSmall_y+offsetY, levelPanel_baconSmall_width, levelPanel_baconSmall_height), levelPanel_baconSmall);
		
		GUI.color = originalGuiColor;
	}

	public static void draw_lockBackground(float offsetX = 0, float offsetY = 0, float alpha=1, float r=1, float g=1, float b=1)
	{
		Color originalGuiColor = GUI.color;
		GUI.color = new Color(r,g,b,alpha);
		
		// Lies under the lock icon at 870, 360 and the lock text at 780, 500, both inside its 730
		// to 1130 span.
		GUI.DrawTexture(new Rect(lockBackground_x+offsetX, lockBackground_y+offsetY, lockBackground_width, lockBackground_height), lockBackground);
		
		GUI.color = originalGuiColor;
	}

	public static void draw_circleStats_background(float offsetX = 0, float offsetY = 0, float alpha=1, float r=1, float g=1, float b=1)
	{
		Color originalGuiColor = GUI.color;
		GUI.color = new Color(r,g,b,alpha);
		
		// Occupies the left-hand spot while the elevator is selected, reaching 100 px higher and
		// lower than the level panel.
		GUI.DrawTexture(new Rect(circleStats_background_x+offsetX, circleStats_background_y+offsetY, circleStats_background_width, circleStats_background_height), circleStats_background);
		
		GUI.color = originalGuiColor;
	}

	public static void draw_elevator_chains(float offsetX = 0, float offsetY = 0, float alpha=1, float r=1, float g=1, float b=1)
	{
		Color originalGuiColor = GUI.color;
		GUI.color = new Color(r,g,b,alpha);
		
		// Draw before draw_elevator_background so the elevator hides the lower part of the chains.
		GUI.DrawTexture(new Rect(elevator_chains_x+offsetX, elevator_chains_y+offsetY, elevator_chains_width, elevator_chains_height), elevator_chains);
		
		GUI.color = originalGuiColor;
	}

	public static void draw_elevator_background(float offsetX = 0, float offsetY = 0, float alpha=1, float r=1, float g=1, float b=1)
	{
		Color originalGuiColor = GUI.color;
		GUI.color = new Color(r,g,b,alpha);
		
		// Draw before the saws and floor buttons, which sit inside its 760 to 1160 span.
		GUI.DrawTexture(new Rect(elevator_background_x+offsetX, elevator_background_y+offsetY, elevator_background_width, elevator_background_height), elevator_background);
		
		GUI.color = originalGuiColor;
	}

	public static void draw_elevator_foreground(float offsetX = 0, float offsetY = 0, float alpha=1, float r=1, float g=1, float b=1)
	{
		Color originalGuiColor = GUI.color;
		GUI.color = new Color(r,g,b,alpha);
		
		// Same rectangle as draw_elevator_background, drawn on top of the saws and floor buttons.
		GUI.DrawTexture(new Rect(elevator_foreground_x+offsetX, elevator_foreground_y+offsetY, elevator_foreground_width, elevator_foreground_height), elevator_foreground);
		
		GUI.color = originalGuiColor;
	}

	public static void draw_elevator_locked(float offsetX = 0, float offsetY = 0, float alpha=1, float r=1, float g=1, float b=1)
	{
		Color originalGuiColor = GUI.color;
		GUI.color = new Color(r,g,b,alpha);
		
		// The image is placed by the float fields; the matching button_ method takes its clicks
		// from elevator_locked_rect.
		GUI.DrawTexture(new Rect(elevator_locked_x+offsetX, elevator_locked_y+offsetY, elevator_locked_width, elevator_locked_height), elevator_locked);
		
		GUI.color = originalGuiColor;
	}

	/// <summary>
	/// Every elevator floor button_ method works this way: it draws on Repaint and tests for a left
	/// click on MouseDown. The caller picks which state's method to call for each floor and passes
	/// that floor's offset.
	/// </summary>
	public static bool button_elevator_locked(float offsetX = 0, float offsetY = 0, float alpha=1, float r=1, float g=1, float b=1)
	{
		// Takes an id on every event so the ids of later controls stay the same across events.
		var control = GUIUtility.GetControlID(FocusType.Passive);
		var eventType = Event.current.GetTypeForControl(control);
		bool value = false;

		// The image is painted only on Repaint, so a caller that calls this only on MouseDown gets
		// a click area but no image.
		if (eventType == EventType.Repaint)
		{
			draw_elevator_locked(offsetX, offsetY, alpha, r, g, b);
		}
		else if (eventType == EventType.MouseDown)
		{
			// A copy of the Rect, moved by the same offset as the image, so the click area follows
			// the drawn button.
			Rect rect = elevator_locked_rect;
			rect.x += offsetX; rect.y += offsetY;
			// Only a left click inside the offset Rect counts. A click with offset 0 at 900, 450
			// falls inside 834 to 954 by 420 to 478 and returns true.
			if (Event.current.button == 0 && rect.Contains(GameCursor.position))
			{
				value = true;
				GUI.changed = true;
				// Uses up the click so any other floor button called later in the same pass does
				// not also fire.
				Event.current.Use();
			}
		}
		return value;
	}

	public static void draw_elevator_lockedHover(float offsetX = 0, float offsetY = 0, float alpha=1, float r=1, float g=1, float b=1)
	{
		Color originalGuiColor = GUI.color;
		GUI.color = new Color(r,g,b,alpha);
		
		// Drawn at the same spot as the locked image, so the hover state swaps in without moving.
		GUI.DrawTexture(new Rect(elevator_lockedHover_x+offsetX, elevator_lockedHover_y+offsetY, elevator_lockedHover_width, elevator_lockedHover_height), elevator_lockedHover);
		
		GUI.color = originalGuiColor;
	}

	public static bool button_elevator_lockedHover(float offsetX = 0, float offsetY = 0, float alpha=1, float r=1, float g=1, float b=1)
	{
		var control = GUIUtility.GetControlID(FocusType.Passive);
		var eventType = Event.current.GetTypeForControl(control);
		bool value = false;

		if (eventType == EventType.Repaint)
		{
			// On Repaint this shows the locked hover image in place of the locked one.
			draw_elevator_lockedHover(offsetX, offsetY, alpha, r, g, b);
		}
		else if (eventType == EventType.MouseDown)
		{
			Rect rect = elevator_lockedHover_rect;
			rect.x += offsetX; rect.y += offsetY;
			// The click test matches button_elevator_locked, so hovering does not change where the
			// button reacts.
			if (Event.current.button == 0 && rect.Contains(GameCursor.position))
			{
				value = true;
				GUI.changed = true;
				Event.current.Use();
			}
		}
		return value;
	}

	public static void draw_elevator_unlocked(float offsetX = 0, float offsetY = 0, float alpha=1, float r=1, float g=1, float b=1)
	{
		Color originalGuiColor = GUI.color;
		GUI.color = new Color(r,g,b,alpha);
		
		// Shares the locked state's spot and size.
		GUI.DrawTexture(new Rect(elevator_unlocked_x+offsetX, elevator_unlocked_y+offsetY, elevator_unlocked_width, elevator_unlocked_height), elevator_unlocked);
		
		GUI.color = originalGuiColor;
	}

	public static bool button_elevator_unlocked(float offsetX = 0, float offsetY = 0, float alpha=1, float r=1, float g=1, float b=1)
	{
		var control = GUIUtility.GetControlID(FocusType.Passive);
		var eventType = Event.current.GetTypeForControl(control);
		bool value = false;

		if (eventType == EventType.Repaint)
		{
			// Draws the unlocked image on Repaint.
			draw_elevator_unlocked(offsetX, offsetY, alpha, r, g, b);
		}
		else if (eventType == EventType.MouseDown)
		{
			Rect rect = elevator_unlocked_rect;
			rect.x += offsetX; rect.y += offsetY;
			// Same hit area as the locked state; the method returns true on a left press inside
			// it.
			if (Event.current.button == 0 && rect.Contains(GameCursor.position))
			{
				value = true;
				GUI.changed = true;
				Event.current.Use();
			}
		}
		return value;
	}

	public static void draw_elevator_unlockedHover(float offsetX = 0, float offsetY = 0, float alpha=1, float r=1, float g=1, float b=1)
	{
		Color originalGuiColor = GUI.color;
		GUI.color = new Color(r,g,b,alpha);
		
		// Shares the spot with the plain unlocked image.
		GUI.DrawTexture(new Rect(elevator_unlockedHover_x+offsetX, elevator_unlockedHover_y+offsetY, elevator_unlockedHover_width, elevator_unlockedHover_height), elevator_unlockedHover);
		
		GUI.color = originalGuiColor;
	}

	public static bool button_elevator_unlockedHover(float offsetX = 0, float offsetY = 0, float alpha=1, float r=1, float g=1, float b=1)
	{
		var control = GUIUtility.GetControlID(FocusType.Passive);
		var eventType = Event.current.GetTypeForControl(control);
		bool value = false;

		if (eventType == EventType.Repaint)
		{
			// Draws the unlocked hover image on Repaint.
			draw_elevator_unlockedHover(offsetX, offsetY, alpha, r, g, b);
		}
		else if (eventType == EventType.MouseDown)
		{
			Rect rect = elevator_unlockedHover_rect;
			rect.x += offsetX; rect.y += offsetY;
			// Same hit area as the other floor states.
			if (Event.current.button == 0 && rect.Contains(GameCursor.position))
			{
				value = true;
				GUI.changed = true;
				Event.current.Use();
			}
		}
		return value;
	}

	public static void draw_elevator_current(float offsetX = 0, float offsetY = 0, float alpha=1, float r=1, float g=1, float b=1)
	{
		Color originalGuiColor = GUI.color;
		GUI.color = new Color(r,g,b,alpha);
		
		// Shares the spot with the other floor states.
		GUI.DrawTexture(new Rect(elevator_current_x+offsetX, elevator_current_y+offsetY, elevator_current_width, elevator_current_height), elevator_current);
		
		GUI.color = originalGuiColor;
	}

	public static bool button_elevator_current(float offsetX = 0, float offsetY = 0, float alpha=1, float r=1, float g=1, float b=1)
	{
		var control = GUIUtility.GetControlID(FocusType.Passive);
		var eventType = Event.current.GetTypeForControl(control);
		bool value = false;

		if (eventType == EventType.Repaint)
		{
			// Draws the current-floor image on Repaint.
			draw_elevator_current(offsetX, offsetY, alpha, r, g, b);
		}
		else if (eventType == EventType.MouseDown)
		{
			Rect rect = elevator_current_rect;
			rect.x += offsetX; rect.y += offsetY;
			// Same hit area as the other floor states; the method returns true on the press
			// itself.
			if (Event.current.button == 0 && rect.Contains(GameCursor.position))
			{
				value = true;
				GUI.changed = true;
				Event.current.Use();
			}
		}
		return value;
	}

	public static void draw_elevator_currentHover(float offsetX = 0, float offsetY = 0, float alpha=1, float r=1, float g=1, float b=1)
	{
		Color originalGuiColor = GUI.color;
		GUI.color = new Color(r,g,b,alpha);
		
		// Shares the spot with the other floor states.
		GUI.DrawTexture(new Rect(elevator_currentHover_x+offsetX, elevator_currentHover_y+offsetY, elevator_currentHover_width, elevator_currentHover_height), elevator_currentHover);
		
		GUI.color = originalGuiColor;
	}

	public static bool button_elevator_currentHover(float offsetX = 0, float offsetY = 0, float alpha=1, float r=1, float g=1, float b=1)
	{
		var control = GUIUtility.GetControlID(FocusType.Passive);
		var eventType = Event.current.GetTypeForControl(control);
		bool value = false;

		if (eventType == EventType.Repaint)
		{
			// Draws the current-floor hover image on Repaint.
			draw_elevator_currentHover(offsetX, offsetY, alpha, r, g, b);
		}
		else if (eventType == EventType.MouseDown)
		{
			Rect rect = elevator_currentHover_rect;
			rect.x += offsetX; rect.y += offsetY;
			// Same hit area as the other floor states.
			if (Event.current.button == 0 && rect.Contains(GameCursor.position))
			{
				value = true;
				GUI.changed = true;
				Event.current.Use();
			}
		}
		return value;
	}

	public static void draw_elevator_exclamationBackgroundGlow(float offsetX = 0, float offsetY = 0, float alpha=1, float r=1, float g=1, float b=1)
	{
		Color originalGuiColor = GUI.color;
		GUI.color = new Color(r,g,b,alpha);
		
		// Draw this layer first of the three exclamation layers; the other two share its centre at
		// 950, 430 and go on top.
		GUI.DrawTexture(new Rect(elevator_exclamationBackgroundGlow_x+offsetX, elevator_exclamationBackgroundGlow_y+offsetY, elevator_exclamationBackgroundGlow_width, elevator_exclamationBackgroundGlow_height), elevator_exclamationBackgroundGlow);
		
		GUI.color = originalGuiColor;
	}

	public static void draw_elevator_exclamationGlow(float offsetX = 0, float offsetY = 0, float alpha=1, float r=1, float g=1, float b=1)
	{
		Color originalGuiColor = GUI.color;
		GUI.color = new Color(r,g,b,alpha);
		
		// Second layer, between the background glow and the mark itself.
		GUI.DrawTexture(new Rect(elevator_exclamationGlow_x+offsetX, elevator_exclamationGlow_y+offsetY, elevator_exclamationGlow_width, elevator_exclamationGlow_height), elevator_exclamationGlow);
		
		GUI.color = originalGuiColor;
	}

	public static void draw_elevator_exclamation(float offsetX = 0, float offsetY = 0, float alpha=1, float r=1, float g=1, float b=1)
	{
		Color originalGuiColor = GUI.color;
		GUI.color = new Color(r,g,b,alpha);
		
		// Draw this layer last, with the same offset as the two glows so all three stay centred
		// together.
		GUI.DrawTexture(new Rect(elevator_exclamation_x+offsetX, elevator_exclamation_y+offsetY, elevator_exclamation_width, elevator_exclamation_height), elevator_exclamation);
		
		GUI.color = originalGuiColor;
	}

	public static void draw_levelPanelName(float offsetX = 0, float offsetY = 0, float alpha=1, float r=1, float g=1, float b=1)
	{
		Color originalGuiColor = GUI.color;
		GUI.color = new Color(r,g,b,alpha);
		
		// Draw before draw_playLevelCaption so the banner lies over the caption whenever the
		// caption is moved up into it.
		GUI.DrawTexture(new Rect(levelPanelName_x+offsetX, levelPanelName_y+offsetY, levelPanelName_width, levelPanelName_height), levelPanelName);
		
		GUI.color = originalGuiColor;
	}

	public static void draw_playLevelCaption(float offsetX = 0, float offsetY = 0, float alpha=1, float r=1, float g=1, float b=1)
	{
		Color originalGuiColor = GUI.color;
		GUI.color = new Color(r,g,b,alpha);
		
		// A negative offsetY lifts the caption into the banner area above it; it is drawn behind
		// the banner only if drawn first.
		GUI.DrawTexture(new Rect(playLevelCaption_x+offsetX, playLevelCaption_y+offsetY, playLevelCaption_width, playLevelCaption_height), playLevelCaption);
		
		GUI.color = originalGuiColor;
	}
}
