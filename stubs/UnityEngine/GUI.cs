// Stand-in for UnityEngine's IMGUI GUI class. Nothing is drawn: during Repaint every drawn item is
// recorded into GUIRecord (rect in screen pixels after GUI.matrix). RunOnGUI plays the engine's part:
// a Layout pass, one pass per queued input event, then a Repaint pass, over every OnGUI behaviour.
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace UnityEngine
{
    public static class GUI
    {
        public static Matrix4x4 matrix = Matrix4x4.identity;
        public static Color color = Color.white;
        public static Color backgroundColor = Color.white;
        public static bool changed;

        private static readonly GUISkin defaultSkin = new GUISkin();
        public static GUISkin skin { get { return defaultSkin; } }

        private static readonly Regex richTextTag = new Regex("</?(b|i|size|color|material|quad)(=[^>]*)?>");

        public static void Label(Rect position, string text)
        {
            if (Event.current.type == EventType.Repaint)
                Record("label", position, richTextTag.Replace(text ?? string.Empty, string.Empty), null);
        }

        public static void Box(Rect position, string text)
        {
            Box(position, new GUIContent(text));
        }

        public static void Box(Rect position, GUIContent content)
        {
            GUIUtility.GetControlID(FocusType.Passive);
            if (Event.current.type == EventType.Repaint)
                Record("box", position, content.text, skin.box.normal.background);
        }

        public static bool Button(Rect position, string text)
        {
            return Button(position, new GUIContent(text));
        }

        /// Returns true on the MouseUp inside the rect that follows a MouseDown inside it; the press
        /// makes the button the hot control until the release.
        public static bool Button(Rect position, GUIContent content)
        {
            int id = GUIUtility.GetControlID(FocusType.Passive);
            Event e = Event.current;
            switch (e.GetTypeForControl(id))
            {
                case EventType.MouseDown:
                    if (position.Contains(e.mousePosition))
                    {
                        GUIUtility.hotControl = id;
                        e.Use();
                    }
                    break;
                case EventType.MouseDrag:
                    if (GUIUtility.hotControl == id)
                        e.Use();
                    break;
                case EventType.MouseUp:
                    if (GUIUtility.hotControl == id)
                    {
                        GUIUtility.hotControl = 0;
                        e.Use();
                        if (position.Contains(e.mousePosition))
                        {
                            changed = true;
                            return true;
                        }
                    }
                    break;
                case EventType.Repaint:
                    Record("button", position, content.text, skin.button.normal.background);
                    break;
            }
            return false;
        }

        /// A null texture draws nothing.
        public static void DrawTexture(Rect position, Texture image)
        {
            if (Event.current.type == EventType.Repaint && image != null)
                Record("texture", position, null, image);
        }

        private static void Record(string kind, Rect position, string text, Texture texture)
        {
            Vector3 a = matrix.MultiplyPoint3x4(new Vector3(position.x, position.y, 0f));
            Vector3 b = matrix.MultiplyPoint3x4(new Vector3(position.x + position.width, position.y + position.height, 0f));
            float xMin = Math.Min(a.x, b.x), yMin = Math.Min(a.y, b.y);
            GUIRecord.items.Add(new GUIRecord.Item
            {
                kind = kind,
                text = text,
                rect = new Rect(xMin, yMin, Math.Max(a.x, b.x) - xMin, Math.Max(a.y, b.y) - yMin),
                texture = texture != null ? texture.name : null,
                color = color
            });
        }

        /// The engine's OnGUI dispatch for one frame: Layout, then each input event queued for this
        /// frame (see ScriptedInput), then Repaint. Before each behaviour the GUI state is reset, as
        /// Unity does for each OnGUI call. A used event reaches later behaviours as EventType.Used.
        internal static void RunOnGUI(List<MonoBehaviour> behaviours, Action<MonoBehaviour> invoke)
        {
            var passes = new List<Event>();
            passes.Add(new Event(EventType.Layout) { screenMousePosition = Input.guiMousePosition });
            passes.AddRange(Input.TakeFrameEvents());
            passes.Add(new Event(EventType.Repaint) { screenMousePosition = Input.guiMousePosition });

            foreach (Event e in passes)
            {
                EventType rawType = e.type;
                Event.current = e;
                GUIUtility.lastControlID = 0;
                if (rawType == EventType.Repaint)
                    GUIRecord.items.Clear();
                foreach (MonoBehaviour behaviour in behaviours)
                {
                    matrix = Matrix4x4.identity;
                    color = Color.white;
                    backgroundColor = Color.white;
                    changed = false;
                    invoke(behaviour);
                }
                // A release nobody took still ends any hold on the mouse.
                if (rawType == EventType.MouseUp && e.type != EventType.Used)
                    GUIUtility.hotControl = 0;
            }
            Event.current = null;
        }
    }
}
