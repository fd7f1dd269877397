/*
 * Turns player input into first-person motion, camera feel and hand powers for the character on
 * this object. Look and move input from Rewired player 0 becomes body yaw, camera pitch and move
 * or jump requests on the CharacterMotor. Update chooses by GameManager gameplay state and by
 * which power sequence is running. While a teleport path is followed or a split rewind plays back,
 * the motor is disabled and this class moves the transform itself; in the wall-sticking and normal
 * cases input goes to the motor. The separately instantiated CharacterView is placed in LateUpdate
 * from fixed-step samples of cameraRoot. RestartLevelCallback clears all per-attempt state and is
 * first run at the end of Start.
 */
using Rewired;
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Only CharacterMotor is guaranteed by this attribute; Awake also fetches a CharacterController, a
/// GameManager and a HandEffects from the same object and uses them without null checks.
/// </summary>
[RequireComponent(typeof(CharacterMotor))]
public class FPSInputController : MonoBehaviour
{
    public const float ENDLESS_SPEEDUP_DURATION = 1.5f;
    /// <summary>
    /// Applied as motor.speedBoostRatio for as long as speedUpSeconds stays above zero, and reset
    /// to 1 once it runs out.
    /// </summary>
    public const float ENDLESS_SPEEDUP_STRENGTH = 1.4f;

    /// <summary>
    /// Length in seconds of the blur after beerPickedUpTime; Update feeds t = elapsed / 2.5 into
    /// drunkBlurCurve, so 1.25 s after drinking the curve is read at 0.5.
    /// </summary>
    private const float drunkennessDuration = 2.5f;

    /// <summary>
    /// Normal gravity, assigned to Physics.gravity on restart; gravityPower(true) uses its negation
    /// (0, 10, 0). It is a mutable static, so changing it affects every later restart.
    /// </summary>
    public static Vector3 GRAVITY = new Vector3(0f, -10f, 0f);
    public static int hellikuBloodSplatterOnPlatform = 0;

    /// <summary>
    /// With 20 samples per second this sizes the split buffer at 3960 * 20 = 79,200 records; Update
    /// forces a rewind before the buffer runs out.
    /// </summary>
    private const int SPLIT_FRAME_RECORD_SECONDS = 3960;
    private const int SPLIT_FRAME_SAMPLES_PER_SECOND = 20;
    /// <summary>
    /// After a teleport exit onto a wall, the motor stays disabled for this many seconds before
    /// falling resumes.
    /// </summary>
    private const float STICKING_TIME = 0.05f;
    /// <summary>
    /// Over this many seconds after STICKING_TIME, motor.movement.maxFallSpeed is scaled by
    /// stickingFallCurve; at 0.1 s after sticking, tFall is (0.1 - 0.05) / 0.1 = 0.5.
    /// </summary>
    private const float STICKING_FALL_TIME = 0.1f;
    /// <summary>
    /// One split sample: rotationX stores body yaw (the transform's euler y) and rotationY stores
    /// camera pitch, matching the fields of the same names on the controller.
    /// </summary>
    private struct SplitFrameRecord
    {
        public Vector3 position;
        public float rotationX;
        public float rotationY;
    }
    /// <summary>
    /// Static, so every instance shares it; slot 0 holds the split start, Update appends in time
    /// order and the rewind reads it backwards from splitFrameCounter - 1 down to 0.
    /// </summary>
    private static SplitFrameRecord[] splitFrameRecords = new SplitFrameRecord[SPLIT_FRAME_RECORD_SECONDS * SPLIT_FRAME_SAMPLES_PER_SECOND];

    /// <summary>
    /// Multiplies Time.deltaTime when advancing the wobble phase, giving 10 radians of phase per
    /// second of falling.
    /// </summary>
    private const float wobbleSpeedMagnifier = 10;
    /// <summary>
    /// Seconds in the air before hand wobble, radial blur and the wobble phase start.
    /// </summary>
    private const float minTimeToWobble = 1.5f;

    /// <summary>
    /// Blur profile along a teleport path; followPathUpdate reads it through sampleArray, which
    /// returns one minus the interpolated entry.
    /// </summary>
    private static float[] curveSamples =
    {
        0.97f,0.965f,0.955f,0.95f,0.945f,0.935f,0.93f,0.92f,0.915f,0.905f,0.895f,0.885f,0.875f,0.87f,0.855f,0.85f,0.835f,0.82f,0.81f,0.795f,0.775f,0.765f,0.76f,0.745f,0.735f,0.72f,0.715f,0.705f,0.69f,0.68f,0.67f,
        0.665f,0.65f,0.64f,0.62f,0.615f,0.6f,0.585f,0.575f, 0.57f, 0.555f, 0.55f, 0.535f, 0.525f, 0.51f, 0.505f, 0.485f, 0.475f, 0.465f,
        0.455f, 0.45f, 0.435f, 0.425f, 0.415f, 0.405f, 0.395f, 0.385f, 0.375f, 0.365f, 0.36f, 0.35f, 0.34f, 0.33f, 0.32f, 0.31f, 0.305f, 0.295f,
        0.29f, 0.285f, 0.27f, 0.265f, 0.26f, 0.25f, 0.245f, 0.24f, 0.23f, 0.23f, 0.22f, 0.215f, 0.2f, 0.195f, 0.19f, 0.185f, 0.175f, 0.17f, 0.165f,
        0.155f, 0.15f, 0.14f, 0.135f, 0.13f, 0.13f, 0.125f, 0.12f, 0.115f, 0.115f, 0.11f, 0.105f, 0.105f, 0.1f, 0.1f, 0.095f, 0.09f, 0.09f,
        0.085f, 0.085f, 0.08f, 0.075f, 0.075f, 0.075f, 0.07f, 0.065f, 0.065f, 0.065f, 0.06f, 0.06f, 0.055f, 0.055f, 0.05f, 0.05f, 0.05f, 0.05f,
        0.05f, 0.045f, 0.045f, 0.045f, 0.045f, 0.04f, 0.04f, 0.04f, 0.04f, 0.04f, 0.04f, 0.035f, 0.04f, 0.035f, 0.035f, 0.035f, 0.035f, 0.03f,
        0.03f, 0.03f, 0.03f, 0.03f, 0.03f, 0.03f, 0.03f, 0.03f, 0.03f, 0.03f, 0.03f, 0.03f, 0.03f, 0.03f, 0.03f, 0.03f, 0.03f, 0.03f, 0.03f,
        0.03f, 0.03f, 0.03f, 0.03f, 0.03f, 0.03f, 0.03f, 0.03f, 0.03f, 0.03f, 0.03f, 0.03f, 0.03f, 0.035f, 0.035f, 0.035f, 0.04f, 0.045f, 0.05f,
        0.055f, 0.065f, 0.07f, 0.08f, 0.095f, 0.1f, 0.115f, 0.13f, 0.15f, 0.165f, 0.19f, 0.21f, 0.23f, 0.255f, 0.27f, 0.295f, 0.335f, 0.37f
    };

    /// <summary>
    /// These static counters are cleared in RestartLevelCallback; in this code hellikuMetalSigns is
    /// a bitmask filled by metal gestures and hellikuInputMovement adds the squared move input each
    /// handleInput call.
    /// </summary>
    public static int hellikuHeadbangDestroyed;
    public static float hellikuInputMovement;
    public static int hellikuMetalSigns;

    /// <summary>
    /// Created in Awake as a separate scene object, not as a child, so OnDestroy has to destroy it
    /// explicitly.
    /// </summary>
    public CharacterView characterView;
    private CharacterMotor motor;
    private CharacterController characterController;
    public GameObject projectileOrigin;
    public GameObject projectile;
    public GameObject projectileTeleport;
    /// <summary>
    /// Non-null while a teleport charge is in flight; the next Fire2 follows its recorded path and
    /// kills it.
    /// </summary>
    public Projectile activeTeleportProjectile;
    public GameObject projectilePlatform;
    /// <summary>
    /// Non-null while a platform projectile is in flight; the next Fire2 turns its position into a
    /// platform.
    /// </summary>
    public Projectile activePlatformProjectile;
    /// <summary>
    /// Current hand power; RestartLevelCallback puts back the value captured in Start.
    /// </summary>
    public PowerupType power;
    public bool teleportExitSignal;
    public bool teleportKillSignal;
    public GameObject teleportSignalObject;
    /// <summary>
    /// After a teleport path ends, a non-zero normal with y below 0.01 starts wall sticking and is
    /// then cleared to zero.
    /// </summary>
    public Vector3 teleportSignalNormal;
    /// <summary>
    /// Non-null only while the character is carried along a teleport path; finishFollowPath sets it
    /// to null, which Update reads as "path just ended".
    /// </summary>
    public Path followPath;
    /// <summary>
    /// Seconds travelled along the path, measured from the first point's timestamp and advanced
    /// faster than real time.
    /// </summary>
    public float followPathTime;
    public float timeSampled;
    /// <summary>
    /// Index of the end point of the path segment currently being interpolated; it only moves
    /// forward.
    /// </summary>
    public uint currentIndex;
    /// <summary>
    /// Vertical offset added to every path position, chosen in startFollowingPath so the end point
    /// is free of geometry.
    /// </summary>
    private Vector3 followPathOffset = Vector3.zero;

    private WalkSound walkSound;
    private AudioSource walkAudioSource;
    private GameManager gameManager;

    /// <summary>
    /// Camera pitch in degrees, kept in minimumY..maximumY by handleMouseLook and written to
    /// cameraRoot as -rotationY.
    /// </summary>
    public float rotationY;
    /// <summary>
    /// Yaw applied this frame only; it is overwritten each handleMouseLook call and not
    /// accumulated.
    /// </summary>
    public float rotationX;
    /// <summary>
    /// Remaining speed-boost time, counted down by Time.deltaTime in Update.
    /// </summary>
    public float speedUpSeconds = 0;
    public float minimumY = -89;
    public float maximumY = 89;

    public GameObject cameraRoot;
    /// <summary>
    /// Grows with forward input times deltaTime while grounded; animateHandPosition uses it as the
    /// phase of the hand bob, and Start clears it.
    /// </summary>
    public float handMovementCounter;
    /// <summary>
    /// Blend between the middle and attractor shoot lines: about 1 with no wall within 0.6 m to the
    /// right, down to 0.2 when touching one.
    /// </summary>
    private float distanceFromWallToRightRatio;
    /// <summary>
    /// Degrees, eased toward targetHandAngle at 100 degrees per second and added along the hand's
    /// axis mask in updateHandEquiped.
    /// </summary>
    private float currentHandAngle;
    private float targetHandAngle;
    /// <summary>
    /// Extra camera height near ledges, recomputed each handleInput call and applied in tiltCamera.
    /// </summary>
    private float currentHeadOffsetY;
    private float originalHeadY;
    private float shakeImpactVelocity;
    /// <summary>
    /// Time the last shake started; -1 means no shake yet, so the "&gt; 0" check in Update skips
    /// the shake.
    /// </summary>
    private float shakeTimestamp = -1;
    private float shakeInterval = 0.7f;
    private Quaternion shakeRotation = Quaternion.identity;
    public float portalPassTime = -1;

    public GameObject landParticles;
    public GameObject landParticlesSmall;

