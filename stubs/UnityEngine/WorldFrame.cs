// Stand-in for the part of Unity's player loop that moves particle systems, legacy animations and audio sources
// on each frame: one handler on Engine.onFrameEnd, hooked up when the first of these components is made.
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
            };
        }
    }
}
