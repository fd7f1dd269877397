/*
 * Swings a Light's colour along a sine between two intensity-weighted colours. The intensity is
 * fixed at 1, so brightness comes from the colour.
 */
using UnityEngine;

public class PulseAnimation : MonoBehaviour
{
    public float random = 0;
    public Color colorA = Color.white;
    public float intensityA = 1;
    public Color colorB = Color.white;
    public float intensityB = 1;
    public float speed = 1;

    Light lightComponent = null;

    void Awake()
    {
        lightComponent = GetComponent<Light>();
    }

	// Update is called once per frame
	void Update ()
    {
        // Random.value changes every frame, so any nonzero random adds flicker to the phase.
        float time = Time.time * speed + random * Random.value;
        float relTime = Mathf.Sin(time) * 0.5f + 0.5f;
        Color combinedColor = intensityA * colorA * relTime + intensityB * colorB * (1 - relTime);

        lightComponent.intensity = 1;
        lightComponent.color = combinedColor;
	}
}
