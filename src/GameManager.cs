/*
 * Runs one level session for the player object. It keeps a gameplay state machine:
 * changeStateNextFrame and quietChangeStateNextFrame queue a transition, LateUpdate applies it,
 * and gameplayStateChanged runs the side effects of entering the new state, such as play-time
 * accounting, saving, death effects and sound dimming. Each frame Update works out pause, cursor,
 * audio muting and hand visibility from the current state and refreshes leaderboards now and then.
 * handleCollisions, called from FixedUpdate and LateUpdate, resolves the contact pairs gathered by
 * CollisionRule into kills, pickups, portals and level exits. finishLevel and killPlayer end a
 * run, record scores, replays and achievements, and queue the matching state.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Must sit on the player object: Awake treats this.gameObject as the character and reads
/// CharacterMotor, FPSInputController and CharacterController from it.
/// </summary>
public class GameManager : MonoBehaviour {
	/// <summary>
	/// EMPTY is used as the "no transition pending" value of nextState, and it is also what
	/// previousState holds before any transition.
	/// </summary>
	public enum GameplayState {
		EMPTY,
		IN_GAME,
		START_LEVEL_AIM,
		FAIL_LEVEL,
		FINISH_LEVEL,
		ESCAPE_MENU,
		TAUNT_COLLECTED,
		REPLAY,
		SPEEDRUN_DONE
	};

	/// <summary>
	/// Read once in Awake as the starting state and then reset, so a value set before a scene load
	/// affects only the next GameManager to wake.
	/// </summary>
	public static GameplayState wakeUpState = GameplayState.START_LEVEL_AIM;

	private GameObject characterReference;
	public GameObject playerCameraReference;
	/// <summary>
	/// Time.fixedTime at which the current attempt began; calculateCurrentLevelTime measures from
	/// here.
	/// </summary>
	private float levelSpawnTime;
	public GameplayState gameplayState;
	/// <summary>
	/// Pending transition applied in LateUpdate; EMPTY when nothing is queued.
	/// </summary>
	private GameplayState nextState;
	private GameplayState previousState;
	/// <summary>
	/// When set, LateUpdate applies nextState even if it equals the current state, so
	/// gameplayStateChanged runs again.
	/// </summary>
	private bool nextStateForceChange;
	private bool nextStateQuiet;
	/// <summary>
	/// levelIndex of the LevelInfo the player is inside or looking at, or -1 when there is none.
	/// </summary>
	public int showInfoForLevel;
	
	private CharacterMotor motor; 

	/// <summary>
	/// Starts negative so the first Update refreshes scores at once; after that it is reset to 5
	/// seconds.
	/// </summary>
	private float refreshCounter = -1f;

	/// <summary>
	/// Incremented each time IN_GAME is left for any state other than ESCAPE_MENU; the
	/// beer-collected message is tied to this value.
	/// </summary>
	public int gameSessionId;

	/// <summary>
	/// Indexed by (int)PowerupType and sized to the enum's value count, so indexing relies on the
	/// values running from 0 to count - 1.
	/// </summary>
	private bool[] pickedUpPowerups;
	public bool finishedSpeedrunWithoutBeer;
	private bool speedrunEndStatisticsCalculated;
	/// <summary>
	/// 0 means no outro; 1 or 2 picks the StripOutro scene to load. While it is non-zero, Update
	/// and FixedUpdate do nothing else.
	/// </summary>
	private int goToOutroSignal;

	/// <summary>
	/// Seconds after a finish before sounds and voices are muted in FINISH_LEVEL and REPLAY;
	/// recomputed each time FINISH_LEVEL is entered.
	/// </summary>
	private float timeToMuteSoundsOnFinish = 2.5f;
	private float levelFinishTimestamp = -1f;

	/// <summary>
	/// Part of a fixed step by which the exit was reached early, added to the level time. Example:
	/// a 0.2 m step that hits the exit at 0.05 m with fixedDeltaTime 0.02 gives 0.25 × 0.02 = 0.005
	/// s.
	/// </summary>
	private float levelFinishTimeOffset;
	/// <summary>
	/// Set when IN_GAME is entered and used up on the next FixedUpdate, so the spawn time falls on
	/// a physics tick.
	/// </summary>
	private bool captureLevelSpawnTime;

	void Awake() {
		gameplayState = wakeUpState;
		wakeUpState = GameplayState.START_LEVEL_AIM;
		characterReference = this.gameObject;
		motor = characterReference.GetComponent<CharacterMotor>();
		// Same fetch as the periodic refresh in Update, so scores are requested as soon as the
		// object wakes.
		if (Game.isEndless()) {
			LeaderboardsBackend.refresh(LeaderboardType.BEST_SPECIAL, "endless", this);
		} else {
			LeaderboardsBackend.refreshLevel(Game.currentLevel, this);
		}
		showInfoForLevel = -1;
		pickedUpPowerups = new bool[Enum.GetValues(typeof(PowerupType)).Length];
		finishedSpeedrunWithoutBeer = false;
		speedrunEndStatisticsCalculated = false;
	}

	void Start() {
		// Runs the entry effects of the starting state. previousState still holds EMPTY here, so
		// the play-time block is skipped; START_LEVEL_AIM saves and calls Game.restartLevel(0).
		gameplayStateChanged();

		if (!AudioManager.isPlayingGameSoundtrack()) {
			// Zone -1 is passed for full-game speedruns and for endless mode; otherwise the
			// soundtrack follows the zone of the current level.
			int zone = (Game.isSpeedrun() && Speedrun.settings.fullGame) || Game.isEndless() ? -1 : LevelSelector.zoneForLevel(Game.currentLevel);
			AudioManager.playGameSoundtrack(zone);
		}
	}

	void Update() {
		// Perform scene transition after taunt sequence.
		if (goToOutroSignal != 0) {
			// Waits for the outro transition to finish, stops all audio, then loads StripOutro1 or
			// StripOutro2 and clears the signal. The return below skips the rest of Update on
			// every frame while the signal is set.
			if (!SimpleTransition.inProgress()) {
				AudioManager.stopPlayingSoundtrack();
                AudioManager.stopLooped2DSounds();
				OneLiners.stopSpeaking();

				Strip.returnTo = Strip.RETURN_TO_LEVEL_SELECTOR;
				SceneManager.LoadScene("StripOutro" + goToOutroSignal);
				goToOutroSignal = 0;
			}

			return;
		}

		// Organize pausing.
		Game.paused =
			gameplayState == GameplayState.ESCAPE_MENU ||
			gameplayState == GameplayState.TAUNT_COLLECTED;
		// The cursor shows in every non-playing state, or whenever the debug HUD is capturing the
		// mouse.
		GameCursor.show =
			gameplayState == GameplayState.FINISH_LEVEL ||
			gameplayState == GameplayState.FAIL_LEVEL ||
			gameplayState == GameplayState.TAUNT_COLLECTED ||
			gameplayState == GameplayState.ESCAPE_MENU ||
			gameplayState == GameplayState.REPLAY ||
			gameplayState == GameplayState.SPEEDRUN_DONE ||
			DebugHud.isCapturingMouse();

		AudioManager.optionsDimAll = gameplayState == GameplayState.ESCAPE_MENU;

		// Example: a finish at Time.time 10 with a 2.5 s delay mutes everything from 12.5 on. In
		// all other cases the user's mute settings are applied again every frame.
		if ((gameplayState == GameplayState.FINISH_LEVEL || gameplayState == GameplayState.REPLAY) && Time.time - levelFinishTimestamp > timeToMuteSoundsOnFinish) {
			AudioManager.muteSounds = AudioManager.muteVoices = true;
		} else {
			AudioManager.muteSounds = GameSettings.settings.muteSounds;
			AudioManager.muteVoices = GameSettings.settings.muteVoices;
		}

		// Refresh leaderboards and score info.
		LeaderboardsBackend.update();

		// Show/hide the hand.
		if (gameplayState == GameplayState.IN_GAME || gameplayState == GameplayState.REPLAY || gameplayState == GameplayState.FINISH_LEVEL) {
			// The hand is shown in IN_GAME, REPLAY and FINISH_LEVEL, left as it is in ESCAPE_MENU
			// and TAUNT_COLLECTED, and hidden otherwise.
			characterReference.GetComponent<FPSInputController>().showHand(true);
		} else if (gameplayState == GameplayState.ESCAPE_MENU) {
		} else if (gameplayState == GameplayState.TAUNT_COLLECTED) {
		} else {
			characterReference.GetComponent<FPSInputController>().showHand(false);
		}

		// Detect if player is looking at a level info portal.
		if (gameplayState == GameplayState.IN_GAME) {
			RaycastHit hitInfo;
			// Both queries use only the LevelInfo layer: a ray up to 25 units along the facing
			// direction and a sphere of radius 1 around the player. Standing inside an info volume
			// takes precedence over looking at one.
			bool rayHit = Physics.Raycast(characterReference.transform.position, characterReference.transform.forward, out hitInfo, 25.0f, 1 << LayerMask.NameToLayer("LevelInfo"));
			Collider[] hitColliders = Physics.OverlapSphere(characterReference.transform.position, 1.0f, 1 << LayerMask.NameToLayer("LevelInfo"));
			// Cleared every frame, so the value goes back to -1 as soon as the player leaves or
			// looks away.
			showInfoForLevel = -1;
			if (hitColliders.Length > 0) {
				LevelInfo info = hitColliders[0].gameObject.GetComponent<LevelInfo>();
				if (info != null) {
					showInfoForLevel = info.levelIndex;
				}
			} else if (rayHit) {
				LevelInfo info = hitInfo.collider.gameObject.GetComponent<LevelInfo>();
				if (info != null) {
					showInfoForLevel = info.levelIndex;
				}
			}

			if (Game.isEndless()) {
				// NOTE: Since FixedUpdate is run inconsistently (could 0 - n times per frame this doesn't hurt, but it is senseless to do it there).
				Crusher.isPlayerRunning = true;
			}
		} else {
			// Outside IN_GAME the motor is disabled and both velocities are zeroed each frame, so
			// the character cannot drift while paused, dead or finished.
			motor.enabled = false;
			motor.movement.velocity = Vector3.zero;
			motor.movement.frameVelocity = Vector3.zero;

			if (Game.isEndless()) {
				Crusher.isPlayerRunning = false;
			}
		}

		// Refresh scores.
		refreshCounter -= Time.deltaTime;
		// No refresh happens while Game.currentLevel is -1; otherwise scores are requested again
		// every 5 seconds.
		if (refreshCounter < 0f && Game.currentLevel != -1) {
			if (Game.isEndless()) {
				LeaderboardsBackend.refresh(LeaderboardType.BEST_SPECIAL, "endless", this);
			} else {
				LeaderboardsBackend.refreshLevel(Game.currentLevel, this);
			}
			refreshCounter = 5f;
		}
	}

	void OnDestroy() {
		// Update sets this while the escape menu is open, so it is cleared here in case the object
		// is destroyed in that state.
		AudioManager.optionsDimAll = false;
	}

	public float calculateCurrentLevelTime() {
		// Based on fixed time, so the result moves in physics steps. Example: spawn at 3.00,
		// fixedTime 15.02 and an offset of 0.005 give 12.025 s.
		return Time.fixedTime - levelSpawnTime + levelFinishTimeOffset;
	}

	public float calculateCurrentSpeedrunTime() {
		// Time banked by earlier speedrun levels plus the time of the level in progress.
		return Speedrun.progress.overallTime + calculateCurrentLevelTime();
	}

	public bool pickedUpPowerup(PowerupType powerup) {
		return pickedUpPowerups[(int)powerup];
	}

	/// <summary>
	/// The last call before LateUpdate decides nextState, but force is ORed in, so once any caller
	/// forces the change it stays forced until the change is applied.
	/// </summary>
	public void changeStateNextFrame(GameplayState newState, bool force = false) {
		nextState = newState;
        nextStateForceChange |= force;
	}

    /// <summary>
    /// Applied in LateUpdate without running gameplayStateChanged; previousState is set to the new
    /// state as well.
    /// </summary>
    public void quietChangeStateNextFrame(GameplayState newState) {
        nextState = newState;
        nextStateQuiet = true;
    }

	private void gameplayStateChanged() {
		// Leaving play for a restart, finish or fail adds the attempt time to the account. The
		// ulong cast drops the fraction, so 95.8 s adds 95.
		if (previousState == GameplayState.IN_GAME) {
			if (gameplayState == GameplayState.START_LEVEL_AIM || gameplayState == GameplayState.FINISH_LEVEL || gameplayState == GameplayState.FAIL_LEVEL) {
				float time = calculateCurrentLevelTime();
				Accounts.current.playTime += (ulong)time;
				if (Accounts.current.playTime > 237600) { // 66h
					RallerixSteam.saveAchievement("Playtime66h");
				}
				if (time > 360f) { // Longer than 6min.
					RallerixSteam.saveAchievement("Play6min");
				}
			}

			// Any exit from IN_GAME except into the escape menu starts a new session id and
			// restarts the level clock.
			if (gameplayState != GameplayState.ESCAPE_MENU) {
				gameSessionId++;
				levelSpawnTime = Time.fixedTime;
			}
		}

		// Saves the last level played and flushes account and leaderboard data before the level
		// restarts.
		if (gameplayState == GameplayState.START_LEVEL_AIM) {
			Accounts.current.lastLevel = Game.currentLevel;
			Accounts.flushGameData();
			LeaderboardsBackend.flushData();
			Game.restartLevel(0);
		} 
		
		if (gameplayState == GameplayState.FINISH_LEVEL) {
			Hud.snapCursorSignal = true;
			Accounts.flushGameData();
			LeaderboardsBackend.flushData();
			if (LevelSelector.allUbersWonAndBeersCollected()) {
				RallerixSteam.saveAchievement("HundredPercent");
			}
		} 

		// Coming back from TAUNT_COLLECTED resumes the attempt; any other entry starts a fresh
		// one, with a new spawn time, the start sound and a cleared powerup record.
		if (gameplayState == GameplayState.IN_GAME) {
			if (previousState != GameplayState.TAUNT_COLLECTED) {
				captureLevelSpawnTime = true;
				AudioManager.playClean2DSound(AudioManager.sounds2D.start, false);
				pickedUpPowerups = new bool[Enum.GetValues(typeof(PowerupType)).Length];
			}
			
			// Pending collision pairs are discarded on every entry into IN_GAME.
			CollisionRule.pairCount = 0;
		}

		if (gameplayState == GameplayState.TAUNT_COLLECTED) {
			GameCursor.snapToScreenBottomCenter(0.25f);
		}

		if (gameplayState == GameplayState.FAIL_LEVEL) {
			Hud.snapCursorSignal = true;
			LevelData level = Accounts.current.levels[Game.currentLevel];
			// lastScore -1 marks that the latest attempt ended in death.
			level.lastScore = -1;
			RallerixStats.increaseDeaths();
			Accounts.flushGameData();
			LeaderboardsBackend.flushData();
			Hud.deathTimer = 0;
			Vector3 position = characterReference.transform.position;
			// The blood splatter is placed one unit above the character's position.
			position.y++;
			BloodSplatter.create(position);
			characterReference.GetComponent<FPSInputController>().shakeScreen(4f, 1.0f);
			OneLiners.died();
			AudioManager.stopLooping2DSound(AudioManager.sounds2D.noGravity);
			if (Game.isEndless()) {
				updateEndlessScore();
				if (Accounts.current.levels[LevelMetadata.ENDLESS_MODE_LEVEL].timesDied >= 66) {
					RallerixSteam.saveAchievement("Endless66");
				}
			}
		}

		if (gameplayState == GameplayState.FINISH_LEVEL) {
			// NOTE: Mute some sounds to enhance one-liners.
			timeToMuteSoundsOnFinish = OneLiners.isSpeaking() ? Mathf.Max(OneLiners.timeLeftToSpeakOut(), 2.5f) : 2.5f;
			AudioManager.dimSoundsTemporarily(timeToMuteSoundsOnFinish);
		}

		if (gameplayState == GameplayState.ESCAPE_MENU) {
			// Entering the menu restores the user's mute settings at once, undoing any mute left
			// over from a finish.
			AudioManager.stopLooping2DSound(AudioManager.sounds2D.noGravity);
			AudioManager.muteSounds = GameSettings.settings.muteSounds;
			AudioManager.muteVoices = GameSettings.settings.muteVoices;
		}
	}

	public void updateEndlessScore() {
		// The endless score is the forward z position, truncated to an int: 666.9 gives 666.
		int distance = (int)characterReference.transform.position.z;

		if (distance >= 666) {
			RallerixSteam.saveAchievement("Run666m");
		}

		LeaderboardsBackend.submitScore(LeaderboardType.BEST_SPECIAL, "endless", Accounts.current.name, distance, this);
	}

	void FixedUpdate() {
		// The whole physics step is skipped while the outro is pending.
		if (goToOutroSignal != 0) {
			return;
		}

		// NOTE: This needs to be done like this because objects first need to spawn and call Awake to mark themselves in CollisionRule.pairs which then needs to be cleared before calculating anything. And, object wake-up order is not deterministic (but it is the same across replays). But, everytime this is called when the order is different we get a different replay, and it does not synchronize between replays. Overall anomaly should be same for every replay (0, or some offset).
		// Capture level spawn fixedTime to properly offset current level time in replays.
		if (captureLevelSpawnTime) {
			// Resets the finish offset and starts the replay with the delay between the level
			// restart and this first tick, so replays line up with the level clock.
			levelSpawnTime = Time.fixedTime;
			levelFinishTimeOffset = 0f;
			if (!Game.isEndless()) {
				Replay.startRecording(levelSpawnTime - Game.restartTimestamp);
			}
			captureLevelSpawnTime = false;
		}

		if (gameplayState == GameplayState.IN_GAME) {
			// The player's position is recorded only on ticks spent in IN_GAME.
			characterReference.GetComponent<FPSInputController>().recordPosition();
		}
		
		// NOTE: Moved this from Update to FixedUpdate to calculate events at the right time for kinematic and velocity. 
		if (gameplayState == GameplayState.IN_GAME || gameplayState == GameplayState.REPLAY || gameplayState == GameplayState.FINISH_LEVEL) {
			handleCollisions();
		}

		if (gameplayState == GameplayState.IN_GAME) {
			// Sweeps the character's capsule along this tick's motion so an exit the controller
			// would step over is still found, and so the exact crossing point can be measured.
			CharacterMotor motor = characterReference.GetComponent<CharacterMotor>();
			Vector3 movementStep = motor.movement.velocity * Time.fixedDeltaTime;
			Vector3 movementStepDirection = movementStep.normalized;
			float movementStepLength = movementStep.magnitude;
			
			Vector3 characterPosition = characterReference.transform.position;
			CharacterController controller = characterReference.GetComponent<CharacterController>();
			// The cast endpoints sit half the controller height plus the skin width above and
			// below the center, and the radius is widened by the skin width.
			Vector3 characterOffset = Vector3.up * (controller.height * 0.5f + controller.skinWidth);
			Vector3 capsulePoint1 = characterPosition - characterOffset;
			Vector3 capsulePoint2 = characterPosition + characterOffset;
			RaycastHit[] hits = Physics.CapsuleCastAll(capsulePoint1, capsulePoint2, controller.radius + controller.skinWidth, movementStepDirection, movementStepLength);
			foreach (RaycastHit hit in hits) {
				GameObject hitObject = hit.collider.gameObject;
				if (hitObject) {
					CollisionRule collisionRule = hit.collider.gameObject.GetComponent<CollisionRule>();
				
					if (collisionRule != null && collisionRule.isExit) {
						// The fraction of the step travelled before the hit, turned into seconds
						// and added to the level time.
						levelFinishTimeOffset = (hit.distance / movementStepLength) * Time.fixedDeltaTime;
						finishLevel(hitObject);
					}
				}
			}
		}
	}

	void LateUpdate() {
		if (gameplayState == GameplayState.IN_GAME || gameplayState == GameplayState.REPLAY || gameplayState == GameplayState.FINISH_LEVEL) {
			handleCollisions();
		}

		// A quiet change switches the state and clears the pending flags without running
		// gameplayStateChanged.
		if (nextStateQuiet) {
			previousState = nextState;
			gameplayState = nextState;
			nextState = GameplayState.EMPTY;
			nextStateForceChange = false;
			nextStateQuiet = false;
		} else if ((nextState != gameplayState && nextState != GameplayState.EMPTY) || nextStateForceChange) {
			previousState = gameplayState;
			gameplayState = nextState;
			nextState = GameplayState.EMPTY;
			nextStateForceChange = false;
			nextStateQuiet = false;
			gameplayStateChanged();
		}

		// CollisionRule only collects reports in the states where handleCollisions runs.
		CollisionRule.collectReports = (gameplayState == GameplayState.IN_GAME || gameplayState == GameplayState.FINISH_LEVEL || gameplayState == GameplayState.REPLAY);
	}

	/// <summary>
	/// Returns whichever side of the pair carries T, checking first before second. Returns null if
	/// either side is destroyed or if neither side has T.
	/// </summary>
	private static GameObject pairHas<T>(CollisionRule.Pair pair) where T : Component {
		if (!pair.first || !pair.second) {
			Debug.Log("NOTE(Jordan): Undefined collision behaviour - missing one part of a pair.");
			return null;
		}
		if (pair.first.GetComponent<T>()) {
			return pair.first;
		} else if (pair.second.GetComponent<T>()) {
			return pair.second;
		}
		return null;
	}

	private static GameObject pairOther(CollisionRule.Pair pair, GameObject reference) {
		// Returns the side that is not reference; if reference matches neither side, second is not
		// returned, first is.
		return pair.first == reference ? pair.second : pair.first;
	}

	private static Vector3 pairNormal(CollisionRule.Pair pair, GameObject reference) {
		// Flips the pair normal when reference is the first object, so callers get a normal
		// oriented the same way no matter which side reference is.
		return pair.first == reference ? -pair.normal : pair.normal;
	}

	/// <summary>
	/// Rotates the velocity into a frame where the normal is up, negates the up component, rotates
	/// back and adds a push along the normal. Example: normal up, velocity (3,-4,0) and strength 2
	/// give (3,4,0) + (0,2,0) = (3,6,0).
	/// </summary>
	private static Vector3 calculateReflectedBounceVelocity(Vector3 inputVelocity, Vector3 normal, float strength) {
		// NOTE: Convert input velocity to the normal space, reflect it by the normal axis and then convert it back.
		Quaternion torotation = Quaternion.FromToRotation(Vector3.up, normal);
		Quaternion fromrotation = Quaternion.Inverse(torotation);
		Vector3 inputNormalSpace = fromrotation * inputVelocity;
		Vector3 inputReflectedY = new Vector3(inputNormalSpace.x, -inputNormalSpace.y, inputNormalSpace.z);
		Vector3 inputReflectedFinal = torotation * inputReflectedY;
		Vector3 reflectedVelocity = inputReflectedFinal + normal * strength;
		
		return reflectedVelocity;
	}

	public void killPlayer(GameObject other = null, bool squash = false) {
		// Only a death while playing counts, and only once: further lethal contacts in the same
		// frame see FAIL_LEVEL already queued.
		if (gameplayState != GameplayState.IN_GAME || nextState == GameplayState.FAIL_LEVEL) {
			return;
		}

		if (squash) {
			// killedBy is a bit set ORed across runs. The first matching component in the parent
			// chain decides the cause. The fallback checks the name of the first shared material
			// and otherwise records lava. If other is null and squash is false, no bit is added.
			Accounts.current.killedBy |= Accounts.KILLED_BY_SQUASH;
		} else if (other != null) {
			if (other.GetComponentInParent<Saw>() != null) {
				Accounts.current.killedBy |= Accounts.KILLED_BY_SAW;
			} else if (other.GetComponentInParent<AxeAnimation>() != null) {
				Accounts.current.killedBy |= Accounts.KILLED_BY_AXE;
			} else if (other.GetComponentInParent<SpikesAnimated>() != null) {
				Accounts.current.killedBy |= Accounts.KILLED_BY_MOVING_SPIKES;
			} else if (other.GetComponentInParent<Dart>() != null) {
				Accounts.current.killedBy |= Accounts.KILLED_BY_DART;
			} else if (other.GetComponentInParent<Projectile>() != null) {
				Accounts.current.killedBy |= Accounts.KILLED_BY_OWN_FIREBALL;
			} else if (other.GetComponentInParent<Mine>() != null) {
				Accounts.current.killedBy |= Accounts.KILLED_BY_MINE;
			} else {
				Renderer renderer = other.GetComponentInParent<MeshRenderer>();
				if (renderer != null && renderer.sharedMaterials[0].name == "SpikesStatic") {
					Accounts.current.killedBy |= Accounts.KILLED_BY_SPIKES;
				} else {
					Accounts.current.killedBy |= Accounts.KILLED_BY_LAVA;
				}
			}
		}
		Debug.Log("Killed by: " + Accounts.current.killedBy);

		// The achievement fires when the accumulated bits equal KILLED_BY_ALL.
		if (Accounts.current.killedBy == Accounts.KILLED_BY_ALL) {
			RallerixSteam.saveAchievement("DieDifferently");
		}
		
		if (!Game.isEndless() && !Game.isSpeedrun()) {
			// Replays are recorded only in normal levels, so endless and speedrun deaths do not
			// end one.
			Replay.endRecording();
		}

		if (Game.isSpeedrun()) {
			// Banks the speedrun time up to the moment of death.
			Speedrun.progress.overallTime = calculateCurrentSpeedrunTime();
		}

		changeStateNextFrame(GameplayState.FAIL_LEVEL, false);
	}

	public bool speedrunBeerNotPickedUp() {
		// The beer object is looked up under both capitalisations; it counts as not picked up
		// while it exists and is active.
		GameObject taunt = GameObject.Find("Taunt");
		if (!taunt) {
			taunt = GameObject.Find("taunt");
		}
		return (taunt != null && taunt.activeInHierarchy);
	}

	private void finishLevelSpeedrun() {
		// Guards against processing the same level completion twice.
		if (speedrunEndStatisticsCalculated) {
			return;
		}

		Speedrun.progress.overallTime = calculateCurrentSpeedrunTime();

		// Reaching the exit without the required beer plays the notice only the first time and
		// then forces START_LEVEL_AIM, which runs gameplayStateChanged's restart branch. The flag
		// set here lets a later beer pickup finish the level directly.
		if (Speedrun.settings.beersRequired && speedrunBeerNotPickedUp()) {
			if (!finishedSpeedrunWithoutBeer) {
				Hud.portalReachedTimer = 0f;
				AudioManager.play2DSound(AudioManager.sounds2D.taskCompleted, false);
			}
			finishedSpeedrunWithoutBeer = true;
			changeStateNextFrame(GameplayState.START_LEVEL_AIM, true);
		} else {
			speedrunEndStatisticsCalculated = true;
			
			// Returns the next speedrun level, or -1 when the run is over.
			int nextLevel = Speedrun.processLevelComplete(this);
			if (nextLevel != -1) {
				Game.startLevel(nextLevel);
			} else {
				RallerixSteam.saveAchievement("Speedrun");
				if (Speedrun.settings.fullGame && Speedrun.settings.hardcore) {
					RallerixSteam.saveAchievement("HardcoreSpeedrunner");
				}

				changeStateNextFrame(GameplayState.SPEEDRUN_DONE, false);
			}
		}
	}

	public static void ritualPerformed() {
		LevelData currentLevelData = Accounts.current.levels[Game.currentLevel];
		// Sets bit 0 of tauntExtended for the current level to record the ritual.
		currentLevelData.tauntExtended = currentLevelData.tauntExtended | 1;

		Hud.postAnnouncement("Ritual Performed!");
		OneLiners.ritualPerformed();
		RallerixSteam.saveAchievement("HelikuFinished");
		if (LevelSelector.allHellikuRitualsPerformed()) {
			RallerixSteam.saveAchievement("AllHeliku");
		}
	}

	private void finishLevel(GameObject gate) {
		// Only an attempt still in play can finish; REPLAY and FINISH_LEVEL contacts are ignored.
		if (gameplayState != GameplayState.IN_GAME) {
			return;
		}
		
		if (!Game.isEndless()) {
			Replay.endRecording();
		}
		levelFinishTimestamp = Time.time;

		if (Game.isSpeedrun()) {
			finishLevelSpeedrun();
		} else {
			float finishTime = calculateCurrentLevelTime();
			// The score is the time in whole milliseconds, truncated: 12.3456 s gives 12345.
			int score = (int)(finishTime * 1000.0f);
			// Rounded to one decimal before it is compared with 6.6.
			float finishTimeTenths = (float)Math.Round(finishTime, 1);
			if (finishTimeTenths == 6.6f) {
				RallerixSteam.saveAchievement("DevilsTime");
			}
			
			FPSInputController controller = GetComponent<FPSInputController>();
			LevelMetadata.Record metadata = LevelMetadata.levels[Game.currentLevel];
			LevelData level = Accounts.current.levels[Game.currentLevel];
			
			HellikuGate hellikuGate = gate.GetComponentInParent<HellikuGate>();
			// A HellikuGate moves to another level right away: the level at the same index in
			// hellikuLevels if the current level is listed in hellikuLinkedLevels, otherwise the
			// gate's target. Returning here skips scoring, the state change and the portal sound.
			if (hellikuGate != null) {
				// NOTE: Handle Helikku level transition.
				int targetIndex = Array.IndexOf(LevelSelector.hellikuLinkedLevels, Game.currentLevel);
				if (targetIndex != -1) {
					// NOTE: I am featuring hardcoded LevelSelector.hellikuLevels here.
					Game.startLevel(LevelSelector.hellikuLevels[targetIndex]);
				} else {
					Game.startLevel(hellikuGate.targetLevel);
				}

				return;
			}

			// NOTE: Check for heliku conditions on each specific level and perfom stuff in response.
			if (Game.currentLevel == 27) {
				float swimTimeRatio = characterReference.GetComponent<FPSInputController>().swimTime / finishTime;
				
				if (swimTimeRatio > 0.2f && (level.tauntExtended & 1) != 1 && score <= metadata.normalTime) {
					ritualPerformed();
				}
			} else if (Game.currentLevel == 129) {
				if (characterReference.GetComponent<FPSInputController>().ballerinaHellikuScore >= 6 && score <= metadata.normalTime) {
					ritualPerformed();
				}
			} else if (Game.currentLevel == 47) {
				if (GhostPlatform.hellikuGhostPlatformsActivated == 0 && score <= metadata.normalTime) {
					ritualPerformed();
				}

			} else if (Game.currentLevel == 53) {
				if (FPSInputController.hellikuInputMovement < 1f && score <= metadata.normalTime) {
					ritualPerformed();
				}
			} else if (Game.currentLevel == 63) {
				if (FPSInputController.hellikuMetalSigns >= 510 && score <= metadata.normalTime) {
					ritualPerformed();
				}
			} else if (Game.currentLevel == 142) {
				if (characterReference.GetComponent<FPSInputController>().hellikuBackwards && score <= metadata.normalTime) {
					ritualPerformed();
				}

			}
			// NOTE: If most of these would be done by sensors, probably would be more convenient and less error-prone. But it would kill the architecture and animations for a marginal benefit. Current situation is tolerable though.

			
			if (Game.currentLevel == 136 && !level.finished) {
				goToOutroSignal = 1;
				SimpleTransition.startOutro(Color.white);
			}

			if (Game.currentLevel == 137 && !level.finished) {
				goToOutroSignal = 2;
				SimpleTransition.startOutro(Color.black);
			}

			level.finished = true;
			// The best score keeps the lower time; -1 means no score yet.
			level.score = level.score == -1 ? score : Mathf.Min(score, level.score);
			level.lastScore = score;
			RallerixStats.increaseFinish();

			RallerixSteam.increaseStat("Finishes", 1);
			// NOTE: MISUSE - yuck. And somewhat unreliable misuse.
			LeaderboardCollection lcol = LeaderboardsBackend.leaderboardForLevel(Game.currentLevel);
			// Uses the first leaderboard of the level's collection for the first-place time and
			// the place prediction.
			Leaderboard leaderboard = lcol.leaderboards[0];
			if (leaderboard.count > 0) {
				Hud.firstPlaceTime = leaderboard.scores[0].time;
			}

			// Stays int.MaxValue when the user is not among the first ten entries scanned.
			int currentUserSlot = int.MaxValue;
			for (int i = 0; i < Mathf.Min(leaderboard.count, 10); ++i) {
				if (LeaderboardsBackend.isScoreCurrentUser(leaderboard.scores[i])) {
					currentUserSlot = i;
					break;
				}
			}

			// Slower than every entry, the run takes the place after them: the board's count, no
			// place (10) below a full top ten.
			int placePrediction = Mathf.Min(leaderboard.count, 10);
			for (int i = 0; i < Mathf.Min(leaderboard.count, 10); ++i) {
				// Strictly greater, so tying an existing time does not take its place. Example:
				// times 10000, 12000, 15000 and a score of 12000 predict place 2.
				if (leaderboard.scores[i].time > level.lastScore) {
					placePrediction = i;
					break;
				}
			}
		
			Hud.finishedPlacePrediction = -1;
			// A place is shown only inside the top ten and above the user's existing slot. Places
			// 0 to 2 map directly; lower places map to 4 if the user already had a top-ten slot,
			// else to 3. Example: user in slot 6 and predicted 4 gives 4.
			if (placePrediction < 10 && placePrediction < currentUserSlot) {
				if (placePrediction == 0) {
					Hud.finishedPlacePrediction = 0;
				} else if (placePrediction == 1) {
					Hud.finishedPlacePrediction = 1;
				} else if (placePrediction == 2) {
					Hud.finishedPlacePrediction = 2;
				} else if (currentUserSlot < 10) {
					Hud.finishedPlacePrediction = 4;
				} else {
					Hud.finishedPlacePrediction = 3;
				}
			}

			// Awarded when the user already holds a top-ten slot or this run is predicted to get
			// one.
			if (currentUserSlot < 10 || placePrediction < 10) {
				RallerixSteam.saveAchievement("Top10");
			}
			
			// Tier 2 for an uber time, 1 for a normal time, -1 otherwise. An uber time with no
			// place prediction shows HUD code 5 instead.
			int skullWonTier = -1;
			if (score <= metadata.uberTime) {
				skullWonTier = 2;
				if (Hud.finishedPlacePrediction == -1) {
					Hud.finishedPlacePrediction = 5;
				}
			} else if (score <= metadata.normalTime) {
				skullWonTier = 1;
			} else {
				skullWonTier = -1;
			}
			
			OneLiners.levelFinished(skullWonTier > level.skullWonTier, Hud.finishedPlacePrediction);
			LeaderboardsBackend.submitLevelScore(Game.currentLevel, Accounts.current.name, score, this, Replay.replaySummary(Replay.replay));
			
			// Only a better tier is stored. Each threshold crossed raises its own counter, so
			// going from -1 to 2 raises both the normal and the uber skull counts.
			if (skullWonTier > level.skullWonTier) {
				Hud.startSkullWonAnimation(level.skullWonTier, skullWonTier, level.skullWonTier == -1);

				if (level.skullWonTier < 1 && 1 <= skullWonTier) {
					Accounts.current.skullsNormal++;
                }

				if (level.skullWonTier < 2 && 2 <= skullWonTier) {
					Accounts.current.skullsUber++;
					RallerixSteam.saveAchievement("FirstUber");
				}

				level.skullWonTier = skullWonTier;

				if (level.skullWonTier == 1) {
					AudioManager.play2DSound(AudioManager.sounds2D.skullWonWeaker, false);
				} else if (level.skullWonTier >= 2) {
					AudioManager.play2DSound(AudioManager.sounds2D.skullWon, false);
				}
			} else if (level.skullWonTier == -1) {
				OneLiners.levelFinishedWithoutSkull();
			}

			changeStateNextFrame(GameplayState.FINISH_LEVEL, false);
		}
        
		AudioManager.play2DSound(AudioManager.sounds2D.portalEnter, false);
	}

	/// <summary>
	/// Teleport results from an earlier call are handled first, once the player no longer follows a
	/// path; this returns without touching the pairs. Otherwise two passes run between
	/// beginProcessing and endProcessing: the first applies effects and tallies projectile kill
	/// votes, the second acts on those votes. Pairs on the LevelInfo layer are skipped in both
	/// passes.
	/// </summary>
	private void handleCollisions() {
		int layerInfo = LayerMask.NameToLayer("LevelInfo");
		FPSInputController control = GetComponent<FPSInputController>();
		if (control.followPath == null) {
			if (control.teleportExitSignal) {
				finishLevel(control.teleportSignalObject);
				return;
			} else if (control.teleportKillSignal) {
				killPlayer(control.teleportSignalObject);
				return;
			}
		}

		CollisionRule.beginProcessing();

		for (int collision = 0; collision < CollisionRule.pairCount; ++collision) {
			CollisionRule.Pair pair = CollisionRule.pairs[collision];
			if (pair.first != null && pair.first.layer == layerInfo) {
				continue;
			}
			if (pair.second != null && pair.second.layer == layerInfo) {
				continue;
			}

			// NOTE: Include tiny space after death and before teleporting to meddle with the player. Passing all collision rules in this state will be extremely loud. They are tuned only to reasonable gameplay conditions.

			// NOTE: Possibly make pair more exotic up the inheritance chain, and separate them only at the resolution... For more clear and concice code.
			GameObject platform = null;

			// NOTE: Moving platform logic.
			if ((platform = pairHas<MovingPlatform>(pair))) {
				GameObject other = pairOther(pair, platform);

				// Only an object with neither a Rigidbody nor a player controller stops the
				// platform and sends it back to its previous position.
				if (other.GetComponent<Rigidbody>() == null && other.GetComponent<FPSInputController>() == null) {
					// NOTE: Here we have another (non moving, non-player) object hitting moving platform. It should be stopped.
					MovingPlatform movingPlatform = platform.GetComponent<MovingPlatform>();
					movingPlatform.stopAndMoveToPreviousPosition();
				}
			}

			// NOTE: Peak logic.
			GameObject peak = null;
			if ((peak = pairHas<Peak>(pair))) {
				peak.GetComponent<Peak>().activatePeek();
			}

			// NOTE: Player logic.
			if (gameplayState == GameplayState.IN_GAME) {
				GameObject player = null;
				if ((player = pairHas<FPSInputController>(pair))) {
					GameObject other = pairOther(pair, player);
					CollisionRule collisionRule = other.GetComponent<CollisionRule>();

					Mine mine = other.GetComponent<Mine>();
					if (mine != null) {
						mine.activate();
					}
					MineShell shell = other.GetComponent<MineShell>();
					if (shell != null) {
						shell.mine.GetComponent<Mine>().activateDelayed();
					}

					Powerup powerup = other.GetComponent<Powerup>();
					if (powerup != null) {
						player.GetComponent<FPSInputController>().pickupPowerup(powerup, false);
						pickedUpPowerups[(int)powerup.power] = true;
					}

					Sensor sensor = other.GetComponent<Sensor>();
					// A sensor is activated by the player only with target 0 and only on an enter
					// event; projectiles use the other target values.
					if (sensor != null && sensor.target == 0 && pair.type == CollisionRule.TYPE_ENTER) {
						sensor.activate();
					}

					SensorMessage sensorMessage = other.GetComponent<SensorMessage>();
					if (sensorMessage != null) {
						// The HUD message appears on enter and is cleared on exit.
						if (pair.type == CollisionRule.TYPE_ENTER) {
							Hud.sensorMessage = sensorMessage.messageId;
						} else if (pair.type == CollisionRule.TYPE_EXIT) {
							Hud.sensorMessage = -1;
						}
					}

					PortalRenderer portal = other.GetComponent<PortalRenderer>();
					if (portal != null) {
						GameObject sourcePortal = other;
						GameObject destinationPortal = portal.destinationPortal;

						FPSInputController cc = player.GetComponent<FPSInputController>();
						// A 0.5 s cooldown stops the player from being sent straight back through
						// the destination portal.
						if (Time.time - cc.portalPassTime > 0.5f) {
							cc.portalPassTime = Time.time;
							// NOTE: Portal rotation
							
							Quaternion oldPlayerRotation = player.transform.rotation;
							Quaternion cameraWorldTransform = player.transform.rotation;
							// The player's rotation is expressed relative to the source portal and
							// applied to the destination, then reduced to yaw only so the player
							// stays upright.
							Quaternion cameraSourceTransform = Quaternion.Inverse(sourcePortal.transform.rotation) * cameraWorldTransform;
							Quaternion cameraDestinationTransform = destinationPortal.transform.rotation * cameraSourceTransform;
							Quaternion cameraPerpendicularTransform = Quaternion.Euler(0, cameraDestinationTransform.eulerAngles.y, 0);

							player.transform.rotation = cameraPerpendicularTransform;

							// NOTE: Portal position
							Vector3 playerRelativeSourceToPlayerPosition = sourcePortal.transform.InverseTransformPoint(player.transform.position);
							Vector3 playerDestinationPosition = destinationPortal.transform.TransformPoint(playerRelativeSourceToPlayerPosition);
							
							player.transform.position = playerDestinationPosition;

							// NOTE: Velocity.
							motor.RotateVelocity(Quaternion.Inverse(oldPlayerRotation) * cameraDestinationTransform);
						}
					}

					RingTrigger ring = other.GetComponent<RingTrigger>();
					if (ring != null) {
						ring.passThrough(player.GetComponent<FPSInputController>());
					}
					
					if (collisionRule) {
						if (collisionRule.isBounce) {
							CharacterMotor motor = player.GetComponent<CharacterMotor>();
							// The launch is along the plate's forward axis at 25 × bounceFactor: a
							// factor of 1.2 gives 30 units per second.
							motor.SetVelocityFrame(other.transform.forward * 25.0f * collisionRule.bounceFactor);
							other.AddComponent<JumpPlateBlink>();
							AudioManager.play2DSound(AudioManager.sounds2D.bounce, false);
							OneLiners.bouncedOff();
						}

						FPSInputController controller = player.GetComponent<FPSInputController>();
						// Lethal contacts are ignored during a split transition or while the
						// player follows a teleport path.
						if (collisionRule.canKill && !controller.splitTransitionInProgress && controller.followPath == null) {
							killPlayer(other);
						}

						// An exit ends processing at once, skipping the remaining pairs and the
						// second pass.
						if (collisionRule.isExit) {
							finishLevel(other);
							CollisionRule.endProcessing();
							return;
						} else if (collisionRule.collectible == CollectibleType.TAUNT) {
							// In a speedrun the beer is always consumed. If the exit was already
							// reached without it, picking it up completes the level.
							if (Game.isSpeedrun()) {
								Hud.tauntGetTimer = 0f;
								other.gameObject.SetActive(false);
								AudioManager.dimMusicTemporarily(1.5f);
								AudioManager.play2DSound(AudioManager.sounds2D.canOpen, false);

								OneLiners.beerPickedUp();
								controller.drinkBeer();

								if (finishedSpeedrunWithoutBeer) {
									finishLevelSpeedrun();
								} else {
									AudioManager.play2DSound(AudioManager.sounds2D.taskCompleted, false);
								}
							} else if (!Accounts.current.levels[Game.currentLevel].tauntFound || Game.currentLevel == 136) {
								Accounts.current.levels[Game.currentLevel].tauntFound = true;

								if (Game.currentLevel == 136) {
									Debug.LogError("NOTE(Jordan): Save this in the save file...");
								}

								Accounts.current.taunts++;
								Accounts.flushGameData();
								Hud.tauntGetTimer = 0f;
								other.gameObject.SetActive(false);

								// The view clone is looked up under both capitalisations and
								// destroyed if found.
								GameObject viewClone = GameObject.Find("Taunt_viewClone");
								if (!viewClone) {
									viewClone = GameObject.Find("taunt_viewClone");
								}
								if (viewClone) {
									Destroy(viewClone);
								}
								
								// Ties the beer message to the current session so it is not shown
								// for later attempts.
								Hud.showBeerCollectedMessageForSession = gameSessionId;
								Hud.showBeerCollectedMessageTimestamp = Time.time;

								if (LevelSelector.allBeersCollected()) {
									RallerixSteam.saveAchievement("AllBeers");
								}

								if (LevelSelector.allUbersWonAndBeersCollected()) {
									RallerixSteam.saveAchievement("HundredPercent");
								}

								// Drinking effects play only for a Taunt of type 0.
								if (other.GetComponent<Taunt>().type == 0) {
									controller.drinkBeer();
									AudioManager.dimMusicTemporarily(1.5f);
									AudioManager.play2DSound(AudioManager.sounds2D.canOpen, false);
									OneLiners.beerPickedUp();
								}
							}
						} else if (collisionRule.collectible == CollectibleType.SPEED_CAPSULE) {
							speedUpPlayer(other);
						} else if (collisionRule.removesPowerup) {
							// Gravity power is switched off before the powerup is cleared, and the
							// plate view goes back to none.
							if (player.GetComponent<FPSInputController>().power == PowerupType.GRAVITY) {
								player.GetComponent<FPSInputController>().gravityPower(false);
							}
							player.GetComponent<FPSInputController>().power = PowerupType.NONE;
							CharacterView.instance.changePlate(PowerupType.NONE, -1);
						}
					}
				}
			}

			// NOTE: Projectile logic.
			GameObject projectileObject;
			if ((projectileObject = pairHas<Projectile>(pair))) {
				CollisionRule projectileCollisionRule = projectileObject.GetComponent<CollisionRule>();
				Projectile projectileComponent = projectileObject.GetComponent<Projectile>();
				GameObject other = pairOther(pair, projectileObject);
				CollisionRule collisionOther = other.GetComponentInParent<CollisionRule>();

				// Net kill vote for this pair. An essential contact adds 1; the immunity window
				// and pass-through objects cancel it; a non-essential hit on something the
				// projectile acts on adds 1; a bounce forces -1000. The votes from all pairs add
				// up in markForKill.
				int killMarksPlus = 0;

				if (pair.essential) {
					++killMarksPlus;
				}
				
				// A fresh projectile survives essential contacts until its immunity time has
				// passed.
				if (Time.time - projectileComponent.startTime < projectileComponent.immunity && pair.essential) {
					--killMarksPlus;
				}

				Mine mine = other.GetComponent<Mine>();
				if (mine) {
					mine.activate();

				    if (!pair.essential) {
				        ++killMarksPlus;
				    }
				}
								
				MineShell shell = other.GetComponent<MineShell>();
				// A projectile hitting a shell cancels its own essential vote and sets off the
				// mine at once, where the player's touch sets it off with a delay.
				if (shell != null) {
					if (pair.essential) {
						--killMarksPlus;
					}
					shell.mine.GetComponent<Mine>().activate();
				}
				
				Powerup powerup = other.GetComponent<Powerup>();
				if (powerup != null) {
					// The powerup goes to the projectile's owner, flagged with true for a pickup
					// by projectile.
					projectileComponent.owner.GetComponent<FPSInputController>().pickupPowerup(powerup, true);
					pickedUpPowerups[(int)powerup.power] = true;
					if (!pair.essential) {
						++killMarksPlus;
					}
				}

				Sensor sensor = other.GetComponent<Sensor>();
				if (sensor != null) {
				    // Target 2 needs a teleport projectile, 3 a platform projectile and 1 a lethal
				    // one; any sensor cancels the essential vote either way.
				    if ((sensor.target == 2 && projectileCollisionRule.isTeleport) || (sensor.target == 3 && projectileCollisionRule.isProjectilePlatform) || (sensor.target == 1 && projectileCollisionRule.canKill)) {
				        sensor.activate();
				    }
					if (pair.essential) {
						--killMarksPlus;
					}
				}

				SensorMessage sensorMessage = other.GetComponent<SensorMessage>();
				if (sensorMessage != null) {
					if (pair.essential) {
						--killMarksPlus;
					}
				}

				RingTrigger ring = other.GetComponent<RingTrigger>();
				if (ring != null) {
					if (pair.essential) {
						--killMarksPlus;
					}

					if (projectileCollisionRule.isTeleport) {
						ring.passThrough(characterReference.GetComponent<FPSInputController>());
					}
				}

				Dart dartHit = other.GetComponent<Dart>();
				if (dartHit) {
					if (projectileCollisionRule.isTeleport) {
						// A teleport projectile that hits a dart is parented to it and stays
						// alive.
						dartHit.teleportAttachment = projectileObject;
						projectileComponent.dartParent = other;
						projectileObject.transform.parent = other.transform;
						if (pair.essential) {
							--killMarksPlus;
						}
					} else if (!pair.essential) {
						++killMarksPlus;
					}
				}
				
				PortalRenderer portal = other.GetComponent<PortalRenderer>();
				if (portal != null) {
					GameObject sourcePortal = other;
					GameObject destinationPortal = portal.destinationPortal;
					
					// NOTE: Portal position
					Vector3 playerRelativeSourceToPlayerPosition = sourcePortal.transform.InverseTransformPoint(projectileObject.transform.position);
					Vector3 playerRelativeSourceToPlayerVelocity = sourcePortal.transform.InverseTransformDirection(projectileComponent.velocity);

					Vector3 playerDestinationPosition = destinationPortal.transform.TransformPoint(playerRelativeSourceToPlayerPosition);
					Vector3 playerDestinationVelocity = destinationPortal.transform.TransformDirection(playerRelativeSourceToPlayerVelocity);
					
					projectileComponent.velocity = playerDestinationVelocity;
					projectileObject.transform.position = playerDestinationPosition + projectileComponent.velocity.normalized * 0.2f;

					projectileComponent.addPathPoint(Time.time, playerDestinationPosition, true);

					if (pair.essential) {
						--killMarksPlus;
					}
				}
				
				TriggerObject trigger = other.GetComponent<TriggerObject>();
				if (trigger) {
					trigger.activate();
				    if (!pair.essential) {
				        ++killMarksPlus;
				    }
				}

				if (collisionOther) {
				    if (collisionOther.isBounce) {
				        // -1000 outweighs any other votes, so a bouncing projectile is never
				        // killed in this pass. The same surface cannot bounce it again within 0.1
				        // s, but a different one can.
				        killMarksPlus = -1000;
				        if (Time.time - projectileComponent.excludeBounceTimestamp > 0.1f || projectileComponent.excludeBounce != other.gameObject) { // NOTE: To spread on few platforms if required.
				            projectileComponent.excludeBounce = other.gameObject;
				            projectileComponent.excludeBounceTimestamp = Time.time;
				            projectileComponent.velocity = calculateReflectedBounceVelocity(projectileComponent.velocity, other.transform.forward, collisionOther.bounceFactorProjectile);
				            other.AddComponent<JumpPlateBlink>();
				            AudioManager.play3DSoundAtPosition(AudioManager.sounds3D.bounce, projectileObject.transform.position, 40.0f);
				        }
				    }

				    // Only objects with exactly these names break cracked, spawned and ghost
				    // platforms.
				    if (projectileObject.name == "Projectile(Clone)" || projectileObject.name == "HeadbangProjectile") {
						if (collisionOther.isCracked) {
							other.GetComponent<CrackedPlatform>().destroy();

							if (!pair.essential) {
								++killMarksPlus;
							}

							// NOTE: HELIKU Annihilator
							if (projectileObject.name == "HeadbangProjectile") {
								FPSInputController.hellikuHeadbangDestroyed++;
								// The counter is static. The ritual fires on level 104 exactly
								// when the count reaches 36.
								if (Game.currentLevel == 104 && FPSInputController.hellikuHeadbangDestroyed == 36) {
									ritualPerformed();
								}
							}

						}
						if (collisionOther.isSpawnedPlatform) {
							SpawnedPlatform spawnedPlatform = other.GetComponentInParent<SpawnedPlatform>();
							spawnedPlatform.destroy();

							if (!pair.essential) {
								++killMarksPlus;
							}
						}
				        if (collisionOther.isGhostPlatform) {
				            GhostPlatform ghostPlatform = other.GetComponentInParent<GhostPlatform>();
				            ghostPlatform.destroy();

				            if (!pair.essential) {
				                ++killMarksPlus;
				            }
				        }
				    }
				}

				projectileComponent.markForKill += killMarksPlus;
				// The kill point and normal are stored only from a pair that voted positive.
				if (killMarksPlus > 0) {
					projectileComponent.markForKillPosition = pair.location;
					projectileComponent.markForKillNormal = pairNormal(pair, projectileObject);
				}

				SpeedCapsule speedCapsule = other.GetComponent<SpeedCapsule>();
				if (speedCapsule) {
					speedUpPlayer(other);
				}
			}

			GameObject spawnedPlatformObject;
			// Any object with a lethal rule destroys a spawned platform it touches.
			if ((spawnedPlatformObject = pairHas<SpawnedPlatform>(pair)) != null) {
				GameObject other = pairOther(pair, spawnedPlatformObject);
				CollisionRule otherCollision = other.GetComponent<CollisionRule>();
				if (otherCollision && otherCollision.canKill) {
					SpawnedPlatform spawnedPlatform = spawnedPlatformObject.GetComponent<SpawnedPlatform>();
					spawnedPlatform.destroy();
				}
			}

			// NOTE: Dart logic.
			GameObject dart;
			if ((dart = pairHas<Dart>(pair))) {
				GameObject other = pairOther(pair, dart);
				Dart dartComponent = dart.GetComponent<Dart>();

				// The dart dies on contact unless a portal, teleport surface, bouncer or sensor
				// lets it carry on.
				bool collisionNormal = true;

				PortalRenderer portal = other.GetComponent<PortalRenderer>();
				if (portal != null) {
					GameObject sourcePortal = other;
					GameObject destinationPortal = portal.destinationPortal;
					
					// NOTE: Portal position
					Vector3 playerRelativeSourceToPlayerPosition = sourcePortal.transform.InverseTransformPoint(dartComponent.transform.position);
					Vector3 playerRelativeSourceToPlayerVelocity = sourcePortal.transform.InverseTransformDirection(dartComponent.velocity);

					Vector3 playerDestinationPosition = destinationPortal.transform.TransformPoint(playerRelativeSourceToPlayerPosition);
					Vector3 playerDestinationVelocity = destinationPortal.transform.TransformDirection(playerRelativeSourceToPlayerVelocity);
					
					dartComponent.velocity = playerDestinationVelocity;
					dartComponent.transform.position = playerDestinationPosition + dartComponent.velocity.normalized * 0.2f;

					collisionNormal = false;
				}

				CollisionRule dartCollision = other.GetComponentInParent<CollisionRule>();
				if (dartCollision) {
					if (dartCollision.isTeleport) {
						collisionNormal = false;
					}

					if (dartCollision.isBounce) {
						dartComponent.velocity = calculateReflectedBounceVelocity(dartComponent.velocity, other.transform.forward, dartCollision.bounceFactorProjectile);
						collisionNormal = false;
						other.AddComponent<JumpPlateBlink>();
						AudioManager.play3DSoundAtPosition(AudioManager.sounds3D.bounce, dart.transform.position, 40.0f);
					}

					if (dartCollision.isGhostPlatform) {
						GhostPlatform ghostPlatform = other.GetComponentInParent<GhostPlatform>();
						ghostPlatform.destroy();
					}

					if (dartCollision.isSpawnedPlatform) {
						SpawnedPlatform spawnedPlatform = other.GetComponentInParent<SpawnedPlatform>();
						spawnedPlatform.destroy();
					}
				}

				TriggerObject trigger = other.GetComponent<TriggerObject>();
				if (trigger) {
					trigger.activate();
				}

				Powerup powerup = other.GetComponent<Powerup>();
				if (powerup != null) {
					other.GetComponent<Powerup>().makeDissapear();
				}

				Sensor sensor = other.GetComponent<Sensor>();
				if (sensor != null) {
					collisionNormal = false;
				}

				if (collisionNormal) {
					dartComponent.kill(pair.location, pairNormal(pair, dart));
					
					Projectile projectileComponent = other.GetComponent<Projectile>();
					// The fireball one-liner plays when a dart meets a projectile whose rule is
					// lethal.
					if (projectileComponent != null && dartCollision && dartCollision.canKill) {
						OneLiners.fireballDestroyed();
					}
				}
			}
		}

		// NOTE: Handle event triggering and marking for kill due to projectile collisions.
		for (int collision = 0; collision < CollisionRule.pairCount; ++collision) {
			CollisionRule.Pair pair = CollisionRule.pairs[collision];
			if (pair.first != null && pair.first.layer == layerInfo) {
				continue;
			}
			if (pair.second != null && pair.second.layer == layerInfo) {
				continue;
			}

			// NOTE: Projectile triggering from event.
			GameObject projectileObject;
			if ((projectileObject = pairHas<Projectile>(pair)) != null) {
				CollisionRule projectileCollisionRule = projectileObject.GetComponent<CollisionRule>();
				Projectile projectileComponent = projectileObject.GetComponent<Projectile>();
				// A projectile that ends with a positive vote dies at the stored point. A teleport
				// projectile then sends its owner along its path and sets the exit and kill
				// signals that the next handleCollisions call acts on. A platform projectile
				// spawns a platform half a unit below where it died.
				if (projectileComponent.markForKill > 0) {
					projectileComponent.kill(projectileComponent.markForKillPosition, projectileComponent.markForKillNormal);
				    if (projectileCollisionRule.isTeleport) {
				        GameObject other = pairOther(pair, projectileObject);
				        CollisionRule otherCollision = other.GetComponent<CollisionRule>();

				        Path path = projectileComponent.path;
				        
				        FPSInputController controller = projectileComponent.owner.GetComponent<FPSInputController>();
				        controller.teleportExitSignal = otherCollision ? otherCollision.isExit : false;
				        controller.teleportKillSignal = otherCollision ? otherCollision.canKill : false;
				        controller.teleportSignalObject = other;
				        controller.teleportSignalNormal = -projectileComponent.markForKillNormal;
				        // The second argument is false when the teleport ends at an exit or a
				        // lethal surface.
				        controller.startFollowingPath(path, !(controller.teleportExitSignal || controller.teleportKillSignal));
				    } else if (projectileCollisionRule.isProjectilePlatform) {
				        const string platformPath = "Props/SpawningPlatformPowerupPrefab";
				        GameObject platformPrefab = (GameObject)Resources.Load(platformPath, typeof(GameObject));
				        GameObject platform = Instantiate(platformPrefab);
				        platform.transform.parent = Game.transientLevelContainer.transform;
				        Vector3 projectilePosition = projectileObject.transform.position;
				        platform.transform.position = projectilePosition - Vector3.up * 0.5f;
				    }					
				}

				// Cleared for every projectile seen, so votes never carry over into the next call.
				projectileComponent.markForKill = 0;
			}
		}

		CollisionRule.endProcessing();
	}

	private void speedUpPlayer(GameObject speedUp) {
		// Sets the speed-up to the full endless duration rather than adding to what is left, then
		// hides the capsule.
		characterReference.GetComponent<FPSInputController>().speedUpSeconds = FPSInputController.ENDLESS_SPEEDUP_DURATION;
		speedUp.SetActive(false);
		AudioManager.play2DSound(AudioManager.sounds2D.powerup, false);
	}
}
