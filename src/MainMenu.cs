/*
 * Runs the title screen as a Unity component. Start initialises the shared UI, cursor, audio and
 * each screen's drawing helpers. OnGUI draws one screen's content, chosen by a chain of flags:
 * options, speedrun selector, credits, quit, extras, or the main buttons. Update then acts on what
 * was clicked. Buttons that leave the menu do not load a scene themselves: play() stores a mode in
 * playModeSignal and may start a level-transition outro, and Update loads the matching scene or
 * opens the speedrun selector once that transition has ended. The intro path waits for
 * SimpleTransition instead and then loads the intro strip.
 */
using UnityEngine;
using Rewired;
using System.Xml.Serialization;
using System;
using UnityEngine.SceneManagement;

public class MainMenu : MonoBehaviour {

	/// <summary>
	/// Values for playModeSignal. play() sets one from a button in OnGUI and Update reads it;
	/// PLAY_MODE_NONE means no request is pending.
	/// </summary>
	private const int PLAY_MODE_NONE = -1;
	private const int PLAY_MODE_SINGLE_PLAYER = 0;
	private const int PLAY_MODE_SPEEDRUN = 1;
	private const int PLAY_MODE_ENDLESS = 2;
	private const int PLAY_MODE_INTRO = 3;
	
	private const string TEXT_SINGLE_PLAYER = "Single Player";
	private const string TEXT_SPEEDRUN = "Speedrun";
	private const string TEXT_ENDLESS_MODE = "Endless Mode";
	private const string TEXT_PIT_OF_FAME = "Pit Of Infamy";
	private const string TEXT_CHANGE_PLAYER = "Change Name";
	private const string TEXT_OPTIONS = "Options";
	private const string TEXT_CREDITS = "Credits";
	private const string TEXT_QUIT = "Quit";
	private const string TEXT_CREDITS_BACK = "Back";
	private const string TEXT_EXTRAS = "Extras";
	
	/// <summary>
	/// A title is picked at random each time the Quit button opens the dialog, and dialogTitleIndex
	/// keeps that choice until the next time it is opened.
	/// </summary>
	private static string[] TEXT_QUIT_DIALOG_TITLES = new string[] {
		"Quit and go back to my boring everyday life?",
		"Quit and go buy some beer because I'm too weak to take it from the Satan?",
		"Quit and go get a beer from my fridge because I can't find it in the game?",
		"Quit and go listen to pop music because heavy metal is too hardcore for me?",
		"Quit and settle with having a regular non-fireball-throwing hand?",
		"Quit and speedrun to my work where I was supposed to be hours ago?"
	};
	private const string TEXT_QUIT_DIALOG_YES = "Yes";
	private const string TEXT_QUIT_DIALOG_NO = "No";
	
	private const string TEXT_DEMO_END_SCREEN_EXIT = "Exit";
	private const string TEXT_DEMO_END_SCREEN_STEAM = "Steam";
	private const string TEXT_DEMO_END_SCREEN_NEWSLETTER = "Newsletter";
	
	private const string TEXT_EXTRAS_WATCH_INTRO = "Watch intro";
	private const string TEXT_EXTRAS_WATCH_OUTRO_FIRST = "Watch outro 1";
	private const string TEXT_EXTRAS_WATCH_OUTRO_SECOND = "Watch outro 2";
	private const string TEXT_EXTRAS_BACK = "Back";

	public Font font;
	
	/// <summary>
	/// Pending mode from play(). It stays set until Update acts on it; only the Speedrun branch
	/// resets it to PLAY_MODE_NONE.
	/// </summary>
	private int playModeSignal;
	private bool creditsActive;
	private bool quitDialogActive;
	private int dialogTitleIndex;
	private bool endScreenActive;
	private bool userPressedExit;
	private bool extrasActive;
	/// <summary>
	/// Static, so it is not reset when the menu object is created again, and the welcome line is
	/// spoken at most once while the class stays loaded.
	/// </summary>
	private static bool welcomeLineSpoken = false;
	
