using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// Records a level run and plays it back. A recording holds the character's pose at every fixed
/// step and the gameplay events with their times (and the velocity of each shot). Playback
/// restarts the level at the time the run started, drives the character through the recorded
/// poses and applies the recorded events at their times. Meanwhile the game's own handling of
/// those events is held off (eventHandlingAllowed), so each happens once, as recorded.
/// </summary>
public static class Replay {
	public struct Frame {
		public float time;
		public Vector3 position;
		public float yaw;
		public float pitch;
		public float forwardInput;
	}

	public struct Event {
		public float time;
		public ReplayEvent type;
		public int data;
		public bool hasProjectileData;
		public Vector3 projectileData;
	}

	public class Recording {
		/// <summary>
		/// Level time (since the restart) at which the run started.
		/// </summary>
		public float timeOffset;
		public List<Frame> frames = new List<Frame>();
		public List<Event> events = new List<Event>();
	}

	/// <summary>
	/// The last run recorded, the one that is played back.
	/// </summary>
	public static Recording replay;

	/// <summary>
	/// True from playFromStart until the end of the run is reached or a new run starts recording.
	/// </summary>
	public static bool playing;

	private static bool recording;
	/// <summary>
	/// Time.fixedTime of the fixed step in which the recording started; times in a recording count
	/// from it.
	/// </summary>
	private static float recordingStartTime;

	private static float playTime;
	private static int nextEvent;
	private static bool applyingEvent;
	private static int projectileDataReady = -1;

	/// <summary>
	/// Starts a new run, called in the fixed step where play begins.
	/// </summary>
	public static void startRecording(float timeOffset) {
		replay = new Recording();
		replay.timeOffset = timeOffset;
		recordingStartTime = Time.fixedTime;
		recording = true;
		playing = false;
	}

	public static void endRecording() {
		recording = false;
	}

	/// <summary>
	/// One sample per fixed step; ignored while no run is being recorded.
	/// </summary>
	public static void record(Vector3 position, float yaw, float pitch, float forwardInput) {
		if (!recording) {
			return;
		}
		Frame frame = new Frame();
		frame.time = Time.fixedTime - recordingStartTime;
		frame.position = position;
		frame.yaw = yaw;
		frame.pitch = pitch;
		frame.forwardInput = forwardInput;
		replay.frames.Add(frame);
	}

	public static void reportEvent(ReplayEvent type, int data = 0) {
		if (!recording) {
			return;
		}
		Event recordedEvent = new Event();
		recordedEvent.time = Time.time - recordingStartTime;
		recordedEvent.type = type;
		recordedEvent.data = data;
		replay.events.Add(recordedEvent);
	}

	/// <summary>
	/// Keeps the velocity of the shot that the last reported event fired.
	/// </summary>
	public static void attachProjectileDataToLastEvent(Vector3 velocity) {
		if (!recording || replay.events.Count == 0) {
			return;
		}
		int last = replay.events.Count - 1;
		Event recordedEvent = replay.events[last];
		recordedEvent.hasProjectileData = true;
		recordedEvent.projectileData = velocity;
		replay.events[last] = recordedEvent;
	}

	/// <summary>
	/// While a recorded shot is being replayed, the id of its velocity (for projectileData);
	/// otherwise -1.
	/// </summary>
	public static int projectileDataReadyForUseId() {
		return projectileDataReady;
	}

	public static Vector3 projectileData(int id) {
		return replay.events[id].projectileData;
	}

	/// <summary>
	/// False during playback, except while the replay itself applies a recorded event.
	/// </summary>
	public static bool eventHandlingAllowed() {
		return !playing || applyingEvent;
	}

	/// <summary>
	/// The id under which a level object is recorded (its LevelObjectId, found again through
	/// Game.levelObjects), or -1 for none.
	/// </summary>
	public static int safeId(GameObject levelObject) {
		LevelObjectId levelObjectId = levelObject != null ? levelObject.GetComponent<LevelObjectId>() : null;
		return levelObjectId != null ? levelObjectId.id : -1;
	}

	/// <summary>
	/// Restarts the level so that the level time is the one at which the run started, and plays
	/// the run from its beginning.
	/// </summary>
	public static void playFromStart() {
		recording = false;
		playing = true;
		playTime = 0f;
		nextEvent = 0;
		Game.restartLevel(-replay.timeOffset);
	}

	/// <summary>
	/// Advances playback by dt: applies the events up to the new time, each at the pose of its own
	/// time, then poses the character and bobs its hand as the recorded walking did.
	/// </summary>
	public static void simulateStep(FPSInputController controller, float dt) {
		if (!playing) {
			return;
		}
		playTime += dt;

		while (nextEvent < replay.events.Count && replay.events[nextEvent].time <= playTime) {
			int index = nextEvent++;
			Event recordedEvent = replay.events[index];
			applyPose(controller, poseAt(recordedEvent.time));
			applyEvent(controller, recordedEvent, index);
		}

		Frame frame = poseAt(playTime);
		applyPose(controller, frame);
		controller.handMovementCounter += frame.forwardInput * dt;
		controller.animateHandPosition();

		// The run is over once its last sample and its last event are behind.
		if (nextEvent == replay.events.Count && (replay.frames.Count == 0 || playTime >= replay.frames[replay.frames.Count - 1].time)) {
			playing = false;
		}
	}

