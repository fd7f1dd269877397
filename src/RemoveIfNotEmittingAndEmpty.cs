using UnityEngine;

/// <summary>
/// Destroys the object only after emission has been switched off and the last particle is gone.
/// Projectile relies on this when it disables emission on its trail emitters.
/// </summary>
public class RemoveIfNotEmittingAndEmpty : MonoBehaviour {
	private ParticleSystem system;

	// Use this for initialization
	void Awake () {
		system = GetComponent<ParticleSystem>();
	}
	
	// Update is called once per frame
	void Update () {
		ParticleSystem.EmissionModule emission = system.emission;
		if (system.particleCount < 1 && emission.enabled == false) Destroy(gameObject);
	}
}
