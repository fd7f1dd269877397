// Stand-in for UnityEngine's IMGUI event: Event (Event.current during OnGUI) and EventType.
// The events come from GUI.RunOnGUI; the mouse position is kept in screen pixels and read back
// through the inverse of GUI.matrix, as IMGUI reports it.
namespace UnityEngine
{
    public enum EventType
    {
        MouseDown = 0,
        MouseUp = 1,
        MouseMove = 2,
        MouseDrag = 3,
        KeyDown = 4,
        KeyUp = 5,
        Repaint = 7,
        Layout = 8,
        Ignore = 11,
        Used = 12,
        ContextClick = 16,
        MouseEnterWindow = 20,
        MouseLeaveWindow = 21
    }

    public sealed class Event
    {
        public static Event current { get; internal set; }

        public EventType type;
        public int button;
        public KeyCode keyCode;
        internal Vector2 screenMousePosition;

        internal Event(EventType type)
        {
            this.type = type;
        }

        /// The mouse position in the space of the current GUI.matrix (top-left origin).
        public Vector2 mousePosition
        {
            get { return GUI.matrix.inverse.MultiplyPoint3x4(new Vector3(screenMousePosition.x, screenMousePosition.y, 0f)); }
        }

        public bool isMouse
        {
            get
            {
                return type == EventType.MouseMove || type == EventType.MouseDown || type == EventType.MouseUp
                    || type == EventType.MouseDrag || type == EventType.ContextClick
                    || type == EventType.MouseEnterWindow || type == EventType.MouseLeaveWindow;
            }
        }

        /// While a control holds the mouse (GUIUtility.hotControl), mouse events reach only that control;
        /// the others see Ignore.
        public EventType GetTypeForControl(int controlID)
        {
            int hot = GUIUtility.hotControl;
            if (hot == 0 || hot == controlID)
                return type;
            switch (type)
            {
                case EventType.MouseDown:
                case EventType.MouseUp:
                case EventType.MouseMove:
                case EventType.MouseDrag:
                    return EventType.Ignore;
                default:
                    return type;
            }
        }

        /// Marks the event as handled: later controls and behaviours see EventType.Used.
        /// Layout and Repaint can't be used, as in Unity.
        public void Use()
        {
            if (type == EventType.Repaint || type == EventType.Layout)
                return;
            type = EventType.Used;
        }
    }
}