    /// <summary>
    /// Starts at -10 so the equip lerp in updateHandEquiped is already finished on the first frame.
    /// </summary>
    public float handEqupiedTimestamp = -10f;
    public bool handEqupied;
    /// <summary>
    /// Time of the last teleport, used to delay an in-air charge shot by 0.2 s; -1 when none is
    /// pending.
    /// </summary>
    private float teleportedInAirTime = -1f;
    /// <summary>
    /// Set when an in-air charge was requested too soon after teleporting; Update fires it once 0.2
    /// s have passed.
    /// </summary>
    private bool teleportActivatedInAir;
    /// <summary>
    /// -1 means not drunk; any positive value is the start of a drunkennessDuration window.
    /// </summary>
    private float beerPickedUpTime = -1f;
    private bool mergeSoundPlayed;
    private AnimationCurve drunkBlurCurve;
    /// <summary>
    /// Number of split samples written, which is also the next write index.
    /// </summary>
    private int splitFrameCounter;
    private float splitFrameLastSampleTimestamp;
    public GameObject splitGhost;
    /// <summary>
    /// Time the rewind began; float.MinValue when idle.
    /// </summary>
    private float splitTransitionStarted;
    /// <summary>
    /// Time the split was placed; the split's age at rewind decides the merge duration.
    /// </summary>
    private float splitStarted;
    public bool splitTransitionInProgress;
    /// <summary>
    /// Collects cameraRoot samples in FixedUpdate so LateUpdate can place the view smoothly between
    /// physics steps.
    /// </summary>
    private TransformInterpolation viewInterpolation = new TransformInterpolation();

    public GameObject environmentEffect;

    /// <summary>
    /// Spawn pose chosen by calculateAndAssignOriginalPositions and reapplied on every restart.
    /// </summary>
    private Vector3 originalPosition;
    private Quaternion originalRotation;
    private Vector3 originalGravity;
    private PowerupType originalPower;

    public Player player;
    /// <summary>
    /// Last time the body or camera changed or a shot was fired; Update passes the idle time to
    /// OneLiners.standingStill.
    /// </summary>
    private float lastActionTime = 0;

    private Vector3 lastPosition = Vector3.zero;
    private Vector3 lastLocalEulerAngles = Vector3.zero;

    public AnimationCurve stickingFallCurve;
    /// <summary>
    /// -1 when not sticking; otherwise the time sticking began, read by Update to hold and then
    /// release the fall speed.
    /// </summary>
    private float stickedToWallTime = -1;
    /// <summary>
    /// Base max fall speed (20, set in Start); sticking scales the motor's value down from it and
    /// restores it afterwards.
    /// </summary>
    private float maxFallSpeed;
    /// <summary>
    /// Seconds airborne, summed in FixedUpdate; it drives the wind sound, hand wobble and falling
    /// blur.
    /// </summary>
    private float timeInAir = 0;
    private float timeWobbling = 0;
    /// <summary>
    /// Grows by 0.01 per second of wobble up to a cap of 0.01, so the full swing is reached after
    /// one second.
    /// </summary>
    private float wobbleAmplitudeMagnifier = 0;
    /// <summary>
    /// Local x and z of the shown hand, re-read when the selected hand changes; the wobble offsets
    /// x from this base.
    /// </summary>
    private float originalHandPositionX;
    private float originalHandPositionZ;
    /// <summary>
    /// Hand index seen last frame; a mismatch with CharacterView.selectedHand means the hand was
    /// swapped.
    /// </summary>
    private int lastFrameHand;

    /// <summary>
    /// Stays true until any forward input is given after a restart.
    /// </summary>
    public bool hellikuBackwards = true;
    /// <summary>
    /// Session ids for which replay playback was already started, so each finish or replay state
    /// restarts playback only once.
    /// </summary>
    private int lastReplaySessionPlaybackFinishId = -1;
    private int lastReplaySessionPlaybackReplayId = -1;

    // Speedrun mode
    public static float metersRunned = 0f;

    // Ballerina mode
    private float ballerinaCounter = 0f;
    private int ballerinaMultipler = 0;
    public int ballerinaScore = 0;
    public int ballerinaHellikuScore = 0;

    // Swim-like-a-fish mode
    private float startedSwimmingTimestamp = -1f;
    private float headbangDownTimestamp = 0;
    private float headbangUpTimestamp = 0;
    private float swimLikeFishInputSum = 0;
    private float restingTimeSum = 0;
    private int swimLikeFishSwingCount = 0;
    private bool lastSwingDirection = false;
    public float swimTime = 0;

    private const float swimLikeFishStartingLength = 5f;
    private const float swimLikeFishLength = 10f;
    private const float swimLikeFishMaxLength = 125f;

    /// <summary>
    /// Seconds after a fire, a full stick push or a slow-time frame before pitch starts returning
    /// to the centre.
    /// </summary>
    private const float helperYAxisMovingDelayDuration = 0.25f;
    private const float helperYAxisReturnDelayDuration = 0.75f;

    /// <summary>
    /// Degrees per frame that pitch moves back toward 0; the slow value is used with the gravity
    /// power, the fast one with teleport.
    /// </summary>
    private const float helperYAxisSnapSpeed = 7f;
    private const float helperYAxisSnapSpeedSlow = 2f;
    private const float helperYAxisSnapSpeedFast = 10f;
    private const float helperAxisMoveSpeed = 5f;

    /// <summary>
    /// Toggled with F10 in handleMouseLook; when on, pitch follows doControllerHelpers, fire
    /// buttons are read there and edge holding applies.
    /// </summary>
    private bool controllerHelpers = false;
    /// <summary>
    /// 0 when idle, returnFromTop or returnFromBot while pitch is being pulled back to 0 from that
    /// side.
    /// </summary>
    private int returnYToCenter;
    private const int returnFromTop = 1;
    private const int returnFromBot = 2;
    private float helperYAxisMovingDelay = 0f;
    private float helperYAxisReturnDelay = 0f;

    /// <summary>
    /// Degrees per frame added to pitch when the stick is past 0.95; it drops to 1 while slow time
    /// is held.
    /// </summary>
    private float axisMoveSpeed = 5f;
    /// <summary>
    /// 0 or 1, multiplied into the pitch change from the look axis so the helpers can block it.
    /// </summary>
    private int canRotateY = 1;

    /// <summary>
    /// Values saved when slow time is pressed and restored on release.
    /// </summary>
    private float originalFOV;
    private float originalSensitivity;

    /// <summary>
    /// Move input multiplier: 0.5 while slow time is held, otherwise 1.
    /// </summary>
    private float runningSpeed = 1f;
    /// <summary>
    /// 0 blocks move input for a short while near a ledge under controller helpers.
    /// </summary>
    private float canMove = 1f;

    private float timeOnEdge = 0f;
    private float currentCameraTiltAngle = 0f;
    /// <summary>
    /// Degrees added to both FOV and camera pitch with forward speed, computed in handleInput.
    /// </summary>
    private float cameraSpeedEffect = 0f;

    /// <summary>
    /// Instantiates the CharacterView prefab from Resources, points HandEffects at it and caches
    /// the base local position of the selected hand before any wobble changes it.
    /// </summary>
    void Awake()
    {
        GameObject characterViewResource = (GameObject)Resources.Load("Character/CharacterView");
        GameObject characterViewObject = Instantiate(characterViewResource);
        characterView = characterViewObject.GetComponent<CharacterView>();
        GetComponent<HandEffects>().hand = characterViewObject; // the rings follow whichever hand of the view is shown

        lastFrameHand = CharacterView.selectedHand;
        originalHandPositionX = characterView.hands[lastFrameHand].transform.localPosition.x;
        originalHandPositionZ = characterView.hands[lastFrameHand].transform.localPosition.z;

        characterController = GetComponent<CharacterController>();
        motor = GetComponent<CharacterMotor>();
        gameManager = GetComponent<GameManager>();

        player = ReInput.players.GetPlayer(0);
    }

    /// <summary>
    /// The view was created as its own object in Awake, so it is torn down here together with the
    /// controller.
    /// </summary>
    void OnDestroy()
    {
        if (characterView)
        {
            Destroy(characterView.gameObject);
        }
    }

    /// <summary>
    /// Picks the spawn pose in one of three cases: endless mode uses a fixed point, speedrun or the
    /// scene named "Game" uses level data offset by the level transform, and any other scene keeps
    /// the current transform. Only the yaw of the spawn rotation is kept; for one level number the
    /// yaw is turned a further 45 degrees.
    /// </summary>
    void calculateAndAssignOriginalPositions()
    {
        if (Game.isEndless())
        {
            originalPosition = new Vector3(16, 19, 0);
            originalRotation = Quaternion.identity;
        }
        else if (Game.isSpeedrun() || UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "Game")
        {
            originalPosition = Game.levelData.spawnPointPosition + Game.level.transform.position;
            originalRotation = Quaternion.Euler(0f, Game.levelData.spawnPointRotation.eulerAngles.y, 0f);
            if (Game.currentLevel == 126)
            {
                originalRotation = Quaternion.Euler(0f, Game.levelData.spawnPointRotation.eulerAngles.y + 45f, 0f);
            }
        }
        else
        {
            originalPosition = transform.position;
            originalRotation = transform.rotation;
            Debug.Log("NOTE(Alex): Running outside Game.unity. Not using spawnpoints and level data!");
        }
    }

	/// <summary>
	/// Start runs once before RestartLevelCallback, which depends on what is prepared here:
	/// originalPower, originalHeadY and maxFallSpeed = 20 must be set first, because the restart
	/// copies maxFallSpeed into the motor and power from originalPower. The two camera post effects
	/// are switched on or off by quality level. Setting fadeSeconds to half the clip length lets a
	/// stopped step fade from volume 1 to 0 within half a step.
	/// </summary>
	void Start()
	{
		hellikuBloodSplatterOnPlatform = 0;

		calculateAndAssignOriginalPositions();
		handMovementCounter = 0f; // so we can move to poi

		characterView.playerCamera.GetComponent<Smaa.SMAA>().enabled = UnityUtils.checkQualityLevelMoreOrEqual("RallerixUltra");
		characterView.playerCamera.GetComponent<SSAOPro>().enabled = UnityUtils.checkQualityLevelMoreOrEqual("RallerixNormal");

        originalPower = GetComponent<FPSInputController>().power;
		originalHeadY = cameraRoot.transform.localPosition.y;

		walkAudioSource = AudioManager.create2DSource(this.gameObject);
		walkAudioSource.outputAudioMixerGroup = AudioManager.sounds2D.walk.mixerGroup;
		walkAudioSource.clip = AudioManager.sounds2D.walk.clip;

		walkSound = new WalkSound();
		walkSound.fadeSeconds = AudioManager.sounds2D.walk.clip.length / 2f;

		updateHandEquiped();
		maxFallSpeed = 20f;

		RestartLevelCallback();
	}

	/// <summary>
	/// Only a real change stamps the time, so repeated calls with the same value do not restart the
	/// equip swing.
	/// </summary>
	public void showHand(bool shown)
	{
		if (handEqupied != shown)
		{
			handEqupied = shown;
			handEqupiedTimestamp = Time.time;
		}
	}

