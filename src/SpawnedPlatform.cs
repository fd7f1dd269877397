using UnityEngine;

/// <summary>
/// A solid platform made during play (from a shot ghost platform or by the platform power). A
/// killing hit breaks it, and a level restart removes it.
/// </summary>
public class SpawnedPlatform : MonoBehaviour {
	/// <summary>
	/// The ghost platform it replaced, or null. Its level object id names this platform in a replay.
	/// </summary>
	public GameObject objectThatSpawnedMe;

	private bool destroyed;

	/// <summary>
	/// Several hits in one frame break it once. During replay playback the recorded
	/// SPAWNED_PLATFORM_DESTROY event breaks it instead of the replayed hits.
	/// </summary>
	public void destroy() {
		if (destroyed || !Replay.eventHandlingAllowed()) {
			return;
		}
		destroyed = true;
		Replay.reportEvent(ReplayEvent.SPAWNED_PLATFORM_DESTROY, Replay.safeId(objectThatSpawnedMe));

		Vector3 at = GetComponentInChildren<Renderer>().bounds.center;
		GameObject debris = Instantiate(Resources.Load<GameObject>("Props/PlatformDestroyAnimation"));
		debris.transform.parent = Game.transientLevelContainer.transform;
		debris.transform.position = at;
		AudioManager.play3DSoundAtPosition(AudioManager.sounds3D.destroyPlatform, at, 20);

		Destroy(gameObject);
	}

	void RestartLevelCallback() {
		Destroy(gameObject);
	}
}
