/*
 * Drives the first-person hand models. Awake caches each hand's animation, starting pose and eight
 * named effect children. Update hides every hand except the one chosen by getCurrentHand.
 * applyHandEffect and changePlate then switch effect objects and the powerup plate texture on that
 * hand. The static selectedHand is written at the end of Update, so hiding and effects follow the
 * hand picked on the previous frame. Awake also applies the fullscreen-effect and field-of-view
 * settings and publishes the component through the static instance, which Crusher reads in its
 * Start.
 */
using UnityEngine;

public class CharacterView : MonoBehaviour 
{
    /// <summary>
    /// Static, so it is shared by every CharacterView. It stays 0 until the first Update assigns
    /// it.
    /// </summary>
    public static int selectedHand = 0;

    public GameObject[] hands;
    public GameObject playerCamera, weaponCamera;

    public Animation[] handAnimations;
    public Vector3[] handOriginalPositions;
    public Quaternion[] originalHandRotations;
    /// <summary>
    /// Indexed [hand, effect]. The second index runs 0 to 7 in the declaration order of HandEffect,
    /// and Awake fills each slot from the child named in the same order.
    /// </summary>
    public GameObject[,] handEffects;
    public enum HandEffect { telHandInit, telHandActive, gravHandPos, gravHandNeg, platformHandInit, platformHandActive, splitHandInit, splitHandActive }

    /// <summary>
    /// These three static tables are parallel, with five entries each. Entries at the same index
    /// belong together.
    /// </summary>
    public static Vector3[] angleChangeMasks = { new Vector3(-1, 0, 0), new Vector3(0, 0, 1), new Vector3(0, 0, 1), new Vector3(0, 0, 1), new Vector3(0, 0, -1) };
    public static float[] handEffectScales = { 1.5f, 1f, 1f, 1f, 1.5f };
    public static float[] handEffectBaseOffsets = {-0.175f, 0.0f, 0.0f, 0f, -0.175f};

    public GameObject attractorShootLine = null, middleShootLine = null;

    /* Postprocessing controls */
    public Colorful.RadialBlur radialBlur;
    public UnityStandardAssets.ImageEffects.MotionBlur motionBlur;
    public Colorful.GaussianBlur gaussianBlur;
    public AnimationCurve gaussianBlurCurve, gaussianBlurCurve2;

    /// <summary>
    /// Teleport charge count that changePlate falls back on when no explicit count is passed.
    /// </summary>
    public int chargesActive = 0;
    public Texture powerupNone, powerupTeleportNoCharges, powerupTeleportOneCharge, powerupTeleportTwoCharges, powerupTeleportThreeCharges,
                   powerupGravity, powerupSpawn, powerupRewind, powerupNoneGirl;
    
    public static CharacterView instance;
    /// <summary>
    /// Static, so it keeps the last material fetched by changePlate. Hands other than 0 and 4 reuse
    /// whatever was cached earlier, or null.
    /// </summary>
    private static Material demonHandPlate;

    void Awake()
    {
        handAnimations = new Animation[this.hands.Length];
        handOriginalPositions = new Vector3[this.hands.Length];
        this.originalHandRotations = new Quaternion[this.hands.Length];
        // Eight effect slots per hand, one for each HandEffect value.
        this.handEffects = new GameObject[hands.Length, 8];

        for (int i = 0; i < this.hands.Length; ++i)
        {
            this.handAnimations[i] = this.hands[i].GetComponentInChildren<Animation>();
            this.handOriginalPositions[i] = this.hands[i].transform.localPosition;
            this.originalHandRotations[i] = this.hands[i].transform.localRotation;
            // Transform.Find returns null for a missing child, and reading gameObject from it
            // throws. Every hand must therefore carry all eight effect children.
            handEffects[i, 0] = hands[i].transform.Find("Teleport").gameObject;
            handEffects[i, 1] = hands[i].transform.Find("TeleportOn").gameObject;
            handEffects[i, 2] = hands[i].transform.Find("Gravity").gameObject;
            handEffects[i, 3] = hands[i].transform.Find("GravityOn").gameObject;
            handEffects[i, 4] = hands[i].transform.Find("Spawn").gameObject;
            handEffects[i, 5] = hands[i].transform.Find("SpawnOn").gameObject;
            handEffects[i, 6] = hands[i].transform.Find("Split").gameObject;
            handEffects[i, 7] = hands[i].transform.Find("SplitOn").gameObject;
        }

        /* Do some post processing initialization */
        this.radialBlur = playerCamera.GetComponent<Colorful.RadialBlur>();
        // radialBlur is fetched from the player camera, while gaussianBlur and motionBlur must
        // already be assigned on the component. All three follow the single fullscreen-effects
        // setting.
        bool enabled = GameSettings.settings.fullscreenEffects;
        this.gaussianBlur.enabled = enabled;
        this.motionBlur.enabled = enabled;
        this.radialBlur.enabled = enabled;

        this.applyFov(GameSettings.settings.fov);

        // Assigned last, after caching and settings are done. Other components that read instance
        // in Start depend on this Awake having run.
        instance = this;
    }

