// Stand-in for UnityEngine's ParticleSystem and its EmissionModule. No particles are simulated (particleCount
// stays 0): a system keeps its play state and the time into its cycle. It starts when its object becomes active if
// playOnAwake is set, advances with the frames (Engine.onFrameEnd), and a system that does not loop stops after
// duration seconds. Play, Stop and Clear act on the child systems too, as Unity's default withChildren does.
namespace UnityEngine
{
    public class ParticleSystem : Component
    {
        // Main module settings, set by the prefab that holds the system (Unity's defaults).
        public float duration = 5f;
        public bool loop = true;
        public bool playOnAwake = true;

        bool playing;
        bool paused;
        float time;
        bool emissionEnabled = true;

        public ParticleSystem() { WorldFrame.Ensure(); }

        public struct EmissionModule
        {
            readonly ParticleSystem system;

            internal EmissionModule(ParticleSystem system) { this.system = system; }

            public bool enabled
            {
                get { return system.emissionEnabled; }
                set { system.emissionEnabled = value; }
            }
        }

        public EmissionModule emission { get { return new EmissionModule(this); } }

        public bool isPlaying { get { return playing && !paused; } }

        public int particleCount { get { return 0; } }

        public bool IsAlive() { return isPlaying || particleCount > 0; }

        public void Play()
        {
            foreach (ParticleSystem s in GetComponentsInChildren<ParticleSystem>())
            {
                if (!s.playing) s.time = 0f;
                s.playing = true;
                s.paused = false;
            }
        }

        public void Stop()
        {
            foreach (ParticleSystem s in GetComponentsInChildren<ParticleSystem>())
            {
                s.playing = false;
                s.paused = false;
                s.time = 0f;
            }
        }

        // Removes the particles alive, which are not modelled.
        public void Clear() { }

        // Fast-forwards by t seconds (from the start of the cycle when restart is set) and leaves the system paused.
        public void Simulate(float t, bool withChildren, bool restart)
        {
            ParticleSystem[] systems = withChildren ? GetComponentsInChildren<ParticleSystem>() : new ParticleSystem[] { this };
            foreach (ParticleSystem s in systems)
            {
                if (restart) s.time = 0f;
                s.playing = true;
                s.Advance(t);
                s.paused = s.playing;
            }
        }

        void Advance(float dt)
        {
            time += dt;
            if (!loop && time >= duration)
            {
                playing = false;
                time = 0f;
            }
            else if (loop && duration > 0f)
            {
                time %= duration;
            }
        }

        // A new system (or a copy made by Instantiate) starts stopped.
        void Awake()
        {
            playing = false;
            paused = false;
            time = 0f;
        }

        void OnEnable()
        {
            if (playOnAwake) Play();
        }

        void OnDisable()
        {
            playing = false;
            paused = false;
            time = 0f;
        }

        internal static void FrameEnd(float deltaTime)
        {
            foreach (ParticleSystem s in FindObjectsOfType<ParticleSystem>())
            {
                if (s.playing && !s.paused) s.Advance(deltaTime);
            }
        }
    }
}
