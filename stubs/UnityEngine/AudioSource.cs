// Stand-in for UnityEngine's AudioSource, AudioClip, AudioRolloffMode and AudioDataLoadState. No sound is made: a
// source keeps its settings, its clip, whether it plays and how far in it is. The position advances with the frames
// in real time (Engine.onFrameEnd, Time.unscaledDeltaTime × pitch); a clip that does not loop stops at its end.
// With playOnAwake a source starts when its object becomes active, and it stops when disabled.
// A clip loaded from a placeholder in Resources is 44100 Hz stereo, as long as the seconds that the placeholder file
// holds as plain text (e.g. "12"), or 1 second when the file is empty; the clip finds its file by the name Resources
// gives it. AudioClip.Create makes a clip of any length.
using System;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
    public enum AudioRolloffMode
    {
        Logarithmic = 0,
        Linear = 1
    }

    public enum AudioDataLoadState
    {
        Unloaded = 0,
        Loaded = 2,
        Failed = 3
    }

    public class AudioClip : Object
    {
        public int samples { get; private set; } = 44100;
        public int channels { get; private set; } = 2;
        public int frequency { get; private set; } = 44100;
        public AudioDataLoadState loadState { get; private set; } = AudioDataLoadState.Loaded;

        public float length { get { return (float)samples / frequency; } }

        // Whether the length is known: set by Create and by the first name (a copy keeps it), so only a clip that
        // Resources names reads its placeholder.
        bool sized;

        public override string name
        {
            get { return base.name; }
            set
            {
                base.name = value;
                if (!sized) ReadPlaceholder();
            }
        }

        void ReadPlaceholder()
        {
            sized = true;
            string root = Path.Combine(AppContext.BaseDirectory, "Resources");
            if (!Directory.Exists(root)) return;
            foreach (string file in Directory.EnumerateFiles(root, name + ".*", SearchOption.AllDirectories))
            {
                string extension = Path.GetExtension(file).ToLowerInvariant();
                if (extension != ".wav" && extension != ".mp3" && extension != ".ogg") continue;
                float seconds;
                if (float.TryParse(File.ReadAllText(file).Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out seconds) && seconds > 0f)
                    samples = (int)(seconds * frequency);
                return;
            }
        }

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            AudioClip clip = new AudioClip();
            clip.sized = true;
            clip.name = name;
            clip.samples = lengthSamples;
            clip.channels = channels;
            clip.frequency = frequency;
            return clip;
        }

        public bool LoadAudioData()
        {
            loadState = AudioDataLoadState.Loaded;
            return true;
        }

        // The sample data is silence: the interleaved samples from offsetSamples on are zeros.
        public bool GetData(float[] data, int offsetSamples)
        {
            System.Array.Clear(data, 0, data.Length);
            return true;
        }
    }

    public class AudioSource : Behaviour
    {
        AudioClip m_Clip;
        bool playing;
        bool paused;
        float m_Time;

        public AudioSource() { WorldFrame.Ensure(); }

        public bool playOnAwake { get; set; } = true;
        public bool loop { get; set; }
        public float volume { get; set; } = 1f;
        public float pitch { get; set; } = 1f;
        public float spatialBlend { get; set; }
        public float minDistance { get; set; } = 1f;
        public float maxDistance { get; set; } = 500f;
        public AudioRolloffMode rolloffMode { get; set; } = AudioRolloffMode.Logarithmic;
        public Audio.AudioMixerGroup outputAudioMixerGroup { get; set; }

        // Changing the clip stops the source.
        public AudioClip clip
        {
            get { return m_Clip; }
            set
            {
                if (value == m_Clip) return;
                m_Clip = value;
                Stop();
            }
        }

        public bool isPlaying { get { return playing && !paused; } }

        // Seconds into the clip.
        public float time
        {
            get { return m_Time; }
            set { m_Time = m_Clip != null ? Mathf.Clamp(value, 0f, m_Clip.length) : 0f; }
        }

        public int timeSamples
        {
            get { return m_Clip != null ? (int)(m_Time * m_Clip.frequency) : 0; }
            set { time = m_Clip != null ? (float)value / m_Clip.frequency : 0f; }
        }

        // Plays the clip from the position set (a paused source resumes; a playing one starts over).
        public void Play()
        {
            if (m_Clip == null || !gameObject.activeInHierarchy || !enabled) return;
            if (playing && !paused) m_Time = 0f;
            playing = true;
            paused = false;
        }

        public void Stop()
        {
            playing = false;
            paused = false;
            m_Time = 0f;
        }

        public void Pause()
        {
            if (playing) paused = true;
        }

        public void UnPause()
        {
            if (playing) paused = false;
        }

        // A new source (or a copy made by Instantiate) starts stopped.
        void Awake() { Stop(); }

        void OnEnable()
        {
            if (playOnAwake) Play();
        }

        void OnDisable() { Stop(); }

        void Advance(float dt)
        {
            float length = m_Clip.length;
            m_Time += dt * pitch;
            if (m_Time < length) return;
            if (loop && length > 0f) m_Time %= length;
            else Stop();
        }

        internal static void FrameEnd(float deltaTime)
        {
            foreach (AudioSource s in FindObjectsOfType<AudioSource>())
            {
                if (s.playing && !s.paused && s.m_Clip != null) s.Advance(deltaTime);
            }
        }
    }
}
