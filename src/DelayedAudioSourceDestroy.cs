using UnityEngine;

/// <summary>
/// Removes a one-shot sound's host object once its AudioSource has finished playing.
/// </summary>
public class DelayedAudioSourceDestroy : MonoBehaviour {
	private AudioSource audioSource;

	void Awake() {
		audioSource = GetComponent<AudioSource>();
	}

	/// <summary>
	/// The source is started in the frame the component is added, so the first check comes a frame
	/// after Play.
	/// </summary>
	void Update() {
		if (!audioSource.isPlaying) {
			Destroy(gameObject);
		}
	}
}
