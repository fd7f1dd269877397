#region Using Statements

using UnityEngine;

#endregion

/*
Simple script that passes our exposure shader a uv transform and an exposure factor.
*/
[RequireComponent(typeof(Camera))]
public class ExposureCorrection : PostEffects
{

    #region Public Variables

    /// <summary>
    /// Shader for the exposure pass; without a supported one, frames pass through unchanged.
    /// </summary>
    public Shader exposureShader = null;

    #endregion

    #region Private Variables

    private Material exposureMaterial = null;

    #endregion

    #region Public Variables
    public float factor = 1;

    #endregion

    #region MonoBehaviour Functions

    /// <summary>
    /// Rebuilds the material from the shader when needed and disables the effect when it is
    /// unsupported.
    /// </summary>
    public override bool CheckResources()
    {
        CheckSupport(false);
        exposureMaterial = CheckShaderAndCreateMaterial(exposureShader, exposureMaterial);

        if (!isSupported)
        {
            ReportAutoDisable();
        }

        return isSupported;
    }

    private void OnRenderImage(RenderTexture source, RenderTexture destination)
    {
        if (CheckResources() == false)
        {
            Graphics.Blit(source, destination);
            return;
        }

        // An identity transform leaves the uv coordinates as they are.
        Vector4 uvTransform = new Vector4(1, 0, 0, 1); //Setup uv transform for shader, might as well leave it the same

        // Applies the uv transforms and passes our values to the shader
        exposureMaterial.SetVector("_UV_Transform", uvTransform);

        //Scales factor by the brightness setting when game settings are available
        if (GameSettings.settings != null)
        {
            // Brightness adds a tenth per step: factor 1 with brightness 5 gives 1.5, and with
            // brightness -5 gives 0.5.
            exposureMaterial.SetFloat("_Factor", factor * (1 + (GameSettings.settings.brightness / 10f)));
        }
        else
        {
            exposureMaterial.SetFloat("_Factor", factor);
        }

        Graphics.Blit(source, destination, exposureMaterial); //Where the magic happens
    }

    #endregion
}
