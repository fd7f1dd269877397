// Stand-in for UnityEngine's Input: keys, mouse buttons, mouse position and mouse axes, read from
// the scripted source (ScriptedInput). BeginFrame, called by the engine at the start of each frame,
// applies the input queued for that frame, sets the Down/Up edges and queues the IMGUI events for
// that frame's OnGUI passes.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        // Mouse position in screen pixels with a top-left origin (GUI space); Unity's starts at the
        // bottom-left corner.
        internal static Vector2 guiMousePosition = new Vector2(0f, Screen.height);
        private static Vector2 previousGuiMousePosition = guiMousePosition;

        private static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        private static readonly HashSet<KeyCode> pressedThisFrame = new HashSet<KeyCode>();
        private static readonly HashSet<KeyCode> releasedThisFrame = new HashSet<KeyCode>();
        private static readonly List<Event> frameEvents = new List<Event>();

        /// Bottom-left origin, as Unity: y = Screen.height - the GUI y.
        public static Vector3 mousePosition
        {
            get { return new Vector3(guiMousePosition.x, Screen.height - guiMousePosition.y, 0f); }
        }

        public static bool GetKey(KeyCode key) { return held.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return pressedThisFrame.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return releasedThisFrame.Contains(key); }

        public static bool GetMouseButton(int button) { return held.Contains(KeyCode.Mouse0 + button); }
        public static bool GetMouseButtonDown(int button) { return pressedThisFrame.Contains(KeyCode.Mouse0 + button); }
        public static bool GetMouseButtonUp(int button) { return releasedThisFrame.Contains(KeyCode.Mouse0 + button); }

        /// The default input axes of a Unity project: mouse movement this frame in pixels times the
        /// axis sensitivity 0.1 (Mouse Y positive upwards); no scroll wheel is scripted.
        public static float GetAxis(string axisName)
        {
            switch (axisName)
            {
                case "Mouse X": return (guiMousePosition.x - previousGuiMousePosition.x) * 0.1f;
                case "Mouse Y": return (previousGuiMousePosition.y - guiMousePosition.y) * 0.1f;
                case "Mouse ScrollWheel": return 0f;
                default: throw new ArgumentException("Input Axis " + axisName + " is not setup.");
            }
        }

        internal static void BeginFrame()
        {
            previousGuiMousePosition = guiMousePosition;
            pressedThisFrame.Clear();
            releasedThisFrame.Clear();
            frameEvents.Clear();
            foreach (ScriptedInput.Step step in ScriptedInput.TakeFrame())
                Apply(step);
        }

        /// The IMGUI events of this frame, once; GUI.RunOnGUI gives each its own pass.
        internal static List<Event> TakeFrameEvents()
        {
            var events = new List<Event>(frameEvents);
            frameEvents.Clear();
            return events;
        }

        internal static void ReleaseAll()
        {
            held.Clear();
            pressedThisFrame.Clear();
            releasedThisFrame.Clear();
            frameEvents.Clear();
        }

        private static void Apply(ScriptedInput.Step step)
        {
            bool isMouseButton = step.key >= KeyCode.Mouse0 && step.key <= KeyCode.Mouse6;
            switch (step.kind)
            {
                case ScriptedInput.StepKind.Move:
                    guiMousePosition = step.point;
                    for (KeyCode k = KeyCode.Mouse0; k <= KeyCode.Mouse6; k++)
                    {
                        if (held.Contains(k))
                        {
                            AddEvent(EventType.MouseDrag, k - KeyCode.Mouse0, KeyCode.None);
                            break;
                        }
                    }
                    break;
                case ScriptedInput.StepKind.Down:
                    if (!held.Add(step.key))
                        break;
                    pressedThisFrame.Add(step.key);
                    if (isMouseButton)
                        AddEvent(EventType.MouseDown, step.key - KeyCode.Mouse0, KeyCode.None);
                    else
                        AddEvent(EventType.KeyDown, 0, step.key);
                    break;
                case ScriptedInput.StepKind.Up:
                    if (!held.Remove(step.key))
                        break;
                    releasedThisFrame.Add(step.key);
                    if (isMouseButton)
                        AddEvent(EventType.MouseUp, step.key - KeyCode.Mouse0, KeyCode.None);
                    else
                        AddEvent(EventType.KeyUp, 0, step.key);
                    break;
            }
        }

        private static void AddEvent(EventType type, int button, KeyCode keyCode)
        {
            frameEvents.Add(new Event(type) { button = button, keyCode = keyCode, screenMousePosition = guiMousePosition });
        }
    }
}
