using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Voice lines with subtitles. The component sits on the Audio/AudioManager prefab, so it lives as
/// long as the AudioManager (DontDestroyOnLoad). Everything is called statically; with no instance
/// in the scene the calls do nothing.
/// </summary>
public class OneLiners : MonoBehaviour {
	public static OneLiners instance = null;

	/// <summary>
	/// Pitch of the voices (and of the grunts, see FPSInputController) while hellium mode is on.
	/// </summary>
	public const float HELLIUM_PITCH = 1.5f;

	/// <summary>
	/// Seconds without moving or looking around before a standing-still line is spoken.
	/// </summary>
	const float STANDING_STILL_TIME = 15f;

	[Serializable]
	public class OneLiner {
		public AudioClip clip;
		public string subtitle = string.Empty;

		/// <summary>
		/// The voice sets load their clips by path the first time a line is spoken.
		/// </summary>
		[NonSerialized]
		internal string resourcePath;
	}

	public enum State {
		GAME,
		MAP,
		MENU,
		STRIP
	}

	/// <summary>
	/// Marty's lines. Clips are loaded from Resources/OneLiners/Marty.
	/// </summary>
	public class Marty {
		public OneLiner rallerixAwaits = line("Marty/rallerixAwaits");
		public OneLiner[] welcomeToRallerix = { line("Marty/welcomeToRallerix1"), line("Marty/welcomeToRallerix2") };
		public OneLiner rallerixSpeedrunnersFromHell = line("Marty/rallerixSpeedrunnersFromHell");
		public Hooks hooks = new Hooks("Marty");
	}

	/// <summary>
	/// Satan's lines. Clips are loaded from Resources/OneLiners/Satan.
	/// </summary>
	public class Satan {
		public OneLiner rallerixAwaits = line("Satan/rallerixAwaits");
		public OneLiner welcomeToRallerix = line("Satan/welcomeToRallerix");
		public OneLiner rallerixSpeedrunnersFromHell = line("Satan/rallerixSpeedrunnersFromHell");
		public OneLiner[] haha = { line("Satan/haha") };
		public OneLiner itsAGoodDayToDieSpeedrunSelector = line("Satan/itsAGoodDayToDieSpeedrunSelector");
		public Hooks hooks = new Hooks("Satan");
	}

	/// <summary>
	/// One voice's lines for the game's events, a set per event: the event's hook picks one line
	/// out of both voices' sets. Each set path is OneLiners/&lt;voice&gt;/&lt;event&gt;.
	/// </summary>
	public class Hooks {
		public OneLiner[] died;
		public OneLiner[] levelChanged;
		public OneLiner[] levelFinished;
		public OneLiner[] levelFinishedWithNewSkull;
		public OneLiner[] levelFinishedOnPodium;
		public OneLiner[] levelFinishedWithoutSkull;
		public OneLiner[] ritualPerformed;
		public OneLiner[] bouncedOff;
		public OneLiner[] beerPickedUp;
		public OneLiner[] fireballDestroyed;
		public OneLiner[] standingStill;
		public OneLiner[] gravityPickedUp;
		public OneLiner[] teleportPickedUp;
		public OneLiner[] spawningPlatformPickedUp;
		public OneLiner[] splitPickedUp;
		public OneLiner[] crackedPlatformDestroyed;
		public OneLiner[] movingPlatformActivated;
		public OneLiner[] mapGoingDown;

		public Hooks(string voice) {
			died = set(voice, "died");
			levelChanged = set(voice, "levelChanged");
			levelFinished = set(voice, "levelFinished");
			levelFinishedWithNewSkull = set(voice, "levelFinishedWithNewSkull");
			levelFinishedOnPodium = set(voice, "levelFinishedOnPodium");
			levelFinishedWithoutSkull = set(voice, "levelFinishedWithoutSkull");
			ritualPerformed = set(voice, "ritualPerformed");
			bouncedOff = set(voice, "bouncedOff");
			beerPickedUp = set(voice, "beerPickedUp");
			fireballDestroyed = set(voice, "fireballDestroyed");
			standingStill = set(voice, "standingStill");
			gravityPickedUp = set(voice, "gravityPickedUp");
			teleportPickedUp = set(voice, "teleportPickedUp");
			spawningPlatformPickedUp = set(voice, "spawningPlatformPickedUp");
			splitPickedUp = set(voice, "splitPickedUp");
			crackedPlatformDestroyed = set(voice, "crackedPlatformDestroyed");
			movingPlatformActivated = set(voice, "movingPlatformActivated");
			mapGoingDown = set(voice, "mapGoingDown");
		}

