/*
 * Runs the level-select scene, where a camera turns among 12 slots on each of 9 stacked floors,
 * and holds the static queries other code uses to map level ids to floors and count progress.
 * Start picks the first floor and slot from the intro state, the static signals or the last played
 * level. Update reads input, animates the elevator fall and the camera, and loads the Game or
 * MainMenu scene once the outro transition ends. OnGUI draws the slider, the level and elevator
 * panels, and the intro steps that move introData from 1 to 3. moveZoneToIndex and playLevel only
 * record a request, which Update then carries out frame by frame, reading and writing progress in
 * Accounts.current.
 */
using Rewired;
using Smaa;
using Steamworks;
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelSelector : MonoBehaviour {
	/// <summary>
	/// Slots 0-8 hold ordinary levels, 9 the floor's boss level and 10 the taunt-gated level; slot
	/// 11 is the elevator and has no entry in levelMapping.
	/// </summary>
	public const int SLOT_BOSS = 9;
	public const int SLOT_TAUNT = 10;
	public const int SLOT_ELEVATOR = 11;
	/// <summary>
	/// Eight taunts found on a floor unlock its slot 10; both playSelected and OnGUI test against
	/// this.
	/// </summary>
	private const int tauntsRequiredToUnlockTauntLevel = 8;
	/// <summary>
	/// Eight skulls won on a floor unlock its slot 9, checked in playSelected and OnGUI.
	/// </summary>
	public const int skullsRequiredToUnlockBossLevel = 8;
	/// <summary>
	/// Smoothed frame time in seconds above which Update counts a frame as slow; 0.025 s is 40
	/// frames per second.
	/// </summary>
	private const float tresholdToDecreaseQuality = 0.025f;

	/// <summary>
	/// Rows are floors and columns are slots 0-10; each entry is a level id used to index
	/// Accounts.current.levels and LevelMetadata.levels. The last row has only 3 entries, so loops
	/// over a floor use that row's own Length, and getLevelMappingCount allows for the short row.
	/// </summary>
	public static int[][] levelMapping =
	{
		new int[] {   61  ,   66  ,   65  ,   68  ,   41  ,   64  ,   71  ,  31   ,  122  ,   27  , SECRET_LEVEL },
		new int[] {   73  ,   67  ,   63  ,  121  ,   42  ,   94  ,   37  , 76   ,   10  ,  151  , 35   },
		new int[] {   38  ,    6  ,   24  ,   47  ,   11  ,   57  ,    5  , 69   ,  107  ,  126  , 49   },
		new int[] {  174  ,   50  ,  103  ,  140  ,   72  ,   54  ,   79  , 102  ,  114  ,  145  , 25   },
		new int[] {  142  ,  150  ,  154  ,   12  ,   78  ,   30  ,  153  , 33   ,   29  ,  113  , 120  },
		new int[] {   74  ,  170  ,  117  ,  172  ,  162  ,   98  ,  159  , 158  ,  173  ,   36  , 160  },
		new int[] {   52  ,  156  ,   55  ,  132  ,  133  ,   53  ,  129  , 43   ,  144  ,   58  , 130  },
		new int[] {  115  ,   48  ,   44  ,   23  ,  135  ,  155  ,   39  , 116  ,  106  ,  112  , 104  },
		new int[] {   90  ,  136  ,  137  }
	};
	/// <summary>
	/// Extra level ids outside the floor table, read only by uberTimesOfAllLevels.
	/// </summary>
	public static int[] hellikuLevels =
	{
		 60, 119, 148, 32, 147, 127, 128, 26
	};
	/// <summary>
	/// All of these levels need bit 0 of tauntExtended set for allHellikuRitualsPerformed to return
	/// true.
	/// </summary>
	public static int[] hellikuLinkedLevels =
	{
		 27, 63, 47, 104, 129, 53, 174, 142
	};
	/// <summary>
	/// Read only by uberTimesOfAllLevels, which adds their uber times to the total.
	/// </summary>
	public static int[] secretLevels = {
		91, 3, 4, 2, 80, 149
	};

	public GameObject selectorCamera;
	/// <summary>
	/// Set together with LevelTransition.startOutro; Update loads MainMenu once the transition has
	/// ended.
	/// </summary>
	private bool goToMainMenuSignal = false;
	private float levelToGoToTimestamp;
	/// <summary>
	/// -1 means no level is pending; playLevel sets it once, and Update then drifts the camera
	/// forward and loads the Game scene.
	/// </summary>
	private int levelToGoTo = -1;
	/// <summary>
	/// -1 means idle; lockedAnimation stamps the time and Update plays a 0.25 s forward nudge
	/// before resetting it.
	/// </summary>
	private float tryLockedTimestamp = -1;
	/// <summary>
	/// While lastZone equals zone the elevator is at rest; they differ during a fall, and most
	/// input waits for them to match. It starts at -1 during the intro.
	/// </summary>
	private int lastZone;
	/// <summary>
	/// Floor the elevator is passing right now, truncated from the eased position; the elevator
	/// panel shows it instead of the target floor.
	/// </summary>
	private int currentZone;
	/// <summary>
	/// Start of the current fall; -100 makes the interpolation count as already finished on load.
	/// </summary>
	private float zoneChangeTimestamp = -100;
	/// <summary>
	/// Landing time of the last fall; OnGUI's intro step 2 waits 0.3 s after it.
	/// </summary>
	private float elevatorLandedTimestamp;
	private float originalCameraY;
	/// <summary>
	/// Reset on each slot change so the lock sprite wiggle restarts from zero.
	/// </summary>
	private float slotChangedTimestamp;
	/// <summary>
	/// Slots around the ring, elevator included; 360 / 12 gives 30 degrees per slot, and turn wraps
	/// modulo this.
	/// </summary>
	private int count = 12;


	/// <summary>
	/// One particle prefab suffix per floor; Start loads all 9 and stacks them 20 units apart.
	/// </summary>
	private static string[] zoneEffectSuffix = new string[] {
		"Hell",
		"Hell",
		"Hell",
		"Witch",
		"Witch",
		"Witch",
		"Final",
		"Final",
		"Final"
	};
	public static string[] zoneEnvironment = new string[] {
		"Hell1",
		"Hell1",
		"Hell1",
		"Hell3",
		"Hell3",
		"Hell3",
		"Hell4",
		"Hell4",
		"Hell4",
	};
	/// <summary>
	/// Set by other scenes before loading this one, -1 for none; Start reads and clears zoneSignal
	/// and selectedSlotSignal.
	/// </summary>
	public static int zoneSignal = -1;
	public static int selectedSlotSignal = -1;
	/// <summary>
	/// Applied by Update only after the intro transition ends, through setSelectedSlot, so the
	/// camera visibly turns and footsteps play.
	/// </summary>
	public static int selectedAnimateToSlotSignal = -1;
	/// <summary>
	/// Static because drawDemoEndScreen is static; the click timestamp and counter detect rapid
	/// repeated portal clicks.
	/// </summary>
	private static float portalClickTimestamp = -1;
	private static int portalClickCounter = 0;
	private static float beerAnimationTimestamp = -100;




	/// <summary>
	/// Level id loaded by the demo end screen's portal and read by currentDemoScore; it also fills
	/// row 0, slot 10 of levelMapping.
	/// </summary>
	private const int SECRET_LEVEL = 9;

	/// <summary>
	/// currentDemoScore must equal this for updateDemoAchivement to grant the achievement.
	/// </summary>
	private const int DemoMaxScore = 37;



	public Font font;

	public Rect test = new Rect(0.0f, 0.0f, 1000.0f, 1000.0f);
	/// <summary>
	/// Holds only the last particle instance created in Start.
	/// </summary>
	private GameObject zoneEffect;

	private int zone = 0; // floor that player is chosing level from
	private int selectedSlot = 0;
	private Gate selectedGate;
	private Rewired.Player player;
	private GameObject elevator;
	private Vector3 elevatorOriginalPosition;

	/// <summary>
	/// Found by tag in Start; syncCamera calls adjustGateVolumes on them every frame.
	/// </summary>
	private GameObject[] gates;
	/// <summary>
	/// Net count of slow frames: it rises on each slow frame and falls by one on each fast frame,
	/// never below 0.
	/// </summary>
	private int badFrameCounter = 0;
	/// <summary>
	/// Current camera yaw in degrees, eased toward selectedSlot * 30 by syncCamera.
	/// </summary>
	private float cameraRotationY;

	/// <summary>
	/// Sums uberTime over every floor-table entry, then hellikuLevels, then secretLevels, scaling
	/// each by 0.001; for example 30000 and 45000 add 75. An id listed in more than one place is
	/// added once for each listing.
	/// </summary>
	public static float uberTimesOfAllLevels()
	{
		float sum = 0;
		for (int zone = 0; zone < LevelSelector.levelMapping.Length; zone++)
		{
			for (int slot = 0; slot < LevelSelector.levelMapping[zone].Length; slot++)
			{
				sum += LevelMetadata.levels[LevelSelector.levelMapping[zone][slot]].uberTime * 0.001f;
			}
		}
		for (int slot = 0; slot < LevelSelector.hellikuLevels.Length; slot++)
		{
			sum += LevelMetadata.levels[LevelSelector.hellikuLevels[slot]].uberTime * 0.001f;
		}
		for (int slot = 0; slot < LevelSelector.secretLevels.Length; slot++)
		{
			sum += LevelMetadata.levels[LevelSelector.secretLevels[slot]].uberTime * 0.001f;
		}
		return sum;
	}
	/// <summary>
	/// Assumes every row before the last is full width: 11 * 8 + 3 = 91.
	/// </summary>
	public static int getLevelMappingCount()
	{
		return levelMapping[0].Length * (levelMapping.Length - 1)
			+ levelMapping[levelMapping.Length - 1].Length;
	}
	/// <summary>
	/// Uses row 0's width for every floor; for example floor 2, slot 4 gives 2 * 11 + 4 = 26.
	/// </summary>
	public static int getGlobalLevelIndex(int zone, int levelIndexInZone)
	{
		int pack_size = LevelSelector.levelMapping[0].Length;
		return zone * pack_size + levelIndexInZone;
	}
	/// <summary>
	/// Scans rows in order and returns the first floor holding the id, or -1 when the id is not in
	/// the table.
	/// </summary>
	public static int zoneForLevel(int level)
	{
		for (int zone = 0; zone < LevelSelector.levelMapping.Length; zone++)
		{
			for (int slot = 0; slot < LevelSelector.levelMapping[zone].Length; slot++)
			{
				if (LevelSelector.levelMapping[zone][slot] == level)
				{
					return zone;
				}
			}
		}
		return -1;
	}
	/// <summary>
	/// Same scan as zoneForLevel but returns the column; callers pair the two to find a level's
	/// position.
	/// </summary>
	public static int slotForLevel(int level)
	{
		for (int zone = 0; zone < LevelSelector.levelMapping.Length; zone++)
		{
			for (int slot = 0; slot < LevelSelector.levelMapping[zone].Length; slot++)
			{
				if (LevelSelector.levelMapping[zone][slot] == level)
				{
					return slot;
				}
			}
		}
		return -1;
	}
	/// <summary>
	/// Counts a floor's levels whose skullWonTier is at least minTier; the default 1 counts any
	/// skull, and 2 counts only top-tier skulls.
	/// </summary>
	public static int skullsForZone(int zoneIndex, int minTier = 1)
	{
		int skullCount = 0;
		for (int slot = 0; slot < LevelSelector.levelMapping[zoneIndex].Length; slot++)
		{
			int level = LevelSelector.levelMapping[zoneIndex][slot];
			// -1 entries are skipped so they are never used as an index into the level records.
			if (level != -1)
			{
				if (Accounts.current.levels[level].skullWonTier >= minTier)
				{
					skullCount++;
				}
			}
		}
		return skullCount;
	}
	/// <summary>
	/// Counts levels on the floor whose taunt has been found, skipping -1 entries.
	/// </summary>
	public static int tauntsForZone(int zoneIndex)
	{
		int tauntCount = 0;
		for (int slot = 0; slot < LevelSelector.levelMapping[zoneIndex].Length; slot++)
		{
			int level = LevelSelector.levelMapping[zoneIndex][slot];
			if (level != -1)
			{
				if (Accounts.current.levels[level].tauntFound)
				{
					tauntCount++;
				}
			}
		}
		return tauntCount;
	}
	/// <summary>
	/// Reads the slot 9 entry, so the row must reach slot 9. Any tier other than -1 counts as
	/// beaten, so tier 0 passes here while skullsForZone's default does not count it.
	/// </summary>
	public static bool bossLevelBeatenInZone(int zoneIndex)
	{
		int bossLevel = LevelSelector.levelMapping[zoneIndex][LevelSelector.SLOT_BOSS];
		return bossLevel != -1 && Accounts.current.levels[bossLevel].skullWonTier != -1;
	}
	/// <summary>
	/// Counts linked levels with bit 0 of tauntExtended set and is true only when all 8 have it.
	/// </summary>
	public static bool allHellikuRitualsPerformed()
	{
		int hellikuRitualsActivatedCount = 0;
		for (int slot = 0; slot < LevelSelector.hellikuLinkedLevels.Length; slot++)
		{
			int level = LevelSelector.hellikuLinkedLevels[slot];
			LevelData data = Accounts.current.levels[level];
			if ((data.tauntExtended & 0x1) == 0x1)
			{
				hellikuRitualsActivatedCount++;
			}
		}

		return hellikuRitualsActivatedCount == LevelSelector.hellikuLinkedLevels.Length;
	}
	/// <summary>
	/// Returns false at the first table entry whose taunt is missing, and true only when every
	/// entry has one.
	/// </summary>
	public static bool allBeersCollected()
	{
		for (int zone = 0; zone < LevelSelector.levelMapping.Length; zone++)
		{
			for (int slot = 0; slot < LevelSelector.levelMapping[zone].Length; slot++)
			{
				int level = LevelSelector.levelMapping[zone][slot];
				if (!Accounts.current.levels[level].tauntFound)
				{
					return false;
				}
			}
		}
		return true;
	}
	/// <summary>
	/// Each table entry needs both its taunt and a tier 2 skull.
	/// </summary>
	public static bool allUbersWonAndBeersCollected()
	{
		for (int zone = 0; zone < LevelSelector.levelMapping.Length; zone++)
		{
			for (int slot = 0; slot < LevelSelector.levelMapping[zone].Length; slot++)
			{
				int level = LevelSelector.levelMapping[zone][slot];
				if (!Accounts.current.levels[level].tauntFound
					|| Accounts.current.levels[level].skullWonTier < 2)
				{
					return false;
				}
			}
		}
		return true;
	}

	private void Awake()
	{
		// Player 0 is fetched here so Update can read its buttons from the first frame.
		player = ReInput.players.GetPlayer(0);
		// The map state is sent only when the OneLiners instance exists.
		if (OneLiners.instance != null)
		{
			OneLiners.changeState(OneLiners.State.MAP);
		}
	}

	private void Start()
	{
		if (!AudioManager.isPlayingMenuSoundtrack())
		{
			AudioManager.playMenuSoundtrack();
		}
		AudioManager.preloadSoundtracksAudioData();
		slotChangedTimestamp = Time.time;
		Game.paused = false;
		LevelTransition.startIntro();
		Hud.finishInGameTimers();
		Game g = GetComponent<Game>();
		// Registers the selector as the current level on the Game component on this object.
		g.changeLevel(LevelMetadata.LEVEL_SELECTOR, false, false);
		RenderSettings.skybox = null;

		// Base camera height; Update adds the floor offset to it every frame.
		originalCameraY = selectorCamera.transform.position.y;
		// A value below 3 means the intro never finished, so it is forced back to 1 and the intro
		// replays from the start.
		if (Accounts.current.introData < 3)
		{
			Accounts.current.introData = 1; // play intro animation
		}
		if (Accounts.current.introData == 1)
		{
			// lastZone -1 against zone 0 makes Update animate a one-floor descent; OnGUI moves to
			// intro step 2 once lastZone reaches 0.
			lastZone = -1;
			zone = 0; // start with first zone
			zoneChangeTimestamp = Time.time;
			// The elevator stays selected during the fall; intro step 2 in OnGUI switches to slot
			// 0.
			selectedSlot = LevelSelector.SLOT_ELEVATOR; // start with first slot selected
            AudioManager.play2DSound(AudioManager.sounds2D.moveFloors[0]);
        }
		else if (LevelSelector.selectedSlotSignal == -1 && LevelSelector.zoneSignal == -1)
		{
			// already been in Selector in current play session
			lastZone = zone = LevelSelector.zoneForLevel(Accounts.current.lastLevel);
			// Returns the player to the slot of the last level played.
			selectedSlot = LevelSelector.slotForLevel(Accounts.current.lastLevel);

			// -1 means the last level is not in the floor table, so both floor and slot fall back
			// to 0.
			if (zone == -1)
			{
				// pick up demo level
				selectedSlot = 0;
				lastZone = zone = 0;
			}
			if (selectedSlot == -1)
			{
				selectedSlot = 0;
			}
		}
		else
		{
			// being directed here by level, pause menu or directly from game startup
			if (LevelSelector.zoneSignal >= 0)
			{
				// A floor past the table falls back to floor 0 and forces slot 0 through the slot
				// signal below.
				if (LevelSelector.zoneSignal >= LevelSelector.levelMapping.Length)
				{
					zone = 0; // pick up demo level
					LevelSelector.selectedSlotSignal = 0;
				}
				else
				{
					zone = LevelSelector.zoneSignal;
				}
				LevelSelector.zoneSignal = -1; // clear the signal
			}
			// When only the slot signal is set, zone keeps its field default 0.
			if (LevelSelector.selectedSlotSignal >= 0)
			{
				// The elevator slot is accepted even on the short last row, which has no entry at
				// 11.
				if (LevelSelector.selectedSlotSignal == LevelSelector.SLOT_ELEVATOR)
				{
					selectedSlot = LevelSelector.SLOT_ELEVATOR;
				}
				else if (LevelSelector.selectedSlotSignal >= LevelSelector.levelMapping[zone].Length)
				{
					selectedSlot = 0; // pick up first level in the zone
				}
				else
				{
					selectedSlot = LevelSelector.selectedSlotSignal;
				}
				LevelSelector.selectedSlotSignal = -1; // clear the signal
			}
		}

		// 360 / 12 is integer division giving 30, so slot 4 starts at 120; setting yaw directly
		// means the camera does not turn on entry.
		float rotationPerSlot = 360 / count;
		cameraRotationY = selectedSlot * rotationPerSlot; // rotate to selected slot

		refreshScoresForZone(zone);

		// Gates must be found before syncCamera, which passes through adjustGateVolumes to them.
		gates = GameObject.FindGameObjectsWithTag("Gate");
		syncCamera();

		elevator = GameObject.Find("elevator");
		// Saved so Update can place the elevator relative to this base position.
		this.elevatorOriginalPosition = elevator.transform.position;

		// Nine floors, each 20 units below the last, the same spacing Update uses for camera
		// height.
		for (int i = 0; i < 9; i++)
		{
			GameObject zoneEffectToLoad = Resources.Load<GameObject>("Environment/LevelSelectParticles" + zoneEffectSuffix[i]);
			zoneEffect = GameObject.Instantiate(zoneEffectToLoad);
			zoneEffect.transform.position += new Vector3(0, i * -20, 0);
		}
	}

	/// <summary>
	/// Dot of two unit vectors is the cosine of the angle between them; above 0.5 (within 60
	/// degrees of view) volume is closeness to the 10th, so 0.9 gives about 0.35 and 1 gives 1,
	/// otherwise silent.
	/// </summary>
	private void adjustGateVolumes()
	{
		foreach (GameObject gate in gates)
		{
			Vector3 dir = (gate.transform.position - selectorCamera.transform.position).normalized;
			Vector3 lookAtVector = selectorCamera.transform.forward.normalized;

			float closeness = Vector3.Dot(dir, lookAtVector);

			Gate gateScript = gate.GetComponent<Gate>();

			if (closeness > 0.5f)
			{
				gateScript.audioSource.volume = Mathf.Pow(closeness, 10);
			}
			else
			{
				gateScript.audioSource.volume = 0;
			}
		}
	}

	/// <summary>
	/// Initialises the drawing and UI helpers before OnGUI first uses them.
	/// </summary>
	void OnEnable()
	{
		EasterEggsPsd.init();
		DemoEndScreenPsd.init();
		HudPsd.init();
		LevelSelectorPsd.init();
		LeaderboardPsd.init();
		RallerixUI.init();
		LevelTransition.init();
		GameCursor.init();
		DebugHud.init();
	}

	/// <summary>
	/// Asks the leaderboard backend to refresh each level on the floor, passing this behaviour as
	/// context.
	/// </summary>
	private void refreshScoresForZone(int zoneIndex)
	{
		for (int slot = 0; slot < LevelSelector.levelMapping[zone].Length; slot++)
		{
			LeaderboardsBackend.refreshLevel(LevelSelector.levelMapping[zoneIndex][slot], this);
		}
	}

	/// <summary>
	/// Starts only when idle, so repeated presses during a nudge do not restart it.
	/// </summary>
	private void lockedAnimation()
	{
		if (this.tryLockedTimestamp < 0)
		{
			this.tryLockedTimestamp = Time.time;
		}
	}

	/// <summary>
	/// DeltaAngle gives the signed shortest turn from camera yaw to 890, which wraps to 170, so the
	/// window means yaw between 155 and 175. Slot 5 rests at 150 (difference 20) and slot 6 at 180
	/// (-10), so this is true only while the camera is turning between slots 5 and 6 on floor 6.
	/// </summary>
	private bool enter666()
	{
		float easterEggAngle = Mathf.DeltaAngle(cameraRotationY, 890);

		return zone == 6
			&& (selectedSlot == 5 || selectedSlot == 6)
			&& easterEggAngle > -5
			&& easterEggAngle < 15;
	}

	/// <summary>
	/// Confirm-button path, applying the same gates as OnGUI's play area: floor 8 slot 1 needs
	/// level 90 won, slot 2 needs 9 bacon strips, later floor 8 slots only nudge, slots below 9
	/// always play, and slots 9 and 10 need their counts.
	/// </summary>
	private void playSelected()
	{
		if (selectedSlot != LevelSelector.SLOT_ELEVATOR)
		{
			int tauntsFoundInZone = LevelSelector.tauntsForZone(zone);
			int skullsWonInZone = LevelSelector.skullsForZone(zone);

			// Does not return; the slot check below may call playLevel again, but playLevel keeps
			// only the first request, so level 91 wins.
			if (enter666())
			{
				// easter egg
				playLevel(91);
			}
			// Floor 8 is tested first because its row has only slots 0-2; any higher slot has no
			// level there.
			if (selectedSlot == 1 && zone == 8)
			{
				if (Accounts.current.levels[90].skullWonTier > 0)
				{
					// inside the hostile level room
					playLevel(LevelSelector.levelMapping[zone][selectedSlot]);
				}
				else
				{
					lockedAnimation();
				}
			}
			else if (selectedSlot == 2 && zone == 8)
			{
				// check total collected strips count
				int stripsFoundCount = LevelSelector.baconStripsFound();
				// 9 is the most baconStripsFound can return: one per floor 0-7 plus level 149.
				if (stripsFoundCount >= 9)
				{
					// in secret final boss room
					playLevel(LevelSelector.levelMapping[zone][selectedSlot]);
				}
				else
				{
					lockedAnimation();
				}
			}
			else if (zone == 8 && selectedSlot > 2)
			{
				lockedAnimation();
			}
			else if (selectedSlot < LevelSelector.SLOT_BOSS)
			{
				// normal levels (always unlocked)
				playLevel(LevelSelector.levelMapping[zone][selectedSlot]);
			}
			else if (selectedSlot == LevelSelector.SLOT_TAUNT)
			{
				if (tauntsFoundInZone >= LevelSelector.tauntsRequiredToUnlockTauntLevel)
				{
					playLevel(LevelSelector.levelMapping[zone][selectedSlot]);
				}
				else
				{
					lockedAnimation();
				}

			}
			else if (selectedSlot == LevelSelector.SLOT_BOSS)
			{
				if (skullsWonInZone >= LevelSelector.skullsRequiredToUnlockBossLevel)
				{
					playLevel(LevelSelector.levelMapping[zone][selectedSlot]);
				}
				else
				{
					lockedAnimation();
				}
			}
		}
		else
		{
			// elevator ahead
			if (zone < 8 && LevelSelector.bossLevelBeatenInZone(zone))
			{
				moveZoneToIndex(zone + 1);
			}
			else
			{
				lockedAnimation();
			}
		}
	}

	// Update is called once per frame
	void Update()
	{
		// Clicks cast a 100-unit ray from the cursor; an object named "taunt" is removed and its
		// find is stored on the LEVEL_SELECTOR record and saved.
		if (player.GetButtonDown(4))
		{
			Ray ray = selectorCamera.GetComponent<Camera>().ScreenPointToRay(Input.mousePosition);
			var hits = Physics.RaycastAll(ray, 100.0f);
			foreach (var hit in hits)
			{
				if (hit.transform.name == "taunt")
				{
					Destroy(hit.transform.gameObject);
					OneLiners.beerPickedUp();
					Accounts.current.levels[LevelMetadata.LEVEL_SELECTOR].tauntFound = true;
					Accounts.flushGameData();
				}
			}
		}

		// Runs once per account until the flag is set, and is paused during transitions, whose
		// frames are slow anyway.
		if (!Accounts.current.bigFrameDropDetected && !LevelTransition.inProgress())
		{
			if (Time.smoothDeltaTime > LevelSelector.tresholdToDecreaseQuality)
			{
				badFrameCounter++;
				// After more than 120 net slow frames the quality drops to 0, and both the flag
				// and the setting are saved, so this check never runs again for the account.
				if (badFrameCounter > 120) // last 2 seconds keep the lag spike
				{
					Accounts.current.bigFrameDropDetected = true;
					Accounts.flushGameData();

					GameSettings.settings.qualityLevel = 0;
					QualitySettings.SetQualityLevel(GameSettings.settings.qualityLevel);
					Game.syncEffectPrefab();
					GameSettings.flushData();
				}
			}
			else
			{
				badFrameCounter = Mathf.Max(0, badFrameCounter - 1);
			}
		}

		// Re-evaluated every frame, so a quality drop above switches these camera effects off at
		// once.
		selectorCamera.GetComponent<Smaa.SMAA>().enabled = UnityUtils.checkQualityLevelMoreOrEqual("RallerixUltra");
		selectorCamera.GetComponent<SSAOPro>().enabled = UnityUtils.checkQualityLevelMoreOrEqual("RallerixNormal");

		GameCursor.performUpdate();

		DebugHud.performUpdate();

		LeaderboardsBackend.update();

		// When unfocused or while the debug HUD holds the mouse, the rest of Update is skipped: no
		// input, camera motion or scene load. The frame-drop check and effects above still run.
		if (!Game.inFocus || DebugHud.isCapturingMouse())
		{
			return;
		}

		if (LevelTransition.transitionEnded() && selectedAnimateToSlotSignal != -1)
		{
			setSelectedSlot(selectedAnimateToSlotSignal);
			selectedAnimateToSlotSignal = -1;
		}

		// Turns the camera toward selectedSlot before the position is rebuilt below.
		syncCamera();

		// The scene loads only after the outro has finished; lastLevel is stored so Start can
		// return to this slot next time.
		if (LevelTransition.transitionEnded() && levelToGoTo != -1)
		{
			Accounts.current.lastLevel = levelToGoTo;
			SceneManager.LoadScene("Game");
		}

		if (LevelTransition.transitionEnded() && goToMainMenuSignal)
		{
			SceneManager.LoadScene("MainMenu");
		}

		// Turning and floor moves are accepted only while the elevator is at rest.
		if (lastZone == zone)
		{
			// normal controls on the selector, not falling anymore
			if (player.GetButtonDown(20))
			{
				turn(-1);
			}
			if (player.GetButtonDown(21))
			{
				turn(1);
			}
			if (selectedSlot == LevelSelector.SLOT_ELEVATOR)
			{
				if (zone > 0 && player.GetButtonDown(22))
				{
					moveZoneToIndex(zone - 1);
				}
				if (zone < 8 && player.GetButtonDown(23)
					&& LevelSelector.bossLevelBeatenInZone(zone))
				{
					moveZoneToIndex(zone + 1);
				}
			}
			else
			{
				if (player.GetButtonDown(22))
				{
					// Equals -(slot + 1); from slot 3 this is turn(-4), giving -1, which
					// setSelectedSlot wraps to 11, reaching the elevator by turning left.
					turn(LevelSelector.SLOT_ELEVATOR - selectedSlot - count);
				}
				if (player.GetButtonDown(23))
				{
					// Equals 11 - slot, so the move lands on slot 11 directly by turning right.
					turn(LevelSelector.SLOT_ELEVATOR - selectedSlot);
				}
			}
		}

		// The editor listens on a different button for the main-menu action.
		if ((Application.isEditor ? player.GetButtonDown(14) : player.GetButtonDown(13))
			&& !goToMainMenuSignal)
		{
			LevelTransition.startOutro();
			goToMainMenuSignal = true;
		}

		if (player.GetButtonDown(24))
		{
			playSelected();
		}

		Vector3 goToLevelCameraOffset = Vector3.zero;
		if (this.levelToGoTo != -1)
		{
			// Once a level is chosen, the camera moves forward 50 units per second until the scene
			// loads.
			goToLevelCameraOffset = selectorCamera.transform.forward * (Time.time - this.levelToGoToTimestamp) * 50;
		}

		Vector3 lockedCameraOffset = Vector3.zero;
		if (tryLockedTimestamp > 0)
		{
			// Over 0.25 s PingPong runs the phase 0 to 1 to 0 with a 0.125 s period, pushing the
			// camera up to 3 units forward and back.
			float dt = Time.time - tryLockedTimestamp;
			if (dt < 0.25f)
			{
				float period = 0.25f / 2;
				float phase = Mathf.PingPong(dt, period) / period;
				lockedCameraOffset = selectorCamera.transform.forward * phase * 3;
			}
			else
			{
				tryLockedTimestamp = -1;
			}
		}

		// One floor takes 1.2 s, and each extra floor adds 0.4 s; for example floor 0 to 3 takes
		// 1.2 + 2 * 0.4 = 2.0 s.
		float interpolationDuration = 1.2f + Mathf.Max(0, Mathf.Abs(lastZone - zone) - 1) * 0.4f;
		float interpolationPosition = Time.time - zoneChangeTimestamp;
		// Max(0) clamps the intro's start at -1; the cast truncates, so the panel shows a floor
		// only once it is fully reached.
		currentZone = Mathf.Max(0, (int)Mathf.SmoothStep(lastZone, zone, interpolationPosition / interpolationDuration));
		
		// Landing sets lastZone to zone, which re-enables input and stamps the time that intro
		// step 2 waits on.
		if (interpolationPosition >= interpolationDuration && lastZone != zone)
		{
			lastZone = zone;
			elevatorLandedTimestamp = Time.time;
		}

		// heightFrom is eased and heightTo linear, 20 units per floor; SmoothStep and Lerp clamp
		// t, so both settle at zone * -20 after landing.
		float heightFrom = Mathf.SmoothStep(lastZone, zone, interpolationPosition / interpolationDuration) * -20;
		float heightTo = Mathf.Lerp(lastZone, zone, interpolationPosition / interpolationDuration) * -20;
		// The elevator sits 12.5% of the way from the eased height toward the linear one, so it
		// trails the camera slightly during a fall.
		float elevatorCurrentHeight = Mathf.Lerp(heightFrom, heightTo, 0.125f);

		elevator.transform.position = elevatorOriginalPosition + new Vector3(0, elevatorCurrentHeight, 0);
		
		Vector3 yOffset = new Vector3(0f, originalCameraY + heightFrom, 0);
		// Position is rebuilt from offsets every frame; x and z come only from the offsets, so at
		// rest the camera is at x 0, z 0.
		selectorCamera.transform.position = goToLevelCameraOffset + lockedCameraOffset + yOffset;
	}

	/// <summary>
	/// MoveTowardsAngle turns at most 200 degrees per second by the shorter way round. The shown
	/// yaw is offset by five slots (150 degrees), so slot 0 renders at -150.
	/// </summary>
	private void syncCamera()
	{
		float rotationPerSlot = 360 / count;
		float toCameraRotation = selectedSlot * rotationPerSlot;
		cameraRotationY = Mathf.MoveTowardsAngle(cameraRotationY, toCameraRotation, Time.deltaTime * 200);
		selectorCamera.transform.rotation = Quaternion.Euler(0f, cameraRotationY - rotationPerSlot * 5, 0f);
		adjustGateVolumes();
	}

	/// <summary>
	/// C# % keeps the sign, so slot 0 turned by -1 gives -1, which setSelectedSlot wraps to 11;
	/// slot 11 turned by 1 gives 0.
	/// </summary>
	private void turn(int direction)
	{
		setSelectedSlot((selectedSlot + direction) % count);
	}

	/// <summary>
	/// Shortest distance around a ring of count slots; for example 1 to 10 of 12 is 9 forward or 3
	/// back, so it returns 3.
	/// </summary>
	private int portalDistance(int currentSlot, int targetSlot, int count)
	{
		int distance1;
		int distance2;
		if (currentSlot > targetSlot)
		{
			distance1 = (count - currentSlot) + targetSlot;
			distance2 = currentSlot - targetSlot;
		}
		else
		{
			distance1 = targetSlot - currentSlot;
			distance2 = (count - targetSlot) + currentSlot;
		}
		return Mathf.Abs(distance2 < distance1 ? distance2 * -1 : distance1);
	}

	private void setSelectedSlot(int slot)
	{
		// Reselecting the current slot plays no sound and keeps slotChangedTimestamp.
		if (selectedSlot == slot) return; // nothing to change

        // Measured before the negative slot is wrapped, which still works: 0 to -1 gives 1. Moves
        // over 3 slots play the loud footsteps.
        int relativeDistance = portalDistance(selectedSlot, slot, count);
        if (relativeDistance > 3)
        {
            AudioManager.play2DSound(AudioManager.sounds2D.footstepsLoud);
        }
        else
        {
            AudioManager.playRandom2DSound(AudioManager.sounds2D.footstep);
        }

        if (slot < 0)
		{
			slot += count;
		}
		selectedSlot = slot;
		slotChangedTimestamp = Time.time;
	}

	private void moveZoneToIndex(int index)
	{
		// Floor moves are ignored mid-fall.
		if (lastZone == zone) // can call only when not falling anymore
		{
			zone = index;
			zoneChangeTimestamp = Time.time;
			refreshScoresForZone(zone);

			int jumpDistance = Mathf.Abs(lastZone - zone);
			// index must differ from zone, since the sound list is indexed by distance minus one;
			// a one-floor jump plays moveFloors[0].
			AudioManager.play2DSound(AudioManager.sounds2D.moveFloors[jumpDistance - 1]);

			// The hint plays only when moving down to a reachable floor where no level has been
			// started yet.
			bool canGoDown = zone == 0 || bossLevelBeatenInZone(zone - 1);

			int timesStartedInNextFloor = 0;
			for (int slot = 0; slot < LevelSelector.levelMapping[zone].Length; slot++)
			{
				LevelData levelData = Accounts.current.levels[LevelSelector.levelMapping[zone][slot]];
				timesStartedInNextFloor += levelData.timesStarted;
			}
			if (canGoDown && timesStartedInNextFloor == 0 && zone > lastZone)
			{
				OneLiners.mapGoingDown(zone);
			}
		}
	}

	private void playLevel(int level)
	{
		// Only the first request counts until the scene changes, so later calls in the same frame
		// are ignored.
		if (this.levelToGoTo == -1)
		{
			LevelTransition.startOutro();
			this.levelToGoTo = level;
			this.levelToGoToTimestamp = Time.time;
		}
	}

	/// <summary>
	/// Each element is drawn between a stash and unstash of one anchor matrix, so the screen scales
	/// per corner. It also holds a hidden portal and taunt button.
	/// </summary>
	public static void drawDemoEndScreen()
	{
		RallerixUI.stashAndReplaceMatrix(RallerixUI.responsiveZoomMiddleCenter);
		DemoEndScreenPsd.draw_background(0, 0, 1, 1, 1, 1);
		RallerixUI.unstashMatrix();

		RallerixUI.stashAndReplaceMatrix(RallerixUI.responsiveMiddleRight);
		DemoEndScreenPsd.draw_backgroundPortal(0.0f, 0.0f, 1.0f, 1.0f, 1.0f, 1.0f);
		// A gap of over 0.5 s between clicks restarts the count.
		if (Time.unscaledTime - portalClickTimestamp > 0.5f)
		{
			portalClickCounter = 0;
		}
		// The third argument is 1 right after a click and falls to 0 after 0.25 s.
		if (DemoEndScreenPsd.button_portalClick(0.0f, 0.0f, 1.0f - Mathf.Clamp01((Time.unscaledTime - portalClickTimestamp) * 4.0f), 1.0f, 1.0f, 1.0f))
		{
			portalClickTimestamp = Time.unscaledTime;
			portalClickCounter += 1;
			// Six clicks, each within 0.5 s of the last, load SECRET_LEVEL directly with no
			// transition.
			if (portalClickCounter >= 2 * 3)
			{
				Accounts.current.lastLevel = LevelSelector.SECRET_LEVEL;
				SceneManager.LoadScene("Game");
			}
		}
		RallerixUI.unstashMatrix();

		RallerixUI.stashAndReplaceMatrix(RallerixUI.responsiveBottomRight);
		DemoEndScreenPsd.draw_pine(0, 0, 1, 1, 1, 1);

		DemoEndScreenPsd.draw_headup(0, 0, 1, 1, 1, 1);
		RallerixUI.unstashMatrix();

		RallerixUI.stashAndReplaceMatrix(RallerixUI.responsiveBottomLeft);
		DemoEndScreenPsd.draw_rallerixLogo(0, 0, 1, 1, 1, 1);
		RallerixUI.unstashMatrix();

		RallerixUI.stashAndReplaceMatrix(RallerixUI.responsiveTopCenter);
		DemoEndScreenPsd.draw_title(0, 0, 1, 1, 1, 1);
		RallerixUI.unstashMatrix();

		// Floor 0's stats, shifted 200 units left.
		drawCircleStats(0, -200);

		// draw demo middle debris
		RallerixUI.stashAndReplaceMatrix(RallerixUI.responsiveMiddleCenter);
		DemoEndScreenPsd.draw_middle(0, 0, 1, 1, 1, 1);

		// Uses the same LEVEL_SELECTOR record that Update's click-to-pick-up sets.
		LevelData tauntLevelData = Accounts.current.levels[LevelMetadata.LEVEL_SELECTOR];
		if (!tauntLevelData.tauntFound)
		{
			if (DemoEndScreenPsd.button_taunt(0, 0, 1, 1, 1, 1))
			{
				tauntLevelData.tauntFound = true;
				beerAnimationTimestamp = Time.unscaledTime;
				Accounts.flushGameData();
			}
		}
		else
		{
			// For one second after pickup the fade goes 1, down to 0 at 0.5 s, and back to 1, then
			// drawing stops.
			if ((Time.unscaledTime - beerAnimationTimestamp) < 1.0f)
			{
				float fade = 1.0f - Mathf.PingPong((Time.unscaledTime - beerAnimationTimestamp) * 2.0f, 1.0f);
				DemoEndScreenPsd.draw_taunt(0, 0, fade, 1, 1, 1);
			}
		}
		RallerixUI.unstashMatrix();
	}

	/// <summary>
	/// Counts the found taunt of each slot 10 level on floors 0-7 plus level 149, so the result is
	/// 0 to 9.
	/// </summary>
	public static int baconStripsFound()
	{
		int baconFoundCount = 0;
		for (int z = 0; z < 8; z++)
		{
			if (Accounts.current.levels[LevelSelector.levelMapping[z][LevelSelector.SLOT_TAUNT]].tauntFound)
			{
				baconFoundCount++;
			}
		}
		if (Accounts.current.levels[149].tauntFound) // hostile level
		{
			baconFoundCount++;
		}
		return baconFoundCount;
	}

	/// <summary>
	/// Returns a space for a space; otherwise picks a random character from index up to the end of
	/// the same word, since Range's int upper bound is exclusive.
	/// </summary>
	private char getRandomLetter(string line, int index)
	{
		if (line[index] == ' ')
		{
			return ' ';
		}

		int space = line.IndexOf(" ", index);
		if (space == -1)
		{
			space = line.Length;
		}

		return line[UnityEngine.Random.Range(index, space)];
	}

	/// <summary>
	/// Wiggles during every whole second whose count divides by everyXSeconds; within it, two sine
	/// cycles feed the third argument times 10 and scale peaks at 1.125 halfway. localTime starts
	/// at 0, so it moves at once after a slot change, then at 3 s, 6 s and so on.
	/// </summary>
	private void drawJumpingSprite(Texture texture, Rect rect, float localTime, int everyXSeconds = 3)
	{
		float x = 0;
		float scale = 1;
		if ((int)localTime % everyXSeconds == 0)
		{
			float t = localTime - (int)localTime;
			x = Mathf.Sin(t * Mathf.PI * 2 * 2);
			scale = 1 + Mathf.Sin(t * Mathf.PI) * 0.125f;
		}

		Hud.draw(texture, rect, x * 10, scale, scale, rect.width * 0.5f, rect.height * 0.5f, 1, 1, 1, 1);
	}

	void OnGUI()
	{
		RallerixUI.recalculateMatrices();
		RallerixUI.initFont(font);

		int skullsWon = LevelSelector.skullsForZone(this.zone);
		int tauntsFound = LevelSelector.tauntsForZone(this.zone);
		// Intro step 1 shows only the transition and waits until Update has landed the first fall.
		if (Accounts.current.introData == 1)
		{
			LevelTransition.draw();
			if (lastZone >= 0)
			{
				// level selector was put to background (now animating first transition)
				Accounts.current.introData = 2;
			}
			return;
		}
		else if (Accounts.current.introData == 2)
		{
			// wait for first transition
			if (Time.time - elevatorLandedTimestamp > 0.3f)
			{
				selectedSlot = 0;
				AudioManager.playRandom2DSound(AudioManager.sounds2D.footstep);
				Accounts.current.introData = 3;
				Accounts.flushGameData();
			}
			return;
		}


		// is hud button captured?
		bool isPlayButtonHovered;
		{
			RallerixUI.stashAndReplaceMatrix(RallerixUI.responsiveMiddleCenter);
			// Tested under the middle-center matrix because the rect is defined in that space;
			// later it also hides the hover caption.
			isPlayButtonHovered = LevelSelectorPsd.buttonPlayExtended_area_rect.Contains(GameCursor.position);
			RallerixUI.unstashMatrix();
		}

		if (isPlayButtonHovered && selectedSlot != LevelSelector.SLOT_ELEVATOR)
		{
			RallerixUI.stashAndReplaceMatrix(RallerixUI.responsiveStretchedVertically(0.5f, 0));
			LevelSelectorPsd.draw_playLevelHighlight(0, 0, 1, 1, 1, 1);
			RallerixUI.unstashMatrix();
		}

		// draw left button
		RallerixUI.stashAndReplaceMatrix(RallerixUI.responsiveBottomLeft);
		bool isBackButtonHovered = LevelSelectorPsd.buttonBackReserved_area_rect.Contains(GameCursor.position);
		RallerixUI.unstashMatrix();

		RallerixUI.stashAndReplaceMatrix(RallerixUI.responsiveStretchedVertically(0, 0));
		// The left screen strip acts as a turn button, except where the back button sits.
		bool hovered = GameCursor.position.x < LevelSelectorPsd.buttonLeftExtended_area_width && !isBackButtonHovered;
		if (hovered)
		{
			LevelSelectorPsd.draw_leftExtendedGlow(0, 0, 0.48f, 1, 1, 1);
		}
		if (RallerixUI.areaButton(hovered))
		{
			turn(-1);
		}
		RallerixUI.unstashMatrix();

		// draw right button
		RallerixUI.stashAndReplaceMatrix(RallerixUI.responsiveStretchedVertically(1, 0));
		hovered = GameCursor.position.x > LevelSelectorPsd.buttonRightExtended_area_x;
		if (hovered)
		{
			LevelSelectorPsd.draw_rightExtendedGlow(0, 0, 0.48f, 1, 1, 1);
		}
		if (RallerixUI.areaButton(hovered))
		{
			turn(1);
		}
		RallerixUI.unstashMatrix();

		// main menu button
		RallerixUI.stashAndReplaceMatrix(RallerixUI.responsiveBottomLeft);
		// The button is ignored while a transition is running.
		if (RallerixUI.button(LevelSelectorPsd.buttonBack_rect, Strings.mainMenu, ButtonType.Normal) && !LevelTransition.inProgress())
		{
			LevelTransition.startOutro();
			goToMainMenuSignal = true;
		}

		RallerixUI.unstashMatrix();

		RallerixUI.stashAndReplaceMatrix(RallerixUI.responsiveBottomCenter);
		LevelSelectorPsd.draw_slider_background(0, 0, 1, 1, 1, 1);
		// Slot x positions start at 88 and advance by sliderOffsets, so slot 0 is at 88, slot 1 at
		// 176 and slot 2 at 265.
		float skullCountX = 88;
		for (int slot = 0; slot < LevelSelector.SLOT_ELEVATOR; slot++)
		{
			// Skips slots the short last row lacks.
			if (slot >= LevelSelector.levelMapping[zone].Length)
			{
				continue;
			}

			int level = LevelSelector.levelMapping[zone][slot];
			LevelData data = Accounts.current.levels[level];
			string hint = Hud.levelNameString(level);

			// 1 is a click and 2 a drag; a drag only selects, and a click on the already selected
			// slot plays it. Both are ignored mid-fall.
			int actionTrigger = buttonContinuous_slider_element_background(slot == this.selectedSlot, skullCountX, 0, hint);
			if (actionTrigger > 0 && lastZone == zone)
			{
				if (this.selectedSlot != slot)
				{
					setSelectedSlot(slot);
				}
				else if (actionTrigger == 1)
				{
					playSelected();
				}
			}

			if (data.skullWonTier >= 1)
			{
				LevelSelectorPsd.draw_slider_skullNormal(skullCountX, 0, 1, 1, 1, 1);
			}
			if (data.skullWonTier >= 2)
			{
				LevelSelectorPsd.draw_slider_skullUber(skullCountX, 0, 1, 1, 1, 1);
			}
			if (data.tauntFound)
			{
				LevelSelectorPsd.draw_slider_taunt(skullCountX, 0, 1, 1, 1, 1);
			}
			skullCountX += LevelSelector.sliderOffsets[slot];
		}
		// The elevator slot sits at x 0 and only selects, never plays.
		if (buttonContinuous_slider_element_background(LevelSelector.SLOT_ELEVATOR == this.selectedSlot, 0, 0, "Elevator") > 0 && lastZone == zone)
		{
			if (this.selectedSlot != LevelSelector.SLOT_ELEVATOR)
			{
				setSelectedSlot(LevelSelector.SLOT_ELEVATOR);
			}
		}
		LevelSelectorPsd.draw_slider_elevatorIcon(0, 0, 1, 1, 1, 1);
		// Glows when the next floor is unlocked but no level there has been started; alpha (1 +
		// sin) * 0.75 ranges 0 to 1.5.
		if (zone < 8 && this.selectedSlot != LevelSelector.SLOT_ELEVATOR)
		{
			// level lock status
			int timesEnteredNextFloor = 0;
			for (int slot = 0; slot < LevelSelector.levelMapping[zone + 1].Length; slot++)
			{
				LevelData levelData = Accounts.current.levels[LevelSelector.levelMapping[zone + 1][slot]];
				timesEnteredNextFloor += levelData.timesStarted;
			}
			if (LevelSelector.bossLevelBeatenInZone(zone) && timesEnteredNextFloor == 0)
			{
				LevelSelectorPsd.draw_slider_elevatorGlow(0, 0, (1 + Mathf.Sin(Time.time * 6 + 0.5f)) * 0.75f, 1, 1, 1);
			}
		}

		if (skullsWon < LevelSelector.skullsRequiredToUnlockBossLevel)
		{
			LevelSelectorPsd.draw_slider_lockBoss(0, 0, 1, 1, 1, 1);
		}
		if (tauntsFound < LevelSelector.tauntsRequiredToUnlockTauntLevel)
		{
			LevelSelectorPsd.draw_slider_lockSecret(0, 0, 1, 1, 1, 1);
		}
		if (zone < 8 && !LevelSelector.bossLevelBeatenInZone(zone)) // lock elevator
		{
			LevelSelectorPsd.draw_slider_lockElevator(0, 0, 1, 1, 1, 1);
		}

		LevelSelectorPsd.draw_slider_foreground(0, 0, 1, 1, 1, 1);
		RallerixUI.unstashMatrix();

		GameCursor.show = true;
		RallerixUI.stashAndReplaceMatrix(RallerixUI.responsiveMiddleCenter);
		// Cleared each call and set only in the floor 8 branch, so leaving those slots hides the
		// message.
		helliku = null;
		if (selectedSlot == LevelSelector.SLOT_ELEVATOR)
		{
			hoverMessage = string.Empty;
			
			// Uses currentZone so the stats change as the elevator passes each floor.
			drawCircleStats(currentZone, 0);

			LevelSelectorPsd.draw_elevator_chains(0, -250, 1, 1, 1, 1);
			LevelSelectorPsd.draw_elevator_background(0, 0, 1, 1, 1, 1);

			const float sawRotationSpeed = 2000;
			float sawRotation = 0;
			// Saws spin only during a fall, in the direction set by the fall's sign, at 2000
			// degrees per second of Time.time.
			if (zone != lastZone)
			{
				sawRotation = -Mathf.Sign(zone - lastZone) * Time.time * sawRotationSpeed;
			}
			
			Hud.draw(LevelSelectorPsd.elevator_saw1, LevelSelectorPsd.elevator_saw1_rect, sawRotation, 1, 1,
				0.5f * LevelSelectorPsd.elevator_saw1_width,
				0.5f * LevelSelectorPsd.elevator_saw1_height,
				1, 1, 1, 1);
			Hud.draw(LevelSelectorPsd.elevator_saw2, LevelSelectorPsd.elevator_saw2_rect, sawRotation, 1, 1,
				0.5f * LevelSelectorPsd.elevator_saw2_width,
				0.5f * LevelSelectorPsd.elevator_saw2_height,
				1, 1, 1, 1);
			Hud.draw(LevelSelectorPsd.elevator_saw3, LevelSelectorPsd.elevator_saw3_rect, sawRotation, 1, 1,
				0.5f * LevelSelectorPsd.elevator_saw3_width,
				0.5f * LevelSelectorPsd.elevator_saw3_height,
				1, 1, 1, 1);
			Hud.draw(LevelSelectorPsd.elevator_saw4, LevelSelectorPsd.elevator_saw4_rect, sawRotation, 1, 1,
				0.5f * LevelSelectorPsd.elevator_saw4_width,
				0.5f * LevelSelectorPsd.elevator_saw4_height,
				1, 1, 1, 1);

			LevelSelectorPsd.draw_elevator_foreground(0, 0, 1, 1, 1, 1);

			// Two-column grid: x is (i % 2) * 133 and y is (i / 2) * 66, so floor 5 sits at (133,
			// 132); floor 8 is alone on row 4, moved to x 60.
			for (int zoneIndex = 0; zoneIndex < 9; zoneIndex++)
			{
				float offsetX = (zoneIndex % 2) * 133;
				float offsetY = (zoneIndex / 2) * 66;
				if (zoneIndex == 8)
				{
					offsetX = 60;
				}

				// Same unlock rule as the keyboard elevator: floor 0, or the floor above has its
				// boss beaten.
				bool isUnlocked = zoneIndex == 0 || LevelSelector.bossLevelBeatenInZone(zoneIndex - 1);
				bool isCurrentZone = zoneIndex == currentZone;

				Rect rect = UnityUtils.moveRect(LevelSelectorPsd.elevator_locked_rect, offsetX, offsetY);
				if (rect.Contains(GameCursor.position))
				{
					if (isCurrentZone)
					{
						LevelSelectorPsd.button_elevator_currentHover(offsetX, offsetY, 1, 1, 1, 1);
						this.hoverMessage = "Current floor";
					}
					else if (isUnlocked)
					{
						if (LevelSelectorPsd.button_elevator_unlockedHover(offsetX, offsetY, 1, 1, 1, 1))
						{
							// Clicking an unlocked floor can jump several floors in one fall.
							moveZoneToIndex(zoneIndex);
						}
						this.hoverMessage = "Move to floor: -" + (zoneIndex + 1);
					}
					else
					{
						if (LevelSelectorPsd.button_elevator_lockedHover(offsetX, offsetY, 1, 1, 1, 1))
						{
							lockedAnimation();
						}
						this.hoverMessage = "Beat level " + (zoneIndex * 10) + " to unlock this floor";
					}
				}
				else
				{
					if (isCurrentZone)
					{
						LevelSelectorPsd.button_elevator_current(offsetX, offsetY, 1, 1, 1, 1);
					}
					else if (isUnlocked)
					{
						LevelSelectorPsd.button_elevator_unlocked(offsetX, offsetY, 1, 1, 1, 1);
					}
					else
					{
						LevelSelectorPsd.button_elevator_locked(offsetX, offsetY, 1, 1, 1, 1);
					}
				}

				int timesStartedInFloor = 0;
				for (int slot = 0; slot < LevelSelector.levelMapping[zoneIndex].Length; slot++)
				{
					LevelData levelData = Accounts.current.levels[LevelSelector.levelMapping[zoneIndex][slot]];
					timesStartedInFloor += levelData.timesStarted;
				}
				// Marks unlocked floors, other than the current one, where nothing has been
				// started.
				if (isUnlocked && !isCurrentZone && timesStartedInFloor == 0)
				{
					LevelSelectorPsd.draw_elevator_exclamationBackgroundGlow(offsetX, offsetY, (1 + Mathf.Sin(Time.time * 6)) * 0.2f, 1, 1, 1);
					LevelSelectorPsd.draw_elevator_exclamationGlow(offsetX, offsetY, (1 + Mathf.Sin(Time.time * 6 + 0.5f)) * 0.5f, 1, 1, 1);
					LevelSelectorPsd.draw_elevator_exclamation(offsetX, offsetY, 1, 1, 1, 1);
				}
			}
		
			drawHoverMessage();

			RallerixUI.stashAndReplaceMatrix(RallerixUI.responsiveTopCenter);
			LevelSelectorPsd.draw_levelPanelName(0, 0, 1, 1, 1, 1);
			RallerixUI.label(UnityUtils.moveRect(LevelSelectorPsd.levelPanelName_rect, -12, -3), "Elevator (Floor -" + (currentZone + 1) + ")", 32, TextAnchor.MiddleCenter, "#f7af6a");
			RallerixUI.unstashMatrix();
		}
		else if (zone == 8 && selectedSlot > 2)
		{
			helliku = Strings.hellikuCollection[selectedSlot - 3];
			if (LevelSelectorPsd.button_buttonPlayExtended_area(0, 0, 1, 1, 1, 1))
			{
				lockedAnimation();
			}
		}
		else
		{
			int levelIndex = LevelSelector.levelMapping[zone][selectedSlot];
			LevelData levelData = Accounts.current.levels[levelIndex];
			LevelSelectorPsd.draw_levelPanel_background(0, 0, 1, 1, 1, 1);
			RallerixUI.label(LevelSelectorPsd.levelPanel_finishes_area_rect, "Finishes");
			RallerixUI.label(LevelSelectorPsd.levelPanel_finishesValue_area_rect, levelData.timesFinished.ToString());
			RallerixUI.label(LevelSelectorPsd.levelPanel_deaths_area_rect, "Deaths");
			RallerixUI.label(LevelSelectorPsd.levelPanel_deathsValue_area_rect, levelData.timesDied.ToString());
			RallerixUI.label(LevelSelectorPsd.levelPanel_restarts_area_rect, "Restarts");
			RallerixUI.label(LevelSelectorPsd.levelPanel_restartsValue_area_rect, levelData.timesReset.ToString());
			RallerixUI.label(LevelSelectorPsd.levelPanel_tries_area_rect, "Tries");
			RallerixUI.label(LevelSelectorPsd.levelPanel_triesValue_area_rect, levelData.timesStarted.ToString());

			{
				// Scores are drawn through a matrix anchored at screen center, 230 units left.
				var mtx = RallerixUI.responsiveMatrix(0.5f, 0.5f, -230, 0);
				Hud.drawScoresSinglePlayer(levelIndex, 0, mtx);
			}

			// The default caption, cleared further down unless the play area is hovered.
			hoverMessage = "Play Level";
			if (selectedSlot == 1 && zone == 8)
			{
				// Tier 0 or below counts as locked here; the lock label is fixed at 0/1.
				if (Accounts.current.levels[90].skullWonTier <= 0)
				{
					LevelSelectorPsd.draw_lockBackground(0, 0, 1, 1, 1, 1);
					drawJumpingSprite(LevelSelectorPsd.lockSkull, LevelSelectorPsd.lockSkull_rect, Time.time - slotChangedTimestamp);
					RallerixUI.label(LevelSelectorPsd.lockText_area_rect, string.Format("{0}/{1}", 0, 1));
					if (LevelSelectorPsd.button_buttonPlayExtended_area(0, 0, 1, 1, 1, 1))
					{
						lockedAnimation();
					}
					hoverMessage = "Beat Level 81 to unlock";
				}
				else
				{
					if (LevelSelectorPsd.button_buttonPlayExtended_area(0, 0, 1, 1, 1, 1))
					{
						playLevel(levelIndex);
					}
				}
			}
			else if (selectedSlot == 2 && zone == 8)
			{
				int baconFoundCount = LevelSelector.baconStripsFound();
				if (baconFoundCount < 9)
				{
					LevelSelectorPsd.draw_lockBackground(0, 0, 1, 1, 1, 1);
					drawJumpingSprite(LevelSelectorPsd.lockBacon, LevelSelectorPsd.lockBacon_rect, Time.time - slotChangedTimestamp);
					RallerixUI.label(LevelSelectorPsd.lockText_area_rect, string.Format("{0}/{1}", baconFoundCount, 9));
					if (LevelSelectorPsd.button_buttonPlayExtended_area(0, 0, 1, 1, 1, 1))
					{
						lockedAnimation();
					}
					hoverMessage = "Find all Bacon Strips to unlock";
				}
				else
				{
					if (LevelSelectorPsd.button_buttonPlayExtended_area(0, 0, 1, 1, 1, 1))
					{
						playLevel(levelIndex);
					}
				}
			}
			else if (selectedSlot == LevelSelector.SLOT_TAUNT)
			{
				if (tauntsFound < LevelSelector.tauntsRequiredToUnlockTauntLevel)
				{
					LevelSelectorPsd.draw_lockBackground(0, 0, 1, 1, 1, 1);
					drawJumpingSprite(LevelSelectorPsd.lockTaunt, LevelSelectorPsd.lockTaunt_rect, Time.time - slotChangedTimestamp);
					RallerixUI.label(LevelSelectorPsd.lockText_area_rect, string.Format("{0}/{1}", tauntsFound, LevelSelector.tauntsRequiredToUnlockTauntLevel));
					if (LevelSelectorPsd.button_buttonPlayExtended_area(0, 0, 1, 1, 1, 1))
					{
						lockedAnimation();
					}
					hoverMessage = "Find more hidden beers to unlock";
				}
				else
				{
					if (LevelSelectorPsd.button_buttonPlayExtended_area(0, 0, 1, 1, 1, 1))
					{
						playLevel(levelIndex);
					}
				}
			}
			else if (selectedSlot == LevelSelector.SLOT_BOSS)
			{
				if (skullsWon < LevelSelector.skullsRequiredToUnlockBossLevel)
				{
					LevelSelectorPsd.draw_lockBackground(0, 0, 1, 1, 1, 1);
					drawJumpingSprite(LevelSelectorPsd.lockSkull, LevelSelectorPsd.lockSkull_rect, Time.time - slotChangedTimestamp);
					RallerixUI.label(LevelSelectorPsd.lockText_area_rect, string.Format("{0}/{1}", skullsWon, LevelSelector.skullsRequiredToUnlockBossLevel));
					if (LevelSelectorPsd.button_buttonPlayExtended_area(0, 0, 1, 1, 1, 1))
					{
						lockedAnimation();
					}
					hoverMessage = "Win more skulls to unlock";
				}
				else
				{
					if (LevelSelectorPsd.button_buttonPlayExtended_area(0, 0, 1, 1, 1, 1))
					{
						playLevel(levelIndex);
					}
				}
			}
			else if (LevelSelectorPsd.button_buttonPlayExtended_area(0, 0, 1, 1, 1, 1))
			{
				if (enter666())
				{
					playLevel(91);
				}
				else
				{
					playLevel(levelIndex);
				}
			}
		
			if (!isPlayButtonHovered)
			{
				hoverMessage = string.Empty;
			}
			drawHoverMessage();

			RallerixUI.stashAndReplaceMatrix(RallerixUI.responsiveTopCenter);
			LevelSelectorPsd.draw_levelPanelName(0, 0, 1, 1, 1, 1);
			Hud.drawLevelInfoContent(LevelSelectorPsd.levelPanelName_rect, levelIndex);
			RallerixUI.unstashMatrix();

			LevelSelectorPsd.draw_levelPanel_skullCountSlot(0, 0, 1, 1, 1, 1);
			LevelSelectorPsd.draw_levelPanel_skullUberCountSlot(0, 0, 1, 1, 1, 1);
			if (levelData.skullWonTier >= 1)
			{
				LevelSelectorPsd.draw_levelPanel_skullCountNormal(0, 0, 1, 1, 1, 1);
			}
			if (levelData.skullWonTier >= 2)
			{
				LevelSelectorPsd.draw_levelPanel_skullCountUber(0, 0, 1, 1, 1, 1);
			}

			// Taunt.isBacon chooses whether the panel shows a bacon or a taunt icon.
			if (Taunt.isBacon(levelIndex))
			{
				LevelSelectorPsd.draw_levelPanel_baconCountSlot(0, 0, 1, 1, 1, 1);
				if (levelData.tauntFound)
				{
					LevelSelectorPsd.draw_levelPanel_baconSmall(0, 0, 1, 1, 1, 1);
				}
			}
			else
			{
				LevelSelectorPsd.draw_levelPanel_tauntCountSlot(0, 0, 1, 1, 1, 1);
				if (levelData.tauntFound)
				{
					LevelSelectorPsd.draw_levelPanel_tauntSmall(0, 0, 1, 1, 1, 1);
				}
			}
		}
		// Compared by reference, so selecting a different message set restarts the reveal.
		if (helliku != this.hellikuLast)
		{
			this.hellikuLast = helliku;
			hellikuMessageTime = 0.0f;
		}
		if (helliku != null)
		{
			EasterEggsPsd.draw_hellikuSign_backgroundBlack(0, 0, 0.5f, 1, 1, 1);

			// All three lines share one fade; each shows the first time / 3 of its text, so at 1.5
			// half of each line is revealed.
			float line3Fade = Mathf.Clamp(this.hellikuMessageTime / 3.0f, 0, 1);
			float line2Fade = Mathf.Clamp(this.hellikuMessageTime / 3.0f, 0, 1);
			float line1Fade = Mathf.Clamp(this.hellikuMessageTime / 3.0f, 0, 1);

			System.Text.StringBuilder line3 = new System.Text.StringBuilder(helliku[0].Substring(0, (int)(helliku[0].Length * line3Fade)));
			System.Text.StringBuilder line2 = new System.Text.StringBuilder(helliku[1].Substring(0, (int)(helliku[1].Length * line2Fade)));
			System.Text.StringBuilder line1 = new System.Text.StringBuilder(helliku[2].Substring(0, (int)(helliku[2].Length * line1Fade)));

			// The unrevealed rest is rebuilt every call from random letters of the same word,
			// spaces kept, so it flickers while keeping word lengths.
			for (int i = line3.Length; i < helliku[0].Length; i++)
			{
				line3.Append(this.getRandomLetter(helliku[0], i));
			}

			for (int i = line2.Length; i < helliku[1].Length; i++)
			{
				line2.Append(this.getRandomLetter(helliku[1], i));
			}

			for (int i = line1.Length; i < helliku[2].Length; i++)
			{
				line1.Append(this.getRandomLetter(helliku[2], i));
			}

			RallerixUI.label(EasterEggsPsd.hellikuSign_line3_area_rect, line3.ToString(), 40, TextAnchor.MiddleCenter, "#ff0000");
			RallerixUI.label(EasterEggsPsd.hellikuSign_line2_area_rect, line2.ToString(), 40, TextAnchor.MiddleCenter, "#ff0000");
			RallerixUI.label(EasterEggsPsd.hellikuSign_line1_area_rect, line1.ToString(), 40, TextAnchor.MiddleCenter, "#ff0000");
			// Advances on every OnGUI call, which Unity makes several times per frame.
			hellikuMessageTime += Time.deltaTime * 2;
		}

		OneLiners.drawSubtitles();
		DebugHud.draw(this);
		GameCursor.draw();
		// Pops the middle-center matrix pushed before the slot-specific panels.
		RallerixUI.unstashMatrix();

		// Drawn last so the transition covers everything else.
		LevelTransition.draw();
	}
	/// <summary>
	/// Adds floor 0's skulls, top-tier skulls and taunts, plus SECRET_LEVEL's skull, top skull and
	/// taunt and the selector's own taunt.
	/// </summary>
	private static int currentDemoScore()
	{
		LevelData normalLevelData = Accounts.current.levels[LevelSelector.SECRET_LEVEL];
		LevelData selectorLevelData = Accounts.current.levels[LevelMetadata.LEVEL_SELECTOR];

		int skullsWon = LevelSelector.skullsForZone(0)
			+ (normalLevelData.skullWonTier > 0 ? 1 : 0);
		int skullsUberWon = LevelSelector.skullsForZone(0, 2)
			+ (normalLevelData.skullWonTier > 1 ? 1 : 0);
		int tauntsFound = LevelSelector.tauntsForZone(0)
			+ (normalLevelData.tauntFound ? 1 : 0)
			+ (selectorLevelData.tauntFound ? 1 : 0);

		int completedScore = 0
			+ skullsWon
			+ skullsUberWon
			+ tauntsFound;
		return completedScore;
	}
	/// <summary>
	/// Latches after the first match, so Steam is queried at most once per session after that.
	/// </summary>
	private static bool achievementSubmitted = false;
	public static void updateDemoAchivement()
	{
		// Without Steam initialised nothing is checked, and the next call tries again.
		if (!RallerixSteam.initialized)
		{
			return;
		}

		if (achievementSubmitted)
		{
			return;
		}

		if (LevelSelector.currentDemoScore() == LevelSelector.DemoMaxScore)
		{
			bool alreadyAchieved = false;
			// SetAchievement and StoreStats run only when Steam reports the achievement as not yet
			// unlocked.
			SteamUserStats.GetAchievement("DemoComplete", out alreadyAchieved);
			if (!alreadyAchieved)
			{
				SteamUserStats.SetAchievement("DemoComplete");
				SteamUserStats.StoreStats();
			}
			achievementSubmitted = true;
		}
	}
	/// <summary>
	/// Each goal is 11, for 33 in all; for example 11 skulls, 5 top skulls and 8 taunts give 24 /
	/// 33, shown as 72%.
	/// </summary>
	public static void drawCircleStats(int zoneIndex, float offsetX = 0)
	{
		int skullsWon = LevelSelector.skullsForZone(zoneIndex);
		int skullsUberWon = LevelSelector.skullsForZone(zoneIndex, 2);
		int tauntsFound = LevelSelector.tauntsForZone(zoneIndex);
		int completedScore = skullsWon + skullsUberWon + tauntsFound;
		RallerixUI.stashAndReplaceMatrix(RallerixUI.responsiveMiddleCenter);
		int skullsGoal = LevelSelector.SLOT_ELEVATOR;
		int skullsUberGoal = LevelSelector.SLOT_ELEVATOR;
		int bonusGoal = LevelSelector.SLOT_ELEVATOR;
		int skullsUberSecretBonus = 0;
		int skullsSecretBonus = 0;
		int bonusSecretBonus = 0;
		LevelSelectorPsd.draw_circleStats_background(0, 0, 1, 1, 1, 1);
		RallerixUI.label(LevelSelectorPsd.circleStats_skullsNormal_area_rect, string.Format("{0}/{1}", skullsWon + skullsSecretBonus, skullsGoal), 20, TextAnchor.MiddleCenter);
		RallerixUI.label(LevelSelectorPsd.circleStats_skullsUber_area_rect, string.Format("{0}/{1}", skullsUberWon + skullsUberSecretBonus, skullsUberGoal), 20, TextAnchor.MiddleCenter);
		RallerixUI.label(LevelSelectorPsd.circleStats_taunts_area_rect, string.Format("{0}/{1}", tauntsFound + bonusSecretBonus, bonusGoal), 20, TextAnchor.MiddleCenter);

		RallerixUI.label(LevelSelectorPsd.circleStats_totalText_area_rect, "Completed");
		// The int cast truncates, so 72.7 shows as 72.
		RallerixUI.label(LevelSelectorPsd.circleStats_totalValue_area_rect, ((int)((completedScore / (float)(skullsGoal + skullsUberGoal + bonusGoal)) * 100)).ToString() + "%");

		string title = string.Format(@"<color=#f7af6a><size=34>Floor Stats</size></color>", zoneIndex + 1);
		// This changes the shared GUI skin, so later labels drawn with the default skin are also
		// left-aligned.
		GUI.skin.label.alignment = TextAnchor.MiddleLeft;
		UnityEngine.GUI.Label(LevelSelectorPsd.circleStats_zoneName_area_rect, title);

		int zoneFinishesSum = 0;
		int zoneDeathsSum = 0;
		int zoneRestartsSum = 0;
		int zoneTriesSum = 0;
		// Sums the visit counters over every level on the floor.
		for (int slot = 0; slot < LevelSelector.levelMapping[zoneIndex].Length; slot++)
		{
			LevelData levelData = Accounts.current.levels[LevelSelector.levelMapping[zoneIndex][slot]];
			zoneFinishesSum += levelData.timesFinished;
			zoneDeathsSum += levelData.timesDied;
			zoneRestartsSum += levelData.timesReset;
			zoneTriesSum += levelData.timesStarted;
		}

		RallerixUI.label(LevelSelectorPsd.circleStats_finishes_area_rect, "Finishes");
		RallerixUI.label(LevelSelectorPsd.circleStats_finishesValue_area_rect, zoneFinishesSum.ToString());
		RallerixUI.label(LevelSelectorPsd.circleStats_deaths_area_rect, "Deaths");
		RallerixUI.label(LevelSelectorPsd.circleStats_deathsValue_area_rect, zoneDeathsSum.ToString());
		RallerixUI.label(LevelSelectorPsd.circleStats_restarts_area_rect, "Restarts");
		RallerixUI.label(LevelSelectorPsd.circleStats_restartsValue_area_rect, zoneRestartsSum.ToString());
		RallerixUI.label(LevelSelectorPsd.circleStats_tries_area_rect, "Tries");
		RallerixUI.label(LevelSelectorPsd.circleStats_triesValue_area_rect, zoneTriesSum.ToString());
		RallerixUI.unstashMatrix();
	}

	/// <summary>
	/// The three lines of the current floor 8 message, or null when none is shown; hellikuLast
	/// detects a change.
	/// </summary>
	private string[] helliku;
	private string[] hellikuLast;
	private float hellikuMessageTime;
	/// <summary>
	/// Horizontal step after each slider slot 0-10, read by OnGUI to place the next slot.
	/// </summary>
	private static int[] sliderOffsets = new int[]
	{
		88,
		89,
		88,
		88,

		88,
		89,
		88,
		89,

		88,
		88,
		88
	};
	/// <summary>
	/// An empty caption slides out; lastHoverMessage detects changes between calls.
	/// </summary>
	private string hoverMessage = string.Empty;
	private string lastHoverMessage = string.Empty;
	/// <summary>
	/// -1 marks each slide as inactive; only one of the two is set at a time.
	/// </summary>
	private float showLevelPlayHintTimestamp = -1;
	private float showLevelPlayHintWithdrawTimestamp = -1;

	/// <summary>
	/// A caption slides in from -60 to 0 over 1/6 s and out over 1/8 s. The slide-in time is set
	/// only when inactive, so switching between two non-empty captions keeps it in place.
	/// </summary>
	private void drawHoverMessage()
	{
		RallerixUI.stashAndReplaceMatrix(RallerixUI.responsiveTopCenter);
		float topOffset = -60;
		if (this.lastHoverMessage != this.hoverMessage)
		{
			this.lastHoverMessage = this.hoverMessage;
			if (this.hoverMessage == string.Empty)
			{
				this.showLevelPlayHintTimestamp = -1;
				if (this.showLevelPlayHintWithdrawTimestamp < 0)
				{
					this.showLevelPlayHintWithdrawTimestamp = Time.time;
				}

			}
			else
			{
				if (this.showLevelPlayHintTimestamp < 0)
				{
					this.showLevelPlayHintTimestamp = Time.time;
				}
				this.showLevelPlayHintWithdrawTimestamp = -1;
			}
		}

		if (this.showLevelPlayHintTimestamp > 0)
		{
			topOffset = -60 + 60 * Mathf.Clamp01((Time.time - this.showLevelPlayHintTimestamp) * 6);
		}
		else if (this.showLevelPlayHintWithdrawTimestamp > 0)
		{
			topOffset = -60 + 60 * (1 - Mathf.Clamp01((Time.time - this.showLevelPlayHintWithdrawTimestamp) * 8));
		}
		LevelSelectorPsd.draw_playLevelCaption(0, topOffset, 1, 1, 1, 1);
		RallerixUI.label(UnityUtils.moveRect(LevelSelectorPsd.playLevelCaption_rect, 0, topOffset), hoverMessage, 24, TextAnchor.MiddleCenter, "#debd95");
		RallerixUI.unstashMatrix();
	}
	/// <summary>
	/// Immediate-mode slot button: the Repaint pass draws the selected or hover state and the hint.
	/// A left MouseDown or MouseDrag inside the rect returns 1 or 2 and uses the event so later
	/// controls ignore it; every other pass returns 0.
	/// </summary>
	public static int buttonContinuous_slider_element_background(bool selected = false, float offsetX = 0, float offsetY = 0, string hint = "")
	{
		// A passive control ID lets GetTypeForControl filter events for this control.
		int controlID = GUIUtility.GetControlID(FocusType.Passive);
		EventType eventType = Event.current.GetTypeForControl(controlID);
		int result = 0;
		if (eventType == EventType.Repaint)
		{
			bool hovered = UnityUtils.moveRect(LevelSelectorPsd.slider_slot_area_rect, offsetX, offsetY).Contains(GameCursor.position);

			if (selected)
			{
				LevelSelectorPsd.draw_slider_selected(offsetX, offsetY);
			}
			else if (hovered)
			{
				LevelSelectorPsd.draw_slider_hover(offsetX, offsetY);
			}
			if (hovered && hint != string.Empty)
			{
				LevelSelectorPsd.draw_slider_hintLong(offsetX, offsetY);
				RallerixUI.label(UnityUtils.moveRect(LevelSelectorPsd.slider_hintLong_rect, offsetX, offsetY), hint, 18, TextAnchor.MiddleCenter, "#debd95");
			}
		}
		if (eventType == EventType.MouseDown || eventType == EventType.MouseDrag)
		{
			if (Event.current.button == 0)
			{
				Rect rect = UnityUtils.moveRect(LevelSelectorPsd.slider_slot_area_rect, offsetX, offsetY);
				if (rect.Contains(GameCursor.position))
				{
					result = (eventType == EventType.MouseDown) ? 1 : 2;
					GUI.changed = true;
					Event.current.Use();
				}
			}
		}
		return result;
	}
}
