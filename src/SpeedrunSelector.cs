/*
 * Draws the speedrun setup screen over the main menu and handles its input. draw edits
 * Speedrun.settings through the zone list and the checkboxes. update, called every frame while the
 * screen is active, closes it on the menu key, loads the speedrun scene once Play's outro has
 * ended, and keeps the leaderboards refreshed. Play is enabled only for a selection whose levels
 * are all finished, and the best score and leaderboard for the current settings are shown beside
 * it.
 */
using Rewired;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class SpeedrunSelector {

	private const string TEXT_BUTTON_BACK = "Back";
	private const string TEXT_BUTTON_PLAY = "Play";
	private const string TEXT_ALL_LEVELS = "All Levels";
	private const string TEXT_ZONE = "Floor";
	private const string TEXT_LOCKED = "(Locked)";
	private const string TEXT_BEERS_REQUIRED = "Collect Beers:";
	private const string TEXT_HARDCORE = "Hardcore Mode:";
	private const string TEXT_HARDCORE_HINT = "(You have to finish the whole speedrun without dying.)";
	
	private const int SIGNAL_NONE = -1;
	private const int SIGNAL_BACK = 0;
	private const int SIGNAL_PLAY = 1;
	
	public static bool active;
	/// <summary>
	/// Static, so the hardcore line is spoken at most once while the class stays loaded.
	/// </summary>
	private static bool satanSpoken;
	
	private static int buttonSignal = SIGNAL_NONE;
	
	/// <summary>
	/// Starts below zero so the first update refreshes at once; after that it refreshes every five
	/// seconds while active.
	/// </summary>
	private static float refreshCounter = -1;
	
	public static void update(MonoBehaviour behaviour) {
		Rewired.Player player = ReInput.players.GetPlayer(0);
		
		// The editor and built games read different Rewired menu actions.
		bool escape = Application.isEditor ? player.GetButtonDown(RewiredActions.Menu) : player.GetButtonDown(RewiredActions.MenuBuild);
		
		if (escape) {
			active = false;
		}
		
		
		// Play only starts the outro. The scene is loaded here once the outro ends, and the signal
		// is cleared so this fires once.
		if (buttonSignal == SIGNAL_PLAY && LevelTransition.transitionEnded()) {
			active = false;
			buttonSignal = SIGNAL_NONE;
			SceneManager.LoadScene("Speedrun");
		}
		
		refreshCounter -= Time.deltaTime;
		
		if (refreshCounter < 0) {
			refreshLeaderboards(behaviour);
			refreshCounter = 5f;
		}
		
		LeaderboardsBackend.update();
	}
	
	public static void draw() {
		SpeedrunSelectorPsd.init();
		LeaderboardPsd.init();
		
		RallerixUI.stashAndReplaceMatrix(RallerixUI.stretch);
		SpeedrunSelectorPsd.draw_darkBackground(0, 0, 1, 1, 1, 1);
		RallerixUI.unstashMatrix();
				
		SpeedrunSelectorPsd.draw_demoScores(0, 0, 1, 1, 1, 1);
		SpeedrunSelectorPsd.draw_box(0, 0, 1, 1, 1, 1);
		
		RallerixUI.label(SpeedrunSelectorPsd.modeTitle_area_rect, "Speedrun Mode", 64, TextAnchor.MiddleCenter, "#fdb55e");
		
		// One entry per zone plus a final All Levels entry, which counts as finished only if every
		// zone is.
		string[] zoneNames = new string[LevelSelector.levelMapping.Length + 1];
		bool[] zoneFinished = new bool[LevelSelector.levelMapping.Length + 1];
		bool allFinished = true;
		
		for (int i = 0; i < zoneNames.Length - 1; i++) {
			// zoneFinished holds true when every level of the zone is finished. The empty suffix and
			// the enabled Play button depend on that true value.
			zoneFinished[i] = isZoneFinished(i);
			
			if (!zoneFinished[i]) {
				allFinished = false;
			}
			
			// For zone index 0 this gives "Floor - 1", followed by "(Locked)" unless the zone is
			// finished.
			zoneNames[i] = TEXT_ZONE + " - " + (i + 1) + " " + (zoneFinished[i] ? "" : TEXT_LOCKED);
		}
		
		int indexOfAllZones = zoneNames.Length - 1;
		zoneFinished[indexOfAllZones] = allFinished;
		zoneNames[indexOfAllZones] = TEXT_ALL_LEVELS + " " + (allFinished ? "" : TEXT_LOCKED);
		
		// The All Levels entry maps to fullGame and any other index to a zone. settings.zone keeps
		// its old value while fullGame is set.
		int selectedIndex = Speedrun.settings.fullGame ? indexOfAllZones : Speedrun.settings.zone;
		RallerixUI.list(SpeedrunSelectorPsd.zones_area_rect, ref selectedIndex, zoneNames, "Levels:", false, ButtonType.Normal, 24);
		Speedrun.settings.fullGame = selectedIndex == indexOfAllZones;
		if (!Speedrun.settings.fullGame) {
			Speedrun.settings.zone = selectedIndex;
		}
		
		RallerixUI.checkbox(SpeedrunSelectorPsd.beerCheckbox_area_rect, ref Speedrun.settings.beersRequired, false, TEXT_BEERS_REQUIRED, ButtonType.Normal);
		// The satan line plays only when this checkbox call returns true with hardcore now on, and
		// only the first time this happens.
		if (RallerixUI.checkbox(SpeedrunSelectorPsd.hardcoreCheckbox_area_rect, ref Speedrun.settings.hardcore, false, TEXT_HARDCORE, ButtonType.Normal)) {
			if (Speedrun.settings.hardcore && !satanSpoken) {
				satanSpoken = true;
				OneLiners.speak(OneLiners.satan.itsAGoodDayToDieSpeedrunSelector);
			}
		}
		if (Speedrun.settings.hardcore) {
			RallerixUI.label(SpeedrunSelectorPsd.hardcoreHint_area_rect, TEXT_HARDCORE_HINT, 24, TextAnchor.MiddleCenter, "#ee9d75");
		}
		
		if (RallerixUI.button(SpeedrunSelectorPsd.buttonBack_rect, TEXT_BUTTON_BACK, ButtonType.Normal, 26)) {
			active = false;
		}
		
		
		if (RallerixUI.button(SpeedrunSelectorPsd.buttonPlay_rect, TEXT_BUTTON_PLAY, zoneFinished[selectedIndex] ? ButtonType.Normal : ButtonType.Disabled, 26)) {
			buttonSignal = SIGNAL_PLAY;
			LevelTransition.startOutro(true);
		}
		
		SpeedrunData speedrunData = Speedrun.getSpeedrunData();
		int score = speedrunData.score;
		Matrix4x4? toMatrix = RallerixUI.responsiveMatrix(0.5f, 0.5f, -242f, 26f);
		// The account's stored score for the current settings is passed in, and the board is drawn
		// through a matrix offset from the screen centre.
		Hud.drawScores(Speedrun.getLeaderboardCollection(), string.Empty, string.Empty, score, 0f, 0f, Hud.friendsBoard, toMatrix);
	}
	
	/// <summary>
	/// Returns true for a zone with no levels, because the loop never runs.
	/// </summary>
	private static bool isZoneFinished(int zone) {
		foreach (int levelNo in LevelSelector.levelMapping[zone]) {
			if (!Accounts.current.levels[levelNo].finished) {
				return false;
			}
		}
		return true;
	}
	
	/// <summary>
	/// Requests all four combinations of beers and hardcore, for the full game and for each zone,
	/// so with three zones a refresh makes 4 + 12 = 16 requests.
	/// </summary>
	private static void refreshLeaderboards(MonoBehaviour behaviour) {
		LeaderboardsBackend.refreshGame(false, false, behaviour);
		LeaderboardsBackend.refreshGame(true, false, behaviour);
		LeaderboardsBackend.refreshGame(false, true, behaviour);
		LeaderboardsBackend.refreshGame(true, true, behaviour);
		for (int i = 0; i < LevelSelector.levelMapping.Length; i++) {
			LeaderboardsBackend.refreshZone(i, false, false, behaviour);
			LeaderboardsBackend.refreshZone(i, true, false, behaviour);
			LeaderboardsBackend.refreshZone(i, false, true, behaviour);
			LeaderboardsBackend.refreshZone(i, true, true, behaviour);
		}
	}
	
}
