// Stand-in support for reading the screen (no Unity counterpart): what the last Repaint pass of
// GUI.RunOnGUI drew, in drawing order, with rects in screen pixels after GUI.matrix.
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace UnityEngine
{
    public static class GUIRecord
    {
        public class Item
        {
            public string kind;     // "label", "box", "button" or "texture"
            public string text;     // label text without rich-text tags; null for textures
            public Rect rect;       // screen pixels, top-left origin
            public string texture;  // texture name, or null
            public Color color;     // GUI.color when drawn
        }

        public static List<Item> items = new List<Item>();

        /// One line per item, e.g. `texture MainMenuPsd/background 0,0 1920x1080` or
        /// `label "Play" 860,500 200x40 a=0.5`.
        public static string Dump()
        {
            var sb = new StringBuilder();
            foreach (Item item in items)
            {
                sb.Append(item.kind);
                if (item.texture != null)
                    sb.Append(' ').Append(item.texture);
                if (!string.IsNullOrEmpty(item.text))
                    sb.Append(" \"").Append(item.text.Replace("\n", "\\n")).Append('"');
                sb.Append(string.Format(CultureInfo.InvariantCulture, " {0:0.#},{1:0.#} {2:0.#}x{3:0.#}",
                    item.rect.x, item.rect.y, item.rect.width, item.rect.height));
                if (item.color.r != 1f || item.color.g != 1f || item.color.b != 1f)
                    sb.Append(string.Format(CultureInfo.InvariantCulture, " rgb={0:0.##},{1:0.##},{2:0.##}",
                        item.color.r, item.color.g, item.color.b));
                if (item.color.a != 1f)
                    sb.Append(string.Format(CultureInfo.InvariantCulture, " a={0:0.##}", item.color.a));
                sb.Append('\n');
            }
            return sb.ToString();
        }
    }
}
