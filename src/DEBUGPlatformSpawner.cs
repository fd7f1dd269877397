/*
 * Every two seconds, replaces its copy of the template platform with a fresh one at the template's
 * pose. The template is deactivated in Start, so only the copy shows.
 */
using UnityEngine;

public class DEBUGPlatformSpawner : MonoBehaviour {

    public GameObject SpawningPlatformPrefab;

    float spawnTime;

    GameObject platform;

	void Start ()
    {
        spawnTime = Time.time;
        SpawningPlatformPrefab.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
	
        if(Time.time - spawnTime > 2.0f)
        {
            spawnTime = Time.time;
            if (platform)
            {
                // DestroyImmediate removes the old copy at once, before the new one is made.
                DestroyImmediate(platform);
            }
            platform = Instantiate(SpawningPlatformPrefab, SpawningPlatformPrefab.transform.position, SpawningPlatformPrefab.transform.rotation) as GameObject;
            // The copy inherits the template's inactive state, so it has to be switched on.
            platform.SetActive(true);
        }
	}
}
