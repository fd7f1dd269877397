using UnityEngine;

/// <summary>
/// The ghostly overlay on the weapon camera while the player is split from their ghost; intensity
/// runs from 0 (off) to 1 (full).
/// </summary>
[RequireComponent(typeof(Camera))]
public class GhostOverlayEffect : PostEffects {
	public Shader ghostShader;
	public float intensity;

	private Material ghostMaterial;

	public override bool CheckResources() {
		CheckSupport(false);
		ghostMaterial = CheckShaderAndCreateMaterial(ghostShader, ghostMaterial);
		if (!isSupported) {
			ReportAutoDisable();
		}
		return isSupported;
	}

	private void OnRenderImage(RenderTexture source, RenderTexture destination) {
		if (intensity <= 0f || !CheckResources()) {
			Graphics.Blit(source, destination);
			return;
		}
		ghostMaterial.SetFloat("_Intensity", intensity);
		Graphics.Blit(source, destination, ghostMaterial);
	}
}