	/// <summary>
	/// Rotates the shown hand from its original rotation by an angle along its axis mask. With mask
	/// (1, 0, 0) the offset is (-50, 0, 0). When equipped, the lerp runs from -50 to 0 over 0.25 s
	/// (t is elapsed time * 4) and is at -25 after 0.125 s. When unequipped, it runs from 0 to -50.
	/// Lerp clamps t, so the angle stays at its target afterwards. currentHandAngle adds the ledge
	/// and air tilt along the same mask.
	/// </summary>
	void updateHandEquiped()
	{
		Vector3 handOriginalEuler = characterView.originalHandRotations[CharacterView.selectedHand].eulerAngles;
		Vector3 handAxisMask = CharacterView.angleChangeMasks[CharacterView.selectedHand];

		Vector3 worldAngleAdd = -50f * handAxisMask;
		Vector3 targetAngle = handEqupied ? Vector3.zero : worldAngleAdd;

		Vector3 currentHandAngleOffset = Vector3.Lerp(worldAngleAdd - targetAngle, targetAngle, (Time.time - handEqupiedTimestamp) * 4f);
		handOriginalEuler += currentHandAngle * handAxisMask + currentHandAngleOffset;

		characterView.hands[CharacterView.selectedHand].transform.localRotation = Quaternion.Euler(handOriginalEuler);
	}

	/// <summary>
	/// During START_LEVEL_AIM the position is pinned to the spawn point each physics step. The
	/// cameraRoot sample is added every step for LateUpdate's interpolation. timeInAir grows only
	/// while airborne with the motor enabled and without the gravity power; inside FixedUpdate,
	/// Time.deltaTime returns the fixed step.
	/// </summary>
	void FixedUpdate()
    {
        if (gameManager.gameplayState == GameManager.GameplayState.START_LEVEL_AIM)
        {
            transform.localPosition = this.originalPosition;
        }

        TransformInterpolation.addFixedUpdate(viewInterpolation, cameraRoot.transform);

        if (!motor.grounded && motor.enabled && power != PowerupType.GRAVITY)
        {
            timeInAir += Time.deltaTime;
        }
        else
        {
            timeInAir = 0;
        }
    }

    /// <summary>
    /// Hands Replay the position, body yaw, camera pitch and forward input of this moment.
    /// </summary>
    public void recordPosition()
    {
        Replay.record(transform.position, transform.rotation.eulerAngles.y, rotationY, motor.inputMoveDirection.z);
    }

