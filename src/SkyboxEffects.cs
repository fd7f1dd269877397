using UnityEngine;

public class SkyboxEffects : MonoBehaviour
{
    private float rotation = 0;
    private void Awake()
    {
        // Copying the material keeps rotation changes off the shared skybox asset.
        if (RenderSettings.skybox)
        {
            RenderSettings.skybox = new Material(RenderSettings.skybox); //Create a local skybox material that can be manipulated
        }
    }

    private void Update()
    {
        // Grows by 2 per second without bound, e.g. 120 after a minute.
        rotation += 2 * Time.deltaTime; //Control this rate if you would like a faster rotation
        if (RenderSettings.skybox)
        {
            RenderSettings.skybox.SetFloat("_Rotation", rotation); //Skybox shader is set to accept a parameter named "_Rotation", which is used to rotate the skybox.
        }
    }
}
