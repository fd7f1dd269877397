// Stand-in for the part of Unity's player loop that moves particle systems, legacy animations and audio sources
// on each frame, then renders the cameras (their scripts get OnPostRender; GL draws nothing): one handler on
// Engine.onFrameEnd, hooked up when the first of these components is made.
namespace UnityEngine
{
    static class WorldFrame
    {
        static bool hooked;

        internal static void Ensure()
        {
            if (hooked) return;
            hooked = true;
            Engine.onFrameEnd += delegate
            {
                ParticleSystem.FrameEnd(Time.deltaTime);
                Animation.FrameEnd(Time.deltaTime);
                AudioSource.FrameEnd(Time.unscaledDeltaTime);
                foreach (Camera camera in Object.FindObjectsOfType<Camera>())
                {
                    if (!camera.enabled) continue;
                    foreach (MonoBehaviour script in camera.gameObject.GetComponents<MonoBehaviour>())
                        if (script.started && script.enabledState) Messages.SendWithValue(script, "OnPostRender", null);
                }
            };
        }
    }
}