	/// <summary>
	/// The recorded pose at time, blended between the two samples around it.
	/// </summary>
	private static Frame poseAt(float time) {
		List<Frame> frames = replay.frames;
		if (frames.Count == 0) {
			return new Frame();
		}
		int next = 0;
		while (next < frames.Count && frames[next].time < time) {
			next++;
		}
		if (next == 0) {
			return frames[0];
		}
		if (next == frames.Count) {
			return frames[frames.Count - 1];
		}
		Frame a = frames[next - 1];
		Frame b = frames[next];
		float t = (time - a.time) / (b.time - a.time);
		Frame frame = new Frame();
		frame.time = time;
		frame.position = Vector3.Lerp(a.position, b.position, t);
		frame.yaw = Mathf.LerpAngle(a.yaw, b.yaw, t);
		frame.pitch = Mathf.Lerp(a.pitch, b.pitch, t);
		frame.forwardInput = Mathf.Lerp(a.forwardInput, b.forwardInput, t);
		return frame;
	}

	/// <summary>
	/// Poses the character as mouse look and movement do: yaw on the body, pitch on the camera.
	/// </summary>
	private static void applyPose(FPSInputController controller, Frame frame) {
		controller.transform.position = frame.position;
		controller.transform.rotation = Quaternion.Euler(0f, frame.yaw, 0f);
		controller.rotationY = frame.pitch;
		controller.cameraRoot.transform.localEulerAngles = new Vector3(-frame.pitch, 0f, 0f);
	}

	private static void applyEvent(FPSInputController controller, Event recordedEvent, int index) {
		applyingEvent = true;
		projectileDataReady = recordedEvent.hasProjectileData ? index : -1;

		GameObject target = recordedEvent.data >= 0 ? Game.levelObjects[recordedEvent.data] : null;
		switch (recordedEvent.type) {
			case ReplayEvent.FIRE1:
				// A replayed shot is no new shot of the player's: the count stays as it was.
				int shotCount = Accounts.current.fireballsShotCount;
				controller.shootFireball();
				Accounts.current.fireballsShotCount = shotCount;
				break;
			case ReplayEvent.FIRE2:
				controller.doFire2();
				break;
			case ReplayEvent.GRAVITY_POWER:
				controller.gravityPower(recordedEvent.data == 1);
				break;
			case ReplayEvent.PICKUP:
			case ReplayEvent.PICKUP_PROJECTILE:
				// Objects without a level object id were recorded as -1 and cannot be found again.
				if (target != null) {
					controller.pickupPowerup(target.GetComponent<Powerup>(), recordedEvent.type == ReplayEvent.PICKUP_PROJECTILE);
				}
				break;
			case ReplayEvent.TRIGGER:
				if (target != null) {
					TriggerObject trigger = target.GetComponent<TriggerObject>();
					if (trigger != null) {
						trigger.activate();
					} else {
						target.GetComponent<Sensor>().activate();
					}
				}
				break;
			case ReplayEvent.RING_TRIGGER:
				if (target != null) {
					target.GetComponent<RingTrigger>().passThrough(controller);
				}
				break;
			case ReplayEvent.GHOST_PLATFORM_DESTROY:
				if (target != null) {
					target.GetComponent<GhostPlatform>().forceDestroy();
				}
				break;
			case ReplayEvent.SPAWNED_PLATFORM_DESTROY:
				// A spawned platform is known by the id of the ghost platform it replaced.
				foreach (SpawnedPlatform spawnedPlatform in Object.FindObjectsOfType<SpawnedPlatform>()) {
					if (safeId(spawnedPlatform.objectThatSpawnedMe) == recordedEvent.data) {
						spawnedPlatform.destroy();
						break;
					}
				}
				break;
			case ReplayEvent.CRACKED_DESTROY:
				if (target != null) {
					target.GetComponent<CrackedPlatform>().destroy();
				}
				break;
			case ReplayEvent.ON_LAND:
				controller.performLand(recordedEvent.data == 1);
				break;
		}

		projectileDataReady = -1;
		applyingEvent = false;
	}

	/// <summary>
	/// A short summary of a run that goes up with its leaderboard score (Steam keeps at most 64
	/// ints of details): the number of samples, the run's length and start time, where it began and
	/// ended, and how many events of each kind it has.
	/// </summary>
	public static byte[] replaySummary(Recording run) {
		int eventKinds = System.Enum.GetValues(typeof(ReplayEvent)).Length;
		int[] eventCounts = new int[eventKinds];
		foreach (Event recordedEvent in run.events) {
			eventCounts[(int)recordedEvent.type]++;
		}
		Frame first = run.frames.Count > 0 ? run.frames[0] : new Frame();
		Frame last = run.frames.Count > 0 ? run.frames[run.frames.Count - 1] : new Frame();

		MemoryStream stream = new MemoryStream();
		BinaryWriter writer = new BinaryWriter(stream);
		writer.Write(run.frames.Count);
		writer.Write(last.time);
		writer.Write(run.timeOffset);
		writeVector(writer, first.position);
		writeVector(writer, last.position);
		foreach (int count in eventCounts) {
			writer.Write((ushort)Mathf.Min(count, ushort.MaxValue));
		}
		writer.Flush();
		return stream.ToArray();
	}

	private static void writeVector(BinaryWriter writer, Vector3 vector) {
		writer.Write(vector.x);
		writer.Write(vector.y);
		writer.Write(vector.z);
	}
}