    public void applyFov(float fov)
    {
        applyCameraFov(this.playerCamera.GetComponent<Camera>(), fov);
    }

    private static void applyCameraFov(Camera camera, float fov)
    {
        camera.fieldOfView = fov;
        // Mathf.Lerp clamps its factor to 0..1. A fov of 60 gives 0.16, 75 gives 0.13 and 90 gives
        // 0.1, and values outside 60..90 stay at the nearer end.
        camera.nearClipPlane = Mathf.Lerp(0.16f, 0.1f, (fov - 60) / (90 - 60));
    }


	void Update ()
    {
        for (int i = 0; i < this.hands.Length; i++)
        {
            // Only deactivates the unselected hands, using selectedHand as it stood after the
            // previous frame.
            if (i != CharacterView.selectedHand && this.hands[i].activeSelf)
                this.hands[i].SetActive(false);
        }

        // Updated after the loop, so a hand change first affects hiding on the next frame.
        selectedHand = getCurrentHand();
    }

    public int getCurrentHand()
    {
        // This local shadows the static field of the same name.
        int selectedHand = GameSettings.settings.selectedHand;

        // Hands 1 to 4 are granted only once the taunt of the matching level, hellikuLevels[4] to
        // [7], has been found. Any other setting, or an unfound taunt, falls back to hand 0. For
        // example, setting 3 with no taunt found in hellikuLevels[6] yields 0.
        switch (selectedHand)
        {
            case 1:
                return Accounts.current.levels[LevelSelector.hellikuLevels[4]].tauntFound ? selectedHand : 0;
            case 2:
                return Accounts.current.levels[LevelSelector.hellikuLevels[5]].tauntFound ? selectedHand : 0;
            case 3:
                return Accounts.current.levels[LevelSelector.hellikuLevels[6]].tauntFound ? selectedHand : 0;
            case 4:
                return Accounts.current.levels[LevelSelector.hellikuLevels[7]].tauntFound ? selectedHand : 0;
            default:
                   return 0;
        }

    }

    public void applyHandEffect(int effectId)
    {
        for (int i = 0; i < this.hands.Length; i++)
        {
            for (int j = 0; j < 8; ++j)
            {

                // Turns off every effect on every hand except the one pair (selectedHand,
                // effectId). Passing -1 matches nothing, so all effects end up off.
                if (i != CharacterView.selectedHand || j != effectId)
                    this.handEffects[i, j].SetActive(false);
            }
        }
        // effectId must be -1 to 7. Higher values would index past the eight effect slots.
        if(effectId > -1) {
            this.handEffects[CharacterView.selectedHand, effectId].SetActive(true);
        }
    }

    public void changePlate(PowerupType powerup, int teleportCharges = -1)
    {
        // Only hands 0 and 4 fetch a plate material here. Hands 1 to 3 fall through to the cached
        // static material.
        int currentHand = getCurrentHand();
        if (currentHand == 0)
        {
            // The plate is material slot 2 on this mesh and slot 3 on the girl hand's mesh.
            demonHandPlate = transform.Find("DemonHand/DemonHand/DemonHand").GetComponent<SkinnedMeshRenderer>().materials[2];
        }
        else if (currentHand == 4)
        {
            demonHandPlate = transform.Find("GirlHand/Pivot/BarbieDemonHandMesh/BarbieDemonHand").GetComponent<SkinnedMeshRenderer>().materials[3];
        }

        // Still null when no plate has been fetched from hand 0 or 4 yet.
        if (demonHandPlate == null)
        {
            return;
        }

        int charges = chargesActive;
        // The default of -1 means the count is taken from chargesActive.
        if (teleportCharges != -1)
        {
            charges = teleportCharges;
        }

        switch (powerup)
        {
            case PowerupType.TELEPORT:
                // A count outside 0 to 3 leaves the current texture unchanged.
                switch (charges)
                {
                    case 0:
                        demonHandPlate.mainTexture = powerupTeleportNoCharges;
                        break;
                    case 1:
                        demonHandPlate.mainTexture = powerupTeleportOneCharge;
                        break;
                    case 2:
                        demonHandPlate.mainTexture = powerupTeleportTwoCharges;
                        break;
                    case 3:
                        demonHandPlate.mainTexture = powerupTeleportThreeCharges;
                        break;
                }
                break;
            case PowerupType.GRAVITY:
                demonHandPlate.mainTexture = powerupGravity;
                break;
            case PowerupType.SPAWNING_PLATFORM:
                demonHandPlate.mainTexture = powerupSpawn;
                break;
            case PowerupType.SPLIT:
                demonHandPlate.mainTexture = powerupRewind;
                break;
            case PowerupType.NONE:
                // With hands 1 to 3, NONE leaves the texture unchanged.
                if (currentHand == 0)
                {
                    demonHandPlate.mainTexture = powerupNone;
                }
                else if (currentHand == 4)
                {
                    demonHandPlate.mainTexture = powerupNoneGirl;
                }

                break;
        }
    }

}