    void Update()
    {
        // Any change of body position or camera rotation resets the idle timer.
        if (lastPosition != transform.position)
        {
            lastActionTime = Time.time;
        }
        lastPosition = transform.position;

        if (lastLocalEulerAngles != cameraRoot.transform.localEulerAngles)
        {
            lastActionTime = Time.time;
        }
        lastLocalEulerAngles = cameraRoot.transform.localEulerAngles;

        float deltaLastActionTime = Time.time - lastActionTime;
        OneLiners.standingStill(deltaLastActionTime);

        Animation handAnimation = characterView.hands[CharacterView.selectedHand].GetComponentInChildren<Animation>();
        // The idle and gravity-fly hand animations are swapped by the sign of world gravity, so
        // flipping gravity changes the hand pose.
        if (handAnimation.IsPlaying("Idle") && Physics.gravity.y > 0)
        {
            handAnimation.Play("GravityFly", PlayMode.StopAll);
        }
        else if (handAnimation.IsPlaying("GravityFly") && Physics.gravity.y < 0)
        {
            handAnimation.Play("Idle", PlayMode.StopAll);
        }

        // Playback starts once per gameSessionId after the win UI has faded in; FINISH_LEVEL and
        // REPLAY keep separate ids so each state starts its own playback.
        if (gameManager.gameplayState == GameManager.GameplayState.FINISH_LEVEL && lastReplaySessionPlaybackFinishId != gameManager.gameSessionId && Hud.winUIFinishedFadingIn)
        {
            lastReplaySessionPlaybackFinishId = gameManager.gameSessionId;
            Replay.playFromStart();
        }
        if (gameManager.gameplayState == GameManager.GameplayState.REPLAY && lastReplaySessionPlaybackReplayId != gameManager.gameSessionId)
        {
            lastReplaySessionPlaybackReplayId = gameManager.gameSessionId;
            Replay.playFromStart();
        }

        if (gameManager.gameplayState == GameManager.GameplayState.FINISH_LEVEL || gameManager.gameplayState == GameManager.GameplayState.REPLAY)
        {
            // During finish and replay, Replay moves the character through this controller instead
            // of player input.
            if (Hud.winUIFinishedFadingIn)
            {
                Replay.simulateStep(this, Time.deltaTime);
            }
        }

        if (!characterView.hands[CharacterView.selectedHand].activeSelf)
        {
            characterView.hands[CharacterView.selectedHand].SetActive(true);
        }

        // The hand effect index depends on the power and on whether its projectile, ghost or
        // gravity direction is active; -1 clears it.
        if (power == PowerupType.GRAVITY)
        {
            characterView.applyHandEffect(Physics.gravity.y < 0 ? (int)CharacterView.HandEffect.gravHandPos : (int)CharacterView.HandEffect.gravHandNeg);
        }
        else if (power == PowerupType.TELEPORT)
        {
            characterView.applyHandEffect(activeTeleportProjectile != null ? (int)CharacterView.HandEffect.telHandActive : (int)CharacterView.HandEffect.telHandInit);
        }
        else if (power == PowerupType.SPLIT)
        {
            characterView.applyHandEffect(splitGhost != null ? (int)CharacterView.HandEffect.splitHandActive : (int)CharacterView.HandEffect.splitHandInit);
        }
        else if (power == PowerupType.SPAWNING_PLATFORM)
        {
            characterView.applyHandEffect(activePlatformProjectile != null ? (int)CharacterView.HandEffect.platformHandActive : (int)CharacterView.HandEffect.platformHandInit);
        }
        else
        {
            characterView.applyHandEffect(-1);
        }
        // The quality check runs every frame so a changed quality level takes effect without a
        // restart.
        characterView.playerCamera.GetComponent<SSAOPro>().enabled = UnityUtils.checkQualityLevelMoreOrEqual("RallerixNormal");
        characterView.playerCamera.GetComponent<Smaa.SMAA>().enabled = UnityUtils.checkQualityLevelMoreOrEqual("RallerixUltra");

        // While a split is active, a sample is taken at most every 1 / 20 = 0.05 s. The sample
        // goes at the old counter value. When the incremented counter + 1 reaches the buffer
        // length, a rewind is forced instead; splitRewind then writes the final sample into the
        // last slot.
        if (!splitTransitionInProgress && splitGhost != null && Time.time - splitFrameLastSampleTimestamp > 1.0f / SPLIT_FRAME_SAMPLES_PER_SECOND)
        {
            splitFrameLastSampleTimestamp = Time.time;
            int frameIndex = splitFrameCounter;
            splitFrameCounter++;
            if (splitFrameCounter + 1 < splitFrameRecords.Length)
            {
                splitFrameRecords[frameIndex].position = transform.position;
                splitFrameRecords[frameIndex].rotationX = transform.rotation.eulerAngles.y;
                splitFrameRecords[frameIndex].rotationY = rotationY;
            }
            else
            {
                splitRewind();
            }
        }

        // Everything below, including look, input, shake, blur and wobble, pauses while the game
        // is unfocused or the debug HUD holds the mouse.
        if (!Game.inFocus || DebugHud.isCapturingMouse())
        {
            return;
        }

        if (gameManager.gameplayState != GameManager.GameplayState.FINISH_LEVEL && gameManager.gameplayState != GameManager.GameplayState.FAIL_LEVEL && gameManager.gameplayState != GameManager.GameplayState.TAUNT_COLLECTED && gameManager.gameplayState != GameManager.GameplayState.REPLAY && gameManager.gameplayState != GameManager.GameplayState.ESCAPE_MENU && gameManager.gameplayState != GameManager.GameplayState.SPEEDRUN_DONE)
        {
            handleMouseLook();
            characterView.applyFov(GameSettings.settings.fov);
        }

        // In these states only the camera tilt and shake are updated, which eases any roll back
        // toward 0.
        if (gameManager.gameplayState == GameManager.GameplayState.FAIL_LEVEL || gameManager.gameplayState == GameManager.GameplayState.START_LEVEL_AIM)
        {
            tiltCamera();
        }
        else if (gameManager.gameplayState == GameManager.GameplayState.IN_GAME || gameManager.gameplayState == GameManager.GameplayState.FAIL_LEVEL || gameManager.gameplayState == GameManager.GameplayState.FINISH_LEVEL || gameManager.gameplayState == GameManager.GameplayState.REPLAY)
        {
            // Only one mode runs per frame, in priority order: path following, split rewind, wall
            // sticking, normal input.
            if (followPath != null)
            {
                motor.enabled = false;
                followPathUpdate();

                if (followPath == null) // To check if followPath path that was cached just now is finished with exit to near of infinite fall
                {
                    // Reached on the frame the path finished: shake, teleport sound and plate
                    // reset.
                    shakeScreen(0.5f, 0.2f);

                    AudioManager.play2DSound(AudioManager.sounds2D.teleport, false, 1f);
                    characterView.changePlate(power, -1);

                    // A wall or ceiling exit (normal y below 0.01) starts wall sticking with the
                    // motor disabled and its velocity zeroed.
                    if (teleportSignalNormal != Vector3.zero && teleportSignalNormal.y < 0.01f)
                    {
                        stickedToWallTime = Time.time;
                        teleportSignalNormal = Vector3.zero;

                        motor.enabled = false;
                        motor.SetVelocity(Vector3.zero); // to cancel input move direction   
                    }
                }
            }
            else if (splitTransitionInProgress)
            {
                // Merge duration grows with the split's age: lerp(0.2, 0.75, age * 0.2). A 2 s
                // split gives t = 0.4 and 0.2 + 0.55 * 0.4 = 0.42 s; splits of 5 s or more take
                // 0.75 s.
                float splitTime = Time.time - splitTransitionStarted;
                float splitLifetime = splitTransitionStarted - splitStarted;
                float mergeDuration = Mathf.Lerp(0.2f, 0.75f, splitLifetime * 0.2f);

                const float delayedDeathTime = 0.3f;

                if (splitTime < mergeDuration)
                {
                    float lerpTime = (Time.time - splitTransitionStarted) / mergeDuration;
                    motor.enabled = false;

                    // Playback runs backwards through the samples. With splitFrameCounter 41 and
                    // lerpTime 0.5, 41 * 0.5 = 20.5, so sampledIndex is 20, nextIndex 21 and
                    // innerLerp 0.5. It blends record 20 toward record 19.
                    int sampledIndex = (int)(splitFrameCounter*lerpTime);
                    int nextIndex = Mathf.Min(sampledIndex + 1, splitFrameCounter - 1);

                    float innerLerp = splitFrameCounter * lerpTime - sampledIndex;
                    SplitFrameRecord f0 = splitFrameRecords[splitFrameCounter - 1 - sampledIndex];
                    SplitFrameRecord f1 = splitFrameRecords[splitFrameCounter - 1 - nextIndex];

                    transform.position = Vector3.Lerp(f0.position, f1.position, innerLerp);
                    transform.rotation = Quaternion.Slerp(Quaternion.Euler(0, f0.rotationX, 0), Quaternion.Euler(0, f1.rotationX, 0), innerLerp);
                    // Pitch is negated to match how handleMouseLook writes cameraRoot, and
                    // rotationY is set as well so look input continues from the rewound pitch.
                    cameraRoot.transform.localRotation = Quaternion.Slerp(Quaternion.Euler(-f0.rotationY, 0, 0), Quaternion.Euler(-f1.rotationY, 0, 0), innerLerp);
                    rotationY = Mathf.LerpAngle(f0.rotationY, f1.rotationY, innerLerp);
                }
                else if (splitTime < mergeDuration + delayedDeathTime)
                {
                    // After playback the character is held at the split start while the ghost
                    // overlay fades from 1 to 0 over 0.3 s; the merge sounds play only once per
                    // rewind.
                    motor.enabled = false;

                    transform.position = splitFrameRecords[0].position;
                    characterView.weaponCamera.GetComponent<GhostOverlayEffect>().intensity = 1f - (splitTime - mergeDuration) / delayedDeathTime;

                    if (!mergeSoundPlayed)
                    {
                        AudioManager.play2DSound(AudioManager.sounds2D.split);
                        AudioManager.stopGhostlyAmbientSound();
                        AudioManager.stop2DSound(AudioManager.sounds2D.rewind);
                        mergeSoundPlayed = true;
                    }
                }
                else
                {
                    // Ends the rewind: removes the ghost, zeroes velocity, gives control back to
                    // the motor and resets the overlay and sound flag for the next split.
                    Destroy(splitGhost);
                    splitGhost = null;
                    motor.SetVelocity(Vector3.zero);
                    motor.enabled = true;
                    splitTransitionStarted = float.MinValue;
                    splitTransitionInProgress = false;
                    characterView.weaponCamera.GetComponent<GhostOverlayEffect>().intensity = 0f;
                    mergeSoundPlayed = false;
                }

                // Hand input stays live during the rewind, but handleInput is not called, so
                // movement is ignored.
                if (gameManager.gameplayState == GameManager.GameplayState.IN_GAME)
                {
                    handleHandInput();
                }
            }
            else if (stickedToWallTime != -1)
            {
                {
                    // Up to 0.05 s the motor stays disabled from the path end. Until 0.15 s it
                    // runs with a max fall speed of curve(tFall) * 20. After that sticking clears
                    // and the full fall speed returns.
                    float delta = Time.time - stickedToWallTime;
                    if (delta > STICKING_TIME)
                    {
                        if (delta < (STICKING_TIME + STICKING_FALL_TIME))
                        {
                            motor.enabled = true;

                            float deltaFall = delta - STICKING_TIME;
                            float tFall = deltaFall / STICKING_FALL_TIME;
                            float fallSpeed = stickingFallCurve.Evaluate(tFall);

                            motor.movement.maxFallSpeed = fallSpeed * maxFallSpeed;
                        }
                        else
                        {
                            stickedToWallTime = -1;
                            motor.movement.maxFallSpeed = maxFallSpeed;
                        }
                    }
                }

                // Fires a charge that was deferred because it was requested within 0.2 s of a
                // teleport.
                if (teleportActivatedInAir && (Time.time - teleportedInAirTime > 0.2f)) // to prevent immediate firing when tele charges collide with character glitches
                {
                    shootTeleportProjectileInAir();
                }

                if (gameManager.gameplayState == GameManager.GameplayState.IN_GAME)
                {
                    handleHandInput();
                    handleInput();
                }
            }
            else
            {
                // Normal play: the motor moves the character from handleInput, and footsteps
                // follow shouldPlay.
                motor.enabled = true;

                if (teleportActivatedInAir && (Time.time - teleportedInAirTime > 0.2f)) // to prevent immediate firing when tele charges collide with character glitches
                {
                    shootTeleportProjectileInAir();
                }

                if (gameManager.gameplayState == GameManager.GameplayState.IN_GAME)
                {
                    handleHandInput();
                    handleInput();
                }

                updateWalkSound();
            }
        }

        // Falls from 1 to 0 over t in 0..1 and scales the random shake angles.
        AnimationCurve shakeCurve = new AnimationCurve(new Keyframe(0, 1, -2.713226f, -2.713226f), new Keyframe(1, 0, -0.02366515f, -0.02366515f));

        // Screenshake
        float deltaShakeTime = (Time.time - shakeTimestamp);
        float magnitude = 1f;
        // Each frame a new random rotation is taken, up to impact * curve(t) degrees per axis, for
        // shakeInterval seconds after shakeScreen.
        if (shakeTimestamp > 0 && deltaShakeTime < shakeInterval)
        {
            float t = deltaShakeTime / shakeInterval;
            Vector3 shakeEuler = UnityEngine.Random.insideUnitSphere * magnitude * shakeImpactVelocity * shakeCurve.Evaluate(t);
            shakeRotation = Quaternion.Euler(shakeEuler.x, shakeEuler.y, shakeEuler.z);
        }
        else
        {
            shakeRotation = Quaternion.identity;
        }

        // Drunk mode
        float deltaSinceBeerPickedUp = Time.time - beerPickedUpTime;
        // Within the drunk window both blur amounts follow the curve chosen in drinkBeer, with
        // gaussian blur at 70%; after it both effects are switched off.
        if (beerPickedUpTime > 0 && deltaSinceBeerPickedUp < drunkennessDuration)
        {
            float t = deltaSinceBeerPickedUp / drunkennessDuration;
            float blurAmount = drunkBlurCurve.Evaluate(t);
            characterView.motionBlur.blurAmount = blurAmount;
            characterView.gaussianBlur.Amount = blurAmount * 0.7f;
        }
        else
        {
            characterView.motionBlur.enabled = false;
            characterView.gaussianBlur.enabled = false;
        }

        if (speedUpSeconds > 0)
        {
            motor.speedBoostRatio = ENDLESS_SPEEDUP_STRENGTH;
            speedUpSeconds -= Time.deltaTime;
        }
        else
        {
            motor.speedBoostRatio = 1f;
        }

        // Sky is falling
        if (timeInAir > 2.1 && !AudioManager.isPlaying2DSound(AudioManager.sounds2D.wind))
        {
            AudioManager.playClean2DSound(AudioManager.sounds2D.wind, true);
        }
        // The x swing uses sin(phase) * amplitude around the original hand x. The y swing is added
        // only after 3 s in the air, and before that the hand keeps its current local y. The
        // radial blur ramps with t = timeInAir - 1.5, capped at 1: at 2.0 s t is 0.5, giving
        // Sharpness 3, Strength 1.5 and Darkness 3.5. It is skipped while an in-air charge is
        // pending.
        if (timeInAir > minTimeToWobble && gameManager.gameplayState == GameManager.GameplayState.IN_GAME) 
        {
            float wobbleX = Mathf.Sin(timeWobbling) * wobbleAmplitudeMagnifier;
            timeWobbling += Time.deltaTime * wobbleSpeedMagnifier;

            wobbleAmplitudeMagnifier += Time.deltaTime * 0.01f;
            if (wobbleAmplitudeMagnifier > 0.01f)
            {
                wobbleAmplitudeMagnifier = 0.01f;
            }
            wobbleX += originalHandPositionX;

            float wobbleZ = characterView.hands[CharacterView.selectedHand].transform.localPosition.y;
			float wobbleY = Mathf.Cos(timeWobbling + UnityEngine.Random.Range(0.0f,1.0f)) * wobbleAmplitudeMagnifier;
            wobbleY += wobbleZ;

            if (timeInAir < 1.5f + 1.5f)
            {
                characterView.hands[CharacterView.selectedHand].transform.localPosition = new Vector3(wobbleX, wobbleZ, originalHandPositionZ);
            }
            else
            {
                characterView.hands[CharacterView.selectedHand].transform.localPosition = new Vector3(wobbleX, wobbleY, originalHandPositionZ);
            }

            float t = timeInAir - minTimeToWobble;
            if (t > 1f)
            {
                t = 1f;
            }

            if (!teleportActivatedInAir)
            {
                characterView.radialBlur.enabled = GameSettings.settings.fullscreenEffects;
                characterView.radialBlur.Sharpness = 6 * t;
                characterView.radialBlur.Strength = 3 * t;
                characterView.radialBlur.Darkness = 7 * t;
            }
        }
        else
        {
            // The blur is turned off only once grounded, so it can stay on if the fall ends in
            // another way.
            timeWobbling = 0;

            if (motor.grounded)
            {
                characterView.radialBlur.enabled = false;
            }

            AudioManager.stop2DSound(AudioManager.sounds2D.wind);
        }

        // On one level number, dropping below y = -150 while airborne starts another level number.
        if (motor.grounded == false && Game.currentLevel == 136)
        {
            if (transform.position.y < -150)
            {
                Game.startLevel(149);
            }
        }

        if (Game.isEndless())
        {
            if (transform.position.z > metersRunned)
            {
                metersRunned = transform.position.z;
            }
        }

        // Hand swap
        if (lastFrameHand != CharacterView.selectedHand)
        {
            lastFrameHand = CharacterView.selectedHand;
            originalHandPositionX = characterView.hands[lastFrameHand].transform.localPosition.x;
            originalHandPositionZ = characterView.hands[lastFrameHand].transform.localPosition.z;

            characterView.changePlate(power, -1);
        }

        // Drunk mode reapplies the drink every frame. Because the timestamp is set just before the
        // call, drinkBeer sees zero elapsed time and uses the second blur curve.
        if (GameSettings.settings.drunkMode && Accounts.current.levels[LevelMetadata.HELLIKU_DRUNK_MODE].tauntFound)
        {
            beerPickedUpTime = Time.time;
            drinkBeer();
        }

        // Runs last so the equip angle includes this frame's currentHandAngle.
        updateHandEquiped();
    }

    void LateUpdate()
    {
        // Position comes from the fixed-step interpolation to avoid jitter between physics steps,
        // while rotation is copied directly so look input shows at once.
        characterView.transform.position = TransformInterpolation.interpolatePosition(viewInterpolation);
        characterView.transform.rotation = cameraRoot.transform.rotation;
    }


    /// <summary>
    /// True if a capsule a little larger than the controller would overlap geometry at position.
    /// The end sphere centres sit height/2 + skinWidth above and below: with height 2 and skin 0.08
    /// they are at ±1.08 with radius r + 0.08. The character and projectile layers and triggers are
    /// ignored.
    /// </summary>
    bool checkCharacterCapsule(Vector3 position)
    {
        int layerMask = ~((1 << LayerMask.NameToLayer("CharacterCollision")) | (1 << LayerMask.NameToLayer("Projectile")));

        Vector3 cylinderOffset = Vector3.up * (characterController.height * 0.5f + characterController.skinWidth);
        Vector3 point0 = position - cylinderOffset;
        Vector3 point1 = position + cylinderOffset;

        bool wouldCollide = Physics.CheckCapsule(point0, point1, characterController.radius + characterController.skinWidth, layerMask, QueryTriggerInteraction.Ignore);
        return wouldCollide;
    }

