/*
 * Moves the platform through its waypoints in FixedUpdate, driven by a time counter. The counter
 * is mapped onto one pass through the waypoints in loop, bounce or one-shot mode. The platform
 * lerps position and slerps rotation within the current segment, and segment 0 starts from the
 * pose captured in Start. Before each move it stores the previous pose and the matrix inherited
 * from Platform.
 */
using UnityEngine;

public class MovingPlatform : Platform {
	[System.Serializable]
	public struct Waypoint
	{
		public Vector3 position;
		public Quaternion rotation;
		public float duration;
		public float wait;
		public int index;
	}

	/// <summary>
	/// The three values activeType can take.
	/// </summary>
	public const int ACTIVE_DISABLED = 0;
	public const int ACTIVE_ENABLED = 1;
	public const int ACTIVE_ENABLED_FROM_START = 2;
	
	
    public Waypoint[] waypoints;
	/// <summary>
	/// One of the ACTIVE_ constants; it is restored on each restart.
	/// </summary>
	public int startActiveValue;
	public bool loop;
	public bool loopBounce;
	public float delay;
	/// <summary>
	/// A value of -1 makes every setActive call take effect; otherwise that many calls are needed.
	/// </summary>
	public int triggersRequired = -1;
	
	
    private Vector3 originalPosition;
	private Quaternion originalRotation;
	private Vector3 previousPosition;
	private Quaternion previousRotation;
	private bool isMovingForward; // used for loopBounce property
	
	
	private int triggersFired; // used for triggersRequired property
	private int activeType;
	private float timeCounter;
	
	
	// used for displaying dummy moving platform clone that lags behind the actual (original) platform for a short period of time. used for communication with players.
	public GameObject view;
	
	
	
	private void Awake(){
		// A lagging view clone is created here and destroyed along with the platform in OnDestroy.
		view = TransformInterpolation.duplicateGameObjectViewHierarchy(transform, transform.parent, true, true);
	}
	
	void OnDestroy(){
		Destroy(view);		
	}

    void Start()
    {
        // The position is stored as local while the rotation is stored in world space, matching
        // how they are written back.
        originalPosition = transform.localPosition;
		originalRotation = transform.rotation;
        RestartLevelCallback();
    }

    void  RestartLevelCallback ()
    {
        transform.localPosition = originalPosition;
		transform.rotation = originalRotation;
		
		previousPosition = transform.localPosition;
		previousRotation = transform.rotation;
		// Setting the previous values to the current ones means no movement is seen on the first
		// step after a restart.
		previousLocalToWorldMatrix = transform.localToWorldMatrix;
		
		isMovingForward = true;
		triggersFired = 0;
		activeType = startActiveValue;
		timeCounter = 0.0f;
    }

