// Stand-in for Rewired's small types used by the game: InputAction, its enums, the element and axis
// enums of controller maps, ControllerPollingInfo, and the Rewired.Dev.ActionIdFieldInfo attribute.
using UnityEngine;

namespace Rewired
{
    public enum ControllerType { Keyboard = 0, Mouse = 1 }

    public enum ControllerElementType { Axis = 0, Button = 1 }

    public enum Pole { Positive = 0, Negative = 1 }

    public enum AxisRange { Full = 0, Positive = 1, Negative = 2 }

    public enum ModifierKeyFlags { None = 0 }

    public enum InputActionType { Axis = 0, Button = 1 }

    public class InputAction
    {
        public int id { get; private set; }
        public string name { get; private set; }
        public InputActionType type { get; private set; }
        public string positiveDescriptiveName { get; private set; }
        public string negativeDescriptiveName { get; private set; }
        internal string categoryName;

        internal InputAction(int id, string name, string categoryName, InputActionType type, string positiveDescriptiveName, string negativeDescriptiveName)
        {
            this.id = id;
            this.name = name;
            this.categoryName = categoryName;
            this.type = type;
            this.positiveDescriptiveName = positiveDescriptiveName;
            this.negativeDescriptiveName = negativeDescriptiveName;
        }
    }

    /// The result of polling a controller: which element was found, if any.
    public struct ControllerPollingInfo
    {
        public bool success { get; private set; }
        public KeyCode keyboardKey { get; private set; }
        public int elementIdentifierId { get; private set; }
        public string elementIdentifierName { get; private set; }
        public ControllerElementType elementType { get; private set; }
        public Pole axisPole { get; private set; }

        internal ControllerPollingInfo(KeyCode keyboardKey, int elementIdentifierId, string elementIdentifierName, ControllerElementType elementType, Pole axisPole)
        {
            success = true;
            this.keyboardKey = keyboardKey;
            this.elementIdentifierId = elementIdentifierId;
            this.elementIdentifierName = elementIdentifierName;
            this.elementType = elementType;
            this.axisPole = axisPole;
        }
    }
}

namespace Rewired.Dev
{
    /// Marks a constant holding a Rewired action id with the action's category and friendly name.
    [System.AttributeUsage(System.AttributeTargets.Field)]
    public class ActionIdFieldInfo : System.Attribute
    {
        public string categoryName { get; set; }
        public string friendlyName { get; set; }
    }
}
