using UnityEngine;

/// <summary>
/// A ring to pass through, in person or by teleport projectile. Each ring counts once per level
/// restart toward the ring ritual (ballerinaHellikuScore).
/// </summary>
public class RingTrigger : MonoBehaviour {
	private bool passed;

	void Start() {
		RestartLevelCallback();
	}

	/// <summary>
	/// During replay playback the recorded RING_TRIGGER event passes it instead of the replayed
	/// contacts.
	/// </summary>
	public void passThrough(FPSInputController controller) {
		if (passed || !Replay.eventHandlingAllowed()) {
			return;
		}
		Replay.reportEvent(ReplayEvent.RING_TRIGGER, Replay.safeId(gameObject));
		passed = true;
		controller.ballerinaHellikuScore++;
	}

	void RestartLevelCallback() {
		passed = false;
	}
}
