using UnityEngine;

/// <summary>
/// Destroys the object once the particle system has no particles left alive and has stopped
/// playing.
/// </summary>
public class RemoveIfEmittingDone : MonoBehaviour {
	private ParticleSystem system;

	// Use this for initialization
	void Awake () {
		system = GetComponent<ParticleSystem>();
	}
	
	// Update is called once per frame
	void Update () {
		if (!system.IsAlive()) Destroy(gameObject);
	}
}