    /// <summary>
    /// Trimming checks the path's last point shifted up half a height, unshifted, then down half a
    /// height. The first free spot sets followPathOffset; if none is free the last point is dropped
    /// and the check repeats. A path can be trimmed to zero points, and followPathUpdate then just
    /// finishes.
    /// </summary>
    public void startFollowingPath(Path path, bool trimToEmptyPosition)
    {
		Vector3[] offsets =
		{
			new Vector3(0f, (characterController.height) * 0.5f, 0f),
			new Vector3(0f, 0f, 0f),
			new Vector3(0f, -(characterController.height) * 0.5f, 0f)
        };

        if (trimToEmptyPosition)
        {
            bool foundEmptyPosition = false;
            while (path.count > 0 && !foundEmptyPosition)
            {
                foreach (Vector3 o in offsets)
                {
                    if (!checkCharacterCapsule(path.points[path.count - 1u].position + o))
                    {
                        followPathOffset = o;
                        foundEmptyPosition = true;
                        break;
                    }
                }

                if (!foundEmptyPosition)
                {
                    path.count--; // Trim path
                }
            }
        }

        followPath = path;
        followPathTime = 0;
        currentIndex = 0;

        // Detecting which index we are inside of path. If first point is outside of level, character might still get inside level if he is spawned before first index.
        float minSqrMagnitude = Single.MaxValue;
        // Every point is checked for the one nearest the character; with a strict less-than, ties
        // keep the earlier index. followPathTime starts at that point's time offset, so travel
        // resumes from the nearest spot instead of the path start.
        for (uint i = 0; i < followPath.count; i++)
        {
            float delta = Vector3.SqrMagnitude(followPath.points[i].position - gameObject.transform.position); 
            if (delta < minSqrMagnitude) // If multiple points on path with same distance from character it sets index to the last one
            {
                minSqrMagnitude = delta;
                followPathTime = followPath.points[i].timeStamp - followPath.points[0].timeStamp;
                currentIndex = i;
            }
        }
    }




    // Percent is in <0, 1> range
    public static float sampleArray(float[] floatArray, float percent)
    {
        float indexFloat = Mathf.Clamp01(percent) * (floatArray.Length - 1);
        int indexLess = (int)indexFloat;
        if (indexLess+1  < floatArray.Length)
        {
            return (1-Mathf.Lerp(floatArray[indexLess], floatArray[indexLess + 1], indexFloat - indexLess));
        }
        else
        {
            return (1- floatArray[indexLess]);
        }
    }

    /// <summary>
    /// Clearing followPath is the signal Update checks right after followPathUpdate to run the exit
    /// effects.
    /// </summary>
    void finishFollowPath()
    {
        followPath = null;

        characterView.radialBlur.enabled = false;
    }

    /// <summary>
    /// Zero points ends the path in place, and one point snaps to it. Otherwise path time advances
    /// at max(duration * 3, 1.5) times real time, so paths of 0.5 s or longer take 1/3 s of real
    /// time: a 2 s path has modifier 6 and takes 0.33 s. A 0.2 s path has modifier 1.5 and takes
    /// about 0.13 s.
    /// </summary>
    void followPathUpdate()
    {
        PathPoint[] points = followPath.points;
        if (followPath.count == 0)
        {
            finishFollowPath();
        }
        else if (followPath.count == 1)
        {
            transform.position = points[0].position + followPathOffset;
            finishFollowPath();
        }
        else
        {
            float followPathDurationTime = points[followPath.count - 1].timeStamp - points[0].timeStamp;
            float followPathSpeedModifier = Mathf.Max((followPathDurationTime) * 3f, 1.5f);
            followPathTime += Time.deltaTime * followPathSpeedModifier;

            // t can pass 1 on the last frame; sampleArray clamps it.
            float t = followPathTime / followPathDurationTime;

            characterView.radialBlur.enabled = GameSettings.settings.fullscreenEffects;
            // When the sample is 0 the blur is Sharpness -100, Strength 0, Darkness 0; when it is
            // 1 they are 40, 0.32 and 90.
            characterView.radialBlur.Sharpness = -100 + sampleArray(curveSamples, t) * 140.0f;
            characterView.radialBlur.Strength = 0 + sampleArray(curveSamples, t) * 0.32f; // from 0 to 0.32
            characterView.radialBlur.Darkness = 0 + sampleArray(curveSamples, t) * 90;

            if (followPathTime >= followPathDurationTime)
            {
                transform.position = points[followPath.count - 1].position + followPathOffset;
                finishFollowPath();
            }
            else
            {
                // currentTime is an absolute timestamp. The index moves forward until its point is
                // later than currentTime, then position is interpolated within that segment. With
                // stamps 0, 0.5, 1.0 and currentTime 0.7, the index is 2 and localLerp is (0.7 -
                // 0.5) / 0.5 = 0.4.
                float currentTime = followPathTime + points[0].timeStamp;
                while (points[currentIndex].timeStamp <= currentTime && currentIndex + 1 < followPath.count)
                {
                    currentIndex++;
                }
                if (currentIndex > 0) // == 0 case should never be the case because we set followPathTime to point of earliest point in path. The else branch is a failsafe anyway.
                {
                    float localLerp = (currentTime - points[currentIndex - 1].timeStamp) / (points[currentIndex].timeStamp - points[currentIndex - 1].timeStamp);
                    transform.position = Vector3.Lerp(points[currentIndex - 1].position, points[currentIndex].position, localLerp) + followPathOffset;
                }
                else
                {
                    transform.position = points[currentIndex].position + followPathOffset;
                }
            }
        }
    }

    /// <summary>
    /// Horizontal look turns the body each frame, while vertical look adds to the stored pitch,
    /// clamped to ±89 by default. F10 toggles controller helpers; with them on, canRotateY is 0, so
    /// pitch changes only through doControllerHelpers, and the clamp here runs after it.
    /// </summary>
    void handleMouseLook()
    {
        float xAxis = player.GetAxis(RewiredActions.Look_Horizontal);
        float yAxis = player.GetAxis(RewiredActions.Look_Vertical);
        float mouseSensitivity = GameSettings.settings.mouseSensitivity;

        if (Input.GetKeyDown(KeyCode.F10))
        {
            controllerHelpers = !controllerHelpers;
            if (controllerHelpers)
            {
                canRotateY = 0;
            }
            else
            {
                canRotateY = 1;
            }
            Debug.Log(controllerHelpers ? "controllerHelpers active" : "controllerHelpers inactive");
        }

        rotationX = xAxis * mouseSensitivity;

        if (controllerHelpers)
        {
            doControllerHelpers(yAxis);
            rotationX = xAxis * mouseSensitivity;
        }

        transform.Rotate(0, rotationX, 0);

        rotationY += yAxis * mouseSensitivity * GameSettings.settings.mouseLookModifierY * canRotateY;
        rotationY = Mathf.Clamp(rotationY, minimumY, maximumY);

        cameraRoot.transform.localEulerAngles = new Vector3(-rotationY, 0, 0);
    }

    /// <summary>
    /// True when the sign of the new sum differs from lastSwingDirection; a sum of exactly 0 counts
    /// as the negative direction.
    /// </summary>
    bool isDiferentFromLastSwingDirection(float newInputSum)
    {
        bool newDirection = newInputSum > 0;
        return newDirection != lastSwingDirection;
    }

    /// <summary>
    /// Called each look frame when helpers are on. Timers use unscaled time so slow motion does not
    /// stretch them. Fire buttons are read here because handleHandInput skips them in this mode.
    /// Pitch moves in fixed steps per frame, so its speed depends on frame rate.
    /// </summary>
    void doControllerHelpers(float inputRotationY)
    {
        canRotateY = 0;

        if (helperYAxisReturnDelay > 0f)
        {
            helperYAxisReturnDelay -= Time.unscaledDeltaTime;
        }
        if (helperYAxisMovingDelay > 0f)
        {
            helperYAxisMovingDelay -= Time.unscaledDeltaTime;
        }

        if (player.GetButtonDown(RewiredActions.Fire1))
        {
            Replay.reportEvent(ReplayEvent.FIRE1);
            shootFireball();
            helperYAxisReturnDelay = helperYAxisReturnDelayDuration;
        }

        if (player.GetButtonDown(RewiredActions.Fire2))
        {
            Replay.reportEvent(ReplayEvent.FIRE2);

            helperYAxisReturnDelay = helperYAxisReturnDelayDuration;
            doFire2();

            if (power == PowerupType.TELEPORT)
            {
                helperYAxisReturnDelay = 0f; // we don't want to sketch on cylinder for teleport
            }
        }


        // A stick pushed past ±0.95 moves pitch by axisMoveSpeed each frame. Leaving the centre
        // marks the side to return from and restarts the 0.75 s return delay.
        if (inputRotationY >= 0.95f)
        {
            rotationY += axisMoveSpeed;

            if (rotationY > 0)
            {
                returnYToCenter = returnFromTop;
                helperYAxisReturnDelay = helperYAxisReturnDelayDuration;
            }
        }
        else if (inputRotationY <= -0.95)
        {
            rotationY -= axisMoveSpeed;

            if (rotationY < 0)
            {
                returnYToCenter = returnFromBot;
                helperYAxisReturnDelay = helperYAxisReturnDelayDuration;
            }
        }

        // Once the delay has run out, pitch steps back toward 0 by the snap speed and stops
        // exactly at 0. From 20 degrees at speed 7 it goes 13, 6, then -1, which is set to 0 and
        // clears the state.
        if (returnYToCenter != 0)
        {
            if (helperYAxisReturnDelay <= 0f)
            {
                float speedValue = helperYAxisSnapSpeed;

                if (power == PowerupType.GRAVITY)
                {
                    speedValue = helperYAxisSnapSpeedSlow;
                }
                else if (power == PowerupType.TELEPORT)
                {
                    speedValue = helperYAxisSnapSpeedFast;
                }

                if (returnYToCenter == returnFromTop)
                {
                    speedValue = speedValue * (-1);
                }
                rotationY += speedValue;

                bool isTop = returnYToCenter == returnFromTop && rotationY <= 0;
                bool isBot = returnYToCenter == returnFromBot && rotationY >= 0;
                if (isTop || isBot)
                {
                    rotationY = 0;
                    returnYToCenter = 0;
                }
            }
        }

        // On press, sensitivity and FOV are saved. While held, time scale is 0.2, FOV drops 7 per
        // frame while above 20, the return delay is kept topped up and running speed is halved. On
        // release, the saved values come back.
        if (player.GetButtonDown(RewiredActions.SlowTime))
        {
            originalSensitivity = GameSettings.settings.mouseSensitivity;
            originalFOV = GameSettings.settings.fov;

            GameSettings.settings.mouseSensitivity = 0.5f;
            axisMoveSpeed = 1f;
        }

        if (player.GetButton(RewiredActions.SlowTime))
        {
            if(GameSettings.settings.fov > 20f)
            {
                GameSettings.settings.fov = GameSettings.settings.fov - 7f;
            }
            Time.timeScale = 0.2f;
            helperYAxisReturnDelay = helperYAxisReturnDelayDuration;
            runningSpeed = 0.5f;
        }

        if (player.GetButtonUp(RewiredActions.SlowTime))
        {
            GameSettings.settings.mouseSensitivity = originalSensitivity;
            GameSettings.settings.fov = originalFOV;
            axisMoveSpeed = 5f;
            Time.timeScale = 1f;
            runningSpeed = 1f;
        }
    }