	/// <summary>
	/// RallerixUI and Game are initialised before the screen helpers, and the level-transition
	/// intro is started last, after all state has been cleared.
	/// </summary>
	void Start() {
		RallerixUI.init();
		Game.commonInit();

		Game.lockMouseReleaseBuild();
		
		GameCursor.init();
		MainMenuPsd.init();
		CreditsPsd.init();
		QuitDialogPsd.init();
		LevelTransition.init();
		DemoEndScreenPsd.init();
		LevelSelectorPsd.init();
		WatchVideosPsd.init();

		playModeSignal = PLAY_MODE_NONE;
		creditsActive = false;
		quitDialogActive = false;
		endScreenActive = false;
		userPressedExit = false;
		
		// Checked so that coming back to the menu while the menu track is still playing does not
		// restart it.
		if (!AudioManager.isPlayingMenuSoundtrack()) {
			AudioManager.playMenuSoundtrack(1f);
		}
		
		// OneLiners may not exist yet, and the null check skips the state change in that case.
		if (OneLiners.instance != null) {
			OneLiners.changeState(OneLiners.State.MENU);
		}
		
		LevelTransition.startIntro();
	}
	
	void Update() {
		GameCursor.performUpdate();
		
		// Time.time counts from application start, so the line waits until at least half a second
		// has passed and then fires once.
		if (!welcomeLineSpoken && Time.time > 0.5f) {
			welcomeLineSpoken = true;
			
 			OneLiners.speakRandom(new OneLiners.OneLiner[] {
				OneLiners.marty.rallerixAwaits,
 				OneLiners.marty.welcomeToRallerix[0],
 				OneLiners.marty.welcomeToRallerix[1],
 				OneLiners.marty.rallerixSpeedrunnersFromHell,
 				OneLiners.satan.rallerixAwaits,
 				OneLiners.satan.welcomeToRallerix,
 				OneLiners.satan.rallerixSpeedrunnersFromHell
 			});
		}
		
		// OnGUI draws Options and the speedrun selector, while their per-frame logic runs here.
		// SpeedrunSelector.update receives this component and passes it on to its leaderboard
		// requests.
		if (Options.active) {
			Options.update();
		}
		
		if (SpeedrunSelector.active) {
			SpeedrunSelector.update(this);
		}
		
		// A request is acted on only after the outro started by play() has finished. Single Player
		// and Endless leave the scene, so their signal needs no reset. Speedrun stays in this
		// scene, so its signal is cleared; otherwise the selector would be reopened on every later
		// frame.
		if (LevelTransition.transitionEnded()) {
			if (playModeSignal == PLAY_MODE_SINGLE_PLAYER) {
				SceneManager.LoadScene("LevelSelector");
			} else if (playModeSignal == PLAY_MODE_SPEEDRUN) {
				SpeedrunSelector.active = true;
				playModeSignal = PLAY_MODE_NONE;
			} else if (playModeSignal == PLAY_MODE_ENDLESS) {
				SceneManager.LoadScene("EndlessMode");
			}
		}
		
		// The intro path skips LevelTransition. Single Player starts a black SimpleTransition
		// outro instead, and the scene changes once that outro is no longer in progress.
		if (playModeSignal == PLAY_MODE_INTRO && !SimpleTransition.inProgress()) {
			AudioManager.stopPlayingSoundtrack();
			AudioManager.stopLooped2DSounds();
			OneLiners.stopSpeaking();

			// Strip.returnTo tells the strip scene where to go afterwards. The intro started from
			// Single Player returns to the level selector, and replays from Extras to the menu.
			Strip.returnTo = Strip.RETURN_TO_LEVEL_SELECTOR;
			SceneManager.LoadScene("StripIntro");
		}
	}

	/// <summary>
	/// Draws the shared backdrop with a pulsing third argument for the figure layer. (1+sin 3t)/2
	/// ranges from 0 to 1 and (1+cos 3.66t)/4 from 0 to 0.5, so their sum halved stays between 0
	/// and 0.75. At t = 0 it is (0.5 + 0.5) × 0.5 = 0.5. The two unequal rates make the pulse
	/// uneven.
	/// </summary>
	private static void drawAnimatedBackground() {
		MainMenuPsd.draw_background(0, 0, 1, 1, 1, 1);
		MainMenuPsd.draw_marty(
			0,
			0,
			(
				(1 + Mathf.Sin(Time.time * 3)) * 0.5f +
				(1 + Mathf.Cos(Time.time * 3.66f)) * 0.25f
			) * 0.5f,
			1,
			1,
			1
		);
	}
	
