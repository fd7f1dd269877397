// Stand-in for Rewired's ControllerMap and ActionElementMap: a player's keyboard or mouse map of one
// category and layout, kept in memory, whose element maps bind keys, mouse buttons and mouse axes to
// actions. ToXmlString writes a map as XML and ReInput's AddMapFromXml reads it back (System.Xml).
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using UnityEngine;

namespace Rewired
{
    public class ControllerMap
    {
        private static int nextElementMapId = 1;

        internal readonly ControllerType controllerType;
        internal readonly string categoryName;
        internal readonly string layoutName;
        private readonly List<ActionElementMap> elementMaps = new List<ActionElementMap>();

        internal ControllerMap(ControllerType controllerType, string categoryName, string layoutName)
        {
            this.controllerType = controllerType;
            this.categoryName = categoryName;
            this.layoutName = layoutName;
        }

        public IEnumerable<ActionElementMap> AllMaps
        {
            get { return elementMaps.ToArray(); }
        }

        public ActionElementMap[] GetElementMaps()
        {
            return elementMaps.ToArray();
        }

        /// Binds a keyboard key to the action.
        public bool CreateElementMap(int actionId, Pole axisContribution, KeyCode keyCode, ModifierKeyFlags modifierKeyFlags)
        {
            // modifierKeyFlags is dropped here, since this ActionElementMap keeps no modifier
            // keys, whereas Rewired's element map stores them; the method gives true in every
            // case.
            elementMaps.Add(new ActionElementMap(nextElementMapId++, actionId, ControllerElementType.Button, (int)keyCode,
                InputManagerData.keyName(keyCode), keyCode, AxisRange.Full, axisContribution, false));
            return true;
        }

        /// Binds a controller element (here a mouse axis or button) to the action.
        public bool CreateElementMap(int actionId, Pole axisContribution, int elementIdentifierId, ControllerElementType elementType, AxisRange axisRange, bool invert)
        {
            string name = InputManagerData.mouseElementNames[elementIdentifierId];
            if (elementType == ControllerElementType.Axis && axisRange != AxisRange.Full)
                name += axisRange == AxisRange.Positive ? " +" : " -";
            elementMaps.Add(new ActionElementMap(nextElementMapId++, actionId, elementType, elementIdentifierId,
                name, KeyCode.None, axisRange, axisContribution, invert));
            return true;
        }

        public bool DeleteElementMap(int elementMapId)
        {
            return elementMaps.RemoveAll(em => em.id == elementMapId) > 0;
        }

        public string ToXmlString()
        {
            StringWriter text = new StringWriter();
            using (XmlWriter xml = XmlWriter.Create(text, new XmlWriterSettings { OmitXmlDeclaration = true })) {
                // The XML holds only the controller type, category, layout and the element fields
                // written below, fewer than Rewired's own map XML, so only this stub's FromXml
                // reads it back.
                xml.WriteStartElement(controllerType + "Map");
                xml.WriteAttributeString("categoryName", categoryName);
                xml.WriteAttributeString("layoutName", layoutName);
                foreach (ActionElementMap em in elementMaps) {
                    xml.WriteStartElement("ActionElementMap");
                    xml.WriteAttributeString("actionId", em.actionId.ToString());
                    xml.WriteAttributeString("elementType", em.elementType.ToString());
                    xml.WriteAttributeString("elementIdentifierId", em.elementIdentifierId.ToString());
                    xml.WriteAttributeString("keyCode", em.keyCode.ToString());
                    xml.WriteAttributeString("axisRange", em.axisRange.ToString());
                    xml.WriteAttributeString("axisContribution", em.axisContribution.ToString());
                    xml.WriteAttributeString("invert", em.invert ? "true" : "false");
                    xml.WriteEndElement();
                }
                xml.WriteEndElement();
            }
            return text.ToString();
        }

        /// Builds a map from ToXmlString's output; null if the XML is a map of another controller type.
        internal static ControllerMap FromXml(ControllerType controllerType, string xmlText)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(xmlText);
            XmlElement root = doc.DocumentElement;
            if (root.Name != controllerType + "Map") return null;
            ControllerMap map = new ControllerMap(controllerType, root.GetAttribute("categoryName"), root.GetAttribute("layoutName"));
            foreach (XmlElement e in root.GetElementsByTagName("ActionElementMap")) {
                int actionId = int.Parse(e.GetAttribute("actionId"));
                Pole pole = Enum.Parse<Pole>(e.GetAttribute("axisContribution"));
                if (controllerType == ControllerType.Keyboard) {
                    map.CreateElementMap(actionId, pole, Enum.Parse<KeyCode>(e.GetAttribute("keyCode")), ModifierKeyFlags.None);
                } else {
                    map.CreateElementMap(actionId, pole, int.Parse(e.GetAttribute("elementIdentifierId")),
                        Enum.Parse<ControllerElementType>(e.GetAttribute("elementType")),
                        Enum.Parse<AxisRange>(e.GetAttribute("axisRange")), e.GetAttribute("invert") == "true");
                }
            }
            return map;
        }
    }

    /// One binding of a controller element to an action, with its reading of Input.
    public class ActionElementMap
    {
        public int id { get; private set; }
        public int actionId { get; private set; }
        public ControllerElementType elementType { get; private set; }
        public int elementIdentifierId { get; private set; }
        public string elementIdentifierName { get; private set; }
        public KeyCode keyCode { get; private set; }
        public AxisRange axisRange { get; private set; }
        public Pole axisContribution { get; private set; }
        internal readonly bool invert;

        internal ActionElementMap(int id, int actionId, ControllerElementType elementType, int elementIdentifierId, string elementIdentifierName,
            KeyCode keyCode, AxisRange axisRange, Pole axisContribution, bool invert)
        {
            this.id = id;
            this.actionId = actionId;
            this.elementType = elementType;
            this.elementIdentifierId = elementIdentifierId;
            this.elementIdentifierName = elementIdentifierName;
            this.keyCode = keyCode;
            this.axisRange = axisRange;
            this.axisContribution = axisContribution;
            this.invert = invert;
        }

        /// Whether the element is active this frame, or was active last frame.
        internal bool pressed(bool lastFrame)
        {
            if (keyCode != KeyCode.None)
                return lastFrame ? (Input.GetKey(keyCode) && !Input.GetKeyDown(keyCode)) || Input.GetKeyUp(keyCode) : Input.GetKey(keyCode);
            if (elementType == ControllerElementType.Button) {
                int button = elementIdentifierId - InputManagerData.MOUSE_AXIS_COUNT;
                return lastFrame ? (Input.GetMouseButton(button) && !Input.GetMouseButtonDown(button)) || Input.GetMouseButtonUp(button) : Input.GetMouseButton(button);
            }
            // An axis counts as a button while it moves in its range this frame.
            return !lastFrame && rangeValue() != 0f;
        }

        /// The element's contribution to its action's axis value.
        internal float axis()
        {
            float sign = axisContribution == Pole.Positive ? 1f : -1f;
            if (elementType == ControllerElementType.Button) return pressed(false) ? sign : 0f;
            return rangeValue() * sign;
        }

        private float rangeValue()
        {
            float v = Input.GetAxis(elementIdentifierId == 0 ? "Mouse X" : elementIdentifierId == 1 ? "Mouse Y" : "Mouse ScrollWheel");
            if (invert) v = -v;
            if (axisRange == AxisRange.Positive) return Mathf.Max(v, 0f);
            if (axisRange == AxisRange.Negative) return Mathf.Max(-v, 0f);
            return v;
        }
    }
}
