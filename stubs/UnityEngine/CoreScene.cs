// Stand-in for UnityEngine.SceneManagement: a table of scenes (a name and the code that builds its root objects,
// registered by the player or a test) and LoadScene, which takes effect at the end of the frame.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        string sceneName;

        internal Scene(string name) { sceneName = name; }

        public string name { get { return sceneName; } }
    }

    public static class SceneManager
    {
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static string activeScene;
        static string pendingScene;

        // Adds a scene to the table: build creates the scene's root objects.
        public static void RegisterScene(string name, Action build) { scenes[name] = build; }

        public static Scene GetActiveScene() { return new Scene(activeScene); }

        // At the end of the frame everything that is not DontDestroyOnLoad is destroyed and the scene is built.
        public static void LoadScene(string sceneName)
        {
            if (!scenes.ContainsKey(sceneName))
            {
                Debug.LogError("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings");
                return;
            }
            pendingScene = sceneName;
        }

        internal static void LoadPendingScene()
        {
            if (pendingScene == null) return;
            string name = pendingScene;
            pendingScene = null;
            foreach (GameObject go in new List<GameObject>(Engine.SceneObjects()))
                if (go.transform.parent == null && !go.dontDestroyOnLoad) Object.DestroyImmediate(go);
            activeScene = name;
            scenes[name]();
        }

        internal static void ResetScenes()
        {
            activeScene = null;
            pendingScene = null;
        }
    }
}

// The game names these namespaces in using directives without using a type from them.
namespace UnityEngine.Events
{
    static class NamespaceMarker
    {
    }
}

namespace UnityEngine.EventSystems
{
    static class NamespaceMarker
    {
    }
}
