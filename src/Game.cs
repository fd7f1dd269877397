/*
 * Runs the in-game flow. It loads numbered level prefabs together with an environment, effects,
 * swapped materials and a character, or builds a procedurally generated endless course on the
 * Hell6 environment. Callers request a level change through the static startLevel. LateUpdate
 * applies the request, first running an outro transition when a character exists and the target
 * level differs. State lives in static fields shared by every caller: current level, containers,
 * pending signals and the endless generator. restartLevel stamps a time that other scripts poll,
 * and in endless mode it regenerates the course. commonLateUpdate handles cursor focus and time
 * scale each frame.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Game : MonoBehaviour {
    public GameObject triggerTrail;
    public GameObject character;

    public bool autoLoadLevel = true;

    /// <summary>
    /// -1 means no level is loaded yet; changeLevel compares against it to detect a reload of the
    /// same level.
    /// </summary>
    public static int currentLevel = -1;
    /// <summary>
    /// Level index requested by startLevel and waiting for LateUpdate, or -1 when there is none.
    /// </summary>
    static int changeLevelSignal = -1;
    /// <summary>
    /// Level to load once the running outro transition ends, or -1 when no transition is pending.
    /// </summary>
    static int changeLevelSignalAfterTransition = -1;
    public static GameObject level = null;
    static GameObject effects = null;
    static GameObject environmentContainer = null;
    /// <summary>
    /// Forces the environment to be rebuilt even on a same-level reload; changeLevel clears it
    /// after the rebuild.
    /// </summary>
    public static bool environmentDirty = false;
    public static GameObject transientLevelContainer = null;
    /// <summary>
    /// Indexed by LevelObjectId.id. Entries are overwritten on each load but never cleared, so an
    /// id must be below 100000 or the store throws.
    /// </summary>
    public static GameObject[] levelObjects = new GameObject[100000];
    public static bool inFocus = false;

    static ProcGen.Algorithm procGenAlg = null;
    static int procGenSeed = 0;
    /// <summary>
    /// Look-ahead in generator units; runEndlessModeSpawner counts one unit per 4 world units along
    /// z, so 100 means about 400 world units ahead.
    /// </summary>
    static int endlessModeSpawnDistance = 100;

    public static GameObject endlessModeCrusher = null;
    /// <summary>
    /// Recorded when the crusher is created, so a restart can move it back.
    /// </summary>
    static Vector3 endlessModeCrusherOriginalPosition;

    public static Level levelData;

    public static bool paused = false;
    public static bool applicationHasFocus = false;

    // global default time for restarting the level - this can be modified to have some delay before a level actually
    // restarts. Specific restart time can be given to restartLevel(), which will override this value
    public static float restartTimestamp = -1.0f;
    /// <summary>
    /// Offset passed to the most recent restartLevel call.
    /// </summary>
    public static float restartTimestampOffset = -1.0f;

    /// <summary>
    /// Called from both Awake and OnEnable. The account and audio manager checks stop duplicates on
    /// repeat calls. Without a current account, one is made from the Steam player name and id.
    /// </summary>
    public static void commonInit() {
        if (Startup.isSteamEnabled())
            RallerixSteam.init();
        if (Accounts.current == null)
            Accounts.current = Accounts.useAccount(RallerixSteam.playerName, "alt_id_" + RallerixSteam.userId.ToString()); // this hack doesn't deserve better
        SimpleTransition.init();
        GameSettings.init();
        LeaderboardsBackend.init();
        LevelMetadata.init();
        Options.init();
        if (AudioManager.instance == null)
        {
            GameObject audioManagerObject = Resources.Load<GameObject>("Audio/AudioManager");
            Instantiate(audioManagerObject);
        }
    }

    void OnApplicationFocus(bool focusStatus) {
        applicationHasFocus = focusStatus;
    }

    /// <summary>
    /// Static fields outlive scene loads, so the level signals are reset here. The mode comes from
    /// the scene name: endless starts with a random seed, speedrun resets progress and loads its
    /// first level, and otherwise the account's last level loads when autoLoadLevel is set.
    /// </summary>
    void Awake() {
        commonInit();

        currentLevel = -1;
        changeLevelSignal = -1;
        changeLevelSignalAfterTransition = -1;

        if (isEndless())
            initEndlessMode(UnityEngine.Random.Range(int.MinValue, int.MaxValue)); 
        else if (isSpeedrun()) {
            Speedrun.resetProgress();
            changeLevel(Speedrun.getFirstLevel());
        }
        else if (autoLoadLevel)
            changeLevel(Accounts.current.lastLevel);
        lockMouseReleaseBuild();

        // telling oneliners that we're in game now
        if (OneLiners.instance != null)
            OneLiners.changeState(OneLiners.State.GAME);
    }

    /// <summary>
    /// Unity calls OnEnable after Awake on first activation, so commonInit runs a second time then,
    /// and on every later re-enable.
    /// </summary>
    void OnEnable() {
        commonInit();
        
        RallerixSteam.checkForPreviouslyGainedAchievements();
    }

    /// <summary>
    /// Only builds lock the cursor at start; in the editor it stays free until a click in
    /// commonLateUpdate locks it.
    /// </summary>
    public static void lockMouseReleaseBuild() {
        if (!Application.isEditor) {
            GameCursor.lockCursor();
            inFocus = true;
        }
    }
    /* /========\ Externally called / global functions /==========\ */

    public static void scanAndReplaceMaterials(Transform transform, string preferedEnvironment) {
        // Walks the hierarchy depth-first. Each material on a mesh or trail renderer is swapped
        // for a same-named material under Levels/Environments/<env>/, then
        // Props/Environments/<env>/, or kept if neither exists. For example, material Rock with
        // env Hell6 tries Levels/Environments/Hell6/Rock first. Null slots stay null.
        Renderer renderer = transform.gameObject.GetComponent<MeshRenderer>();
        if (renderer == null)
            renderer = transform.gameObject.GetComponent<TrailRenderer>();
        if (renderer != null) {
            int numOfMats = renderer.sharedMaterials.Length;
            Material[] mats = new Material[numOfMats];
            for (int i = 0; i < numOfMats; i++) {
                Material mat = renderer.sharedMaterials[i];
                if (mat == null)
                    continue;
                string materialName = mat.name;
                Material replacement = Resources.Load<Material>("Levels/Environments/" + preferedEnvironment + "/" + materialName);
                if (replacement == null)
                    replacement = Resources.Load<Material>("Props/Environments/" + preferedEnvironment + "/" + materialName);
                if (replacement != null)
                    mats[i] = replacement;
                else
                    mats[i] = mat;
            }
            // sharedMaterials returns a copy, so the whole new array has to be assigned back for
            // any swap to take effect.
            renderer.sharedMaterials = mats;
        }

        for (int i = 0; i < transform.childCount; i++)
            scanAndReplaceMaterials(transform.GetChild(i), preferedEnvironment);
    }

    /// <summary>
    /// Later rules override earlier ones. The default is environments[0]; a 1-based zone picks
    /// zoneEnvironment[zone-1]; secret and helliku levels use environments[1]; a record's
    /// environmentId other than -1 beats all of these. For example, a zone-3 level gets
    /// zoneEnvironment[2], but environments[4] if its environmentId is 4.
    /// </summary>
    public static string suggestedEnvrionmentForLevel(int level) {
        string suggestedEnv = LevelMetadata.environments[0];
        int zone = LevelMetadata.levels[level].zone - 1;

        if (zone >= 0)
        {
            suggestedEnv = LevelSelector.zoneEnvironment[zone];
        }

        if (Array.IndexOf(LevelSelector.secretLevels, level) != -1
            || Array.IndexOf(LevelSelector.hellikuLevels, level) != -1)
            suggestedEnv = LevelMetadata.environments[1];

        LevelMetadata.Record lvl = LevelMetadata.levels[level];
        if (lvl.environmentId != -1)
            suggestedEnv = LevelMetadata.environments[lvl.environmentId];

        return suggestedEnv;
    }

    /// <summary>
    /// Does nothing without an environment container. At the RallerixLowest quality level or below
    /// it tries Effects&lt;env&gt;Low first, then falls back to Effects&lt;env&gt;. Old effects are
    /// destroyed either way, so when no prefab exists the effects are simply gone.
    /// </summary>
    public static void syncEffectPrefab() {
        if (!environmentContainer)
            return;

        string suggestedEnv = suggestedEnvrionmentForLevel(currentLevel);

        GameObject effectsPrefab = null;
        if (UnityUtils.checkQualityLevelLessOrEqual("RallerixLowest"))
            effectsPrefab = Resources.Load<GameObject>("Environment/Effects" + suggestedEnv + "Low"); // rain, snow, leaves OR NOTHING lol
        if (effectsPrefab == null)
            effectsPrefab = Resources.Load<GameObject>("Environment/Effects" + suggestedEnv); // rain, snow, leaves OR NOTHING lol

        if (effects) {
            Destroy(effects);
            effects = null;
        }
        if (effectsPrefab) {
            effects = Instantiate(effectsPrefab);
            // Passing false keeps the prefab's local transform, so the effects follow the
            // container's environmentRotation.
            if (effects)
                effects.transform.SetParent(environmentContainer.transform, false);
        }
    }

    /// <summary>
    /// Loads Levels/Level_&lt;index&gt; or, when that prefab is missing, level 61 instead. A reload
    /// of the current level outside speedrun keeps the existing character and environment, unless
    /// environmentDirty forces an environment rebuild.
    /// </summary>
    public void changeLevel(int levelIndex, bool addCharacter = true, bool addEnvironment = true)
    {

        // load level if it exists. If not, just load the special hub level */
        string levelId = "Levels/Level_" + levelIndex.ToString();
        GameObject levelPrefab = (GameObject)Resources.Load(levelId);
        if (levelPrefab == null)
        {
            changeLevel(61, true, true);
            return;
        }

        // Level data comes from the .sap resource next to the prefab; its removeEnvironment
        // spheres are used below.
        levelData = Level.loadLevelFromResource(levelId + ".sap", 1);

        // The old value has to be captured before currentLevel is overwritten, because the
        // same-level check needs both.
        int prevLevel = currentLevel;
        currentLevel = levelIndex;

        // optimization based on common level changes
        bool levelChangeOptimized = (!isSpeedrun() && prevLevel == currentLevel && prevLevel != -1);

        // remove previous level
        DestroyImmediate(transientLevelContainer);
        // DestroyImmediate rather than Destroy, so the GameObject.Find taunt lookups below can't
        // match objects from the old level that would otherwise linger until frame end.
        DestroyImmediate(level);

        // remove previous character if needed
        if (!levelChangeOptimized)
            DestroyImmediate(character);

        // remove environment if needed
        if (!levelChangeOptimized || environmentDirty)
            DestroyImmediate(environmentContainer);

        // new level container
        transientLevelContainer = new GameObject();
        transientLevelContainer.name = "TransientLevelContainer";

        // add new level
        LevelMetadata.Record lvl = LevelMetadata.levels[levelIndex];
        level = Instantiate(levelPrefab, lvl.position, Quaternion.identity);

        // Registers each tagged object of the new level under its id.
        LevelObjectId[] ids = level.GetComponentsInChildren<LevelObjectId>();
        foreach (LevelObjectId id in ids)
            levelObjects[id.id] = id.gameObject;

        // replace materials with environment-specific materials
        string suggestedEnv = suggestedEnvrionmentForLevel(levelIndex);
        scanAndReplaceMaterials(level.transform, suggestedEnv);

        // remove the taunt when it isn't required or has already been found
        if ((isSpeedrun() && !Speedrun.settings.beersRequired) || (!isSpeedrun() && Accounts.current.levels[levelIndex].tauntFound))
        {
            // Tries both capitalisations; GameObject.Find searches the whole scene and returns
            // only active objects.
            GameObject taunt = GameObject.Find("Taunt");
            if (!taunt)
                taunt = GameObject.Find("taunt");
            if (taunt)
                Destroy(taunt);

            GameObject tauntView = GameObject.Find("Taunt_viewClone");
            if (!tauntView)
                tauntView = GameObject.Find("taunt_viewClone");
            if (tauntView)
                Destroy(tauntView);
        }

        // add new environment
        if (addEnvironment)
        {
            // The container was already destroyed above under this same condition, so calling with
            // addEnvironment false on a full load leaves the level with no environment.
            if (!levelChangeOptimized || environmentDirty)
            {
                // add new environment
                GameObject environmentPrefab = Resources.Load<GameObject>("Environment/" + suggestedEnv);
                GameObject environment = Instantiate(environmentPrefab);
                Material skybox = Resources.Load<Material>("Environment/Materials/Skybox" + suggestedEnv);
                RenderSettings.skybox = skybox;

                // Must exist before syncEffectPrefab, which returns early when
                // environmentContainer is missing.
                environmentContainer = new GameObject();
                environmentContainer.name = "EnvironmentContainer";
                environmentContainer.transform.rotation = lvl.environmentRotation;

                syncEffectPrefab(); // rain, snow, leafs, etc

                environment.transform.SetParent(environmentContainer.transform, false);

                // Add meshcolliders to removable environment pieces inorder to allow for OverlapSphere level tweeking
                List<MeshCollider> tweekColliders = new List<MeshCollider>();
                // Only direct children of the environment tagged RemovableEnvironment get
                // temporary convex trigger colliders; without colliders, OverlapSphere could not
                // find these pieces.
                foreach (Transform child in environment.transform)
                {
                    if (child.gameObject.tag == "RemovableEnvironment")
                    {
                        MeshCollider collider = child.gameObject.AddComponent<MeshCollider>();
                        collider.convex = true;
                        collider.isTrigger = true;
                        tweekColliders.Add(collider);
                    }
                }

                // Each removal sphere from the level data destroys every tagged piece its volume
                // touches.
                for (int i = 0; i < levelData.removeEnvironment.Length; i++)
                {
                    Collider[] colliders =
                        Physics.OverlapSphere(levelData.removeEnvironment[i].position, levelData.removeEnvironment[i].radius);
                    foreach (Collider collider in colliders)
                    {
                        if (collider.gameObject.tag == "RemovableEnvironment")
                        {
                            Destroy(collider.gameObject);
                        }
                    }
                }

                // The temporary colliders are removed afterwards, so the surviving pieces don't
                // keep trigger volumes.
                foreach (MeshCollider collider in tweekColliders)
                {
                    Destroy(collider);
                }
                environmentDirty = false;
            }
        }

        if (addCharacter)
        {
            // A fresh character plays the intro; a same-level reload reuses the existing one and
            // just forces the transition open.
            if (!levelChangeOptimized)
            {
                GameObject characterPrefab = (GameObject)Resources.Load("Character/Character");
                character = Instantiate(characterPrefab);

                LevelTransition.startIntro();
            }
            else {
                LevelTransition.forceOpen();
            }

            // Swaps the character's attached effect for the Character<env> prefab, parented to the
            // character so it follows along.
            FPSInputController controller = character.GetComponent<FPSInputController>();
            if (controller.environmentEffect)
                Destroy(controller.environmentEffect);
            GameObject environmentEffect = (GameObject)Resources.Load("Environment/Character" + suggestedEnv);
            if (environmentEffect) {
                controller.environmentEffect = Instantiate(environmentEffect);
                controller.environmentEffect.transform.parent = character.transform;
            }
        }

        // Skipped when there is no character, which happens when addCharacter is false on a full
        // load.
        if (character)
            OneLiners.levelChanged(currentLevel, character.GetComponent<GameManager>());

    }

    /// <summary>
    /// Sets up endless mode on the fixed Hell6 environment. The pool is added and set up before any
    /// packet is created, because createSpawnPlatform and createPacketData both go through
    /// EndlessModeObjPool.instanceRef. A character is always instantiated here.
    /// </summary>
    public void initEndlessMode(int seed) {

        procGenSeed = seed;

        // these logically assert that we're in hell's game
        currentLevel = LevelMetadata.ENDLESS_MODE_LEVEL;
        // Clears any pending request so LateUpdate won't load a regular level over the endless
        // course.
        changeLevelSignal = -1;

        // Remove previous levels
        DestroyImmediate(transientLevelContainer);
        DestroyImmediate(level);
        DestroyImmediate(environmentContainer);

        // Create containers
        transientLevelContainer = new GameObject();
        transientLevelContainer.name = "TransientLevelContainer";
        level = new GameObject(); 
        level.transform.name = "Level";

        // Add object buffer (pre-instantiates a bunch of stuff we need later)
        level.AddComponent<EndlessModeObjPool>();
        EndlessModeObjPool.instanceRef.Setup();

        // Tell the game about the proc gen algorithm so it can run more packets later
        procGenAlg = new ProcGen.Algorithm(seed);

        // Initial packet with some platforms to get us started
        Debug.Log("Starting endless mode with seed: " + seed);
        createSpawnPlatform();
        // Generates the first 20 units of course right after the spawn platform;
        // runEndlessModeSpawner extends it later.
        createPacketData(procGenAlg.Get(20));

        // Creates the crusher under the level before the material swap, so the crusher, spawn
        // platform and generated pieces all get Hell6 materials.
        createCrusher(level.transform);

        // replace materials with environment-specific materials
        string enviName = "Hell6";
        scanAndReplaceMaterials(level.transform, enviName);

        // add new environment
        GameObject environmentPrefab = Resources.Load<GameObject>("Environment/" + enviName);
        GameObject environment = Instantiate(environmentPrefab);
        Material skybox = Resources.Load<Material>("Environment/Materials/Skybox" + enviName);
        RenderSettings.skybox = skybox;

        GameObject effectPrefab = Resources.Load<GameObject>("Environment/Effects" + enviName);
        GameObject effect = (effectPrefab ? Instantiate(effectPrefab) : null);

        environmentContainer = new GameObject();
        environmentContainer.name = "EnvironmentContainer";
        environment.transform.parent = environmentContainer.transform;
        if (effect)
            effect.transform.parent = environmentContainer.transform;
        environmentDirty = false;

        // create character
        GameObject characterPrefab = (GameObject)Resources.Load("Character/Character");
        character = Instantiate(characterPrefab);
        LevelTransition.startIntro();

        FPSInputController controller = character.GetComponent<FPSInputController>();
        if (controller.environmentEffect)
            Destroy(controller.environmentEffect);
        GameObject environmentEffect = (GameObject)Resources.Load("Environment/Character" + enviName);
        if (environmentEffect) {
            controller.environmentEffect = Instantiate(environmentEffect);
            controller.environmentEffect.transform.parent = character.transform;
        }

        // hook up the character
        OneLiners.levelChanged(LevelMetadata.ENDLESS_MODE_LEVEL, character.GetComponent<GameManager>());
    }

    /// <summary>
    /// Ignored while a request or a transition is already pending, so the first request wins.
    /// </summary>
    public static void startLevel(int levelIndex) {
        if (changeLevelSignalAfterTransition == -1 && changeLevelSignal == -1)
            changeLevelSignal = levelIndex;
    }

    // Sequence for triggering level restart:
    // 1.) any script should call restartLevel(-something-)
    // 2.) the game will record the current time and any optional offset and return immediately afterwards
    // 3.) Level destructor & constructor will be called at later times
    //     each individual method must check restartTimestamp against Time.fixedTime (they should ALL do it in FixedUpdate). 
    //     if its within a certain threshold each script can decide for themselves if they want to restart
    //     by checking isRestarting()
    public static void restartLevel(float offset = 0) {
        // Stamps the restart time, for example fixedTime 12.0 with offset 0.5 gives 12.5, and then
        // every object gets RestartLevelCallback.
        restartTimestamp = UnityEngine.Time.fixedTime + offset;
        restartTimestampOffset = offset;
        UnityUtils.BroadcastAll("RestartLevelCallback", null);

        // An endless restart uses a new random seed rather than the one from initEndlessMode, so
        // the course differs. The pool is cleared, the spawn area rebuilt, the crusher moved back
        // and the distance counter reset.
        if (isEndless()) {
            EndlessModeObjPool.instanceRef.ClearAll();
            procGenAlg = new ProcGen.Algorithm(UnityEngine.Random.Range(int.MinValue, int.MaxValue));
            createSpawnPlatform();
            createPacketData(procGenAlg.Get(20));
            createCrusher();
            FPSInputController.metersRunned = 0.0f;
        }
    }

    /// <summary>
    /// With a parent it instantiates a new crusher and records its start position; without one it
    /// only moves the existing crusher back, so the parented call has to happen first.
    /// </summary>
    static void createCrusher(Transform parent = null)
    {
        if (parent != null)
        {
            GameObject crusher = (GameObject)Resources.Load("Props/Crusher");
            endlessModeCrusher = Instantiate(crusher);
            endlessModeCrusher.transform.SetParent(parent);
            endlessModeCrusherOriginalPosition = endlessModeCrusher.transform.position;
        }
        else
        {
            endlessModeCrusher.transform.position = endlessModeCrusherOriginalPosition;
        }
    }

    /// <summary>
    /// Each non-null group in the packet is handed to the pool; a null group is skipped.
    /// </summary>
    private static void createPacketData(ProcGen.Algorithm.Packet packet) {
        if (packet.platforms != null)
            EndlessModeObjPool.instanceRef.CreatePlatforms(packet.platforms);

        if (packet.decorPlatforms != null)
            EndlessModeObjPool.instanceRef.CreatePlatforms(packet.decorPlatforms);

        if (packet.instances != null) 
            EndlessModeObjPool.instanceRef.CreateInstances(packet.instances); 

        if (packet.walls != null)
            EndlessModeObjPool.instanceRef.CreateWalls(packet.walls);

        if (packet.premades != null)
            EndlessModeObjPool.instanceRef.CreatePremades(packet.premades);
    }

    private static void createSpawnPlatform() {
        // A fixed spawn platform at (16, 14, -2), built from generated meshes and wrapped in a
        // packet that holds only platforms.
        ProcGen.Algorithm.PlatformData platData = new ProcGen.Algorithm.PlatformData(2, 0, 3);
        ProcGen.Algorithm.MeshData[] platMeshData = ProcGen.MeshGenerator.GeneratePlatformMeshes(platData);
        ProcGen.Algorithm.MeshData renderMesh = ProcGen.MeshGenerator.GenerateRenderMesh(platMeshData);
        ProcGen.Algorithm.Platform spawnPlat = new ProcGen.Algorithm.Platform(renderMesh, platMeshData, new Vector3(16.0f, 14.0f, -2.0f));
        ProcGen.Algorithm.Packet spawnPacket = new ProcGen.Algorithm.Packet(new ProcGen.Algorithm.Platform[]{spawnPlat}, null, null);
        
        createPacketData(spawnPacket);
    }


    /// <summary>
    /// Runs in two stages. A pending request with a live character and a different level starts the
    /// outro and is deferred; otherwise it loads at once. A deferred level loads once
    /// LevelTransition reports the transition ended, which can happen in the same frame.
    /// </summary>
    void LateUpdate(){

        // level state change events
        // first, we wait for current level to expire (triggers on hub after level has been completed)
        if (changeLevelSignal != -1) {
            bool levelChangeOptimized = (!isSpeedrun() && changeLevelSignal == currentLevel && changeLevelSignal != -1);

            if (character && !levelChangeOptimized) {
                LevelTransition.startOutro(true);
                changeLevelSignalAfterTransition = changeLevelSignal;
            } else {
                changeLevel(changeLevelSignal);
            }
            changeLevelSignal = -1;
        }

        // if we're transitioning, wait until transitioning has finished
        if (changeLevelSignalAfterTransition != -1 && LevelTransition.transitionEnded()) {
            changeLevel(changeLevelSignalAfterTransition);
            changeLevelSignalAfterTransition = -1;
        }
        commonLateUpdate();
    }

    /// <summary>
    /// Endless mode extends the course every frame while the character advances.
    /// </summary>
    void Update() {
        // endless
        if (isEndless()) 
            runEndlessModeSpawner();
    }

    /// <summary>
    /// Keeps generated course endlessSpawnDistance units ahead of the character. For example, with
    /// z at 200, meters is 50; if spawnedDistance is 120, then 50 + 100 - 120 = 30 units are
    /// generated, and pool objects behind z 200 - 400 = -200 are checked for removal. With
    /// spawnedDistance at 150 or more, nothing happens.
    /// </summary>
    void runEndlessModeSpawner() {
        int meters = (int)(character.transform.position.z / 4);
        int distancetometers = meters + endlessModeSpawnDistance - procGenAlg.spawnedDistance;
        if (distancetometers > 0) {
            ProcGen.Algorithm.Packet packet = procGenAlg.Get(distancetometers);
            
            createPacketData(packet);
            EndlessModeObjPool.instanceRef.RunDestroyCheck((int)(character.transform.position.z) - endlessModeSpawnDistance * 4);
        }
    }

    /// <summary>
    /// A click regains focus and locks the cursor. In the editor only, Escape or a visible cursor
    /// while focused releases focus. Time runs only while focused, and pausing or the debug HUD
    /// capturing the mouse freezes it.
    /// </summary>
    public static void commonLateUpdate() {
        // in-focus/out-of-focus checking
        if (!inFocus && Input.GetMouseButtonDown(0)) {
            GameCursor.lockCursor();
            inFocus = true;
        }
        if ((Input.GetKeyDown(KeyCode.Escape) || (inFocus && Cursor.visible))) {
            if (Application.isEditor) {
                GameCursor.unlockCursor();
                inFocus = false;
            }
        }
        Time.timeScale = (inFocus ? 1.0f : 0.0f) * 1;

        if (paused || DebugHud.isCapturingMouse())
            Time.timeScale = 0;
        if (!Application.isEditor && !Cursor.visible)
            Cursor.visible = false;
        // Re-applies the lock mode each frame while focused, so GameCursor.show switching the
        // cursor to confined or free in menus takes effect.
        if (inFocus && !Cursor.visible)
            GameCursor.syncCursorLock();

        // level selector hax
        LevelSelector.updateDemoAchivement();
    }

    /// <summary>
    /// The mode is told only by the active scene name, so these checks follow scene loads
    /// automatically.
    /// </summary>
    public static bool isEndless()
    {
        return SceneManager.GetActiveScene().name == "EndlessMode";
    }

    public static bool isSpeedrun()
    {
        return SceneManager.GetActiveScene().name == "Speedrun";
    }
}
