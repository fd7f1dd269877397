// Stand-in for Rewired's ReInput and Player: player 0 with its keyboard and mouse maps (the defaults of
// InputManagerData until the game replaces them), whose buttons and axes read UnityEngine.Input, the
// scripted input source; keyboard and mouse polling for rebinding; and the save data of the maps.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Rewired
{
    public static class ReInput
    {
        public static readonly PlayerHelper players = new PlayerHelper();
        public static readonly MappingHelper mapping = new MappingHelper();
        public static readonly ControllerHelper controllers = new ControllerHelper();

        public class PlayerHelper
        {
            private readonly Player[] all = { new Player() };

            public Player GetPlayer(int playerId)
            {
                return all[playerId];
            }
        }

        public class MappingHelper
        {
            public IEnumerable<InputAction> ActionsInCategory(string categoryName)
            {
                List<InputAction> result = new List<InputAction>();
                foreach (InputAction action in InputManagerData.actions)
                    if (action.categoryName == categoryName) result.Add(action);
                return result;
            }
        }

        public class ControllerHelper
        {
            public readonly Keyboard Keyboard = new Keyboard();
        }
    }

    public class Keyboard
    {
        /// The first keyboard key held down now (mouse buttons are not keys).
        public ControllerPollingInfo PollForFirstKey()
        {
            foreach (KeyCode key in Enum.GetValues<KeyCode>()) {
                if (key == KeyCode.None || key >= KeyCode.Mouse0) continue;
                if (Input.GetKey(key)) return new ControllerPollingInfo(key, (int)key, InputManagerData.keyName(key), ControllerElementType.Button, Pole.Positive);
            }
            return new ControllerPollingInfo();
        }
    }

    public class Player
    {
        public readonly ControllerHelper controllers = new ControllerHelper();

        public bool GetButton(int actionId)
        {
            return buttonState(actionId, false);
        }

        public bool GetButtonDown(int actionId)
        {
            return buttonState(actionId, false) && !buttonState(actionId, true);
        }

        public bool GetButtonUp(int actionId)
        {
            return !buttonState(actionId, false) && buttonState(actionId, true);
        }

        /// Keys and buttons give -1, 0 or 1 by pole (clamped together); mouse axes add their movement.
        public float GetAxis(int actionId)
        {
            float digital = 0f, analog = 0f;
            foreach (ActionElementMap em in controllers.maps.elementMapsOf(actionId)) {
                if (em.elementType == ControllerElementType.Button) digital += em.axis();
                else analog += em.axis();
            }
            return Mathf.Clamp(digital, -1f, 1f) + analog;
        }

        public PlayerSaveData GetSaveData(bool userAssignableMapsOnly)
        {
            // userAssignableMapsOnly is ignored here: every keyboard and mouse map of the player
            // goes into the save data, while Rewired leaves out maps that are not user-assignable
            // when it is true.
            return new PlayerSaveData(controllers.maps.maps(ControllerType.Keyboard), controllers.maps.maps(ControllerType.Mouse));
        }

        private bool buttonState(int actionId, bool lastFrame)
        {
            foreach (ActionElementMap em in controllers.maps.elementMapsOf(actionId))
                if (em.pressed(lastFrame)) return true;
            return false;
        }

        public class ControllerHelper
        {
            public readonly MapHelper maps = new MapHelper();
            public readonly PollingHelper polling = new PollingHelper();
        }

        public class MapHelper
        {
            private readonly List<ControllerMap> keyboardMaps = new List<ControllerMap>(InputManagerData.defaultMaps(ControllerType.Keyboard));
            private readonly List<ControllerMap> mouseMaps = new List<ControllerMap>(InputManagerData.defaultMaps(ControllerType.Mouse));

            internal List<ControllerMap> maps(ControllerType controllerType)
            {
                return controllerType == ControllerType.Keyboard ? keyboardMaps : mouseMaps;
            }

            internal IEnumerable<ActionElementMap> elementMapsOf(int actionId)
            {
                foreach (ControllerMap map in keyboardMaps)
                    foreach (ActionElementMap em in map.AllMaps)
                        if (em.actionId == actionId) yield return em;
                foreach (ControllerMap map in mouseMaps)
                    foreach (ActionElementMap em in map.AllMaps)
                        if (em.actionId == actionId) yield return em;
            }

            /// Replaces the player's maps of this controller type with the Input Manager's defaults.
            public void LoadDefaultMaps(ControllerType controllerType)
            {
                maps(controllerType).Clear();
                maps(controllerType).AddRange(InputManagerData.defaultMaps(controllerType));
            }

            public ControllerMap GetMap(ControllerType controllerType, int controllerId, string categoryName, string layoutName)
            {
                // controllerId is not used here: the player has one keyboard and one mouse, so the
                // controller type alone picks the list, unlike Rewired, which looks the map up on
                // the controller with that id.
                foreach (ControllerMap map in maps(controllerType))
                    if (map.categoryName == categoryName && map.layoutName == layoutName) return map;
                return null;
            }

            public void RemoveMap(ControllerType controllerType, int controllerId, string categoryName, string layoutName)
            {
                maps(controllerType).RemoveAll(map => map.categoryName == categoryName && map.layoutName == layoutName);
            }

            /// Adds the map written by ControllerMap.ToXmlString, replacing one of the same category
            /// and layout, in category order.
            public bool AddMapFromXml(ControllerType controllerType, int controllerId, string xmlData)
            {
                ControllerMap added = ControllerMap.FromXml(controllerType, xmlData);
                if (added == null) return false;
                RemoveMap(controllerType, controllerId, added.categoryName, added.layoutName);
                List<ControllerMap> list = maps(controllerType);
                int order = Array.IndexOf(InputManagerData.mapCategories, added.categoryName);
                int index = list.FindIndex(map => Array.IndexOf(InputManagerData.mapCategories, map.categoryName) > order);
                list.Insert(index < 0 ? list.Count : index, added);
                return true;
            }

            public ActionElementMap GetFirstElementMapWithAction(string actionName, bool skipDisabledMaps)
            {
                // skipDisabledMaps is ignored: maps here have no enabled state, so the first
                // binding found (keyboard maps before mouse maps) is returned whatever the flag,
                // while Rewired passes over disabled maps when it is set.
                InputAction action = InputManagerData.action(actionName);
                if (action == null) return null;
                foreach (ActionElementMap em in elementMapsOf(action.id))
                    return em;
                return null;
            }
        }

        public class PollingHelper
        {
            /// The first mouse button pressed this frame, else the wheel if it turned this frame.
            public ControllerPollingInfo PollControllerForFirstElementDown(ControllerType controllerType, int controllerId)
            {
                // controllerType and controllerId are ignored: the mouse is polled whatever is
                // asked for, whereas Rewired polls the controller the arguments name.
                int buttons = InputManagerData.mouseElementNames.Length - InputManagerData.MOUSE_AXIS_COUNT;
                for (int button = 0; button < buttons; button++) {
                    int id = InputManagerData.MOUSE_AXIS_COUNT + button;
                    if (Input.GetMouseButtonDown(button))
                        return new ControllerPollingInfo(KeyCode.None, id, InputManagerData.mouseElementNames[id], ControllerElementType.Button, Pole.Positive);
                }
                float wheel = Input.GetAxis("Mouse ScrollWheel");
                if (wheel != 0f)
                    return new ControllerPollingInfo(KeyCode.None, 2, InputManagerData.mouseElementNames[2], ControllerElementType.Axis, wheel > 0f ? Pole.Positive : Pole.Negative);
                return new ControllerPollingInfo();
            }
        }
    }

    public class PlayerSaveData
    {
        public KeyboardMapSaveData[] keyboardMapSaveData { get; private set; }
        public MouseMapSaveData[] mouseMapSaveData { get; private set; }

        internal PlayerSaveData(List<ControllerMap> keyboardMaps, List<ControllerMap> mouseMaps)
        {
            keyboardMapSaveData = keyboardMaps.ConvertAll(map => new KeyboardMapSaveData(map)).ToArray();
            mouseMapSaveData = mouseMaps.ConvertAll(map => new MouseMapSaveData(map)).ToArray();
        }
    }

    public class KeyboardMapSaveData
    {
        public ControllerMap keyboardMap { get; private set; }

        internal KeyboardMapSaveData(ControllerMap map) { keyboardMap = map; }
    }

    public class MouseMapSaveData
    {
        public ControllerMap mouseMap { get; private set; }

        internal MouseMapSaveData(ControllerMap map) { mouseMap = map; }
    }
}
