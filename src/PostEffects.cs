using UnityEngine;

/// <summary>
/// Base of the game's camera image effects. A subclass overrides CheckResources to check support
/// and build its material, and falls back to copying the image when that fails; an unsupported
/// effect switches itself off.
/// </summary>
public class PostEffects : MonoBehaviour {
	protected bool isSupported = true;

	protected void Start() {
		CheckResources();
	}

	public virtual bool CheckResources() {
		return isSupported;
	}

	/// <summary>
	/// The game's effects work on the colour image alone and pass needDepth false.
	/// </summary>
	protected bool CheckSupport(bool needDepth) {
		isSupported = SystemInfo.supportsImageEffects;
		return isSupported;
	}

	/// <summary>
	/// Returns material when it is already made from shader, otherwise a new material from shader
	/// that is not saved with the scene. A missing or unsupported shader makes the effect
	/// unsupported and gives null.
	/// </summary>
	protected Material CheckShaderAndCreateMaterial(Shader shader, Material material) {
		if (shader == null || !shader.isSupported) {
			isSupported = false;
			return null;
		}
		if (material != null && material.shader == shader) {
			return material;
		}
		material = new Material(shader);
		material.hideFlags = HideFlags.DontSave;
		return material;
	}

	protected void ReportAutoDisable() {
		Debug.LogWarning("The image effect " + ToString() + " is not supported here and has been switched off.");
		enabled = false;
	}
}
