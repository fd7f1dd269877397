using UnityEngine;

/// <summary>
/// Removes its object lifetime seconds after it starts, fading the object's materials out over the
/// last fadeOut seconds.
/// </summary>
public class DelayedDestroy : MonoBehaviour {
	public float lifetime;
	/// <summary>
	/// 0 means no fade: the object stays as it is until it is removed.
	/// </summary>
	public float fadeOut;

	private float startTime;
	private Material[] materials;
	private Color[] colors;

	/// <summary>
	/// Start runs after the creator has set lifetime and fadeOut. Reading .material gives each
	/// renderer its own copy, so the fade leaves shared materials alone.
	/// </summary>
	void Start() {
		startTime = Time.time;
		if (fadeOut > 0f) {
			Renderer[] renderers = GetComponentsInChildren<Renderer>();
			materials = new Material[renderers.Length];
			colors = new Color[renderers.Length];
			for (int i = 0; i < renderers.Length; i++) {
				materials[i] = renderers[i].material;
				colors[i] = materials[i].color;
			}
		}
	}

	void Update() {
		float age = Time.time - startTime;
		if (age >= lifetime) {
			Destroy(gameObject);
			return;
		}
		if (fadeOut > 0f) {
			// 1 until the fade begins, then down to 0 at the end of the lifetime.
			float fade = Mathf.Clamp01((lifetime - age) / fadeOut);
			for (int i = 0; i < materials.Length; i++) {
				Color color = colors[i];
				color.a *= fade;
				materials[i].color = color;
			}
		}
	}
}