		static OneLiner[] set(string voice, string eventName) {
			return new OneLiner[] { line(voice + "/" + eventName) };
		}
	}

	public static Marty marty = new Marty();
	public static Satan satan = new Satan();

	static State state = State.MENU;
	static GameManager gameManager;
	static bool standingStillSpoken = false;

	AudioSource voice;
	OneLiner currentLine;

	static OneLiner line(string path) {
		OneLiner oneLiner = new OneLiner();
		oneLiner.resourcePath = "OneLiners/" + path;
		return oneLiner;
	}

	void Awake() {
		instance = this;

		voice = gameObject.AddComponent<AudioSource>();
		voice.playOnAwake = false;
		voice.loop = false;
		voice.volume = 1f;
		voice.pitch = 1f;
		voice.spatialBlend = 0f; // 2d
	}

	/// <summary>
	/// The line being spoken goes on: a scene stops the voices itself when it leaves, and a line
	/// that the new screen's start has just begun must be heard.
	/// </summary>
	public static void changeState(State newState) {
		state = newState;
	}

	/// <summary>
	/// Cuts the current line and speaks this one.
	/// </summary>
	public static void speak(OneLiner oneLiner) {
		if (instance == null || oneLiner == null)
			return;

		if (oneLiner.clip == null && oneLiner.resourcePath != null)
			oneLiner.clip = Resources.Load<AudioClip>(oneLiner.resourcePath);
		if (oneLiner.clip == null)
			return;

		AudioSource voice = instance.voice;
		voice.Stop();
		voice.clip = oneLiner.clip;
		voice.pitch = GameSettings.settings.hellium ? HELLIUM_PITCH : 1f;
		voice.time = 0f;
		voice.Play();
		instance.currentLine = oneLiner;
	}

	public static void speakRandom(OneLiner[] oneLiners) {
		if (oneLiners == null || oneLiners.Length == 0)
			return;

		speak(oneLiners[UnityEngine.Random.Range(0, oneLiners.Length)]);
	}

	public static void stopSpeaking() {
		if (instance == null)
			return;

		instance.voice.Stop();
		instance.currentLine = null;
	}

	public static bool isSpeaking() {
		return instance != null && instance.currentLine != null && instance.voice.isPlaying;
	}

	/// <summary>
	/// Seconds until the current line ends, at its pitch; 0 when nothing is spoken.
	/// </summary>
	public static float timeLeftToSpeakOut() {
		if (!isSpeaking())
			return 0f;

		AudioSource voice = instance.voice;
		return Mathf.Max(0f, voice.clip.length - voice.time) / voice.pitch;
	}

	/// <summary>
	/// Draws the subtitle of the line being spoken at the bottom of the screen, when the subtitles
	/// option is on. Called from OnGUI; GUI.matrix is restored afterwards.
	/// </summary>
	public static void drawSubtitles() {
		if (!isSpeaking() || !GameSettings.settings.displaySubtitles)
			return;

		string subtitle = instance.currentLine.subtitle;
		if (string.IsNullOrEmpty(subtitle))
			return;

		SubtitlesPsd.init();
		Matrix4x4 oldMatrix = GUI.matrix;
		GUI.matrix = RallerixUI.responsiveBottomCenter;
		SubtitlesPsd.draw_subtitlesBackground();
		RallerixUI.label(SubtitlesPsd.subtitlesBackground_rect, subtitle);
		GUI.matrix = oldMatrix;
	}

	// --- EVENT HOOKS ---
	// A hook speaks one line out of both voices' sets for its event, unless a line is still being
	// spoken.