    void  FixedUpdate ()
    {
		// update time counter
		if (activeType == ACTIVE_ENABLED_FROM_START)
		{
			// This mode measures time since the level restart. ACTIVE_ENABLED instead adds up step
			// times only while enabled, so it resumes where it stopped.
			timeCounter = Time.time - Game.restartTimestamp;
		}
		else if (activeType == ACTIVE_ENABLED)
			timeCounter += Time.deltaTime;
		else
			return;

		// move platform
        float counterWithDelay = Mathf.Max(timeCounter - delay, 0.0f);
		float wholeDuration = calculateWholeDuration();
		float modCounter = 0.0f;
		if (loop)
		{
			// Loop example: with wholeDuration 10 and counterWithDelay 23, times is 2 and
			// modCounter is 3.
			int times = (int) (counterWithDelay / wholeDuration);
			modCounter = counterWithDelay - wholeDuration * times;
		}
		else if (loopBounce)
		{
			int times = (int) (counterWithDelay / wholeDuration);
			
			bool nowIsMovingForward = times % 2 == 0;
			// change direction now? send messsage
			if (nowIsMovingForward != isMovingForward)
			{
				// Sent to this object and its children whenever the bounce direction flips.
				BroadcastMessage("OnLoopDirectionChange", SendMessageOptions.DontRequireReceiver);
			}
			isMovingForward = nowIsMovingForward;
			
			if (nowIsMovingForward)
			{
				modCounter = counterWithDelay - wholeDuration * times;
			}
			else
			{
				// Bounce example: at counter 13 with wholeDuration 10, times is 1 (odd, so moving
				// backward) and modCounter is 10 - 3 = 7.
				modCounter = wholeDuration - (counterWithDelay - wholeDuration * times);
			}
		}
		else
		{
			// In one-shot mode the counter is clamped at the end, and stopSound runs on every step
			// after the finish.
			modCounter = Mathf.Min(counterWithDelay, wholeDuration);
			if (modCounter == wholeDuration) // finished
				stopSound();
		}
		
		
		float durationSoFar = 0.0f;
		int position = -1;
		float ratio = -1.0f;
		
		
		// Finds the waypoint whose duration plus wait contains modCounter. For example, with
		// duration 2, wait 1 and modCounter 2.5, newRatio is 0.83 and ratio 1.25 is clamped to 1,
		// so the platform holds at that waypoint.
		for (int i = 0; i < waypoints.Length; i++)
		{
			float newRatio = (modCounter - durationSoFar)/(waypoints[i].duration + waypoints[i].wait);
			ratio = (modCounter - durationSoFar)/(waypoints[i].duration);
			position = i;
			if (newRatio >= 0 && newRatio <= 1) // ratio equals one means we are at the exact time of finishing this waypoint, therefore we need to calculate the next waypoint in the next loop iteration
			{
				ratio = Mathf.Min(ratio, 1.0f);
				break;
			}
			
			durationSoFar += waypoints[i].duration + waypoints[i].wait;
		}
		
		
		// Segment 0 starts from the original pose; every later segment starts from the previous
		// waypoint.
		Vector3 startPosition = position == 0 ? originalPosition : waypoints[position-1].position;
		Vector3 endPosition = waypoints[position].position;
		previousPosition = transform.localPosition;
		previousRotation = transform.rotation;
		previousLocalToWorldMatrix = transform.localToWorldMatrix;
		transform.localPosition = Vector3.Lerp(startPosition, endPosition, ratio);
		
		Quaternion startRotation = position == 0 ? originalRotation : waypoints[position-1].rotation;
		Quaternion endRotation = waypoints[position].rotation;
		transform.rotation = Quaternion.Slerp(startRotation, endRotation, ratio);
    }
	
	private void stopSound(){
		Sound3D soundComponent = GetComponent<Sound3D>();
		if (soundComponent && soundComponent.stopWhenMovingObjectStops){
			soundComponent.setActive(false, false);
		}
	}

    public void  setActive ( bool  activateState, bool force = false)
    {
		// When a count is required, each call increments triggersFired, even a forced one, and the
		// state changes only once the count is reached or force is set.
		if (triggersRequired == -1 || (++triggersFired >= triggersRequired || force)){
			activeType = activateState ? ACTIVE_ENABLED : ACTIVE_DISABLED;
		}
		// Runs whenever the platform is enabled after the call, even if it was already enabled
		// before it.
		if (activeType == ACTIVE_ENABLED){
			MetalSign sign = this.GetComponent<MetalSign>();
			if (sign){
				MetalSign.playHandAnimation();
			}
			OneLiners.movingPlatformActivated();
		}
    }
	
	public void  toggle (){
		// Enables the platform only when it is disabled; both enabled types switch to disabled.
		setActive(activeType == ACTIVE_DISABLED);
	}
	
	public void stopAndMoveToPreviousPosition(){
		activeType = ACTIVE_DISABLED;
		stopSound();
		// Stops the platform, moves it halfway back to the last stored position and restores the
		// last rotation fully. It then resets the stored pose so the next step does not jump.
		transform.localPosition = (transform.localPosition + previousPosition)/2.0f;
		transform.rotation = previousRotation;
		previousPosition = transform.localPosition;
		previousRotation = transform.rotation;
		previousLocalToWorldMatrix = transform.localToWorldMatrix;
	}
	
	// private
	private float calculateWholeDuration(){
		float result = 0.0f;
		
		foreach (Waypoint waypoint in waypoints)
		{
			result += waypoint.duration + waypoint.wait;
		}
		
		return result;
	}
	
}
