/*
 * Drives a platform that can be destroyed and is restored when the level restarts. While it is
 * active and has no MovingPlatform, it bobs above its start position. destroy and forceDestroy
 * hide it, report the event to Replay, spawn a spawning-platform prefab in its place and send a
 * trigger signal to activateTargets. RestartLevelCallback restores the start pose and sets the
 * active state from activeOnStartup. A static counter is shared by every instance.
 */
using UnityEngine;

public class GhostPlatform : MonoBehaviour {

	[HideInInspector]
	public Vector3 originalPosition;
	public	Quaternion originalRotation;
    public  bool activeOnStartup = true;
    public  bool spikes;

    public string[] activateTargets;
    
    [SerializeField] ParticleSystem groundParticles;
    
    [SerializeField] MeshRenderer meshOutline;

    /// <summary>
    /// Counts setActive(false) calls across all instances; any instance's restart sets it back to
    /// zero.
    /// </summary>
    public static int hellikuGhostPlatformsActivated = 0;

	MovingPlatform movingPlatform;
	bool active;
	int destroyedFrame;

    void Awake()
    {
        movingPlatform = gameObject.GetComponent<MovingPlatform>();
    }
	
	void Start () {
		originalPosition = transform.position;
		originalRotation = transform.localRotation;
		RestartLevelCallback();
	}
	
	void Update () {
		if(active && !movingPlatform) {
			// Sin squared stays in 0..1 and repeats every π/4 seconds, so the platform rises up to
			// 0.15 above its start and returns about every 0.79 seconds.
			transform.position = originalPosition + new Vector3(0f, Mathf.Pow(Mathf.Sin(Time.time * 4f), 2f) * 0.15f, 0f);
		}		
	}

	public void forceDestroy() {
		// Returns before any change when Replay disallows event handling, so the platform is
		// neither hidden nor replaced.
		if(!Replay.eventHandlingAllowed()) {
			return;
		}
		Replay.reportEvent(ReplayEvent.GHOST_PLATFORM_DESTROY, Replay.safeId(gameObject));
		setActive(false);
		string platformPrefabName = spikes ? "SpawningPlatformSpikesPrefab" : "SpawningPlatformPrefab";
		GameObject go = Resources.Load<GameObject>("Props/" + platformPrefabName);
		GameObject platform = GameObject.Instantiate(go) as GameObject;
		SpawnedPlatform spawnedPlatformComponent = platform.GetComponent<SpawnedPlatform>();
		spawnedPlatformComponent.objectThatSpawnedMe = this.gameObject;
		platform.transform.parent = Game.transientLevelContainer.transform;
		float ninety = 90f;
		// A moving platform's replacement appears where the platform is now, and the moving
		// platform is switched off; a static platform's replacement uses the stored start pose.
		// Both replacements add -90 degrees about X to the rotation.
		if(movingPlatform != null) {
			platform.transform.position = transform.position;
			platform.transform.localRotation = transform.localRotation * Quaternion.Euler(-ninety, 0, 0);
			movingPlatform.setActive(false, true);
		} else {
			platform.transform.position = originalPosition;
			platform.transform.localRotation = originalRotation * Quaternion.Euler(-ninety, 0, 0);
		}

		TriggerObject.dispatchTriggerSignal(activateTargets, true, false, gameObject);
	}

	public void destroy() {
		// Several destroy calls in one frame act only once; restart sets the frame to -1, which
		// frameCount never equals, so the first destroy after a restart is not skipped.
		if(destroyedFrame == Time.frameCount) {
			return;
		}
		destroyedFrame = Time.frameCount;
		forceDestroy();
	}

	public void setActive(bool state) {
		active = state;
		resetVisibility();

        if (!active)
        {
            hellikuGhostPlatformsActivated++;
        }
	}
	
	public void RestartLevelCallback () {
		transform.position = originalPosition;
		transform.localRotation = originalRotation;
		destroyedFrame = -1;
        setActive(activeOnStartup);

        // This runs after setActive, so the counter is zero after a restart even if this platform
        // started inactive.
        hellikuGhostPlatformsActivated = 0;
    }

	public void resetVisibility() {
		// The collider and the visible mesh follow the active flag; particles are cleared each
		// time and play only for an active platform that is not moving.
		gameObject.GetComponentInChildren<MeshCollider>().enabled = active;
		if(movingPlatform) {
			movingPlatform.view.GetComponentInChildren<MeshRenderer>().enabled = active;
		} else {
			meshOutline.enabled = active;
		}
		groundParticles.Clear();
		if(movingPlatform != null || !active) {
			groundParticles.Stop();
		} else {
			groundParticles.Play();
		}
	}
}
