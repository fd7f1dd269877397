/*
 * Draws the in-game HUD and turns its buttons into gameplay state changes on the GameManager of
 * the same object. Each frame Update advances the static message timers and the finish fade,
 * handles the menu, restart and map buttons, and asks GameManager for a state change on the next
 * frame. OnGUI draws one screen chosen by gameplayState inside the responsive matrix, then
 * subtitles, the debug HUD, the cursor and the transitions on top. A message starts when its timer
 * is set to 0 and shows while the timer is below MESSAGE_TIME. A scene change first runs the
 * outro; Update loads the scene once LevelTransition reports the end and ignores other input until
 * then.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using Rewired;

/// <summary>
/// The in-game HUD. It sits on the Character next to GameManager and draws the screens of the
/// gameplay states: the aim screen, the running timer and messages, the escape menu, the death,
/// taunt and finish screens, the replay bar and the speedrun HUD and end screen. The timers and
/// signals that other scripts set are static.
/// </summary>
public class Hud : MonoBehaviour {
	/// <summary>
	/// Read by snapCursor on the next repaint of a screen that calls it, which moves GameCursor
	/// onto that screen's default button and clears the flag.
	/// </summary>
	public static bool snapCursorSignal;
	/// <summary>
	/// Every timer starts at MESSAGE_TIME, so nothing is shown until it is set to 0.
	/// </summary>
	public static float deathTimer = MESSAGE_TIME;
	public static float portalReachedTimer = MESSAGE_TIME;
	public static float tauntGetTimer = MESSAGE_TIME;
	public static int firstPlaceTime = -1;
	/// <summary>
	/// -1 none, 0/1/2 podium, 3 new top-ten entry, 4 improved inside the top ten, 5 uber with no
	/// place (set by GameManager on finish).
	/// </summary>
	public static int finishedPlacePrediction = -1;
	/// <summary>
	/// Compared with gameManager.gameSessionId, so the beer message only shows in the session it
	/// was collected in. With the timestamp, it shows while Time.time is less than MESSAGE_TIME
	/// past it: collected at 10 s, it shows until 12.5 s.
	/// </summary>
	public static int showBeerCollectedMessageForSession = -1;
	public static float showBeerCollectedMessageTimestamp = -1f;
	/// <summary>
	/// -1 means none; any other value lights the message background when no text message is shown.
	/// </summary>
	public static int sensorMessage = -1;
	/// <summary>
	/// Becomes true once more than WIN_UI_FADE_IN_TIME has passed in FINISH_LEVEL, is kept during
	/// REPLAY and is cleared in every other state.
	/// </summary>
	public static bool winUIFinishedFadingIn;
	/// <summary>
	/// The score panels show the friends board instead of the world board; their tabs switch it.
	/// </summary>
	public static bool friendsBoard;

	private const float MESSAGE_TIME = 2.5f;
	private const float WIN_UI_FADE_IN_TIME = 0.5f;

	private const string TEXT_RESUME = "Resume",
						 TEXT_RESTART = "Restart",
						 TEXT_NEXT_LEVEL = "Next Level",
						 TEXT_PREVIOUS_LEVEL = "Previous Level",
						 TEXT_MAP = "Map",
						 TEXT_OPTIONS = "Options",
						 TEXT_MENU = "Main Menu",
						 TEXT_RETRY = "Retry",
						 TEXT_CONTINUE = "Continue",
						 TEXT_WATCH_REPLAY = "Watch Replay",
						 TEXT_BACK = "Back",
						 TEXT_YOU_DIED = "You Died",
						 TEXT_BEER_COLLECTED = "Beer Collected!",
						 TEXT_PORTAL_REACHED = "Portal reached, now get the beer!";

	private static string announcement = string.Empty;
	private static float announcementTimer = MESSAGE_TIME;
	private static int skullAnimationTier = -1;
	private static float skullAnimationTimer = MESSAGE_TIME;
	/// <summary>
	/// Seconds spent on the finish screen. REPLAY leaves it alone, so coming back from a replay
	/// shows the finish screen at full alpha without a second fade.
	/// </summary>
	private static float finishTimer;

	private GameManager gameManager;
	private Player player;
	/// <summary>
	/// Restored by resume, so closing the menu returns to the aim screen, the run or whichever
	/// state it was opened from.
	/// </summary>
	private GameManager.GameplayState stateBeforeEscape;
	/// <summary>
	/// Not null while an outro is running; Update loads this scene once the transition has ended.
	/// </summary>
	private string sceneToLoad;

	/// <summary>
	/// Replaces any running announcement. In drawInGame an announcement takes precedence over the
	/// beer and portal messages.
	/// </summary>
	public static void postAnnouncement(string text) {
		announcement = text;
		announcementTimer = 0f;
	}

	/// <summary>
	/// Shows the skull animation on the finish screen for MESSAGE_TIME seconds; a tier of 2 or more
	/// plays the uber one.
	/// </summary>
	public static void startSkullWonAnimation(int oldTier, int newTier, bool first) {
		skullAnimationTier = newTier;
		skullAnimationTimer = 0f;
	}

	/// <summary>
	/// Ends every running message, so nothing of a level is left on screen when the next scene
	/// starts.
	/// </summary>
	public static void finishInGameTimers() {
		// Setting the timers to MESSAGE_TIME rather than 0 marks them as expired; 0 would start
		// them.
		deathTimer = portalReachedTimer = tauntGetTimer = announcementTimer = skullAnimationTimer = MESSAGE_TIME;
		showBeerCollectedMessageForSession = -1;
		sensorMessage = -1;
		winUIFinishedFadingIn = false;
	}

	public static string levelNameString(int level) {
		LevelMetadata.Record record = LevelMetadata.levels[level];
		// A level without a metadata record shows its number, so level 42 reads "42".
		return record == null ? level.ToString() : record.name;
	}

	/// <summary>
	/// Draws texture in rect rotated by angle degrees and scaled around a pivot given relative to
	/// the rect's top-left corner.
	/// </summary>
	public static void draw(Texture texture, Rect rect, float angle, float scaleX, float scaleY, float pivotX, float pivotY, float alpha, float r, float g, float b) {
		// Textures only draw in Repaint events, so the other OnGUI passes return before touching
		// the matrix.
		if (Event.current.type != EventType.Repaint) {
			return;
		}
		Matrix4x4 previous = GUI.matrix;
		Color previousColor = GUI.color;
		Vector3 pivot = new Vector3(rect.x + pivotX, rect.y + pivotY, 0f);
		// Reading right to left, the rect is moved so the pivot sits at the origin, then rotated
		// and scaled there, then moved back, all inside the current matrix. With a rect at
		// (100,100) and a pivot of (50,50), it turns about the screen point (150,150).
		GUI.matrix = previous * Matrix4x4.TRS(pivot, Quaternion.Euler(0f, 0f, angle), new Vector3(scaleX, scaleY, 1f)) * Matrix4x4.TRS(-pivot, Quaternion.identity, Vector3.one);
		GUI.color = new Color(r, g, b, alpha);
		GUI.DrawTexture(rect, texture);
		GUI.color = previousColor;
		// The colour and matrix are restored, so the drawing after this call is not rotated or
		// tinted.
		GUI.matrix = previous;
	}

	public static void drawLevelInfoContent(Rect rect, int level) {
		LevelMetadata.Record record = LevelMetadata.levels[level];
		RallerixUI.label(rect, levelNameString(level), 30);
		if (record == null) {
			return;
		}
		Rect times = new Rect(rect.x, rect.y + rect.height, rect.width, 30f);
		// The times go in a 30 px row under rect. A normal time of 12000 and an uber time of 9500
		// give "12.000  /  9.500"; with only an uber time the text begins with the separator.
		string timesText = record.normalTime > 0 ? formatTime(record.normalTime) : string.Empty;
		if (record.uberTime > 0) {
			timesText += "  /  " + formatTime(record.uberTime);
		}
		RallerixUI.label(times, timesText, 22);
	}

	public static void drawScoresSinglePlayer(int level, float offsetX, Matrix4x4? matrix) {
		// The score comes from the account's record for the level; drawScores treats -1 as no
		// score.
		drawScores(LeaderboardsBackend.leaderboardForLevel(level), levelNameString(level), level.ToString(), Accounts.current.levels[level].score, offsetX, 0f, friendsBoard, matrix);
	}

	/// <summary>
	/// Draws the top ten of a leaderboard collection (global, or friends with their own places when
	/// friends is set), the user's own entry highlighted, and the user's best score below the
	/// table. The tab of the other board is a button that switches friendsBoard.
	/// </summary>
	public static void drawScores(LeaderboardCollection collection, string title, string subtitle, int score, float offsetX, float offsetY, bool friends, Matrix4x4? matrix) {
		// When a matrix is given it replaces the current one for the whole panel and is removed at
		// the end.
		if (matrix.HasValue) {
			RallerixUI.stashAndReplaceMatrix(matrix.Value);
		}
		LeaderboardPsd.draw_background(offsetX, offsetY);
		LeaderboardPsd.draw_head(offsetX, offsetY);
		if (friends) {
			LeaderboardPsd.draw_topFriendsSelected(offsetX, offsetY);
			// Away from the other tab, its plain picture is drawn; over it, a hover button is
			// drawn instead and a click flips friendsBoard. Friends was read before the click, so
			// the other board appears on the next OnGUI pass.
			if (!UnityUtils.moveRect(LeaderboardPsd.topWorldHover_rect, offsetX, offsetY).Contains(GameCursor.position)) {
				LeaderboardPsd.draw_topWorld(offsetX, offsetY);
			} else if (LeaderboardPsd.button_topWorldHover(offsetX, offsetY)) {
				friendsBoard = false;
			}
		} else {
			LeaderboardPsd.draw_topWorldSelected(offsetX, offsetY);
			if (!UnityUtils.moveRect(LeaderboardPsd.topFriendsHover_rect, offsetX, offsetY).Contains(GameCursor.position)) {
				LeaderboardPsd.draw_topFriends(offsetX, offsetY);
			} else if (LeaderboardPsd.button_topFriendsHover(offsetX, offsetY)) {
				friendsBoard = true;
			}
		}

		Leaderboard leaderboard = collection.leaderboards[friends ? LeaderboardsBackend.LEADERBOARDS_TYPE_FRIENDS : LeaderboardsBackend.LEADERBOARDS_TYPE_GLOBAL];
		// Row i is moved down by i times the spacing between the first two place rows of the
		// layout.
		float rowHeight = LeaderboardPsd.place2_y - LeaderboardPsd.place1_y;
		// At most ten rows, fewer when the board holds fewer scores.
		for (int i = 0; i < Mathf.Min(leaderboard.count, 10); ++i) {
			Score entry = leaderboard.scores[i];
			float y = offsetY + i * rowHeight;
			if (LeaderboardsBackend.isScoreCurrentUser(entry)) {
				LeaderboardPsd.draw_scoreHighlight(offsetX, y);
			}
			// The friends board shows each entry's own place; the global board numbers the rows
			// from 1.
			RallerixUI.label(UnityUtils.moveRect(LeaderboardPsd.scoreNumber_area_rect, offsetX, y), (friends ? entry.place : i + 1).ToString(), 22);
			RallerixUI.label(UnityUtils.moveRect(LeaderboardPsd.scoreName_area_rect, offsetX, y), entry.name, 22, TextAnchor.MiddleLeft);
			RallerixUI.label(UnityUtils.moveRect(LeaderboardPsd.scoreTime_area_rect, offsetX, y), formatTime(entry.time), 22, TextAnchor.MiddleRight);
		}

		// Below the table, -1 means the user has no score. The time label is moved down by the gap
		// between the lameBelow row and the time column.
		if (score != -1) {
			LeaderboardPsd.draw_lameBelow(offsetX, offsetY);
			float below = LeaderboardPsd.lameBelow_rect.y - LeaderboardPsd.scoreTime_area_rect.y;
			RallerixUI.label(UnityUtils.moveRect(LeaderboardPsd.scoreTime_area_rect, offsetX, offsetY + below), formatTime(score), 22, TextAnchor.MiddleRight);
		}
		RallerixUI.label(UnityUtils.moveRect(LeaderboardPsd.levelName_area_rect, offsetX, offsetY), title, 22);
		RallerixUI.label(UnityUtils.moveRect(LeaderboardPsd.levelNumber_area_rect, offsetX, offsetY), subtitle, 22);
		if (matrix.HasValue) {
			RallerixUI.unstashMatrix();
		}
	}

	/// <summary>
	/// Milliseconds as seconds with three decimals, with minutes in front from one minute on.
	/// Example: 65432 gives "1:05.432".
	/// </summary>
	private static string formatTime(int milliseconds) {
		// Negative times show as "-".
		if (milliseconds < 0) {
			return "-";
		}
		// 9500 gives no minutes, so the short form "9.500" is used.
		int minutes = milliseconds / 60000;
		int seconds = (milliseconds / 1000) % 60;
		int rest = milliseconds % 1000;
		return minutes > 0 ? string.Format("{0}:{1:00}.{2:000}", minutes, seconds, rest) : string.Format("{0}.{1:000}", seconds, rest);
	}

	void Awake() {
		gameManager = GetComponent<GameManager>();
		player = ReInput.players.GetPlayer(0);
		// The layout classes are loaded before the first OnGUI pass. The statics outlive scene
		// loads, so finishInGameTimers clears messages from the previous scene.
		HudPsd.init();
		EscapeMenuPsd.init();
		MessagePsd.init();
		ResourcesPsd.init();
		LeaderboardPsd.init();
		ReplayPsd.init();
		SpeedrunHudPsd.init();
		SpeedrunEndPsd.init();
		LevelTransition.init();
		GameCursor.init();
		DebugHud.init();
		finishInGameTimers();
	}

	void Update() {
		GameCursor.performUpdate();
		DebugHud.performUpdate();

		deathTimer += Time.deltaTime;
		portalReachedTimer += Time.deltaTime;
		announcementTimer += Time.deltaTime;
		skullAnimationTimer += Time.deltaTime;

		GameManager.GameplayState state = gameManager.gameplayState;
		if (state == GameManager.GameplayState.FINISH_LEVEL) {
			// The fade flag only turns true after WIN_UI_FADE_IN_TIME; REPLAY is left alone so the
			// finish screen keeps its state.
			finishTimer += Time.deltaTime;
			winUIFinishedFadingIn = finishTimer > WIN_UI_FADE_IN_TIME;
		} else if (state != GameManager.GameplayState.REPLAY) {
			finishTimer = 0f;
			winUIFinishedFadingIn = false;
		}

		// A taunt picked up outside a speedrun pauses the run on the taunt screen. The timer runs
		// on unscaled time, so it has moved on once the pause begins.
		if (state == GameManager.GameplayState.IN_GAME && tauntGetTimer == 0f && !Game.isSpeedrun()) {
			gameManager.changeStateNextFrame(GameManager.GameplayState.TAUNT_COLLECTED);
		}
		// The check comes before this increment, so a timer set to 0 triggers the taunt screen
		// once.
		tauntGetTimer += Time.unscaledDeltaTime;

		// While an outro runs, the menu, restart and map buttons are ignored.
		if (sceneToLoad != null) {
			if (LevelTransition.transitionEnded()) {
				SceneManager.LoadScene(sceneToLoad);
				sceneToLoad = null;
			}
			return;
		}

		// The options screen takes all input while it is open.
		if (Options.active) {
			Options.update();
			return;
		}

		// The editor uses another button for the menu, as LevelSelector and Options do.
		bool menuPressed = Application.isEditor ? player.GetButtonDown(RewiredActions.Menu) : player.GetButtonDown(RewiredActions.MenuBuild);
		if (menuPressed) {
			if (state == GameManager.GameplayState.ESCAPE_MENU) {
				resume();
			} else if (state != GameManager.GameplayState.TAUNT_COLLECTED && state != GameManager.GameplayState.SPEEDRUN_DONE) {
				stateBeforeEscape = state;
				gameManager.changeStateNextFrame(GameManager.GameplayState.ESCAPE_MENU);
			}
		}

		// Restart only works on the aim screen's follow-up states: running, dead or finished.
		if (player.GetButtonDown(RewiredActions.Restart) && (state == GameManager.GameplayState.IN_GAME || state == GameManager.GameplayState.FAIL_LEVEL || state == GameManager.GameplayState.FINISH_LEVEL)) {
			restart();
		}
		// The map is only reachable from normal levels.
		if (player.GetButtonDown(RewiredActions.GoToMap) && !Game.isSpeedrun() && !Game.isEndless()) {
			goToScene("LevelSelector");
		}
	}

	/// <summary>
	/// Back to the state the escape menu was opened from. The change is quiet, so the run goes on
	/// with the same timer and session.
	/// </summary>
	private void resume() {
		gameManager.quietChangeStateNextFrame(stateBeforeEscape);
	}

	private void restart() {
		// A death ends a hardcore speedrun: it starts over from its first level.
		if (Game.isSpeedrun() && Speedrun.settings.hardcore && gameManager.gameplayState == GameManager.GameplayState.FAIL_LEVEL) {
			goToScene("Speedrun");
			return;
		}
		// The reset is counted in the account's stats before the state changes.
		Accounts.current.levels[Game.currentLevel].timesReset++;
		// Cleared here, before the restart callbacks run, so the character goes back to its spawn
		// point instead of staying at the end of the won run; the fade timer goes back too, or the
		// next Update would set the flag again first.
		winUIFinishedFadingIn = false;
		finishTimer = 0f;
		gameManager.changeStateNextFrame(GameManager.GameplayState.START_LEVEL_AIM, true);
	}

	private void goToScene(string scene) {
		// The outro starts now; Update loads the scene when it has ended.
		LevelTransition.startOutro(true);
		sceneToLoad = scene;
	}

	void OnGUI() {
		// The matrices are updated before any stash in this pass uses them.
		RallerixUI.recalculateMatrices();
		GameManager.GameplayState state = gameManager.gameplayState;

		if (Options.active) {
			// Options hit-tests GameCursor.position, which the matrix stash maps, as in MainMenu.
			RallerixUI.stashAndReplaceMatrix(RallerixUI.responsiveMiddleCenter);
			Options.draw();
			RallerixUI.unstashMatrix();
		} else {
			RallerixUI.stashAndReplaceMatrix(RallerixUI.responsiveMiddleCenter);
			// One screen per state; other states draw nothing here.
			switch (state) {
			case GameManager.GameplayState.START_LEVEL_AIM: drawAim(); break;
			case GameManager.GameplayState.IN_GAME: drawInGame(); break;
			case GameManager.GameplayState.FAIL_LEVEL: drawDeath(); break;
			case GameManager.GameplayState.FINISH_LEVEL: drawFinish(); break;
			case GameManager.GameplayState.ESCAPE_MENU: drawEscapeMenu(); break;
			case GameManager.GameplayState.TAUNT_COLLECTED: drawTaunt(); break;
			case GameManager.GameplayState.REPLAY: drawReplay(); break;
			case GameManager.GameplayState.SPEEDRUN_DONE: drawSpeedrunEnd(); break;
			}
			RallerixUI.unstashMatrix();
		}

		// Subtitles and the debug HUD are drawn outside the stash; the cursor, then the
		// transitions, come last so they cover the screens.
		OneLiners.drawSubtitles();
		DebugHud.draw(this);
		RallerixUI.stashAndReplaceMatrix(RallerixUI.responsiveMiddleCenter);
		GameCursor.draw();
		RallerixUI.unstashMatrix();
		LevelTransition.draw();
		SimpleTransition.draw();
	}

	private void snapCursor(Rect rect) {
		// Only on Repaint, and only once per signal, since the flag is cleared after the snap.
		if (snapCursorSignal && Event.current.type == EventType.Repaint) {
			GameCursor.snapToOnGUIRect(rect);
			snapCursorSignal = false;
		}
	}

	private void drawAim() {
		HudPsd.draw_aimOverlay();
		HudPsd.draw_titleOverlay();
		HudPsd.draw_aimTextSlot();
		RallerixUI.label(HudPsd.aimTextSlot_rect, levelNameString(Game.currentLevel), 40);
		// Starting the run from the aim screen counts a try and switches to IN_GAME.
		if (HudPsd.button_run()) {
			Accounts.current.levels[Game.currentLevel].timesStarted++; // the tries of the stats
			gameManager.changeStateNextFrame(GameManager.GameplayState.IN_GAME);
		}
		// Endless mode and speedruns show no level table here.
		if (!Game.isEndless() && !Game.isSpeedrun()) {
			drawScoresSinglePlayer(Game.currentLevel, 0f, null);
		}
	}

	private void drawInGame() {
		Crosshair.draw();
		if (Game.isSpeedrun()) {
			drawSpeedrunHud();
		} else if (Game.isEndless()) {
			HudPsd.draw_timerBackground();
			// Endless mode shows distance in whole metres instead of a time.
			RallerixUI.label(HudPsd.timerText_area_rect, ((int)FPSInputController.metersRunned).ToString() + " m", 40);
		} else {
			HudPsd.draw_timerBackground();
			// Seconds become milliseconds for formatTime: 3.2567 s is 3256 ms, shown as "3.256".
			RallerixUI.label(HudPsd.timerText_area_rect, formatTime((int)(gameManager.calculateCurrentLevelTime() * 1000f)), 40);
		}

		string message = null;
		// Order of precedence: announcement, then beer collected, then the speedrun's portal
		// message.
		if (announcementTimer < MESSAGE_TIME) {
			message = announcement;
		} else if (showBeerCollectedMessageForSession == gameManager.gameSessionId && Time.time - showBeerCollectedMessageTimestamp < MESSAGE_TIME) {
			message = TEXT_BEER_COLLECTED;
		} else if (Game.isSpeedrun() && portalReachedTimer < MESSAGE_TIME) {
			message = TEXT_PORTAL_REACHED;
		}
		if (message != null) {
			HudPsd.draw_messageBackground();
			RallerixUI.label(HudPsd.messageBackground_rect, message, 36);
		} else if (sensorMessage != -1) {
			HudPsd.draw_messageBackgroundHighlight();
		}

		// -1 means no level info to show.
		if (gameManager.showInfoForLevel != -1) {
			drawLevelInfoContent(HudPsd.titleOverlaySmall_rect, gameManager.showInfoForLevel);
		}
	}

	private void drawSpeedrunHud() {
		SpeedrunHudPsd.draw_timerBackground();
		RallerixUI.label(SpeedrunHudPsd.timerText_area_rect, formatTime((int)(gameManager.calculateCurrentSpeedrunTime() * 1000f)), 40);
		SpeedrunHudPsd.draw_levelBackground();
		RallerixUI.label(SpeedrunHudPsd.levelText_area_rect, levelNameString(Game.currentLevel), 30);
		// The beer overlay only appears when the speedrun settings require beers; it marks the
		// beer as pending or done.
		if (Speedrun.settings.beersRequired) {
			if (gameManager.speedrunBeerNotPickedUp()) {
				SpeedrunHudPsd.draw_collectBeerOverlay();
				SpeedrunHudPsd.draw_collectBeerTextSlot();
			} else {
				SpeedrunHudPsd.draw_collectBeerCompleted();
			}
		}
	}

	private void drawDeath() {
		// The death overlay fades in over 0.25 s: deathTimer times 4 reaches 1 at 0.25 s.
		HudPsd.draw_deathOverlay(0, 0, Mathf.Clamp01(deathTimer * 4f));
		HudPsd.draw_deathSplatter();
		if (Game.isEndless()) {
			MessagePsd.draw_endless();
			MessagePsd.draw_scoreDistance_background();
			RallerixUI.label(MessagePsd.scoreDistance_text_area_rect, ((int)FPSInputController.metersRunned).ToString() + " m", 40);
		} else {
			MessagePsd.draw_youDied();
		}
		RallerixUI.label(HudPsd.restartLevel_rect, TEXT_YOU_DIED, 40);
		// The cursor snaps to the restart button.
		snapCursor(HudPsd.button2of2_rect);
		if (RallerixUI.button(HudPsd.button2of2_rect, TEXT_RESTART)) {
			restart();
		}
	}

	private void drawFinish() {
		LevelData level = Accounts.current.levels[Game.currentLevel];
		// Fades in over WIN_UI_FADE_IN_TIME; a finishTimer of 0.25 gives alpha 0.5.
		float alpha = Mathf.Clamp01(finishTimer / WIN_UI_FADE_IN_TIME);
		// A skullWonTier of -1 means no skull was won, so the too-slow layer is shown.
		if (level.skullWonTier == -1) {
			HudPsd.draw_tooSlowLayer(0, 0, alpha);
			MessagePsd.draw_tooSlow(0, 0, alpha);
		} else {
			HudPsd.draw_winLayer(0, 0, alpha);
		}
		// Predictions 3 and 4 share the top-ten banner; -1 draws no banner.
		switch (finishedPlacePrediction) {
		case 0: MessagePsd.draw_dominatedPlace1(0, 0, alpha); break;
		case 1: MessagePsd.draw_dominatedPlace2(0, 0, alpha); break;
		case 2: MessagePsd.draw_dominatedPlace3(0, 0, alpha); break;
		case 3:
		case 4: MessagePsd.draw_dominatedTopTen(0, 0, alpha); break;
		case 5: MessagePsd.draw_dominatedUber(0, 0, alpha); break;
		}
		HudPsd.draw_timerBackground();
		RallerixUI.label(HudPsd.timerText_area_rect, formatTime(level.lastScore), 40);
		if (skullAnimationTimer < MESSAGE_TIME) {
			if (skullAnimationTier >= 2) {
				ResourcesPsd.draw_skullAnimationUber();
			} else {
				ResourcesPsd.draw_skullAnimationNormal();
			}
		}
		drawScoresSinglePlayer(Game.currentLevel, 0f, null);

		int nextLevel = LevelMetadata.levels[Game.currentLevel].nextLevelInZone;
		// The cursor goes to Next Level when the zone has one, otherwise to Retry.
		snapCursor(nextLevel != -1 ? HudPsd.button2of3_rect : HudPsd.button1of3_rect);
		if (RallerixUI.button(HudPsd.button1of3_rect, TEXT_RETRY)) {
			restart();
		}
		// The button is drawn disabled at the end of the zone, and the level only starts when a
		// next level exists.
		if (RallerixUI.button(HudPsd.button2of3_rect, TEXT_NEXT_LEVEL, nextLevel != -1 ? ButtonType.Normal : ButtonType.Disabled) && nextLevel != -1) {
			Game.startLevel(nextLevel);
		}
		if (RallerixUI.button(HudPsd.button3of3_rect, TEXT_MAP)) {
			goToScene("LevelSelector");
		}
		if (RallerixUI.button(HudPsd.watchReplay_rect, TEXT_WATCH_REPLAY)) {
			Replay.playFromStart(); // every time: FPSInputController starts it only once per session
			gameManager.changeStateNextFrame(GameManager.GameplayState.REPLAY);
		}
	}

	private void drawReplay() {
		ReplayPsd.draw_background();
		if (RallerixUI.button(ReplayPsd.back_rect, TEXT_BACK)) {
			// Back to the finish screen; finishTimer was kept, so it shows without fading in
			// again.
			gameManager.changeStateNextFrame(GameManager.GameplayState.FINISH_LEVEL);
		}
	}

	private void drawTaunt() {
		if (Taunt.isBacon(Game.currentLevel)) {
			ResourcesPsd.draw_baconAnimation();
		} else {
			ResourcesPsd.draw_tauntBig();
		}
		// Continue resumes the run after the taunt screen.
		if (RallerixUI.button(HudPsd.button2of2_rect, TEXT_CONTINUE)) {
			gameManager.changeStateNextFrame(GameManager.GameplayState.IN_GAME);
		}
	}

	private void drawEscapeMenu() {
		// The background is stretched over the whole screen while the box keeps the responsive
		// matrix set in OnGUI.
		RallerixUI.stashAndReplaceMatrix(RallerixUI.stretch);
		EscapeMenuPsd.draw_background();
		RallerixUI.unstashMatrix();
		EscapeMenuPsd.draw_box();

		if (RallerixUI.button(EscapeMenuPsd.resume_rect, TEXT_RESUME)) {
			resume();
		}
		if (RallerixUI.button(EscapeMenuPsd.restart_rect, TEXT_RESTART)) {
			restart();
		}
		bool normalLevel = !Game.isSpeedrun() && !Game.isEndless();
		if (normalLevel) {
			LevelMetadata.Record record = LevelMetadata.levels[Game.currentLevel];
			// At either end of a zone the level is -1 and the button is disabled.
			if (RallerixUI.button(EscapeMenuPsd.previousLevel_rect, TEXT_PREVIOUS_LEVEL, record.previousLevelInZone != -1 ? ButtonType.Normal : ButtonType.Disabled) && record.previousLevelInZone != -1) {
				Game.startLevel(record.previousLevelInZone);
			}
			if (RallerixUI.button(EscapeMenuPsd.nextLevel_rect, TEXT_NEXT_LEVEL, record.nextLevelInZone != -1 ? ButtonType.Normal : ButtonType.Disabled) && record.nextLevelInZone != -1) {
				Game.startLevel(record.nextLevelInZone);
			}
			if (RallerixUI.button(EscapeMenuPsd.map_rect, TEXT_MAP)) {
				goToScene("LevelSelector");
			}
		}
		Options.mouseSensitivitySlider(EscapeMenuPsd.mouseSensitivity_area_rect);
		if (RallerixUI.button(EscapeMenuPsd.options_rect, TEXT_OPTIONS)) {
			// From the next frame, Options takes over Update and draws in place of the HUD
			// screens.
			Options.active = true;
			Options.inGame = true;
		}
		if (RallerixUI.button(EscapeMenuPsd.menu_rect, TEXT_MENU)) {
			goToScene("MainMenu");
		}
	}

	private void drawSpeedrunEnd() {
		RallerixUI.stashAndReplaceMatrix(RallerixUI.stretch);
		SpeedrunEndPsd.draw_portalBackground();
		RallerixUI.unstashMatrix();
		SpeedrunEndPsd.draw_titleOverlay();
		SpeedrunEndPsd.draw_timerBackground();
		// The speedrun's overall time in seconds is shown in milliseconds, like the in-run timer.
		RallerixUI.label(SpeedrunEndPsd.timerText_area_rect, formatTime((int)(Speedrun.progress.overallTime * 1000f)), 40);
		snapCursor(SpeedrunEndPsd.button1of2_rect);
		if (RallerixUI.button(SpeedrunEndPsd.button1of2_rect, TEXT_RETRY)) {
			// Retry loads the Speedrun scene again, so the run starts over.
			goToScene("Speedrun");
		}
		if (RallerixUI.button(SpeedrunEndPsd.button2of2_rect, TEXT_MENU)) {
			goToScene("MainMenu");
		}
	}
}
