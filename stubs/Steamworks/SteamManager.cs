// Stand-in for Steamworks.NET's SteamManager sample script: a DontDestroyOnLoad object made on first
// use that initialises the Steam API and runs its callbacks every frame; Initialized tells whether
// Steam came up. (The sample's own relaunch check is DemoStartup's here.)
using Steamworks;
using UnityEngine;

public class SteamManager : MonoBehaviour
{
    private static SteamManager instance;
    private bool initialized;

    private static SteamManager Instance
    {
        get {
            if (instance == null) instance = new GameObject("SteamManager").AddComponent<SteamManager>();
            return instance;
        }
    }

    public static bool Initialized
    {
        get { return Instance.initialized; }
    }

    private void Awake()
    {
        instance = this;
        DontDestroyOnLoad(gameObject);
        initialized = SteamAPI.Init();
    }

    private void Update()
    {
        if (initialized) SteamAPI.RunCallbacks();
    }
}