	/// <summary>
	/// The matrix pushed at the top is popped near the end, so every stash inside must be matched
	/// by an unstash, or later drawing lands under the wrong matrix. The if-chain gives Options
	/// priority, then the speedrun selector, credits, the quit screen, extras and finally the main
	/// buttons, so only one of them is drawn per call.
	/// </summary>
	void OnGUI() {
		RallerixUI.recalculateMatrices();
		
		RallerixUI.initFont(font);
		
		GameCursor.show = true;
		
		RallerixUI.stashAndReplaceMatrix(RallerixUI.responsiveMiddleCenter);
		
		if (Options.active) {
			RallerixUI.stashAndReplaceMatrix(RallerixUI.responsiveZoomMiddleCenter);
			drawAnimatedBackground();
			RallerixUI.unstashMatrix();
			
			Options.draw();
		} else if (SpeedrunSelector.active) {
			RallerixUI.stashAndReplaceMatrix(RallerixUI.responsiveZoomMiddleCenter);
			drawAnimatedBackground();
			RallerixUI.unstashMatrix();
			
			SpeedrunSelector.draw();
		} else if (creditsActive) {
			RallerixUI.stashAndReplaceMatrix(RallerixUI.responsiveZoomMiddleCenter);
			CreditsPsd.draw_background(0, 0, 1, 1, 1, 1);
			RallerixUI.unstashMatrix();
			
			RallerixUI.stashAndReplaceMatrix(RallerixUI.responsiveBottomCenter);
			if (RallerixUI.button(CreditsPsd.buttonBack_rect, TEXT_CREDITS_BACK, ButtonType.Normal, 26)) {
				creditsActive = false;
			}
			RallerixUI.unstashMatrix();

			RallerixUI.stashAndReplaceMatrix(RallerixUI.responsiveBottomRight);
			CreditsPsd.draw_pine(0, 0, 1, 1, 1, 1);
			CreditsPsd.draw_headup(0, 0, 1, 1, 1, 1);
			RallerixUI.unstashMatrix();

			RallerixUI.stashAndReplaceMatrix(RallerixUI.responsiveMiddleCenter);
			CreditsPsd.draw_credits(0, 0, 1, 1, 1, 1);
			RallerixUI.unstashMatrix();

			RallerixUI.stashAndReplaceMatrix(RallerixUI.responsiveTopCenter);
			CreditsPsd.draw_title(0, 0, 1, 1, 1, 1);
			RallerixUI.unstashMatrix();
		} else if (endScreenActive) {
			RallerixUI.quad(new Rect(0, 0, 1920, 1080), new Color(0, 0, 0, 1));
			Application.Quit();
		} else if(extrasActive) {
			drawAnimatedBackground();
			
			RallerixUI.stashAndReplaceMatrix(RallerixUI.stretch);
			
			WatchVideosPsd.draw_background(0, 0, 1, 1, 1, 1);
			RallerixUI.unstashMatrix();
			
			WatchVideosPsd.draw_box(0, 0, 1, 1, 1, 1);
			
			RallerixUI.label(
					new Rect(WatchVideosPsd.title_area_x, WatchVideosPsd.title_area_y, WatchVideosPsd.title_area_width, WatchVideosPsd.title_area_height),
					TEXT_EXTRAS,
					40,
					TextAnchor.MiddleCenter,
					"#debd95"
			);
			
			if (RallerixUI.button(WatchVideosPsd.back_rect, TEXT_EXTRAS_BACK, ButtonType.Normal, 26)) {
			extrasActive = false;
			}
			
			 if (RallerixUI.button(WatchVideosPsd.intro_rect, TEXT_EXTRAS_WATCH_INTRO, ButtonType.Normal, 26)) {
				AudioManager.stopPlayingSoundtrack();
				AudioManager.stopLooped2DSounds();
				OneLiners.stopSpeaking();
 
 				Strip.returnTo = Strip.RETURN_TO_MENU_BONUS;
 				SceneManager.LoadScene("StripIntro");
			}
 			// Each outro button is drawn, and so can be clicked, only once the account's level
 			// record at that index is finished.
 			if (Accounts.current.levels[136].finished)
			{
				if (RallerixUI.button(WatchVideosPsd.outro1_rect, TEXT_EXTRAS_WATCH_OUTRO_FIRST, ButtonType.Normal, 26)) {
					AudioManager.stopPlayingSoundtrack();
					AudioManager.stopLooped2DSounds();
					OneLiners.stopSpeaking();
					 
					Strip.returnTo = Strip.RETURN_TO_MENU_BONUS;
					SceneManager.LoadScene("StripOutro1");
				}
			}
 			if (Accounts.current.levels[137].finished)
			{
				if (RallerixUI.button(WatchVideosPsd.outro2_rect, TEXT_EXTRAS_WATCH_OUTRO_SECOND, ButtonType.Normal, 26)) {
					AudioManager.stopPlayingSoundtrack();
					AudioManager.stopLooped2DSounds();
					OneLiners.stopSpeaking();
					 
					Strip.returnTo = Strip.RETURN_TO_MENU_BONUS;
					SceneManager.LoadScene("StripOutro2");
				}
			}
		// The stats are rebuilt from the account on every OnGUI call. Per-level counters are
		// summed over every level listed in LevelSelector.levelMapping, and skulls of kind 1 and
		// kind 2 plus taunts are summed per zone.
		WatchVideosPsd.draw_globalStats(0, 0, 1, 1, 1, 1);
		int normalSkullCount = 0;
		int uberSkullCount = 0;
		int tauntCount = 0;
		int totalSkulls = 0;
		int timesFinished = 0;
		int timesDied = 0;
		int timesReset = 0;
		int timesTried = 0;
		for (int zone = 0; zone < LevelSelector.levelMapping.Length; zone++) {
				foreach (int levelNo in LevelSelector.levelMapping[zone]) {
					LevelData levelData = Accounts.current.levels[levelNo];
					timesFinished += levelData.timesFinished;
					timesDied += levelData.timesDied;
					timesReset += levelData.timesReset;
					timesTried += levelData.timesStarted;
				}

			normalSkullCount += LevelSelector.skullsForZone(zone, 1); 
			uberSkullCount += LevelSelector.skullsForZone(zone, 2);
			tauntCount += LevelSelector.tauntsForZone(zone);
		}

		// Taunts count toward totalSkulls alongside both skull kinds, matching the three maximums
		// summed below.
		totalSkulls = normalSkullCount + uberSkullCount + tauntCount;
		RallerixUI.stashAndReplaceMatrix(RallerixUI.responsiveMiddleCenter);
		//HARDCODED SKULLOUNT
		int maxNormalSkullCount = 91;
		int maxUberSkullCount = 91;
		int maxTauntCount = 91;
		WatchVideosPsd.draw_globalStats_background(0, 0, 1, 1, 1, 1);
		RallerixUI.label(WatchVideosPsd.globalStats_skullsNormal_area_rect,String.Format("{0}/{1}",normalSkullCount,maxNormalSkullCount), 20, TextAnchor.MiddleCenter, "#debd95");
		RallerixUI.label(WatchVideosPsd.globalStats_skullsUber_area_rect, String.Format("{0}/{1}",uberSkullCount,maxUberSkullCount), 20, TextAnchor.MiddleCenter, "#debd95");
		RallerixUI.label(WatchVideosPsd.globalStats_taunts_area_rect, String.Format("{0}/{1}",tauntCount,maxTauntCount), 20, TextAnchor.MiddleCenter, "#debd95");

		// With three maximums of 91 each, this is 273.
		int maxTotalSkulls = maxNormalSkullCount + maxUberSkullCount + maxTauntCount;
		RallerixUI.label(WatchVideosPsd.globalStats_totalText_area_rect,"Completed", 24, TextAnchor.MiddleCenter, "#debd95");
		// The int cast truncates the percentage: 136 of 273 is 49.8 and is shown as 49%.
		RallerixUI.label(WatchVideosPsd.globalStats_totalValue_area_rect, ((int)(((float)totalSkulls / (float)maxTotalSkulls) * 100.0f)).ToString() + "%", 24, TextAnchor.MiddleCenter, "#debd95");

		string statsHeader = "<color=#f7af6a><size=34>Game Stats</size></color>";
		// This sets the alignment on the shared GUI.skin label style, which stays in effect for
		// later GUI.Label calls. The header uses rich-text tags for its colour and size.
		GUI.skin.label.alignment = TextAnchor.MiddleLeft;
		GUI.Label(WatchVideosPsd.globalStats_zoneName_area_rect, statsHeader);
		RallerixUI.label(WatchVideosPsd.globalStats_finishes_area_rect,"Finishes", 24, TextAnchor.MiddleCenter, "#debd95");
		RallerixUI.label(WatchVideosPsd.globalStats_finishesValue_area_rect, timesFinished.ToString(), 24, TextAnchor.MiddleCenter, "#debd95");
		RallerixUI.label(WatchVideosPsd.globalStats_deaths_area_rect,"Deaths", 24, TextAnchor.MiddleCenter, "#debd95");
		RallerixUI.label(WatchVideosPsd.globalStats_deathsValue_area_rect, timesDied.ToString(), 24, TextAnchor.MiddleCenter, "#debd95");
		RallerixUI.label(WatchVideosPsd.globalStats_restarts_area_rect,"Restarts", 24, TextAnchor.MiddleCenter, "#debd95");
		RallerixUI.label(WatchVideosPsd.globalStats_restartsValue_area_rect, timesReset.ToString(), 24, TextAnchor.MiddleCenter, "#debd95");
		RallerixUI.label(WatchVideosPsd.globalStats_tries_area_rect,"Tries", 24, TextAnchor.MiddleCenter, "#debd95");
		RallerixUI.label(WatchVideosPsd.globalStats_triesValue_area_rect, timesTried.ToString(), 24, TextAnchor.MiddleCenter, "#debd95");
	RallerixUI.unstashMatrix();
		} else {
			RallerixUI.stashAndReplaceMatrix(RallerixUI.responsiveZoomMiddleCenter);
			drawAnimatedBackground();
			RallerixUI.unstashMatrix();
			
			RallerixUI.stashAndReplaceMatrix(RallerixUI.responsiveTopLeft);
			MainMenuPsd.draw_rallerix(0, 0, 1, 1, 1, 1);
			RallerixUI.unstashMatrix();
			
			// Interaction is turned off while the main buttons draw beneath an open quit dialog,
			// so clicks reach only the dialog drawn afterwards. The local records whether this
			// call turned it off, so the restore below matches that change even if a button here
			// alters quitDialogActive.
			bool interactionDisabled = quitDialogActive;
			if (quitDialogActive) {
				RallerixUI.interactive = false;
			}
			RallerixUI.stashAndReplaceMatrix(RallerixUI.responsiveBottomLeft);
			MainMenuPsd.draw_pine(0, 0, 1, 1, 1, 1);
			// Clicking the pine artwork is a second way into the credits.
			if (RallerixUI.area(MainMenuPsd.pine_rect)) {
				creditsActive = true;
			}
			MainMenuPsd.draw_headup(0, 0, 1, 1, 1, 1);
			RallerixUI.unstashMatrix();

			RallerixUI.stashAndReplaceMatrix(RallerixUI.responsiveTopRight);
			if (RallerixUI.button(MainMenuPsd.buttonSinglePlayer_rect, TEXT_SINGLE_PLAYER, ButtonType.Normal, 26)) {
				// An account whose introData is 0 goes through the intro strip first, using a
				// black SimpleTransition rather than the level outro. Any other account goes
				// straight to the level-selector request.
				if(Accounts.current.introData == 0){
				SimpleTransition.startOutro(Color.black);
					play(PLAY_MODE_INTRO, false);
				}else{
					play(PLAY_MODE_SINGLE_PLAYER);
				}
			}
			
			if (RallerixUI.button(MainMenuPsd.buttonSpeedrun_rect, TEXT_SPEEDRUN, ButtonType.Normal, 26)) {
				// No level outro is started here, so the selector opens as soon as Update sees
				// LevelTransition.transitionEnded().
				play(PLAY_MODE_SPEEDRUN, false);
			}
			
			if (RallerixUI.button(MainMenuPsd.buttonEndless_rect, TEXT_ENDLESS_MODE, ButtonType.Normal, 26)) {
				play(PLAY_MODE_ENDLESS);
			}
			if (RallerixUI.button(MainMenuPsd.buttonExtras_rect, TEXT_EXTRAS, ButtonType.Normal, 26)) {
				extrasActive = true;
			}
			RallerixUI.unstashMatrix();
			
			RallerixUI.stashAndReplaceMatrix(RallerixUI.responsiveBottomCenter);
			// The name panel is drawn only when RallerixSteam reports that it is initialised.
			if (RallerixSteam.initialized) {
				MainMenuPsd.draw_steamNameBackground(0, 0, 1, 1, 1, 1);
				RallerixUI.label(
					MainMenuPsd.steamName_area_rect,
					RallerixSteam.playerName,
					38,
					TextAnchor.MiddleCenter,
					"#debd95",
					"black"
				);
			}
			RallerixUI.unstashMatrix();
			
			RallerixUI.stashAndReplaceMatrix(RallerixUI.responsiveBottomRight);
			// Options opens with inGame cleared, and its drawing then takes priority in the
			// if-chain above.
			if (RallerixUI.button(MainMenuPsd.buttonOptions_rect, TEXT_OPTIONS, ButtonType.Normal, 26)) {
				Options.active = true;
				Options.inGame = false;
			}
			if (RallerixUI.button(MainMenuPsd.buttonCredits_rect, TEXT_CREDITS, ButtonType.Normal, 26)) {
				creditsActive = true;
			}
			if (RallerixUI.button(MainMenuPsd.buttonExit_rect, TEXT_QUIT, ButtonType.Normal, 26)) {
				quitDialogActive = true;
				// Random.Range with int bounds excludes the maximum, so with six titles the index
				// runs from 0 to 5. It is picked once per click, not per draw, so the title stays
				// the same between OnGUI calls.
				dialogTitleIndex = UnityEngine.Random.Range(0, TEXT_QUIT_DIALOG_TITLES.Length);
			}
			RallerixUI.unstashMatrix();
			
			if (interactionDisabled) {
				RallerixUI.interactive = true;
			}
			
			// The dialog is drawn after interaction is restored, so its buttons still respond. Yes
			// switches OnGUI to the black quit screen on the next call.
			if (quitDialogActive) {
				RallerixUI.stashAndReplaceMatrix(RallerixUI.stretch);
				QuitDialogPsd.draw_background(0, 0, 1, 1, 1, 1);
				RallerixUI.unstashMatrix();
				
				QuitDialogPsd.draw_box(0, 0, 1, 1, 1, 1);
				
				RallerixUI.label(QuitDialogPsd.title_area_rect, TEXT_QUIT_DIALOG_TITLES[dialogTitleIndex], 46, TextAnchor.MiddleCenter, "#debd95");
				
				if (RallerixUI.button(QuitDialogPsd.yes_rect, TEXT_QUIT_DIALOG_YES, ButtonType.Normal, 26)) {
					endScreenActive = true;
				}
				if (RallerixUI.button(QuitDialogPsd.no_rect, TEXT_QUIT_DIALOG_NO, ButtonType.Normal, 26)) {
					quitDialogActive = false;
				}
			}
		}
		
		OneLiners.drawSubtitles();
		
		if (!userPressedExit) {
			GameCursor.draw();
		}
		
		// Pops the matrix pushed at the top, so the transitions draw with the earlier matrix and,
		// coming last, on top of everything else.
		RallerixUI.unstashMatrix();
		
		LevelTransition.draw();
		SimpleTransition.draw();
	}
	
	/// <summary>
	/// Stores the requested mode for Update. When levelTransition is true, a LevelTransition outro
	/// starts and Update waits for it; Speedrun and the intro pass false.
	/// </summary>
	private void play(int mode, bool levelTransition = true) {
		if (levelTransition) {
			LevelTransition.startOutro(true);
		}
		playModeSignal = mode;
	}

	private void LateUpdate() {
		Game.commonLateUpdate();
	}
}
