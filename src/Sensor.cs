using UnityEngine;

/// <summary>
/// A zone that fires once per level restart when the thing it waits for reaches it, sending the
/// trigger signal to the level objects named in activateTargets.
/// </summary>
public class Sensor : MonoBehaviour {
	/// <summary>
	/// What sets it off: 0 the player entering, 1 a killing projectile, 2 a teleport projectile,
	/// 3 a platform projectile.
	/// </summary>
	public int target;
	public string[] activateTargets;

	private TriggerState state;

	void Start() {
		RestartLevelCallback();
	}

	/// <summary>
	/// During replay playback the recorded TRIGGER event fires it instead of the replayed contacts.
	/// </summary>
	public void activate() {
		if (state != TriggerState.ACTIVE || !Replay.eventHandlingAllowed()) {
			return;
		}
		Replay.reportEvent(ReplayEvent.TRIGGER, Replay.safeId(gameObject));
		state = TriggerState.TRIGGERED;
		TriggerObject.dispatchTriggerSignal(activateTargets, true, false, gameObject);
	}

	void RestartLevelCallback() {
		state = TriggerState.ACTIVE;
	}
}