    /// <summary>
    /// Steps current toward target by at most movement, like Mathf.MoveTowards. From 0 toward 5
    /// with 1.6 the result is 1.6; from 4 it reaches 5 and does not overshoot.
    /// </summary>
    private float scalarMoveWithSpeed(float current, float target, float movement)
    {
        float diff = target - current;

        if (diff == 0.0f)
        {
            return target;
        }

        float mag = Mathf.Abs(diff);
        return current + (diff / mag) * Mathf.Min(movement, mag);
    }

    /// <summary>
    /// Builds the world move direction for the motor, the ledge hand and head cues, the speed FOV
    /// effect and the camera roll. canMove is applied before it is recalculated, so a ledge hold
    /// takes effect from the next frame.
    /// </summary>
    void handleInput()
    {
        float targetCameraTiltAngle = 0;

        Vector3 direction = new Vector3(player.GetAxis(RewiredActions.Move_Horizontal), 0, player.GetAxis(RewiredActions.Move_Vertical));

        if (direction.z > 0)
        {
            hellikuBackwards = false;
        }

        hellikuInputMovement += direction.sqrMagnitude;

        // Normalizing makes diagonals as fast as straight moves, so (1, 0, 1) becomes about
        // (0.707, 0, 0.707) before the walk (0.5), running-speed and canMove factors. With helpers
        // on, any sideways part whose size is below 0.2 after scaling is zeroed.
        if (direction != Vector3.zero)
        {
            direction.Normalize();
            float moveSpeed = 1f;
            if (player.GetButton(RewiredActions.Walk)) // Modifier keys to lower move speed
            {
                moveSpeed *= 0.5f;
            }
            direction *= moveSpeed;
            direction *= runningSpeed;
            direction *= canMove;

            if (controllerHelpers)
            {
                if (direction.x < 0.2 && direction.x > 0)
                {
                    direction.x = 0;
                }
                if (direction.x > -0.2 && direction.x < 0)
                {
                    direction.x = 0;
                }
            }
        }

        // Roll target is +2 degrees for strafing left past 0.5 and -2 for right. A full diagonal
        // at 0.707 tilts, but a walking diagonal at 0.354 does not.
        if (direction.x < -0.5f) // go to left
        { 
            targetCameraTiltAngle = 2f;
        }
        else if (direction.x > 0.5f)
        { 
            targetCameraTiltAngle = -2f;
        }
        else
        { 
            targetCameraTiltAngle = 0f;
        }

        walkSound.shouldPlay = direction != Vector3.zero && motor.grounded;

        // Input is rotated by body yaw into world space; the jump down and up times are stored for
        // the motor.
        motor.inputMoveDirection = transform.rotation * direction;
        motor.inputJump = player.GetButton(RewiredActions.Jump);

        if (player.GetButtonUp(RewiredActions.Jump))
        {
            motor.inputJumpUpTimestamp = Time.time;
        }
        if (player.GetButtonDown(RewiredActions.Jump))
        {
            motor.inputJumpDownTimestamp = Time.time;
        }

        // Hand angle and head offset are reset every frame, so they last only while the ledge or
        // airborne condition holds.
        targetHandAngle = 0;
        currentHeadOffsetY = 0;
        if (motor.grounded)
        {
            handMovementCounter += direction.z * Time.deltaTime;

            float distanceFromEdge = motor.calculateEdgeDistance();

            // With helpers on and less than 0.7 from an edge, a clear 2 m ray along the move
            // direction counts up timeOnEdge. Movement is blocked for the first 0.2 s of that
            // time. Jumping sets timeOnEdge to 1 so movement stays allowed.
            if (controllerHelpers && distanceFromEdge < 0.7f)
            {
                if (!Physics.Raycast(transform.position, motor.inputMoveDirection, 2f))
                {
                    timeOnEdge += Time.deltaTime;
                    canMove = timeOnEdge < 0.2f ? 0 : 1;
                }

                if (motor.inputJump)
                {
                    canMove = 1;
                    timeOnEdge = 1;
                }
            }
            else
            {
                canMove = 1;
                timeOnEdge = 0;
            }

            float maxDistnce = 0.6f;
            // Within 0.6 of an edge the hand tilts 5 degrees and the head rises up to 0.15: at 0.3
            // away, (0.6 - 0.3) / 0.6 = 0.5 gives 0.075.
            if (distanceFromEdge < maxDistnce)
            {
                targetHandAngle = 5f;
                currentHeadOffsetY = Mathf.Lerp(0f, 0.15f, (maxDistnce - distanceFromEdge) / maxDistnce);
            }
        }
        else
        {
            targetHandAngle = 6f;
        }

        currentHandAngle = scalarMoveWithSpeed(currentHandAngle, targetHandAngle, 100f * Time.deltaTime);

        if (!Replay.playing)
        {
            animateHandPosition();
        }

        // Forward speed above 2 is clamped to 0..9, divided by 9 and squared, then doubled for the
        // FOV and pitch effect. At 6.5 that is 4.5 / 9 = 0.5 and 2 * 0.25 = 0.5 degrees. It rises
        // at 5 per second and drops at 1000 per second.
        float maxSpeed = 2;
        float lerpSpeed = 5;
        float lerpSpeedSmall = 1000;
        float horizontalVelocityFactor = Vector3.Dot(motor.movement.velocity, characterView.playerCamera.transform.forward);
        float horizontalVelocityPercent = Mathf.Clamp((horizontalVelocityFactor - 2f), 0, 9) / 9;
        float targetCameraSpeedEffect = maxSpeed * horizontalVelocityPercent * horizontalVelocityPercent;
        float deltaSpeedEffect = targetCameraSpeedEffect - cameraSpeedEffect;
        float lerpValue = deltaSpeedEffect < 0 ? lerpSpeedSmall : lerpSpeed;
        float deltaSpeedEffectStep = Mathf.Sign(deltaSpeedEffect) * Mathf.Min(lerpValue * Time.deltaTime, Mathf.Abs(deltaSpeedEffect));
        cameraSpeedEffect += deltaSpeedEffectStep;


        if (environmentEffect)
        {
            // Environment particles are advanced extra with speed, up to 1 + 2 / 2 * 3 = 4 times
            // normal at the maximum effect.
            ParticleSystem[] systems = environmentEffect.GetComponentsInChildren<ParticleSystem>();
            foreach (ParticleSystem s in systems)
            {
                s.Simulate((1 + cameraSpeedEffect / maxSpeed * 3) * Time.deltaTime, true, false);
            }
        }

        float cameraFovEffected = GameSettings.settings.fov + cameraSpeedEffect;
        characterView.applyFov(cameraFovEffected);

        tiltCamera(targetCameraTiltAngle);
    }

    /// <summary>
    /// The hand's local y bobs by ±0.025 around its original height, with a phase of 12 radians per
    /// unit of handMovementCounter; x resets to the original and z is kept.
    /// </summary>
    public void animateHandPosition()
    {
		Vector3 handOriginalPosition = characterView.handOriginalPositions[CharacterView.selectedHand];

        characterView.hands[CharacterView.selectedHand].transform.localPosition =
                    new Vector3(
                        handOriginalPosition.x,
						handOriginalPosition.y + Mathf.Sin(handMovementCounter * 12) * 0.025f,
                        characterView.hands[CharacterView.selectedHand].transform.localPosition.z
                    );
    }

    /// <summary>
    /// Camera roll eases toward the target at 9 degrees per second, so 0 to 2 takes about 0.22 s.
    /// Pitch takes the speed effect, and the screen shake is multiplied after. The camera root
    /// height is also set from the base head y, the ledge offset and the motor's capsule offset.
    /// </summary>
    void tiltCamera(float newTiltAngle = 0)
    {
        float maxAngleDelta = 9f;
        float deltaAngle = newTiltAngle - currentCameraTiltAngle;

        float deltaAngleStep = Mathf.Sign(deltaAngle) * Mathf.Min(maxAngleDelta * Time.deltaTime, Mathf.Abs(deltaAngle));
        
        currentCameraTiltAngle += deltaAngleStep;

        Quaternion newRotation = Quaternion.Euler(cameraSpeedEffect, 0, currentCameraTiltAngle);
        characterView.playerCamera.transform.localRotation = newRotation * shakeRotation;

        cameraRoot.transform.localPosition = new Vector3(cameraRoot.transform.localPosition.x, originalHeadY + currentHeadOffsetY + motor.capsuleVerticalOffsetToCylinder, cameraRoot.transform.localPosition.z);
    }

    /// <summary>
    /// The shot counts as activity for the idle timer. The shot counter stops at int.MaxValue, and
    /// the achievement is requested again on every shot once it reaches 666.
    /// </summary>
    public void shootFireball()
    {
        lastActionTime = Time.time;
        spawnProjectile(projectile);
        AudioManager.playRandom2DSound(AudioManager.sounds2D.fireball);

        if (Accounts.current.fireballsShotCount < int.MaxValue)
        {
            ++Accounts.current.fireballsShotCount;
        }
        if (Accounts.current.fireballsShotCount >= 666)
        {
            RallerixSteam.saveAchievement("Fire666times");
        }
    }

    /// <summary>
    /// Called every frame while the gravity power is held, from the Fire2 button state. Going up
    /// negates gravity and clears grounded so the motor does not keep the character on the floor;
    /// going down restores gravity and stops the loop sound.
    /// </summary>
    public void gravityPower(bool goUp)
    {
        if (goUp)
        {
            Physics.gravity = -GRAVITY;
            motor.grounded = false;
        }
        else
        {
            Physics.gravity = GRAVITY;
            AudioManager.stopLooping2DSound(AudioManager.sounds2D.noGravity);
        }
    }

