// Stand-in for UnityEngine's GUIUtility and FocusType: control ids handed out in call order during
// each OnGUI pass, the control holding the mouse (hotControl) and per-control state objects.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum FocusType
    {
        Passive = 2
    }

    public static class GUIUtility
    {
        public static int hotControl;

        internal static int lastControlID;
        private static readonly Dictionary<(Type, int), object> stateObjects = new Dictionary<(Type, int), object>();

        /// Ids count from 1 in call order over the behaviours of a pass, so the same call sequence gets
        /// the same ids in every pass and frame.
        public static int GetControlID(FocusType focus)
        {
            return ++lastControlID;
        }

        public static object GetStateObject(Type t, int controlID)
        {
            object state;
            if (!stateObjects.TryGetValue((t, controlID), out state))
            {
                state = Activator.CreateInstance(t);
                stateObjects[(t, controlID)] = state;
            }
            return state;
        }

        internal static void ClearState()
        {
            hotControl = 0;
            stateObjects.Clear();
        }
    }
}
