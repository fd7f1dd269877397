/*
 * Spins the object about its local z axis and fades its material tint in while the hand's Idle
 * animation plays, and out when it stops.
 */
using UnityEngine;

public class HandLightSpin : MonoBehaviour {
	Quaternion originalRotation;
	public float speed = 10f;
	public GameObject hand;
	Animation handAnimation;
	bool idle;
	float changeTimestamp;

	void Awake () {
		handAnimation = hand.GetComponentInChildren<Animation>();
	}

	// Use this for initialization
	void Start () {
		originalRotation = transform.localRotation;
	}
	
	// Update is called once per frame
	void Update () {
		
		Vector3 euler = originalRotation.eulerAngles;

		// The angle comes from total elapsed time, so it is rebuilt from the start rotation each
		// frame.
		euler.z += Time.time * speed;
		transform.localRotation = Quaternion.Euler (euler);

		// Marks when Idle starts or stops; both fades are timed from it.
		if (handAnimation.IsPlaying ("Idle") && !idle) {

			idle = true;
			changeTimestamp = Time.time;

		}

		else if (!handAnimation.IsPlaying ("Idle") && idle) {

			idle = false;
			changeTimestamp = Time.time;

		}

		float timeSinceChange = Time.time - changeTimestamp;

		if (idle) {

			float transitionDuration = 0.25f;

			timeSinceChange /= transitionDuration;

		}

		else {

			float transitionDuration = 0.1f;

			// For example, 0.05 s after Idle stops gives 1 - 0.5 = 0.5.
			timeSinceChange = 1f - (timeSinceChange / transitionDuration);

		}

		Color newColor = Color.white * Mathf.Clamp01 (timeSinceChange);
			
		MeshRenderer Cylinder = GetComponent<MeshRenderer> ();

		Cylinder.material.SetColor ("_TintColor", newColor);
	}
}