    void handleHandInput()
    {
        float targetAlhpaDistnace = 1f;
        // A 0.6 m ray to the camera's right finds walls. For each hit except the character, the
        // target is min(current ratio, 0.2 + 0.8 * gap / 0.6), clamped to 0..1, and the hit
        // processed last sets it. A wall at zero gap gives 0.2, and no hit gives 1. The ratio then
        // moves toward the target at 4 per second.
        Ray cameraDirection = new Ray(characterView.playerCamera.transform.position, characterView.playerCamera.transform.right);
        RaycastHit[] hits = Physics.RaycastAll(cameraDirection, 0.6f);
        foreach (RaycastHit hit in hits)
        {
            if (hit.collider.gameObject == this.gameObject)
            {
                continue;
            }

            float actualRightDistance = hit.distance - characterController.radius - characterController.skinWidth;
            targetAlhpaDistnace = Mathf.Clamp01(Mathf.Min(distanceFromWallToRightRatio, 0.2f + 0.8f * (actualRightDistance / 0.6f)));
        }
        distanceFromWallToRightRatio = Mathf.MoveTowards(distanceFromWallToRightRatio, targetAlhpaDistnace, Time.deltaTime * 4f);

		// With controller helpers on, doControllerHelpers reads these buttons instead, so each
		// press fires only once.
		if (!controllerHelpers && player.GetButtonDown(RewiredActions.Fire1))
        {
            Replay.reportEvent(ReplayEvent.FIRE1);
            shootFireball();
        }
        if (!controllerHelpers && player.GetButtonDown(RewiredActions.Fire2))
        {
			Replay.reportEvent(ReplayEvent.FIRE2);
            doFire2();
        }

        // The gravity state goes to Replay every frame, with 1 for up and 2 for down.
        if (power == PowerupType.GRAVITY)
        {
            if (player.GetButton(RewiredActions.Fire2))
            {
                Replay.reportEvent(ReplayEvent.GRAVITY_POWER, 1);
                gravityPower(true);
            }
            else
            {
                Replay.reportEvent(ReplayEvent.GRAVITY_POWER, 2);
                gravityPower(false);
            }
        }

        if (player.GetButtonDown(RewiredActions.MetalFingers))
        {
            characterView.handAnimations[CharacterView.selectedHand].Stop();
            characterView.handAnimations[CharacterView.selectedHand].Play("Metal", PlayMode.StopAll);
            characterView.handAnimations[CharacterView.selectedHand].PlayQueued("Idle", QueueMode.CompleteOthers);

            if (Game.currentLevel == 90) // if final boss baby
            {
                RallerixSteam.saveAchievement("HailSatan");
            }
            if (Game.currentLevel == 63) // if summoning lucifer
            {
                // On one level number, a metal gesture on ground named with the prefix and a
                // number sets bit number - 1, so a name ending in 3 sets bit 2 (value 4).
                // int.Parse throws if the rest of the name is not a number.
                GameObject go = motor.movement.lastHitGround;
                string prefix = "ppp";
                if (go && go.name.StartsWith(prefix))
                {
                    int value = int.Parse(go.name.Remove(0, prefix.Length)) - 1;
                    hellikuMetalSigns |= 1 << value;
                    Debug.Log(value + " " + (1 << value));
                }
            }
        }
        // The F6 gesture needs its unlock flag and plays only when getCurrentHand returns 0.
        if (Input.GetKeyDown(KeyCode.F6) && Accounts.current.levels[LevelMetadata.HELLIKU_F6_GESTURE].tauntFound)
        {
            if (characterView.getCurrentHand() == 0)
            {
                characterView.handAnimations[CharacterView.selectedHand].Stop();
                characterView.handAnimations[CharacterView.selectedHand].Play("Fuck", PlayMode.StopAll);
                characterView.handAnimations[CharacterView.selectedHand].PlayQueued("Idle", QueueMode.CompleteOthers);
            }
        }
    }

    /// <summary>
    /// Counts as activity, then acts by power. Teleport: a charge in flight is followed and killed,
    /// and one in-air teleport is counted with 3 - used charges shown. Otherwise the first charge
    /// is shot from zero used, and with 1 or 2 used it is shot in the air or deferred. At 3 used
    /// nothing fires, but the plate is still changed. Platform: the first press shoots, and the
    /// second spawns a platform one unit below the projectile. Gravity only starts its loop sound.
    /// Split: the first press places the ghost and seeds sample 0, and the second rewinds; presses
    /// during a rewind are ignored.
    /// </summary>
    public void doFire2()
    {
        lastActionTime = Time.time;

		if (power == PowerupType.TELEPORT)
        {
            if (activeTeleportProjectile)
            {
                startFollowingPath(activeTeleportProjectile.path, true);
                ++motor.teleportsUsedInAir;
                characterView.chargesActive = 3 - motor.teleportsUsedInAir;
                teleportedInAirTime = Time.time;
                activeTeleportProjectile.kill();
                activeTeleportProjectile = null;
            }
            else
            {
                characterView.changePlate(power, 3 - motor.teleportsUsedInAir - 1);

                if (motor.teleportsUsedInAir == 0)
                {
					activeTeleportProjectile = spawnProjectile(projectileTeleport);
                    AudioManager.play2DSound(AudioManager.sounds2D.teleportProjectile);
                }
                else if (motor.teleportsUsedInAir < 3)
                {
                    // Within 0.2 s of a teleport the shot is only flagged, and Update fires it
                    // once the delay has passed.
                    if (Time.time - teleportedInAirTime > 0.2f) // to prevent immediate ribbon shoot when tried to trigger charge in its creation
                    {
                        shootTeleportProjectileInAir();
                    }
                    else
                    {
                        teleportActivatedInAir = true;
                    }
                }
            }
        }
        else if (power == PowerupType.SPAWNING_PLATFORM)
        {
            if (!activePlatformProjectile)
            {
                activePlatformProjectile = spawnProjectile(projectilePlatform);
                activePlatformProjectile.updateModifier = 0.75f;
                AudioManager.play2DSound(AudioManager.sounds2D.teleportProjectile);
            }
            else
            {
                Vector3 pos = activePlatformProjectile.transform.position;
                GameObject platformResource = Resources.Load<GameObject>("Props/SpawningPlatformPowerupPrefab");
                GameObject platform = Instantiate(platformResource);
                platform.transform.position = pos - Vector3.up;
				platform.transform.parent = Game.transientLevelContainer.transform;
				activePlatformProjectile.kill();
                activePlatformProjectile = null;
            }
        }
        else if (power == PowerupType.GRAVITY)
        {
            AudioManager.playClean2DSound(AudioManager.sounds2D.noGravity, true);
        }
        else if (power == PowerupType.SPLIT && !splitTransitionInProgress)
        {
            if (splitGhost == null)
            {
                GameObject splitGhostResource = Resources.Load<GameObject>("Props/SplitLocationMarker");
                splitGhost = Instantiate(splitGhostResource);
				splitGhost.transform.parent = Game.transientLevelContainer.transform;

				characterView.weaponCamera.GetComponent<GhostOverlayEffect>().intensity = 1f;
                // The ghost marker sits 0.5 above the body; sample 0 holds the exact start pose
                // the rewind returns to.
                splitGhost.transform.position = transform.position + new Vector3(0, 0.5f, 0);
                splitFrameRecords[0].position = transform.position;
                splitFrameRecords[0].rotationX = transform.rotation.eulerAngles.y;
                splitFrameRecords[0].rotationY = rotationY;
                splitFrameCounter = 1;
                splitFrameLastSampleTimestamp = Time.time;
                splitStarted = Time.time;

                AudioManager.play2DSound(AudioManager.sounds2D.split);
                AudioManager.playGhostlyAmbientSound();
            }
            else
            {
                splitRewind();
            }
        }
    }

    /// <summary>
    /// Ignored when Replay disallows event handling. An active split is rewound first. Account
    /// flags are set for the power held before the swap, and the achievement is requested when the
    /// mask equals all flags. Then the new power is taken, the pickup is run and reported with the
    /// object's replay id.
    /// </summary>
    public void pickupPowerup(Powerup powerupComponent, bool byProjectile)
    {
        if (!Replay.eventHandlingAllowed())
        {
            return;
        }

        if (power == PowerupType.SPLIT && !splitTransitionInProgress && splitGhost != null)
        {
            splitRewind();
        }
		
        if (power == PowerupType.GRAVITY)
        {
            Accounts.current.powerupsPickedUp |= Accounts.POWERUP_PICKED_GRAVITY;
        }
        if (power == PowerupType.TELEPORT)
        {
            Accounts.current.powerupsPickedUp |= Accounts.POWERUP_PICKED_TELEPORT;
        }
        if (power == PowerupType.SPAWNING_PLATFORM)
        {
            Accounts.current.powerupsPickedUp |= Accounts.POWERUP_PICKED_SPLIT;
        }
        if (power == PowerupType.SPLIT)
        {
            Accounts.current.powerupsPickedUp |= Accounts.POWERUP_PICKED_SPAWN;
        }
        Debug.Log("powerups picked up: " + Accounts.current.powerupsPickedUp);
        if (Accounts.current.powerupsPickedUp == Accounts.POWERUP_PICKED_ALL)
        {
            RallerixSteam.saveAchievement("AllPowers");
        }

        power = powerupComponent.power;
        powerupComponent.pickup(byProjectile);
        if (byProjectile)
        {
            Replay.reportEvent(ReplayEvent.PICKUP_PROJECTILE, Replay.safeId(powerupComponent.gameObject));
        }
        else
        {
            Replay.reportEvent(ReplayEvent.PICKUP, Replay.safeId(powerupComponent.gameObject));
        }
    }

    /// <summary>
    /// Appends the current pose as the newest sample so playback starts exactly where the player
    /// is, then marks the transition for Update. The counter must be below the buffer length, which
    /// Update keeps by forcing this call near the end.
    /// </summary>
    public void splitRewind()
    {
        splitFrameRecords[splitFrameCounter].position = transform.position;
        splitFrameRecords[splitFrameCounter].rotationX = transform.rotation.eulerAngles.y;
        splitFrameRecords[splitFrameCounter].rotationY = rotationY;
        ++splitFrameCounter;

        splitTransitionStarted = Time.time;
        splitTransitionInProgress = true;

        AudioManager.play2DSound(AudioManager.sounds2D.rewind);
    }

    /// <summary>
    /// Each used in-air teleport slows the next charge: 1 / (used * 0.5 + 1) gives 0.667 after one
    /// and 0.5 after two, so speeds of about 16.7 and 12.5 instead of 25.
    /// </summary>
    void shootTeleportProjectileInAir()
    {
        teleportedInAirTime = -1;
        teleportActivatedInAir = false;

        float speedModifier = 1.0f / (motor.teleportsUsedInAir * 0.5f + 1);

        activeTeleportProjectile = spawnProjectile(projectileTeleport, speedModifier);
    }

    /// <summary>
    /// Plays the attack animation and launches from a point blended by
    /// distanceFromWallToRightRatio. In live play the direction is computed and attached to the
    /// last replay event; during playback the stored direction is reused so shots match. The
    /// direction is camera forward lifted by 0.225 up, nudged left near walls, normalized and
    /// scaled to 25 * speedModifier.
    /// </summary>
    Projectile spawnProjectile(GameObject projectileType, float speedModifier = 1)
    {
        characterView.handAnimations[CharacterView.selectedHand].Stop();
        characterView.handAnimations[CharacterView.selectedHand].Play("Attack", PlayMode.StopAll);
        characterView.handAnimations[CharacterView.selectedHand].PlayQueued("Idle", QueueMode.CompleteOthers);

        Vector3 middleShootLine = characterView.middleShootLine.transform.position;
        Vector3 attractorShootLine = characterView.attractorShootLine.transform.position;
        Vector3 projectileOrigin = Vector3.Lerp(middleShootLine, attractorShootLine, distanceFromWallToRightRatio);

        Vector3 cameraForward = characterView.playerCamera.transform.forward;
        Vector3 cameraRight = characterView.playerCamera.transform.right;

        Vector3 direction;

        int savedVelocity = Replay.projectileDataReadyForUseId();
        if (savedVelocity == -1)
        {
            float dotUp = Vector3.Dot(cameraForward.normalized, Vector3.up);
            float upOffset = 0.225f;
            // Looking steeply down reduces the lift: at dot -0.925, ((1 - 0.925) / 0.15)^2 = 0.25
            // gives 0.056, and straight down gives 0.
            if (dotUp < -0.85)
            {
                upOffset *= Mathf.Pow((1 + dotUp) / 0.15f, 2);
            }
            direction = (cameraForward + Vector3.up * upOffset - cameraRight * 0.008f * distanceFromWallToRightRatio).normalized * 25.0f * speedModifier;
            Replay.attachProjectileDataToLastEvent(direction);
        }
        else
        {
            direction = Replay.projectileData(savedVelocity);
        }

        Projectile p = Projectile.shoot(this.gameObject, projectileType, projectileOrigin, transform.position, direction);

        CharacterMotor cm = GetComponent<CharacterMotor>();
        // Below 10 units per second (squared speed 100) the trail's initial spawn time is set to
        // 0.01.
        if (cm.movement.velocity.sqrMagnitude < 100f)
        {
            p.initialTrailParticleSpawnTime = 0.01f;
        }
		return p;
    }

