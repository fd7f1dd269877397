// Stand-in support for feeding input (no Unity counterpart): the player and tests script the
// mouse and keys here; Input.BeginFrame applies one queued frame at a time, giving both what Input
// reports and the IMGUI events of that frame. Points are screen pixels with a top-left origin.
// A step goes into the last queued frame unless that frame already moves the mouse (for a move)
// or changes the same key or button, in which case it starts the next frame.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class ScriptedInput
    {
        internal enum StepKind { Move, Down, Up }

        internal struct Step
        {
            public StepKind kind;
            public KeyCode key;
            public Vector2 point;
        }

        private static readonly List<List<Step>> frames = new List<List<Step>>();

        public static void MoveMouse(Vector2 guiPoint)
        {
            Add(new Step { kind = StepKind.Move, point = guiPoint });
        }

        /// Moves there and presses the button in one frame, releases it in the next
        /// (0 left, 1 right, 2 middle).
        public static void Click(Vector2 guiPoint, int button = 0)
        {
            MoveMouse(guiPoint);
            Press(KeyCode.Mouse0 + button);
            Release(KeyCode.Mouse0 + button);
        }

        /// Holds the key down (KeyCode.Mouse0… hold a mouse button) until Release.
        public static void Press(KeyCode key)
        {
            Add(new Step { kind = StepKind.Down, key = key });
        }

        public static void Release(KeyCode key)
        {
            Add(new Step { kind = StepKind.Up, key = key });
        }

        /// Down in one frame, up in the next.
        public static void Tap(KeyCode key)
        {
            Press(key);
            Release(key);
        }

        /// Drops the queued input, lets go of every held key and button, and frees the IMGUI
        /// hot control.
        public static void Clear()
        {
            frames.Clear();
            Input.ReleaseAll();
            GUIUtility.ClearState();
        }

        internal static List<Step> TakeFrame()
        {
            if (frames.Count == 0)
                return new List<Step>();
            List<Step> frame = frames[0];
            frames.RemoveAt(0);
            return frame;
        }

        private static void Add(Step step)
        {
            List<Step> tail = frames.Count > 0 ? frames[frames.Count - 1] : null;
            if (tail == null || tail.Exists(s => (s.kind == StepKind.Move) == (step.kind == StepKind.Move)
                                                 && (step.kind == StepKind.Move || s.key == step.key)))
            {
                tail = new List<Step>();
                frames.Add(tail);
            }
            tail.Add(step);
        }
    }
}
