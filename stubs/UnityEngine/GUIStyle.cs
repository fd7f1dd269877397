// Stand-in for UnityEngine's GUIStyle, GUIStyleState, GUISkin, GUIContent and TextAnchor: only the
// settings the game writes and reads (label alignment, box background, skin font).
namespace UnityEngine
{
    public enum TextAnchor
    {
        UpperLeft = 0,
        UpperCenter = 1,
        MiddleLeft = 3,
        MiddleCenter = 4,
        MiddleRight = 5
    }

    public class GUIStyleState
    {
        public Texture2D background;
    }

    public class GUIStyle
    {
        public GUIStyleState normal = new GUIStyleState();
        public TextAnchor alignment;
    }

    public sealed class GUISkin
    {
        public Font font;
        public GUIStyle label = new GUIStyle { alignment = TextAnchor.UpperLeft };
        public GUIStyle box = new GUIStyle { alignment = TextAnchor.UpperCenter };
        public GUIStyle button = new GUIStyle { alignment = TextAnchor.MiddleCenter };
    }

    public class GUIContent
    {
        public static GUIContent none { get { return new GUIContent(string.Empty); } }

        public string text;

        public GUIContent(string text)
        {
            this.text = text;
        }
    }
}