    /// <summary>
    /// Puts every per-attempt value back to its start. This covers spawn pose, power, world
    /// gravity, motor velocity and fall speed, teleport charges, split buffer and ghost, effects,
    /// looped sounds and the static counters. Position is kept after the win UI has faded in.
    /// Environment particles are prewarmed for 1 s, and the view interpolation is re-seeded so the
    /// camera does not glide from the old spot.
    /// </summary>
    void RestartLevelCallback()
    {
        speedUpSeconds = 0;
        hellikuBackwards = true;

        swimLikeFishInputSum = 0;
        restingTimeSum = 0;
        swimLikeFishSwingCount = 0;
        lastSwingDirection = false;
        swimTime = 0;
        startedSwimmingTimestamp = -1f;
        hellikuHeadbangDestroyed = 0;
        hellikuInputMovement = 0;
        hellikuMetalSigns = 0;
        calculateAndAssignOriginalPositions();

		swimTime = 0;
        startedSwimmingTimestamp = -1f;

        ballerinaHellikuScore = 0;
        beerPickedUpTime = -1f;
        characterView.motionBlur.enabled = false;
        characterView.gaussianBlur.enabled = false;

        CharacterMotor cm = GetComponent<CharacterMotor>();
        cm.SetVelocity(Vector3.zero);
        cm.inputMoveDirection = Vector3.zero;
        cm.movement.maxFallSpeed = maxFallSpeed;

        characterView.playerCamera.transform.localRotation = Quaternion.identity;

        if (!Hud.winUIFinishedFadingIn)
        { // We don't want to restart position for replays and when dead after level won... (if we did, replay sim would start from start pos and not the end pos of winning)
            transform.localPosition = originalPosition;
        }
        transform.rotation = originalRotation;

        ballerinaScore = 0;
        ballerinaCounter = 0;

        rotationY = 0;

        power = originalPower;
        Physics.gravity = FPSInputController.GRAVITY;

        followPath = null;

        teleportExitSignal = false;
        teleportKillSignal = false;
        teleportSignalObject = null;
        teleportSignalNormal = Vector3.zero;

        currentCameraTiltAngle = 0;
        cameraSpeedEffect = 0;

        cm.teleportsUsedInAir = 0;
        characterView.chargesActive = 3 - cm.teleportsUsedInAir;
        teleportedInAirTime = -1;
        teleportActivatedInAir = false;
        stickedToWallTime = -1;
        mergeSoundPlayed = false;

        AudioManager.stopLooped2DSounds();

        characterView.radialBlur.enabled = false;

        splitFrameCounter = 0;
        Destroy(splitGhost);
        splitGhost = null;
        splitTransitionStarted = float.MinValue;
        splitTransitionInProgress = false;
        characterView.weaponCamera.GetComponent<GhostOverlayEffect>().intensity = 0f;

        if (environmentEffect)
        {
            environmentEffect.transform.localPosition = Vector3.zero;
            ParticleSystem[] systems = environmentEffect.GetComponentsInChildren<ParticleSystem>();
            foreach (ParticleSystem s in systems)
            {
                s.Simulate(1.0f, true, true);
                s.Play();
            }
        }

        TransformInterpolation.initTo(viewInterpolation, cameraRoot.transform);
    }

    /// <summary>
    /// Being crushed kills the player with no killer object.
    /// </summary>
    void OnSquish()
    { 
        gameManager.killPlayer(null, true);
    }

    /// <summary>
    /// Ignored when Replay disallows event handling; otherwise the landing is reported and teleport
    /// charges refill to 3. Sounds play only in IN_GAME. Particles go ahead by 0.5 * cos(min(0,
    /// pitch)), 1 m along horizontal velocity and 0.8 down. Looking 60 degrees down gives 0.25
    /// ahead, and looking up gives the full 0.5. A positive impact uses the large particles and a
    /// screen shake, while the default -1 uses the small ones.
    /// </summary>
    public void performLand(bool showEffect, float impact = -1)
    {
        if (!Replay.eventHandlingAllowed())
        {
            return;
        }
        Replay.reportEvent(ReplayEvent.ON_LAND, showEffect ? 1 : 0);

        CharacterMotor cm = GetComponent<CharacterMotor>();
        cm.teleportsUsedInAir = 0; // Quick fix for infinite teleports in air resulting in glitches with glow activation
        characterView.chargesActive = 3 - cm.teleportsUsedInAir;

        characterView.changePlate(power, -1);

        if (showEffect)
        {
            if (gameManager.gameplayState == GameManager.GameplayState.IN_GAME)
            {
                AudioManager.playRandom2DSound(AudioManager.sounds2D.landFoot);
                AudioManager.playRandom2DSound(AudioManager.sounds2D.landGrunt, false, GameSettings.settings.hellium ? OneLiners.HELLIUM_PITCH : 1f);
            }

			Vector3 velocity = new Vector3(cm.movement.velocity.x, 0, cm.movement.velocity.z);
			Vector3 forward = new Vector3(transform.forward.x, 0, transform.forward.z);
			Vector3 offset = forward * Mathf.Cos(Mathf.Min(0f, rotationY) * Mathf.Deg2Rad) * 0.5f;
			Vector3 pos = transform.position + offset + velocity.normalized * 1f - Vector3.up * 0.8f;
			
            if (impact > 0)
            {
                GameObject landParticlesObject = Instantiate(landParticles, pos, Quaternion.Euler(-90, 0, 0));
				landParticlesObject.transform.parent = Game.transientLevelContainer.transform;
				shakeScreen(impact);
            }
            else
            {
                GameObject landParticlesObject = Instantiate(landParticlesSmall, pos, Quaternion.Euler(-90, 0, 0));
				landParticlesObject.transform.parent = Game.transientLevelContainer.transform;
			}
		}
    }


    void OnLand(object[] parameters)
    {
        // The first parameter is the ground object and the second the landing speed; a null object
        // still lands with the effect shown.
        GameObject landingObject = (GameObject)parameters[0];
        float velocity = (float)parameters[1];

        if (landingObject == null)
        {
            Debug.Log("NOTE(Alex): Landing object should always exist... So this is a bug!");
        }

        bool showEffect = true;
        if (landingObject)
        {
            CollisionRule landingObjectRule = landingObject.GetComponent<CollisionRule>();
            if (landingObjectRule)
            {
                // Landing on something that kills or bounces shows no landing effect.
                if (landingObjectRule.canKill || landingObjectRule.isBounce)
                {
                    showEffect = false;
                }
            }
        }

		// Impact is 0 until the landing speed reaches 82% of the max fall speed, then rises
		// steeply to 1 at the max; landing at 10 with a max of 20 gives 0 and the small particles.
		AnimationCurve impactCurve = new AnimationCurve(new Keyframe(0, 0, 0, 0), new Keyframe(0.82f, 0, 0, 0), new Keyframe(1, 1, 6.086063f, 6.086063f));
		float fallSpeed = motor.movement.maxFallSpeed;
		float delata = Mathf.Abs(velocity);
		float impact = impactCurve.Evaluate(delata / fallSpeed);

        performLand(showEffect, impact);
    }

    /// <summary>
    /// Does nothing when screenshake is off in settings; a new call restarts any shake still
    /// running.
    /// </summary>
    public void shakeScreen(float impact = 1, float duration = 0.7f)
    {
		if (GameSettings.settings.screenshake)
		{
			shakeTimestamp = Time.time;
			shakeImpactVelocity = impact;
			shakeInterval = duration;
		}
    }

    /// <summary>
    /// Drinking again within the drunk window switches to the second blur curve; both blur effects
    /// are switched on only when fullscreen effects are enabled.
    /// </summary>
    public void drinkBeer()
    {
        float deltaSinceBeerPickedUp = Time.time - beerPickedUpTime;

        drunkBlurCurve = (beerPickedUpTime > 0 && deltaSinceBeerPickedUp < drunkennessDuration) ? characterView.gaussianBlurCurve2 : characterView.gaussianBlurCurve;
        beerPickedUpTime = Time.time;
        
        characterView.gaussianBlur.enabled = GameSettings.settings.fullscreenEffects;
        characterView.motionBlur.enabled = GameSettings.settings.fullscreenEffects;
    }

    /// <summary>
    /// The jump counter stops at int.MaxValue, and the achievement is requested on every jump from
    /// 666 on.
    /// </summary>
    void OnJump()
    {
        if (Accounts.current.jumpCount < int.MaxValue)
        {
            ++Accounts.current.jumpCount;
        }
        if (Accounts.current.jumpCount >= 666)
        {
            RallerixSteam.saveAchievement("Jump666times");
        }
        AudioManager.playRandom2DSound(AudioManager.sounds2D.jumpGrunt, false, GameSettings.settings.hellium ? OneLiners.HELLIUM_PITCH : 1f);
    }

    /// <summary>
    /// Footstep state, with shouldPlay written by handleInput each frame.
    /// </summary>
    class WalkSound
    {
        public float fadeSeconds; //seconds
        public bool shouldPlay;
    }

    /// <summary>
    /// A playing step that is no longer wanted fades at 1 / fadeSeconds per second; a 0.8 s clip
    /// gives 0.4 s and 2.5 per second. A window of 2 * samples / fps around the clip midpoint and
    /// end marks a step boundary: 44,100 samples at 60 fps gives 1,470. There the sound stops if
    /// unwanted and gets a new random pitch and volume. A stopped source restarts when wanted.
    /// </summary>
    void updateWalkSound()
    {
        if (walkAudioSource.isPlaying) //sound is already playing
        {
            if (!walkSound.shouldPlay)
            {
                float newVolume = walkAudioSource.volume - (1.0f / walkSound.fadeSeconds) * Time.deltaTime;
                walkAudioSource.volume = Mathf.Max(newVolume, 0);
            }

            float fps = 1.0f / Time.deltaTime;
            float samplesPerFrame = AudioManager.sounds2D.walk.clip.samples / fps;
            float value = samplesPerFrame * 2.0f;

            float between = AudioManager.sounds2D.walk.clip.samples / 2;
            if (Mathf.Abs(walkAudioSource.timeSamples - between) < value || Mathf.Abs(walkAudioSource.timeSamples - AudioManager.sounds2D.walk.clip.samples) < value) //crossing samples returns true
            {
                if (!walkSound.shouldPlay)
                {
                    walkAudioSource.Stop();
                }

                AudioManager.randomizeSoundPitch(walkAudioSource);
                AudioManager.randomizeSoundVolume(walkAudioSource, AudioManager.sounds2D.walk);
            }
        }
        else if (walkSound.shouldPlay)
        {
            walkAudioSource.Play();
        }
    }
}
