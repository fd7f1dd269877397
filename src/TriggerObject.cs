using UnityEngine;

/// <summary>
/// A switch in the level, set off by a projectile, a dart or a mine blast. It fires once per level
/// restart: the level objects named in activateTargets get its trigger signal.
/// </summary>
public class TriggerObject : MonoBehaviour {
	/// <summary>
	/// Names of the level objects to switch; every object of that name in the level gets the signal.
	/// </summary>
	public string[] activateTargets;
	/// <summary>
	/// Flips each target's state instead of switching it on.
	/// </summary>
	public bool toggleTargets;

	/// <summary>
	/// INACTIVE until the first restart, ACTIVE while it can fire, TRIGGERED once it has.
	/// </summary>
	private TriggerState state;

	void Start() {
		RestartLevelCallback();
	}

	/// <summary>
	/// During replay playback the recorded TRIGGER event fires it instead of the replayed hits.
	/// </summary>
	public void activate() {
		if (state != TriggerState.ACTIVE || !Replay.eventHandlingAllowed()) {
			return;
		}
		Replay.reportEvent(ReplayEvent.TRIGGER, Replay.safeId(gameObject));
		state = TriggerState.TRIGGERED;
		dispatchTriggerSignal(activateTargets, true, toggleTargets, gameObject);
	}

	void RestartLevelCallback() {
		state = TriggerState.ACTIVE;
	}

	/// <summary>
	/// Sends the signal to every object in sender's level (the hierarchy under its root) whose name
	/// is one of targetNames: locks, moving platforms, axes, dart guns and sounds on it are switched
	/// to activateState, or flipped when toggle is set (a sound is only ever switched). Each call
	/// counts toward a target's triggersRequired.
	/// </summary>
	public static void dispatchTriggerSignal(string[] targetNames, bool activateState, bool toggle, GameObject sender) {
		// A level object may leave its target list empty.
		if (targetNames == null) {
			return;
		}
		Transform[] levelTransforms = sender.transform.root.GetComponentsInChildren<Transform>();
		foreach (string targetName in targetNames) {
			foreach (Transform levelTransform in levelTransforms) {
				if (levelTransform.name == targetName) {
					signal(levelTransform.gameObject, activateState, toggle);
				}
			}
		}
	}

	private static void signal(GameObject target, bool activateState, bool toggle) {
		Lock targetLock = target.GetComponent<Lock>();
		if (targetLock != null) {
			if (toggle) {
				targetLock.toggle();
			} else {
				targetLock.setActive(activateState);
			}
		}

		MovingPlatform movingPlatform = target.GetComponent<MovingPlatform>();
		if (movingPlatform != null) {
			if (toggle) {
				movingPlatform.toggle();
			} else {
				movingPlatform.setActive(activateState);
			}
		}

		AxeAnimation axe = target.GetComponent<AxeAnimation>();
		if (axe != null) {
			axe.setActive(toggle ? !axe.isActive() : activateState);
		}

		DartGun dartGun = target.GetComponent<DartGun>();
		if (dartGun != null) {
			if (toggle) {
				dartGun.toggle();
			} else {
				dartGun.setActive(activateState);
			}
		}

		Sound2D sound2D = target.GetComponent<Sound2D>();
		if (sound2D != null) {
			sound2D.setActive(activateState);
		}

		Sound3D sound3D = target.GetComponent<Sound3D>();
		if (sound3D != null) {
			sound3D.setActive(activateState);
		}
	}
}
