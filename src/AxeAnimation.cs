/*
 * Swings a rigidbody back and forth around its local Y axis on an eased sine wave while active. It
 * slides a trail object along with the angle and plays a whoosh each time the swing reverses.
 * Physics steps run in FixedUpdate and are recorded into a TransformInterpolation, which
 * LateUpdate applies to a duplicated view object. RestartLevelCallback resets pose, activity and
 * swing state, and setActive can require several calls before it changes anything.
 */
using UnityEngine;

public class AxeAnimation : MonoBehaviour
{
	public float offset;
	public float speed = 3f;
	public float angleRange = 40;
	public bool startActiveValue = true;
	/// <summary>
	/// With -1, setActive applies at once; otherwise it applies only after it has been called this
	/// many times since the last restart.
	/// </summary>
	public int triggersRequired = -1;

	public GameObject soundSource;
	public GameObject trail;

	private TrailRenderer trailRenderer;
	private float maxTrailX = 2;

	private Vector3 originalPosition;
	private Quaternion originalRotation;
	TransformInterpolation viewInterpolation = new TransformInterpolation();
	private bool active;
	private int triggersFired;

	private float previousAngle;
	private bool rising;

	private AudioSource axeWhooshAudioSource;
	private GameObject view;

	void Start()
	{
		view                      = TransformInterpolation.duplicateGameObjectViewHierarchy(transform, transform.parent, true, false);

		originalPosition          = transform.localPosition;
		originalRotation          = transform.rotation;

		axeWhooshAudioSource      = AudioManager.create3DSource(soundSource);
		axeWhooshAudioSource.maxDistance = 30;

		trailRenderer = trail.GetComponent<TrailRenderer>();

		RestartLevelCallback();
	}

	void FixedUpdate()
	{
		if (!active)
		{
			return;
		}
		simulate();
		TransformInterpolation.addFixedUpdate(viewInterpolation, transform);
	}

	void LateUpdate()
	{
		TransformInterpolation.interpolateTo(viewInterpolation, view.transform);
	}

	private float angleToLocalPosition(float angle) 
	{
		float halfAngleRange = angleRange / 2;
		// The mapping runs in reverse: with angleRange 40 and maxTrailX 2 the divisor is 20 / 2 =
		// 10, so angle 20 gives x = -2 and angle -10 gives x = 1.
		return -angle / (halfAngleRange / maxTrailX); // Line drawn from -angleRange/2 to angleRange/2 => -maxTrailX to maxTrailX
	}

	private void simulate()
	{
		float sinusoid = Mathf.Sin((Time.time-Game.restartTimestamp + offset) * speed); // [-1, 1]
		float sign = sinusoid < 0 ? -1 : 1;
		// The eased magnitude stays within ±angleRange/2 and reaches it when the sine peaks, e.g.
		// sinusoid 0.5 gives 1 - 0.5^1.5 ≈ 0.646, so angle ≈ 12.9 degrees for a range of 40.
		float angle = sign * (1 - Mathf.Pow(1 - Mathf.Abs(sinusoid), 1.5f)) * angleRange * 0.5f;
		GetComponent<Rigidbody>().MoveRotation(originalRotation * Quaternion.Euler(0, angle, 0));

		Vector3 trailPosition = trail.transform.localPosition;
		trailPosition.x = angleToLocalPosition(angle);
		trail.transform.localPosition = trailPosition;
		
		// The trail is drawn only within the inner 90% of its travel, so it disappears near both
		// ends of the swing.
		trailRenderer.enabled = trail.transform.localPosition.x < maxTrailX * 0.9f && trail.transform.localPosition.x > -maxTrailX * 0.9f;

		bool previouslyRising = rising;
		rising = angle > previousAngle;
		// A change in direction marks a turning point, so the whoosh plays once at each end of the
		// swing.
		if (previouslyRising != rising) {
			AudioManager.play3DSound(axeWhooshAudioSource, AudioManager.sounds3D.axeWhoosh);
		}
		previousAngle = angle;
	}

	void RestartLevelCallback()
	{
		transform.localPosition = originalPosition;
		transform.rotation = originalRotation;
		active = startActiveValue;
		triggersFired = 0;

		previousAngle = 0;
		rising = false;

		axeWhooshAudioSource.Stop();

		// One step here sets the trail position and previousAngle for the restart moment before
		// the interpolation is seeded from the transform.
		simulate();

		TransformInterpolation.initTo(viewInterpolation, transform);
	}

	public void setActive(bool activateState)
	{
		// The pre-increment counts every call, both activating and deactivating ones.
		if (triggersRequired == -1)
		{
			active = activateState;
		}
		else if (++triggersFired >= triggersRequired)
		{
			active = activateState;
		}
	}

	public bool isActive() {
		return active;
	}
}
