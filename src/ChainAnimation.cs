/*
 * Sways an object about its Y axis in both edit and play mode, giving each instance a random phase
 * and a speed between 0.5 and 1.
 */
using UnityEngine;

[ExecuteInEditMode]
public class ChainAnimation : MonoBehaviour
{
	public float angleChange = 30;

	private Quaternion originalRotation;

	public float randomOffset;
	public float speed;

	void Start()
	{
		originalRotation = transform.rotation;

		randomOffset = UnityEngine.Random.value * Mathf.PI * 2;
		speed = 0.5f + UnityEngine.Random.value * 0.5f;
	}

	void Update()
	{
		Vector3 currentRotation = originalRotation.eulerAngles;
		// The offset spans -1.5 to +0.5 times angleChange, e.g. -45 to 15 degrees for 30.
		currentRotation.y += Mathf.Sin(Time.time*speed+randomOffset)*angleChange - angleChange*0.5f;
		transform.rotation = Quaternion.Euler(currentRotation);
	}
}
