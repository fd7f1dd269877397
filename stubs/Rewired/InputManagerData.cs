// Stand-in for the data of Rewired's Input Manager (the scene object where a Unity project defines
// its Rewired actions, map categories and default controller maps): the game's actions with the ids,
// names and categories of src/RewiredActions.cs, and the default keyboard and mouse bindings, all
// written here in one place.
using UnityEngine;

namespace Rewired
{
    internal static class InputManagerData
    {
        // Action names are the field names of RewiredActions (Fire1 and Fire2 are the names Options
        // looks up; "Fireball" and "Powerup" are only their friendly names). The two movement axes
        // carry the pole names that Options uses as its key-binding rows.
        internal static readonly InputAction[] actions = {
            new InputAction(0, "Move Horizontal", "Player Controls", InputActionType.Axis, "Move Right", "Move Left"),
            new InputAction(1, "Move Vertical", "Player Controls", InputActionType.Axis, "Move Up", "Move Down"),
            new InputAction(2, "Look Horizontal", "Player Controls", InputActionType.Axis, null, null),
            new InputAction(3, "Look Vertical", "Player Controls", InputActionType.Axis, null, null),
            new InputAction(8, "Jump", "Player Controls", InputActionType.Button, null, null),
            new InputAction(6, "Walk", "Player Controls", InputActionType.Button, null, null),
            new InputAction(7, "MetalFingers", "Player Controls", InputActionType.Button, null, null),
            new InputAction(4, "Fire1", "Player Controls", InputActionType.Button, null, null),
            new InputAction(5, "Fire2", "Player Controls", InputActionType.Button, null, null),
            new InputAction(11, "ShowScores", "Player Controls", InputActionType.Button, null, null),
            new InputAction(12, "Restart", "Player Controls", InputActionType.Button, null, null),
            new InputAction(25, "SlowTime", "Player Controls", InputActionType.Button, null, null),
            new InputAction(13, "MenuBuild", "Menu", InputActionType.Button, null, null),
            new InputAction(14, "Menu", "Menu", InputActionType.Button, null, null),
            new InputAction(15, "GoToMap", "Menu", InputActionType.Button, null, null),
            new InputAction(20, "MapLeft", "Menu", InputActionType.Button, null, null),
            new InputAction(21, "MapRight", "Menu", InputActionType.Button, null, null),
            new InputAction(22, "MapUp", "Menu", InputActionType.Button, null, null),
            new InputAction(23, "MapDown", "Menu", InputActionType.Button, null, null),
            new InputAction(24, "MapConfirm", "Menu", InputActionType.Button, null, null),
        };

        // Map categories in Rewired's order; a player's maps of one controller type are kept in this
        // order, so the "Player Controls" keyboard map is the first one saved.
        internal static readonly string[] mapCategories = { "Default", "Player Controls", "Menu" };

        // Rewired's mouse elements (element identifier id, name, type) and what each reads from Input.
        internal static readonly string[] mouseElementNames = {
            "Mouse Horizontal", "Mouse Vertical", "Mouse Wheel", "Left Mouse Button", "Right Mouse Button", "Mouse Button 3"
        };
        internal const int MOUSE_AXIS_COUNT = 3;

        internal static ControllerMap[] defaultMaps(ControllerType type)
        {
            if (type == ControllerType.Mouse) {
                ControllerMap mouse = new ControllerMap(ControllerType.Mouse, "Default", "Default");
                mouse.CreateElementMap(2, Pole.Positive, 0, ControllerElementType.Axis, AxisRange.Full, false);
                mouse.CreateElementMap(3, Pole.Positive, 1, ControllerElementType.Axis, AxisRange.Full, false);
                mouse.CreateElementMap(4, Pole.Positive, 3, ControllerElementType.Button, AxisRange.Full, false);
                mouse.CreateElementMap(5, Pole.Positive, 4, ControllerElementType.Button, AxisRange.Full, false);
                return new ControllerMap[] { mouse };
            }

            ControllerMap player = new ControllerMap(ControllerType.Keyboard, "Player Controls", "Default");
            key(player, 1, Pole.Positive, KeyCode.W);
            key(player, 1, Pole.Negative, KeyCode.S);
            key(player, 0, Pole.Negative, KeyCode.A);
            key(player, 0, Pole.Positive, KeyCode.D);
            key(player, 1, Pole.Positive, KeyCode.UpArrow);
            key(player, 1, Pole.Negative, KeyCode.DownArrow);
            key(player, 0, Pole.Negative, KeyCode.LeftArrow);
            key(player, 0, Pole.Positive, KeyCode.RightArrow);
            key(player, 8, Pole.Positive, KeyCode.Space);
            key(player, 6, Pole.Positive, KeyCode.LeftShift);
            key(player, 7, Pole.Positive, KeyCode.F);
            key(player, 11, Pole.Positive, KeyCode.Tab);
            key(player, 12, Pole.Positive, KeyCode.R);
            key(player, 25, Pole.Positive, KeyCode.LeftControl);

            ControllerMap menu = new ControllerMap(ControllerType.Keyboard, "Menu", "Default");
            key(menu, 13, Pole.Positive, KeyCode.Escape);
            key(menu, 14, Pole.Positive, KeyCode.Escape);
            key(menu, 15, Pole.Positive, KeyCode.M);
            key(menu, 20, Pole.Positive, KeyCode.LeftArrow);
            key(menu, 20, Pole.Positive, KeyCode.A);
            key(menu, 21, Pole.Positive, KeyCode.RightArrow);
            key(menu, 21, Pole.Positive, KeyCode.D);
            key(menu, 22, Pole.Positive, KeyCode.UpArrow);
            key(menu, 22, Pole.Positive, KeyCode.W);
            key(menu, 23, Pole.Positive, KeyCode.DownArrow);
            key(menu, 23, Pole.Positive, KeyCode.S);
            key(menu, 24, Pole.Positive, KeyCode.Return);
            key(menu, 24, Pole.Positive, KeyCode.Space);
            return new ControllerMap[] { player, menu };
        }

        private static void key(ControllerMap map, int actionId, Pole pole, KeyCode keyCode)
        {
            map.CreateElementMap(actionId, pole, keyCode, ModifierKeyFlags.None);
        }

        internal static InputAction action(int id)
        {
            foreach (InputAction a in actions)
                if (a.id == id) return a;
            return null;
        }

        internal static InputAction action(string name)
        {
            foreach (InputAction a in actions)
                if (a.name == name) return a;
            return null;
        }

        /// Rewired's display name of a key: letters and F-keys as is, "Alpha1" as "1", and other
        /// names split into words ("LeftShift" -> "Left Shift", "Keypad0" -> "Keypad 0").
        internal static string keyName(KeyCode keyCode)
        {
            string name = keyCode.ToString();
            if (keyCode >= KeyCode.Alpha0 && keyCode <= KeyCode.Alpha9) return name.Substring(5);
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            for (int i = 0; i < name.Length; i++) {
                char c = name[i];
                if (i > 0 && (char.IsUpper(c) || char.IsDigit(c)) && char.IsLower(name[i - 1])) sb.Append(' ');
                sb.Append(c);
            }
            return sb.ToString();
        }
    }
}
