// Stand-in for UnityEngine's legacy Animation component and AnimationClip. No curves are sampled: the component
// keeps which of its clips play and how far in they are, advanced with the frames (Engine.onFrameEnd). A clip that
// does not loop stops at its length, and clips queued with QueueMode.CompleteOthers start once the
// others have stopped. With playAutomatically the default clip starts when the object becomes active.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum PlayMode
    {
        StopSameLayer = 0,
        StopAll = 4
    }

    public enum QueueMode
    {
        CompleteOthers = 0,
        PlayNow = 2
    }

    public class AnimationClip : Object
    {
        public float length = 1f;
        public bool isLooping;
    }

    public class Animation : Behaviour
    {
        // The clips of the component, set by the prefab that holds it (Unity keeps them under this name), and the
        // default clip.
        [SerializeField] AnimationClip[] m_Animations = new AnimationClip[0];
        public AnimationClip clip;
        public bool playAutomatically = true;

        // Per clip name: seconds into the clip while it plays. Queued clips wait in order.
        Dictionary<string, float> playing = new Dictionary<string, float>();
        List<string> queued = new List<string>();
        int ownerId;

        public Animation() { ownerId = GetInstanceID(); WorldFrame.Ensure(); }

        // A copy made by Object.Instantiate (another instance id) starts with its own, empty play state.
        void Own()
        {
            if (ownerId == GetInstanceID()) return;
            ownerId = GetInstanceID();
            playing = new Dictionary<string, float>();
            queued = new List<string>();
        }

        AnimationClip Find(string name)
        {
            if (clip != null && clip.name == name) return clip;
            foreach (AnimationClip c in m_Animations)
            {
                if (c != null && c.name == name) return c;
            }
            return null;
        }


        public bool IsPlaying(string name) { Own(); return playing.ContainsKey(name); }

        public bool Play() { return clip != null && Play(clip.name, PlayMode.StopSameLayer); }

        public bool Play(string animation) { return Play(animation, PlayMode.StopSameLayer); }

        // All clips are on one layer, so both modes stop the others.
        public bool Play(string animation, PlayMode mode)
        {
            Own();
            if (Find(animation) == null) return false;
            playing.Clear();
            queued.Clear();
            playing[animation] = 0f;
            return true;
        }

        public void Stop()
        {
            Own();
            playing.Clear();
            queued.Clear();
        }

        public void PlayQueued(string animation, QueueMode queue)
        {
            Own();
            if (Find(animation) == null) return;
            if (queue == QueueMode.PlayNow || playing.Count == 0) playing[animation] = 0f;
            else queued.Add(animation);
        }

        void OnEnable()
        {
            if (playAutomatically) Play();
        }

        void OnDisable() { Stop(); }

        void Advance(float dt)
        {
            Own();
            foreach (string name in new List<string>(playing.Keys))
            {
                AnimationClip c = Find(name);
                float t = playing[name] + dt;
                if (!c.isLooping && t >= c.length) playing.Remove(name);
                else playing[name] = t;
            }
            if (playing.Count == 0 && queued.Count > 0)
            {
                playing[queued[0]] = 0f;
                queued.RemoveAt(0);
            }
        }

        internal static void FrameEnd(float deltaTime)
        {
            foreach (Animation a in FindObjectsOfType<Animation>())
            {
                if (a.enabled) a.Advance(deltaTime);
            }
        }
    }
}
