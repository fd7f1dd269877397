/*
 * Pushes this component's public fog fields into the global RenderSettings once at Start, then
 * again every frame in the editor so changes made in the inspector show up right away. The field
 * enabed turns RenderSettings.fog on or off.
 */
using UnityEngine;

public class FogSettings : MonoBehaviour
{
    public bool enabed;
    public float fogStartDistance;
    public FogMode fogMode = FogMode.Linear;
    public Color fogColor = Color.black;
    public float fogEndDistance = 300;
    public float fogDensity = 0.01f;

    // Use this for initialization
    void Start()
    {
        syncFogSettings();
    }

    // Update is called once per frame
    void Update()
    {
        // Builds only sync once, at Start, so later changes to these fields at runtime have no
        // effect outside the editor.
        if (Application.isEditor)
            syncFogSettings();
    }

    void syncFogSettings()
    {
        RenderSettings.fog = enabed;
        RenderSettings.fogMode = fogMode;
        RenderSettings.fogColor = fogColor;
        RenderSettings.fogStartDistance = fogStartDistance;
        RenderSettings.fogEndDistance = fogEndDistance;
        RenderSettings.fogDensity = fogDensity;
    }
}
