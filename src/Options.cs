/*
 * Drives the options menu as an immediate-mode GUI: `draw` renders and handles one frame of
 * widgets, and `update` runs once per frame for the close key and for key capture while a rebind
 * is pending. `init` runs its body once per session. It loads saved keyboard and mouse bindings
 * into the Rewired maps of player 0, fills the 20 binding slots, applies the stored display
 * settings and builds the resolution labels, so it must run before `draw` or `update`. A rebind
 * starts in `drawKeyboardTab`, which sets `rebindIndex`. `update` then polls input until
 * `pollMouseAndKeyboardForAssignment` edits the maps, fixes the slot names and writes XML back to
 * `GameSettings`. `close` hands everything to `GameSettings.flushData` and clears `active`.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Rewired;

/// <summary>
/// All state is static and shared between `update` and `draw`. `active` is cleared by `close` and
/// by the in-game delete-save path.
/// </summary>
public static class Options {

	//Global data
	public static bool active = false;
	/// <summary>
	/// When true, confirming the delete-save dialog also leaves for the MainMenu scene.
	/// </summary>
	public static bool inGame = false;
	/// <summary>
	/// One of the `TAB_*` constants. `draw` renders only the tab it selects.
	/// </summary>
	private static int activeTab;

	//Internal fields
	private static ActionElementMap elementMapToChange;
	/// <summary>
	/// -1 means no rebind is pending. Otherwise it indexes `elementMapIdentifiers` and
	/// `BUTTON_LOCATIONS`: 0–9 are the primary slots of `ACTIONS[i]` and 10–19 the secondary slots
	/// of `ACTIONS[i-10]`, so 14 is the secondary Jump slot.
	/// </summary>
	private static int rebindIndex;
	/// <summary>
	/// While true, `draw` disables the page and overlays the confirm dialog, and the close key
	/// dismisses the dialog instead of the menu.
	/// </summary>
	private static bool resetDialogActive;
	/// <summary>
	/// Slot i holds the element identifier name shown on button i, and null marks an unbound slot.
	/// The same array object is assigned to `GameSettings.settings.bindingIdentifiers` after each
	/// change.
	/// </summary>
	private static string[] elementMapIdentifiers;
	/// <summary>
	/// Order must match the first ten `BUTTON_LOCATIONS` rows. `getAction` matches these names
	/// against button action names or axis descriptive names.
	/// </summary>
	private static string[] ACTIONS = new string [] { "Move Up", "Move Down", "Move Left", "Move Right", "Jump", "Restart", "ShowScores", "MetalFingers", "Fire1", "Fire2" };

	//Tab buttons
	private const int TAB_MOUSE = 0,
					  TAB_KEYBOARD = 1,
					  TAB_GRAPHICS = 2,
					  TAB_AUDIO = 3,
					  TAB_BONUS = 4;
	private const string TEXT_TAB_MOUSE = "Mouse",
						 TEXT_TAB_KEYBOARD = "Keyboard",
						 TEXT_TAB_GRAPHICS = "Graphics",
						 TEXT_TAB_AUDIO = "Audio",
						 TEXT_TAB_BONUS = "Bonus";

	//Navigation buttons
	private const string TEXT_BUTTON_BACK = "Back",
						 TEXT_BUTTON_RESTORE = "Restore",
						 TEXT_BUTTON_DELETE_SAVE = "Delete Save",
						 TEXT_DELETE_SAVE_DIALOG_TITLE = "This will delete all of your game progress. Are you sure?",
						 TEXT_DELETE_SAVE_DIALOG_YES = "Yes",
						 TEXT_DELETE_SAVE_DIALOG_NO = "No";

	//Mouse tab
	private const string TEXT_MOUSE_Y = "Mouse Y:",
						 TEXT_MOUSE_NORMAL = "Normal",
						 TEXT_MOUSE_INVERTED = "Inverted",
						 TEXT_MOUSE_SENSITIVITY = "Mouse sensitivity:",
						 TEXT_CROSSHAIR = "Crosshair:",
						 TEXT_BUTTON_PREVIOUS_CROSSHAIR = "-",
						 TEXT_BUTTON_NEXT_CROSSHAIR = "+";

	//Keyboard tab
	private const string TEXT_PRIMARY_KEY = "Primary",
						 TEXT_SECONDARY_KEY = "Secondary",
						 TEXT_MOVE_FORWARD = "Move Forward:",
						 TEXT_MOVE_BACK = "Move Back:",
						 TEXT_MOVE_LEFT = "Move Left:",
						 TEXT_MOVE_RIGHT = "Move Right:",
						 TEXT_JUMP = "Jump:",
						 TEXT_RESTART = "Restart:",
						 TEXT_SCORES = "Show Scores:",
						 TEXT_HAND = "Hand Gesture:",
						 TEXT_FIRE1 = "Fire 1:",
						 TEXT_FIRE2 = "Fire 2:";

	//Graphics tab
	private const string TEXT_DISPLAY_MODE_LABEL = "Display Mode:",
						 TEXT_FULLSCREEN = "Full Screen",
						 TEXT_WINDOWED = "Windowed",
						 TEXT_VSYNC_LABEL = "VSync:",
						 TEXT_SCREENSHAKE_LABEL = "Screen Shake:",
						 TEXT_FULLSCREEN_EFFECTS_LABEL = "Fullscreen VFX:",
						 TEXT_VSYNC_ON = "ON",
						 TEXT_VSYNC_OFF = "OFF",
						 TEXT_QUALITY_LABEL = "Quality Level:",
						 TEXT_BRIGHTNESS = "Brightness:",
						 TEXT_FOV = "Field Of View:",
						 TEXT_RESOLUTION = "Resolution:",
						 TEXT_APPLY_RESOLUTION = "Apply";
	/// <summary>
	/// Index into `Screen.resolutions` and `resolutionLabels` picked in the list. It can differ
	/// from the active resolution until Apply is pressed.
	/// </summary>
	private static int selectedResolution;
	/// <summary>
	/// Built once in `init` from `Screen.resolutions`, so its order matches that array.
	/// </summary>
	private static string[] resolutionLabels;

	//Audio tab
	private const string TEXT_GLOBAL_VOLUME = "Global Volume:",
						 TEXT_MUSIC_VOLUME = "Music Volume:",
						 TEXT_SOUNDS_VOLUME = "SFX Volume:",
						 TEXT_VOICES_VOLUME = "Voices Volume:",
						 TEXT_SUBTITLES_LABEL = "Subtitles:",
						 TEXT_SUBTITLES_ON = "On",
						 TEXT_SUBTITLES_OFF = "Off",
						 TEXT_MUTE = "";

	//Bonus tab
	private const string TEXT_WEAR_GLASSES = "Wear glasses: ";
	private const string TEXT_DRUNK_MODE = "Drunk mode: ";
	private const string TEXT_HELLIUM = "Hellium: ";
	private const string TEXT_CHOOSE_HAND = "Choose hand: ";
	private const string TEXT_HAND_NORMAL = "Normal";
	private const string TEXT_HAND_OLDSCHOOL = "Old School";
	private const string TEXT_HAND_CANNON = "Cannon";
	private const string TEXT_HAND_TANK = "Tank";
	private const string TEXT_HAND_GIRL = "Girl";
	private const string TEXT_F6_GESTURE = "Press F6 in game to say hello to Satan";
	private const string TEXT_CHOOSE_DIFFICULTY = "Difficulty:";
	/// <summary>
	/// Only used to append a ratio tag to resolution labels.
	/// </summary>
	private struct AspectRatio {
		public int width, height;
		public string display;
	}
	/// <summary>
	/// `getAspectRatio` returns the first entry that matches, so order decides ties.
	/// </summary>
	private static AspectRatio[] aspectRatios = { new AspectRatio { width = 5, height = 4, display = "(5:4)" },
												  new AspectRatio { width = 4, height = 3, display = "(4:3)" },
												  new AspectRatio { width = 15, height = 10, display = "(15:10)" },
												  new AspectRatio { width = 25, height = 16, display = "(25:16)" },
												  new AspectRatio { width = 16, height = 10, display = "(16:10)" },
												  new AspectRatio { width = 15, height = 9, display = "(15:9)" },
												  new AspectRatio { width = 16, height = 9, display = "(16:9)" },
												  new AspectRatio { width = 21, height = 9, display = "(21:9)" }
											 };

	/// <summary>
	/// Everything runs only the first time. Later calls do nothing, so state loaded here persists
	/// across menu openings within a session.
	/// </summary>
	public static void init()
	{
		//If this is the first time this script is being initialized for the current play session:
		if(!initialized) {
			// Set before loading so a failure partway through is not retried on the next call.
			initialized = true;

			//Load saved key bindings
			string keyboardData = GameSettings.settings.keyboardBindings;
			// An empty string means no custom bindings were saved, so the default maps stay in
			// place.
			if(keyboardData != string.Empty) setKeyboardMapData(keyboardData);
			// Same rule for the mouse map: an empty string keeps the defaults.
			string mouseData = GameSettings.settings.mouseBindings;
			if(mouseData != string.Empty) setMouseMapData(mouseData);
			//Load/create ElementMap identifiers
			if(GameSettings.settings.bindingIdentifiers == null) {
				// No saved slot names exist yet, so they are derived from whatever maps are now
				// loaded; this must follow the two map loads above.
				createDefaultElementMapIdentifiers();
			} else {
				// Reuses the saved array object directly, so later edits to the slots also change
				// the settings object.
				elementMapIdentifiers = GameSettings.settings.bindingIdentifiers;
			}

			//Sync settings
			Screen.fullScreen = GameSettings.settings.fullscreen;
			// Called after every fullscreen or resolution change in this class so the UI matrices
			// follow the new screen size.
			RallerixUI.recalculateMatrices();
			// Unity vSyncCount 1 waits for every vertical blank, and 0 disables sync.
			QualitySettings.vSyncCount = GameSettings.settings.vSync ? 1 : 0;
			QualitySettings.SetQualityLevel(GameSettings.settings.qualityLevel);
			// The character exists only inside a level, so Find returns null in menus and the
			// field of view is not applied here.
			GameObject character = GameObject.Find("Character(Clone)");
			if(character != null) character.GetComponent<FPSInputController>().characterView.playerCamera.GetComponent<Camera>().fieldOfView = GameSettings.settings.fov;

			//Init resolutions
			selectedResolution = 0;
			// Labels are built for every reported resolution. With 1920 x 1080 the label becomes
			// "1920 x 1080 (16:9)".
			Resolution[] resolutions = Screen.resolutions;
			resolutionLabels = new string[resolutions.Length];
			for(int i = 0; i < resolutions.Length; ++i) {
				Resolution r = resolutions[i];
				resolutionLabels[i] = r.width + " x " + r.height + " " + getAspectRatio(r.width, r.height);
				// Only width and height are compared. The last matching index wins, and if nothing
				// matches, `selectedResolution` stays 0.
				if(sameResolution(Screen.currentResolution, r)) selectedResolution = i;
			}

			//Init local fields
			rebindIndex = -1;
			// Both modal states start off, with the mouse tab shown.
			resetDialogActive = false;
			activeTab = TAB_MOUSE;
		}
	}

	/// <summary>
	/// Slot i gets the first map found for `ACTIONS[i]`, and slot i+10 gets the second. Keyboard
	/// maps are listed before mouse maps, so a key takes precedence over a mouse button for the
	/// primary slot. Slots with fewer maps stay null.
	/// </summary>
	private static void createDefaultElementMapIdentifiers() {
		// 20 equals two slots for each of the ten actions.
		elementMapIdentifiers = new string[20];
		for(int i = 0; i < ACTIONS.Length; i++) {
			string action = ACTIONS[i];
			List<ActionElementMap> maps = getElementMapsForAction(action);
			// A third or later map for the same action is not shown in any slot.
			if(maps.Count > 0) 					elementMapIdentifiers[i] = maps[0].elementIdentifierName;
			if(maps.Count > 1) 					elementMapIdentifiers[ACTIONS.Length + i] = maps[1].elementIdentifierName;
		}
	}

	/// <summary>
	/// Runs every frame while the menu is open.
	/// </summary>
	public static void update()
	{
		//Handle close button
		bool closeButtonPressed = Application.isEditor ? player.GetButtonDown(RewiredActions.Menu) : player.GetButtonDown(RewiredActions.MenuBuild);
		// While a rebind is pending, the close key is ignored here; Escape is instead handled as a
		// cancel inside the poller.
		if(rebindIndex != -1) {
			//Look for mouse or keyboard presses
			pollMouseAndKeyboardForAssignment();
		} else if(closeButtonPressed) {
			// The first press closes the delete dialog, and only a press without the dialog closes
			// the menu.
			if(resetDialogActive) resetDialogActive = false;
			else close();
		}
	}

	/// <summary>
	/// Time the current rebind started; -1 means unset. Polling ignores input for 0.1 s after it,
	/// so the click that started the rebind is not captured as the new binding.
	/// </summary>
	private static float rebindTimestamp = -1f;

	//Data cached from Options psd initialization
	private static bool initialized = false;

	/// <summary>
	/// Twenty rectangles indexed like `elementMapIdentifiers`: the first ten are primary buttons in
	/// `ACTIONS` order, the last ten the secondary ones.
	/// </summary>
	private static readonly Rect[] BUTTON_LOCATIONS = {OptionsPsd.tabKeyboard_buttonMoveForward_rect, OptionsPsd.tabKeyboard_buttonMoveBack_rect, OptionsPsd.tabKeyboard_buttonMoveLeft_rect, OptionsPsd.tabKeyboard_buttonMoveRight_rect,
													   OptionsPsd.tabKeyboard_buttonJump_rect, OptionsPsd.tabKeyboard_buttonRestart_rect, OptionsPsd.tabKeyboard_buttonScores_rect, OptionsPsd.tabKeyboard_buttonHand_rect, OptionsPsd.tabKeyboard_buttonFire1_rect, OptionsPsd.tabKeyboard_buttonFire2_rect,
													   OptionsPsd.tabKeyboard_buttonMoveForward2_rect, OptionsPsd.tabKeyboard_buttonMoveBack2_rect, OptionsPsd.tabKeyboard_buttonMoveLeft2_rect, OptionsPsd.tabKeyboard_buttonMoveRight2_rect,
													   OptionsPsd.tabKeyboard_buttonJump2_rect, OptionsPsd.tabKeyboard_buttonRestart2_rect, OptionsPsd.tabKeyboard_buttonScores2_rect, OptionsPsd.tabKeyboard_buttonHand2_rect, OptionsPsd.tabKeyboard_buttonFire12_rect, OptionsPsd.tabKeyboard_buttonFire22_rect};
	/// <summary>
	/// The list index is stored as `settings.qualityLevel` and passed to
	/// `QualitySettings.SetQualityLevel`, so entry i selects Unity quality level i.
	/// </summary>
	private static readonly string[] TEXT_QUALITY_LEVELS = {"Lowest", "Low", "Normal", "Ultra"};
	/// <summary>
	/// Readonly fixes only the array reference. Entries 1–4 are rewritten by `drawBonusTab` every
	/// frame from account progress.
	/// </summary>
	private static readonly string[] TEXT_HANDS = {"Normal", "???", "???", "???", "???"};

	/// <summary>
	/// Called once per GUI pass; widget calls return true on the frame they are clicked, and state
	/// changes take effect immediately.
	/// </summary>
	public static void draw() {
		OptionsPsd.init();
		QuitDialogPsd.init();

		// The background is drawn under a stretch matrix, and the previous matrix is restored
		// before anything else is drawn.
		RallerixUI.stashAndReplaceMatrix(RallerixUI.stretch);
		OptionsPsd.draw_background();
		RallerixUI.unstashMatrix();
		OptionsPsd.draw_box();

		// In a modal state the current page is drawn with interaction off so none of its widgets
		// respond. The bonus page and the bonus tab button are not drawn in this branch.
		if(rebindIndex != -1 || resetDialogActive) { //Disable all other input

			// Only the widgets drawn between here and the restore below are inert.
			RallerixUI.interactive = false;

			//Draw the page without input
			if(activeTab == TAB_MOUSE) drawMouseTab();
			else if(activeTab == TAB_KEYBOARD) drawKeyboardTab();
			else if(activeTab == TAB_GRAPHICS) drawGraphicsTab();
			else if(activeTab == TAB_AUDIO) drawAudioTab();

			// Navigation buttons are drawn disabled so they stay visible but cannot change tab or
			// close the menu mid-rebind or mid-dialog.
			RallerixUI.button(OptionsPsd.buttonMouse_rect, TEXT_TAB_MOUSE, ButtonType.Disabled, 26);
			RallerixUI.button(OptionsPsd.buttonKeyboard_rect, TEXT_TAB_KEYBOARD, ButtonType.Disabled, 26);
			RallerixUI.button(OptionsPsd.buttonGraphics_rect, TEXT_TAB_GRAPHICS, ButtonType.Disabled, 26);
			RallerixUI.button(OptionsPsd.buttonAudio_rect, TEXT_TAB_AUDIO, ButtonType.Disabled, 26);
			RallerixUI.button(OptionsPsd.buttonBack_rect, TEXT_BUTTON_BACK, ButtonType.Disabled, 26);
			RallerixUI.button(OptionsPsd.buttonRestore_rect, TEXT_BUTTON_RESTORE, ButtonType.Disabled, 26);
			RallerixUI.button(OptionsPsd.buttonGameProgress_rect, TEXT_BUTTON_DELETE_SAVE, ButtonType.Disabled, 26);

			// Turned back on so the confirm dialog buttons drawn below can respond.
			RallerixUI.interactive = true;

		} else {

			//Draw current tab
			if(activeTab == TAB_MOUSE) drawMouseTab();
			else if(activeTab == TAB_KEYBOARD) drawKeyboardTab();
			else if(activeTab == TAB_GRAPHICS) drawGraphicsTab();
			else if(activeTab == TAB_AUDIO) drawAudioTab();
			else if(activeTab == TAB_BONUS) drawBonusTab();

			//Draw common buttons
			if(RallerixUI.button(OptionsPsd.buttonMouse_rect, TEXT_TAB_MOUSE, activeTab == TAB_MOUSE ? ButtonType.Active : ButtonType.Normal, 26)) activeTab = TAB_MOUSE;
			// The `Active` style marks the current tab, and clicking sets it for the next frame.
			if(RallerixUI.button(OptionsPsd.buttonKeyboard_rect, TEXT_TAB_KEYBOARD, activeTab == TAB_KEYBOARD ? ButtonType.Active : ButtonType.Normal, 26)) activeTab = TAB_KEYBOARD;
			if(RallerixUI.button(OptionsPsd.buttonGraphics_rect, TEXT_TAB_GRAPHICS, activeTab == TAB_GRAPHICS ? ButtonType.Active : ButtonType.Normal, 26)) activeTab = TAB_GRAPHICS;
			if(RallerixUI.button(OptionsPsd.buttonAudio_rect, TEXT_TAB_AUDIO, activeTab == TAB_AUDIO ? ButtonType.Active : ButtonType.Normal, 26)) activeTab = TAB_AUDIO;
			if(RallerixUI.button(OptionsPsd.buttonBonus_rect, TEXT_TAB_BONUS, activeTab == TAB_BONUS ? ButtonType.Active : ButtonType.Normal, 26)) activeTab = TAB_BONUS;

			if(RallerixUI.button(OptionsPsd.buttonBack_rect, TEXT_BUTTON_BACK, ButtonType.Normal, 26)) {
				close();
			}

			// Opens the confirm dialog; nothing is deleted until Yes is pressed.
			if(RallerixUI.button(OptionsPsd.buttonGameProgress_rect, TEXT_BUTTON_DELETE_SAVE, ButtonType.Normal, 26)) resetDialogActive = true;

			//Restore button
			if(RallerixUI.button(OptionsPsd.buttonRestore_rect, TEXT_BUTTON_RESTORE, ButtonType.Normal, 26)) {
				if(activeTab == TAB_MOUSE)	{
					GameSettings.settings.mouseSensitivity = GameSettings.DEFAULT_MOUSE_SENSITIVITY;
					GameSettings.settings.mouseLookModifierY = GameSettings.DEFAULT_MOUSE_LOOK_MODIFIER_Y;
				} else if(activeTab == TAB_KEYBOARD)	{
					// Clearing the saved strings makes `init` skip loading on a later session, and
					// `LoadDefaultMaps` puts the default maps back now.
					GameSettings.settings.keyboardBindings = string.Empty;
					player.controllers.maps.LoadDefaultMaps(ControllerType.Keyboard);
					GameSettings.settings.mouseBindings = string.Empty;
					player.controllers.maps.LoadDefaultMaps(ControllerType.Mouse);
					// Slot names are rebuilt from the freshly loaded default maps, which is why
					// the maps are reloaded first.
					GameSettings.settings.bindingIdentifiers = null;
					createDefaultElementMapIdentifiers();
				} else if(activeTab == TAB_GRAPHICS) {
					// Each graphics default is applied both to the settings and to the engine
					// right away.
					GameSettings.settings.fullscreen = true;
					Screen.fullScreen = GameSettings.settings.fullscreen;
					RallerixUI.recalculateMatrices();
					GameSettings.settings.vSync = false;
					QualitySettings.vSyncCount = GameSettings.settings.vSync ? 1 : 0;
					GameSettings.settings.qualityLevel = GameSettings.DEFAULT_QUALITY_LEVEL;
					QualitySettings.SetQualityLevel(GameSettings.settings.qualityLevel);
					// Called after every quality change in this class.
					Game.syncEffectPrefab();
					GameSettings.settings.brightness = GameSettings.DEFAULT_EXPOSURE_FACTOR;
					GameSettings.settings.fov = GameSettings.DEFAULT_FOV;
					GameObject character = GameObject.Find("Character(Clone)");
					// Applied only when a character is present in the scene.
					if(character != null) character.GetComponent<FPSInputController>().characterView.applyFov(GameSettings.settings.fov);
					Resolution[] resolutions = Screen.resolutions;
					// Picks the last entry of `Screen.resolutions` and applies it immediately,
					// keeping `selectedResolution` in step so no Apply button appears.
					selectedResolution = resolutions.Length - 1;
					Resolution r = resolutions[selectedResolution];
					Screen.SetResolution(r.width, r.height, GameSettings.settings.fullscreen);
					RallerixUI.recalculateMatrices();
				} else if(activeTab == TAB_AUDIO) {
					GameSettings.settings.masterVolume = GameSettings.DEFAULT_MASTER_VOLUME;
					GameSettings.settings.musicVolume = GameSettings.DEFAULT_MUSIC_VOLUME;
					GameSettings.settings.soundsVolume = GameSettings.DEFAULT_SOUNDS_VOLUME;
					GameSettings.settings.voicesVolume = GameSettings.DEFAULT_VOICES_VOLUME;
					GameSettings.settings.muteMaster = false;
					GameSettings.settings.muteMusic = false;
					GameSettings.settings.muteSounds = false;
					GameSettings.settings.muteVoices = false;
					// The audio restore also turns subtitles off and clears all four mute flags.
					GameSettings.settings.displaySubtitles = false;
				}
			}
		}

		//Reset confirm dialog
		if(resetDialogActive) {
			//Draw dialog
			QuitDialogPsd.draw_background();
			QuitDialogPsd.draw_box();
			RallerixUI.label(QuitDialogPsd.title_area_rect, TEXT_DELETE_SAVE_DIALOG_TITLE, 46, TextAnchor.MiddleCenter, "#debd95");
			// Yes first leaves a running level for the MainMenu scene and clears `active`, then
			// resets the account and the bonus options tied to it.
			if(RallerixUI.button(QuitDialogPsd.yes_rect, TEXT_DELETE_SAVE_DIALOG_YES,  ButtonType.Normal, 26)) {
				if(inGame) {
					LevelTransition.startOutro(true);
					SceneManager.LoadScene("MainMenu");
					active = false;
				}
				//Reset progress
				Accounts.resetCurrentAccount();
				//Reset hellike settings
				GameSettings.settings.showGlasses = false;
				GameSettings.settings.drunkMode = false;
				GameSettings.settings.hellium = false;
				// The hand choice goes back to its default along with the unlockable toggles.
				GameSettings.settings.selectedHand = GameSettings.DEFAULT_SELECTED_HAND;
				resetDialogActive = false;
			}
			// No closes the dialog without changing anything.
			if(RallerixUI.button(QuitDialogPsd.no_rect, TEXT_DELETE_SAVE_DIALOG_NO,  ButtonType.Normal, 26)) resetDialogActive = false;
		}
	}

	//Closes options menu
	private static void close()
	{
		// Resets `selectedResolution` to the resolution actually in use, so an unapplied choice is
		// dropped next time the menu opens.
		selectedResolution = activeResolutionIndex();
		// Changes made in the tabs are handed to `GameSettings.flushData` here when the menu
		// closes.
		GameSettings.flushData();
		active = false;
	}

	//Func for InputManager to get keyboard keys while not in game
	public static string elementMapNameHint(string actionName)
	{
		// Looks up the first element map bound to the action, which may be keyboard or mouse.
		ActionElementMap elementMap = player.controllers.maps.GetFirstElementMapWithAction(actionName, true);
		// Returns the identifier in upper case, or an empty string when nothing is bound.
		return elementMap != null ? elementMap.elementIdentifierName.ToUpper() : string.Empty;
	}

	private static void drawMouseTab()
	{
		// Shares the slider routine that is public below.
		mouseSensitivitySlider(OptionsPsd.tabMouse_sliderMouseSensitivity_area_rect);

		// Inversion is stored as the sign of the Y modifier: negative means inverted. On change
		// the checkbox writes exactly -1 or 1.
		bool invertY = GameSettings.settings.mouseLookModifierY < 0;
		if(RallerixUI.checkbox(OptionsPsd.tabMouse_mouseY_rect, ref invertY, false, "Invert Mouse Y:", ButtonType.Normal))
			GameSettings.settings.mouseLookModifierY = invertY ? -1 : 1;

		// The crosshair widget edits the stored index directly, bounded by `Crosshair.COUNT`.
		RallerixUI.crosshair(OptionsPsd.tabMouse_crosshair_rect, ref GameSettings.settings.crosshairIndex, Crosshair.COUNT, TEXT_CROSSHAIR, false, ButtonType.Normal);
	}

	/// <summary>
	/// Slider range 0.1–9. Any value above 8.98 saves the achievement, and this runs every frame
	/// the slider is drawn, so the call repeats while the value stays high.
	/// </summary>
	public static void mouseSensitivitySlider(Rect rect) {
		RallerixUI.slider(rect, ref GameSettings.settings.mouseSensitivity, 0.1f, 9, TEXT_MOUSE_SENSITIVITY, ButtonType.Normal, "0.00");
		if(GameSettings.settings.mouseSensitivity > 8.98f) RallerixSteam.saveAchievement("MouseSensitivityMax");
	}

	/// <summary>
	/// With no rebind pending, every button is normal. During a rebind only the slot being rebound
	/// is active and all others are disabled; with `rebindIndex` 3, index 3 is Active and index 5
	/// is Disabled.
	/// </summary>
	private static ButtonType getButtonType(int index) {
		return rebindIndex == -1 ? ButtonType.Normal : rebindIndex == index ? ButtonType.Active : ButtonType.Disabled;
	}
	/// <summary>
	/// Used for an empty slot. A null `elementMapToChange` tells the poller to create a new map
	/// instead of replacing one.
	/// </summary>
	private static void selectButtonForRebind(int index)
	{
		rebindIndex = index;
		elementMapToChange = null;
	}
	/// <summary>
	/// Used for a filled slot. The poller will delete this map and recreate it on the new input.
	/// </summary>
	private static void selectButtonForRebind(int index, ActionElementMap elementMap)
	{
		rebindIndex = index;
		elementMapToChange = elementMap;
	}

	/// <summary>
	/// Draws the labels, then one button per binding slot.
	/// </summary>
	private static void drawKeyboardTab()
	{

		RallerixUI.label(OptionsPsd.tabKeyboard_primaryKeyLabel_area_rect, TEXT_PRIMARY_KEY, 24, TextAnchor.MiddleCenter, "#debd95");
		RallerixUI.label(OptionsPsd.tabKeyboard_secondaryKeyLabel_area_rect, TEXT_SECONDARY_KEY, 24, TextAnchor.MiddleCenter, "#debd95");

		RallerixUI.label(OptionsPsd.tabKeyboard_moveForward_area_rect, TEXT_MOVE_FORWARD, 24, TextAnchor.MiddleRight, "#debd95");
		RallerixUI.label(OptionsPsd.tabKeyboard_moveBack_area_rect, TEXT_MOVE_BACK, 24, TextAnchor.MiddleRight, "#debd95");
		RallerixUI.label(OptionsPsd.tabKeyboard_moveLeft_area_rect, TEXT_MOVE_LEFT, 24, TextAnchor.MiddleRight, "#debd95");
		RallerixUI.label(OptionsPsd.tabKeyboard_moveRight_area_rect, TEXT_MOVE_RIGHT, 24, TextAnchor.MiddleRight, "#debd95");
		RallerixUI.label(OptionsPsd.tabKeyboard_jump_area_rect, TEXT_JUMP, 24, TextAnchor.MiddleRight, "#debd95");

		RallerixUI.label(OptionsPsd.tabKeyboard_primaryKeyLabel2_area_rect, TEXT_PRIMARY_KEY, 24, TextAnchor.MiddleCenter, "#debd95");
		RallerixUI.label(OptionsPsd.tabKeyboard_secondaryKeyLabel2_area_rect, TEXT_SECONDARY_KEY, 24, TextAnchor.MiddleCenter, "#debd95");

		RallerixUI.label(OptionsPsd.tabKeyboard_restart_area_rect, TEXT_RESTART, 24, TextAnchor.MiddleRight, "#debd95");
		RallerixUI.label(OptionsPsd.tabKeyboard_scores_area_rect, TEXT_SCORES, 24, TextAnchor.MiddleRight, "#debd95");
		RallerixUI.label(OptionsPsd.tabKeyboard_hand_area_rect, TEXT_HAND, 24, TextAnchor.MiddleRight, "#debd95");
		RallerixUI.label(OptionsPsd.tabKeyboard_fire1_area_rect, TEXT_FIRE1, 24, TextAnchor.MiddleRight, "#debd95");
		RallerixUI.label(OptionsPsd.tabKeyboard_fire2_area_rect, TEXT_FIRE2, 24, TextAnchor.MiddleRight, "#debd95");

		// A filled slot takes left clicks to rebind and right clicks to clear; an empty slot only
		// starts a new binding.
		for(int i = 0; i < elementMapIdentifiers.Length; i++) {
			string identifier = elementMapIdentifiers[i];
			if(identifier != null) {
				// `buttonAdv` reports which mouse button clicked, compared against the
				// `RallerixUI` constants below.
				int pressed = RallerixUI.buttonAdv(BUTTON_LOCATIONS[i], identifier, getButtonType(i), 26);
				if(pressed == RallerixUI.LEFT_MOUSE_BUTTON) {
					//Grab element map to change
					selectButtonForRebind(i, getElementMap(identifier));
				} else if(pressed == RallerixUI.RIGHT_MOUSE_BUTTON) {
					//Clear mapping
					ActionElementMap elementMap = getElementMap(identifier);
					// A mouse map has no key code, which tells the two map types apart. Only the
					// map that changed is re-serialized.
					if(elementMap.keyCode != KeyCode.None) {
						keyboardMap.DeleteElementMap(elementMap.id);
						GameSettings.settings.keyboardBindings = getKeyboardMapSaveData();
					} else {
						mouseMap.DeleteElementMap(elementMap.id);
						GameSettings.settings.mouseBindings = getMouseMapSaveData();
					}
					// Empties the first slot holding this name so the button shows blank.
					removeElementMapIdentifier(elementMap.elementIdentifierName);
					// Saves the slot names along with the map data.
					GameSettings.settings.bindingIdentifiers = elementMapIdentifiers;
				}
			} else {
				// Empty slots draw a plain button with no text.
				if(RallerixUI.button(BUTTON_LOCATIONS[i], string.Empty, getButtonType(i), 26)) selectButtonForRebind(i);
			}
		}

		// The click above is handled before this check, so the timestamp is taken on the same
		// frame the rebind starts.
		if(rebindTimestamp < 0 && rebindIndex != -1) {
			rebindTimestamp = Time.unscaledTime;
		}

	}

	/// <summary>
	/// Draws the display-mode, quality, resolution, sync, effect and slider widgets, applying each
	/// change immediately except resolution.
	/// </summary>
	private static void drawGraphicsTab() {

		bool isFullscreen = GameSettings.settings.fullscreen;
		// List index 0 means fullscreen and 1 windowed.
		int index = isFullscreen ? 0 : 1;
		string[] names = {TEXT_FULLSCREEN, TEXT_WINDOWED};
		if(RallerixUI.list(OptionsPsd.tabGraphics_displayMode_rect, ref index, names, TEXT_DISPLAY_MODE_LABEL, false, ButtonType.Normal, 28)) {
			// The flag is toggled rather than read from the index; this works because the list has
			// exactly two entries.
			GameSettings.settings.fullscreen = !GameSettings.settings.fullscreen;
			Screen.fullScreen = GameSettings.settings.fullscreen;
			RallerixUI.recalculateMatrices();
		}

		// The list writes straight into the settings. The engine quality level and effect prefab
		// follow only when it reports a change.
		if(RallerixUI.list(OptionsPsd.tabGraphics_qualityLevel_rect, ref GameSettings.settings.qualityLevel, TEXT_QUALITY_LEVELS, TEXT_QUALITY_LABEL, false, ButtonType.Normal, 28)) {
			QualitySettings.SetQualityLevel(GameSettings.settings.qualityLevel);
			Game.syncEffectPrefab();
		}

		// This local shadows the static `active` field. Apply appears only when the listed choice
		// differs from the resolution in use.
		int active = activeResolutionIndex();
		if(active != selectedResolution) {
			if(RallerixUI.button(OptionsPsd.tabGraphics_buttonApplyResolution_rect, TEXT_APPLY_RESOLUTION, ButtonType.Normal, 26)) {
				Resolution r = Screen.resolutions[selectedResolution];
				// The stored fullscreen flag is kept when switching resolution.
				Screen.SetResolution(r.width, r.height, GameSettings.settings.fullscreen);
				RallerixUI.recalculateMatrices();
			}
		}
		// Moving through this list only changes `selectedResolution`; nothing is applied until
		// Apply is clicked.
		RallerixUI.list(OptionsPsd.tabGraphics_resolution_rect, ref selectedResolution, resolutionLabels, TEXT_RESOLUTION, false, ButtonType.Normal, 24);

		// The engine sync count follows the checkbox only when it reports a change.
		if(RallerixUI.checkbox(OptionsPsd.tabGraphics_vsync_area_rect, ref GameSettings.settings.vSync, false, TEXT_VSYNC_LABEL, ButtonType.Normal)) QualitySettings.vSyncCount = GameSettings.settings.vSync ? 1 : 0;

		// These two flags are only stored here and are not pushed to the engine in this class.
		RallerixUI.checkbox(OptionsPsd.tabGraphics_screenshake_area_rect, ref GameSettings.settings.screenshake, false, TEXT_SCREENSHAKE_LABEL, ButtonType.Normal);
		RallerixUI.checkbox(OptionsPsd.tabGraphics_fullscreenEffects_area_rect, ref GameSettings.settings.fullscreenEffects, false, TEXT_FULLSCREEN_EFFECTS_LABEL, ButtonType.Normal);

		// Brightness ranges 1–11 and field of view 50–90.
		RallerixUI.slider(OptionsPsd.tabGraphics_sliderBrightness_area_rect, ref GameSettings.settings.brightness, 1, 11, TEXT_BRIGHTNESS, ButtonType.Normal, "0.0");
		RallerixUI.slider(OptionsPsd.tabGraphics_sliderFov_area_rect, ref GameSettings.settings.fov, 50, 90, TEXT_FOV, ButtonType.Normal, "0.0");
		// The field of view is pushed to the character every frame while this tab is drawn,
		// whenever a character exists.
		GameObject character = GameObject.Find("Character(Clone)");
		if(character != null) character.GetComponent<FPSInputController>().characterView.applyFov(GameSettings.settings.fov);
	}

	/// <summary>
	/// Returns the first index whose width and height match the current resolution, ignoring
	/// refresh rate, or 0 when none matches.
	/// </summary>
	private static int activeResolutionIndex() {
		Resolution[] resolutions = Screen.resolutions;
		for(int i = 0; i < resolutions.Length; i++) {
			if(sameResolution(Screen.currentResolution, resolutions[i])) return i;
		}
		return 0;
	}
	/// <summary>
	/// Equality on width and height only.
	/// </summary>
	private static bool sameResolution(Resolution resolution1, Resolution resolution2) {
		return resolution1.width == resolution2.width && resolution1.height == resolution2.height;
	}
	/// <summary>
	/// Integer division of each side by the ratio's terms. For 1920 x 1080, 5:4 gives 384 vs 270
	/// and fails, while 16:9 gives 120 vs 120 and matches. With no match the label gets an empty
	/// tag.
	/// </summary>
	private static string getAspectRatio(int width, int height) {
		for(int i = 0; i < aspectRatios.Length; i++) {
			AspectRatio ar = aspectRatios[i];
			if(width / ar.width == height / ar.height) return ar.display;
		}
		return "";
	}

	/// <summary>
	/// Settings store volumes as 0–1 and the sliders show 0–100: 0.75 is shown as 75 and written
	/// back as 0.75. Each value is copied to `AudioManager` every frame.
	/// </summary>
	private static void drawAudioTab()
	{

		//Global volume slider
		float volume = GameSettings.settings.masterVolume * 100f;
		// The slider is drawn disabled while its channel is muted.
		int result = RallerixUI.slider(OptionsPsd.tabAudio_sliderGlobalVolume_area_rect, ref volume, 0, 100, TEXT_GLOBAL_VOLUME, GameSettings.settings.muteMaster ? ButtonType.Disabled : ButtonType.Normal, "0");
		GameSettings.settings.masterVolume = volume / 100f;
		AudioManager.masterVolume = GameSettings.settings.masterVolume;
		// The shift by one means the active flag is read as the bit of value 2 in the slider
		// result.
		AudioManager.adjustingMaster = ((result & RallerixUI.SLIDER_ACTIVE_BIT) >> 1) == 1;
		// The mute checkbox edits the setting directly and is mirrored to `AudioManager` on the
		// next line.
		RallerixUI.checkbox(OptionsPsd.tabAudio_muteGlobalVolume_area_rect, ref GameSettings.settings.muteMaster, true, TEXT_MUTE, ButtonType.Normal);
		AudioManager.muteMaster = GameSettings.settings.muteMaster;
		//Music slider
		float musicVolume = GameSettings.settings.musicVolume * 100f;
		int musicResult = RallerixUI.slider(OptionsPsd.tabAudio_sliderMusicVolume_area_rect, ref musicVolume, 0, 100, TEXT_MUSIC_VOLUME, GameSettings.settings.muteMusic ? ButtonType.Disabled : ButtonType.Normal, "0");
		GameSettings.settings.musicVolume = musicVolume / 100f;
		AudioManager.musicVolume = GameSettings.settings.musicVolume;
		AudioManager.adjustingMusic = ((musicResult & RallerixUI.SLIDER_ACTIVE_BIT) >> 1) == 1;
		RallerixUI.checkbox(OptionsPsd.tabAudio_muteMusicVolume_area_rect, ref GameSettings.settings.muteMusic, true, TEXT_MUTE, ButtonType.Normal);
		AudioManager.muteMusic = GameSettings.settings.muteMusic;
		//Sounds volume slider
		float soundsVolume = GameSettings.settings.soundsVolume * 100f;
		int soundsResult = RallerixUI.slider(OptionsPsd.tabAudio_sliderSoundsVolume_area_rect, ref soundsVolume, 0, 100, TEXT_SOUNDS_VOLUME, GameSettings.settings.muteSounds ? ButtonType.Disabled : ButtonType.Normal, "0");
		GameSettings.settings.soundsVolume = soundsVolume / 100f;
		AudioManager.soundsVolume = GameSettings.settings.soundsVolume;
		// Compares with last frame's state. A test sound starts on the frame the drag begins and
		// stops on the frame it ends.
		bool wasAdjusting = AudioManager.adjustingSounds;
		AudioManager.adjustingSounds = ((soundsResult & RallerixUI.SLIDER_ACTIVE_BIT) >> 1) == 1;
		if(!wasAdjusting && AudioManager.adjustingSounds) {
			AudioManager.play2DSound(AudioManager.soundsTest.soundVolumeAdjustment, true, 1);
		} else if(wasAdjusting && !AudioManager.adjustingSounds) {
			AudioManager.stop2DSound(AudioManager.soundsTest.soundVolumeAdjustment);
		}
		RallerixUI.checkbox(OptionsPsd.tabAudio_muteSoundsVolume_area_rect, ref GameSettings.settings.muteSounds, true, TEXT_MUTE, ButtonType.Normal);
		AudioManager.muteSounds = GameSettings.settings.muteSounds;
		//Voices volume slider
		float voicesVolume = GameSettings.settings.voicesVolume * 100f;
		int voicesResult = RallerixUI.slider(OptionsPsd.tabAudio_sliderVoicesVolume_area_rect, ref voicesVolume, 0, 100, TEXT_VOICES_VOLUME, GameSettings.settings.muteVoices ? ButtonType.Disabled : ButtonType.Normal, "0");
		GameSettings.settings.voicesVolume = voicesVolume / 100f;
		AudioManager.voicesVolume = GameSettings.settings.voicesVolume;
		// Same edge detection for voices, reusing the local.
		wasAdjusting = AudioManager.adjustingVoices;
		AudioManager.adjustingVoices = ((voicesResult & RallerixUI.SLIDER_ACTIVE_BIT) >> 1) == 1;
		if(!wasAdjusting && AudioManager.adjustingVoices) {
			AudioManager.play2DSound(AudioManager.soundsTest.voicesVolumeAdjustment, true, 1);
		} else if(wasAdjusting && !AudioManager.adjustingVoices) {
			AudioManager.stop2DSound(AudioManager.soundsTest.voicesVolumeAdjustment);
		}
		RallerixUI.checkbox(OptionsPsd.tabAudio_muteVoicesVolume_area_rect, ref GameSettings.settings.muteVoices, true, TEXT_MUTE, ButtonType.Normal);
		AudioManager.muteVoices = GameSettings.settings.muteVoices;

		// The subtitle flag is only stored here.
		RallerixUI.checkbox(OptionsPsd.tabAudio_subtitles_area_rect, ref GameSettings.settings.displaySubtitles, false, TEXT_SUBTITLES_LABEL, ButtonType.Normal);

	}

	private static bool difficultyLineSpoken = false;
	/// <summary>
	/// Each bonus toggle appears only once the matching level's `tauntFound` is set in the current
	/// account.
	/// </summary>
	private static void drawBonusTab() {
		//Show checkbox only if achieved
		if(Accounts.current.levels[LevelMetadata.HELLIKU_GLASSES].tauntFound) RallerixUI.checkbox(OptionsPsd.tabBonus_glasses_rect, ref GameSettings.settings.showGlasses, false, TEXT_WEAR_GLASSES, ButtonType.Normal);
		if(Accounts.current.levels[LevelMetadata.HELLIKU_DRUNK_MODE].tauntFound) RallerixUI.checkbox(OptionsPsd.tabBonus_drunk_rect, ref GameSettings.settings.drunkMode, false, TEXT_DRUNK_MODE, ButtonType.Normal);
		if(Accounts.current.levels[LevelMetadata.HELLIKU_HELLIUM].tauntFound) RallerixUI.checkbox(OptionsPsd.tabBonus_hellium_rect, ref GameSettings.settings.hellium, false, TEXT_HELLIUM, ButtonType.Normal);
		if(Accounts.current.levels[LevelMetadata.HELLIKU_F6_GESTURE].tauntFound) RallerixUI.label(OptionsPsd.tabBonus_pressF6_area_rect, TEXT_F6_GESTURE, 24, TextAnchor.MiddleCenter, "#debd95");
		//Show ??? in hands selector if not achieved
		if(Accounts.current.levels[LevelMetadata.HELLIKU_HAND_OLDSCHOOL].tauntFound) TEXT_HANDS[1] = TEXT_HAND_OLDSCHOOL; else TEXT_HANDS[1] = "???";
		if(Accounts.current.levels[LevelMetadata.HELLIKU_HAND_CANNON].tauntFound) TEXT_HANDS[2] = TEXT_HAND_CANNON; else TEXT_HANDS[2] = "???";
		if(Accounts.current.levels[LevelMetadata.HELLIKU_HAND_TANK].tauntFound) TEXT_HANDS[3] = TEXT_HAND_TANK; else TEXT_HANDS[3] = "???";
		if(Accounts.current.levels[LevelMetadata.HELLIKU_HAND_GIRL].tauntFound) TEXT_HANDS[4] = TEXT_HAND_GIRL; else TEXT_HANDS[4] = "???";
		//Render selector only if some new hand achieved
		for(int i = 1; i < TEXT_HANDS.Length; i++) {
			if(TEXT_HANDS[i] != "???") {
				RallerixUI.list(OptionsPsd.tabBonus_hands_rect, ref GameSettings.settings.selectedHand, TEXT_HANDS, TEXT_CHOOSE_HAND, false, ButtonType.Normal, 24);
				break;
			}
		}
		//Hellike: I won't leave you ever!
		int difficultyLevel = 1; string[] TEXT_DIFFICULTY_LIST = { "Easy", "Hard" };
		// The list always starts at index 1, and a click only plays a random line.
		if(RallerixUI.list(OptionsPsd.tabBonus_difficultySettings_rect, ref difficultyLevel, TEXT_DIFFICULTY_LIST, TEXT_CHOOSE_DIFFICULTY, false, ButtonType.Normal, 24)) OneLiners.speakRandom(OneLiners.satan.haha);
		// Set back to 1 so the shown choice never changes.
		difficultyLevel = 1;
	}

	//
	// Rewired Utility Methods:
	//

	//Some of these methods may be useful for a settings menu:
	private static Rewired.InputAction getAction(string actionName) {
		// Searches the "Player Controls" category. An axis action matches by either descriptive
		// name, a button action by its name, and null is returned when nothing matches.
		foreach(InputAction action in ReInput.mapping.ActionsInCategory("Player Controls")) {
			if(action.type == InputActionType.Axis) {
				// For example, an action name equal to an axis's negative descriptive name returns
				// that axis.
				if(action.negativeDescriptiveName == actionName || action.positiveDescriptiveName == actionName) return action;
			} else if(action.type == InputActionType.Button) {
				if(action.name == actionName) return action;
			}
		}
		return null;
	}
	private static Pole getElementMapAxisFromAction(InputAction action, string actionName) {
		// Button actions always use the positive pole. An axis uses positive only when the name is
		// its positive descriptive name, otherwise negative.
		if(action.type == InputActionType.Button) return Pole.Positive;
		return action.positiveDescriptiveName == actionName ? Pole.Positive : Pole.Negative;
	}

	/// <summary>
	/// Collects keyboard maps, then mouse maps, bound to the action. For axis actions only maps
	/// contributing to the named pole are kept, so two names sharing one axis get separate lists.
	/// </summary>
	private static List<Rewired.ActionElementMap> getElementMapsForAction(string actionName) {
		InputAction action = getAction(actionName);
		Pole axis = getElementMapAxisFromAction(action, actionName);
		// Returns null rather than an empty list when the action is unknown.
		if(action == null) return null;
		List<ActionElementMap> output = new List<ActionElementMap>();
		foreach(ActionElementMap em in keyboardMap.AllMaps) {
			if(em.actionId != action.id) continue;
			// Button actions keep every map regardless of contribution.
			if(action.type == InputActionType.Button || em.axisContribution == axis) output.Add(em);
		}
		foreach(ActionElementMap em in mouseMap.AllMaps) {
			if(em.actionId != action.id) continue;
			if(action.type == InputActionType.Button || em.axisContribution == axis) output.Add(em);
		}
		return output;
	}

	//UI Methods

	private static ActionElementMap getElementMap(string identifier) {
		//Search keyboard
		foreach(ActionElementMap elementMap in keyboardMap.AllMaps) {
			// Matching is by identifier name, so the first map with that name wins.
			if(elementMap.elementIdentifierName == identifier) return elementMap;
		}
		//Search mouse
		foreach(ActionElementMap elementMap in mouseMap.AllMaps) {
			// The mouse map is searched only when no keyboard map matched.
			if(elementMap.elementIdentifierName == identifier) return elementMap;
		}
		//Not found
		return null;
	}
	/// <summary>
	/// Finds the keyboard map using a key, used to detect a key already bound and to read back a
	/// map just created.
	/// </summary>
	private static ActionElementMap getElementMap(KeyCode keyCode) {
		foreach(ActionElementMap elementMap in keyboardMap.GetElementMaps()) {
			if(elementMap.keyCode == keyCode) return elementMap;
		}
		return null;
	}

	/// <summary>
	/// The axis range is needed because both mouse wheel directions share one element id and differ
	/// only by range.
	/// </summary>
	private static ActionElementMap getElementMap(int elementIdentifierId, AxisRange axisRange) {
		foreach(ActionElementMap elementMap in mouseMap.GetElementMaps()) {
			if(elementMap.elementIdentifierId == elementIdentifierId && elementMap.axisRange == axisRange) return elementMap;
		}
		return null;
	}
	/// <summary>
	/// Only the first slot with the old name changes, so a name shown twice is replaced once.
	/// </summary>
	private static void replaceElementMapIdentifier(string oldIdentifier, string newIdentifier) {
		for(int i = 0; i < elementMapIdentifiers.Length; i++) {
			if(elementMapIdentifiers[i] == oldIdentifier) {
				elementMapIdentifiers[i] = newIdentifier;
				break;
			}
		}
	}
	/// <summary>
	/// Clears only the first matching slot.
	/// </summary>
	private static void removeElementMapIdentifier(string identifier) {
		for(int i = 0; i < elementMapIdentifiers.Length; i++) {
			if(elementMapIdentifiers[i] == identifier) {
				elementMapIdentifiers[i] = null;
				break;
			}
		}
	}
	/// <summary>
	/// Resets all three rebind fields, which ends the modal state so the next `draw` re-enables
	/// input.
	/// </summary>
	private static void stopPolling() {
		rebindIndex = -1;
		elementMapToChange = null;
		rebindTimestamp = -1f;
	}
	/// <summary>
	/// Called by `update` each frame while `rebindIndex` is set. It returns without change until a
	/// usable key or mouse element arrives.
	/// </summary>
	private static void pollMouseAndKeyboardForAssignment() {
		//Workaround for rebind button clicks being double-polled
		if (Time.unscaledTime - rebindTimestamp < 0.1f)
			return;

		// Both devices are polled every frame. A keyboard result is checked first and wins when
		// both arrive on the same frame.
		ControllerPollingInfo keyboardResult = ReInput.controllers.Keyboard.PollForFirstKey();
		ControllerPollingInfo mouseResult = player.controllers.polling.PollControllerForFirstElementDown(ControllerType.Mouse, 0);

		//Cancel rebinding if escape key is pressed
		if(keyboardResult.success && keyboardResult.keyboardKey == KeyCode.Escape) {
			// Escape cancels without changing any map.
			stopPolling();
			return;
		}

		//Check for a valid keyboard input
		if(keyboardResult.success && keyboardResult.keyboardKey != KeyCode.AltGr && keyboardResult.keyboardKey != KeyCode.None) {
			//Poll for an existing elementMap using this key and remove it. Don't remove it if it's the elementMap we want to change.
			ActionElementMap elementMap = getElementMap(keyboardResult.keyboardKey);
			// A key already bound elsewhere is unbound first so that one key drives one slot. The
			// map being rebound is spared so that picking its own key again works.
			bool removeOldMap = elementMap != null && (elementMapToChange == null || elementMap.id != elementMapToChange.id);
			if(removeOldMap) {
				keyboardMap.DeleteElementMap(elementMap.id);
				removeElementMapIdentifier(elementMap.elementIdentifierName);
			}
			if(elementMapToChange != null) {
				//Change current binding
				if(elementMapToChange.keyCode != KeyCode.None) {
					//Change key
					string oldIdentifier = elementMapToChange.elementIdentifierName;
					// Rewired maps are replaced by deleting and creating. The new map is then
					// found by its key to read the name Rewired gives it.
					keyboardMap.DeleteElementMap(elementMapToChange.id);
					keyboardMap.CreateElementMap(elementMapToChange.actionId, elementMapToChange.axisContribution, keyboardResult.keyboardKey, ModifierKeyFlags.None);
					ActionElementMap createdKeyMap = getElementMap(keyboardResult.keyboardKey);
					string newIdentifier = createdKeyMap.elementIdentifierName;
					// The slot that showed the old name now shows the new one.
					replaceElementMapIdentifier(oldIdentifier, newIdentifier);
				} else {
					// Moves a mouse binding onto the keyboard: removed from the mouse map and
					// created in the keyboard map with the same action and pole.
					string oldIdentifier = elementMapToChange.elementIdentifierName;
					mouseMap.DeleteElementMap(elementMapToChange.id);
					keyboardMap.CreateElementMap(elementMapToChange.actionId, elementMapToChange.axisContribution, keyboardResult.keyboardKey, ModifierKeyFlags.None);
					ActionElementMap createdKeyMap = getElementMap(keyboardResult.keyboardKey);
					string newIdentifier = createdKeyMap.elementIdentifierName;
					replaceElementMapIdentifier(oldIdentifier, newIdentifier);
				}
			} else {
				//Create new keyboard elementMap
				string actionName = ACTIONS[rebindIndex % ACTIONS.Length];
				InputAction action = getAction(actionName);
				Pole axis = getElementMapAxisFromAction(action, actionName);
				keyboardMap.CreateElementMap(action.id, axis, keyboardResult.keyboardKey, ModifierKeyFlags.None);
				ActionElementMap createdKeyMap = getElementMap(keyboardResult.keyboardKey);
				string identifier = createdKeyMap.elementIdentifierName;
				// A new binding is written into the exact slot that was clicked.
				elementMapIdentifiers[rebindIndex] = identifier;
			}

			//Save mapping
			GameSettings.settings.keyboardBindings = getKeyboardMapSaveData();
			GameSettings.settings.mouseBindings = getMouseMapSaveData();
			GameSettings.settings.bindingIdentifiers = elementMapIdentifiers;
			stopPolling();

		}
		//Check for a valid mouse input
		else if(mouseResult.success) {
			//Only allow the left or right mouse button or the mouse wheel to be bound
			if(	mouseResult.elementIdentifierName == "Left Mouse Button" ||
				mouseResult.elementIdentifierName == "Right Mouse Button" ||
				mouseResult.elementIdentifierName == "Mouse Wheel" ) {
				// Buttons use the full range, and the wheel is split into positive and negative
				// halves by the polled pole.
				AxisRange range = AxisRange.Full;
				if(mouseResult.elementIdentifierName == "Mouse Wheel") {
					range = mouseResult.axisPole == Pole.Positive ? AxisRange.Positive : AxisRange.Negative;
				}
				// Same unbind-elsewhere rule as for keys, matched by element id and range.
				ActionElementMap elementMap = getElementMap(mouseResult.elementIdentifierId, range);
				bool removeOldMap = elementMap != null && (elementMapToChange == null || elementMap.id != elementMapToChange.id);
				if(removeOldMap) {
					mouseMap.DeleteElementMap(elementMap.id);
					removeElementMapIdentifier(elementMap.elementIdentifierName);
				}
				if(elementMapToChange != null) {
					//Change current binding
					if(elementMapToChange.keyCode != KeyCode.None) {
						string oldIdentifier = elementMapToChange.elementIdentifierName;
						keyboardMap.DeleteElementMap(elementMapToChange.id);
						// Moves a keyboard binding onto the mouse with the same action and pole.
						mouseMap.CreateElementMap(elementMapToChange.actionId, elementMapToChange.axisContribution, mouseResult.elementIdentifierId, mouseResult.elementType, range, false);
						ActionElementMap createdKeyMap = getElementMap(mouseResult.elementIdentifierId, range);
						string newIdentifier = createdKeyMap.elementIdentifierName;
						replaceElementMapIdentifier(oldIdentifier, newIdentifier);
					} else {
						string oldIdentifier = elementMapToChange.elementIdentifierName;
						mouseMap.DeleteElementMap(elementMapToChange.id);
						// Mouse-to-mouse replacement follows the same delete-then-create pattern.
						mouseMap.CreateElementMap(elementMapToChange.actionId, elementMapToChange.axisContribution, mouseResult.elementIdentifierId, mouseResult.elementType, range, false);
						ActionElementMap createdKeyMap = getElementMap(mouseResult.elementIdentifierId, range);
						string newIdentifier = createdKeyMap.elementIdentifierName;
						replaceElementMapIdentifier(oldIdentifier, newIdentifier);
					}
				} else {
					//Create new elementMap
					string actionName = ACTIONS[rebindIndex % ACTIONS.Length];
					InputAction action = getAction(actionName);
					Pole axis = getElementMapAxisFromAction(action, actionName);
					mouseMap.CreateElementMap(action.id, axis, mouseResult.elementIdentifierId, mouseResult.elementType, range, false);
					ActionElementMap createdKeyMap = getElementMap(mouseResult.elementIdentifierId, range);
					string identifier = createdKeyMap.elementIdentifierName;
					elementMapIdentifiers[rebindIndex] = identifier;
				}
				
				//Save mapping
				GameSettings.settings.keyboardBindings = getKeyboardMapSaveData();
				GameSettings.settings.mouseBindings = getMouseMapSaveData();
				GameSettings.settings.bindingIdentifiers = elementMapIdentifiers;
				stopPolling();

			}
		}
	}


	//
	// Other methods:
	//


	//Keyboard

	private static string getKeyboardMapSaveData() {
		//Get the Player's button map XML data, including any changes made, from RAM (no need to re-import it)
		PlayerSaveData saveData = player.GetSaveData(true);
		// Takes the first keyboard map in the save data of player 0 and serializes it to XML.
		KeyboardMapSaveData kmap = saveData.keyboardMapSaveData[0];
		return kmap.keyboardMap.ToXmlString();
	}

	/// <summary>
	/// Replaces the "Player Controls"/"Default" keyboard map with one read from saved XML.
	/// </summary>
	private static void setKeyboardMapData(string data) {
		//Remove current Keyboard Map
		player.controllers.maps.RemoveMap(ControllerType.Keyboard, 0, "Player Controls", "Default");
		//Set the current Keyboard Map
		player.controllers.maps.AddMapFromXml(ControllerType.Keyboard, 0, data);
	}

	/// <summary>
	/// Each access asks Rewired for player 0 again.
	/// </summary>
	private static Rewired.Player player {
		get {
			return ReInput.players.GetPlayer(0);
		}
	}
	/// <summary>
	/// Looked up on every access, so it reflects maps replaced by load or restore.
	/// </summary>
	private static ControllerMap keyboardMap {
		get {
			return player.controllers.maps.GetMap(ControllerType.Keyboard, 0, "Player Controls", "Default");
		}
	}

	//Mouse

	private static string getMouseMapSaveData() {
		//Get the Player's button map XML data, including any changes made, from RAM (no need to re-import it)
		PlayerSaveData saveData = player.GetSaveData(true);
		// The first mouse map in the save data, serialized to XML.
		MouseMapSaveData mmap = saveData.mouseMapSaveData[0];
		return mmap.mouseMap.ToXmlString();
	}

	/// <summary>
	/// The mouse map uses the "Default" category, unlike the keyboard map's "Player Controls".
	/// </summary>
	private static void setMouseMapData(string data) {
		//Remove current Mouse Map
		player.controllers.maps.RemoveMap(ControllerType.Mouse, 0, "Default", "Default");
		//Set the current Mouse Map
		player.controllers.maps.AddMapFromXml(ControllerType.Mouse, 0, data);
	}

	/// <summary>
	/// Looked up on every access, using the same category and layout as `setMouseMapData`.
	/// </summary>
	private static ControllerMap mouseMap {
		get {
			return player.controllers.maps.GetMap(ControllerType.Mouse, 0, "Default", "Default");
		}
	}
}