	static void speakOnEvent(OneLiner[] martySet, OneLiner[] satanSet) {
		if (instance == null || isSpeaking())
			return;

		List<OneLiner> oneLiners = new List<OneLiner>(martySet);
		oneLiners.AddRange(satanSet);
		speakRandom(oneLiners.ToArray());
	}

	/// <summary>
	/// The game manager is the new level's; standing still counts only while it is in game.
	/// </summary>
	public static void levelChanged(int level, GameManager manager) {
		gameManager = manager;
		standingStillSpoken = false;
		speakOnEvent(marty.hooks.levelChanged, satan.hooks.levelChanged);
	}

	public static void died() {
		speakOnEvent(marty.hooks.died, satan.hooks.died);
	}

	/// <summary>
	/// placePrediction is Hud.finishedPlacePrediction: 0, 1 and 2 are the podium places.
	/// </summary>
	public static void levelFinished(bool newSkull, int placePrediction) {
		if (placePrediction >= 0 && placePrediction <= 2)
			speakOnEvent(marty.hooks.levelFinishedOnPodium, satan.hooks.levelFinishedOnPodium);
		else if (newSkull)
			speakOnEvent(marty.hooks.levelFinishedWithNewSkull, satan.hooks.levelFinishedWithNewSkull);
		else
			speakOnEvent(marty.hooks.levelFinished, satan.hooks.levelFinished);
	}

	public static void levelFinishedWithoutSkull() {
		speakOnEvent(marty.hooks.levelFinishedWithoutSkull, satan.hooks.levelFinishedWithoutSkull);
	}

	public static void ritualPerformed() {
		speakOnEvent(marty.hooks.ritualPerformed, satan.hooks.ritualPerformed);
	}

	public static void bouncedOff() {
		speakOnEvent(marty.hooks.bouncedOff, satan.hooks.bouncedOff);
	}

	public static void beerPickedUp() {
		speakOnEvent(marty.hooks.beerPickedUp, satan.hooks.beerPickedUp);
	}

	public static void fireballDestroyed() {
		speakOnEvent(marty.hooks.fireballDestroyed, satan.hooks.fireballDestroyed);
	}

	/// <summary>
	/// Called every frame with the seconds since the player last moved. One line per stand-still,
	/// once it passes STANDING_STILL_TIME in game.
	/// </summary>
	public static void standingStill(float idleSeconds) {
		if (idleSeconds < STANDING_STILL_TIME) {
			standingStillSpoken = false;
			return;
		}

		if (standingStillSpoken || gameManager == null || gameManager.gameplayState != GameManager.GameplayState.IN_GAME)
			return;

		standingStillSpoken = true;
		speakOnEvent(marty.hooks.standingStill, satan.hooks.standingStill);
	}

	public static void powerupPickedUp(PowerupType power) {
		if (power == PowerupType.GRAVITY)
			speakOnEvent(marty.hooks.gravityPickedUp, satan.hooks.gravityPickedUp);
		else if (power == PowerupType.TELEPORT)
			speakOnEvent(marty.hooks.teleportPickedUp, satan.hooks.teleportPickedUp);
		else if (power == PowerupType.SPAWNING_PLATFORM)
			speakOnEvent(marty.hooks.spawningPlatformPickedUp, satan.hooks.spawningPlatformPickedUp);
		else if (power == PowerupType.SPLIT)
			speakOnEvent(marty.hooks.splitPickedUp, satan.hooks.splitPickedUp);
	}

	public static void crackedPlatformDestroyed() {
		speakOnEvent(marty.hooks.crackedPlatformDestroyed, satan.hooks.crackedPlatformDestroyed);
	}

	public static void movingPlatformActivated() {
		speakOnEvent(marty.hooks.movingPlatformActivated, satan.hooks.movingPlatformActivated);
	}

	/// <summary>
	/// The elevator goes down to a floor whose levels were never started.
	/// </summary>
	public static void mapGoingDown(int zone) {
		speakOnEvent(marty.hooks.mapGoingDown, satan.hooks.mapGoingDown);
	}
}
