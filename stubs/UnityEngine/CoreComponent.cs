// Stand-in for UnityEngine's Component, Behaviour and MonoBehaviour: the link to the GameObject, GetComponent*
// and SendMessage forwards, enabled (OnEnable/OnDisable) and Invoke.
using System;

namespace UnityEngine
{
    public class Component : Object
    {
        [ThreadStatic] internal static GameObject constructingFor;

        internal GameObject gameObjectField;
        internal bool awoken;        // Awake delivered
        internal bool enabledState;  // OnEnable delivered and not yet undone by OnDisable
        internal bool started;       // Start delivered

        // Set before the script's constructor body runs, so gameObject is known there as in Unity.
        public Component() { gameObjectField = constructingFor; }

        public GameObject gameObject { get { return gameObjectField; } }

        public Transform transform { get { return gameObjectField.transform; } }

        public override string name
        {
            get { return gameObjectField.name; }
            set { gameObjectField.name = value; }
        }

        public T GetComponent<T>() { return gameObjectField.GetComponent<T>(); }

        public T GetComponentInChildren<T>() { return gameObjectField.GetComponentInChildren<T>(); }

        public T[] GetComponentsInChildren<T>() { return gameObjectField.GetComponentsInChildren<T>(false); }

        public T[] GetComponentsInChildren<T>(bool includeInactive) { return gameObjectField.GetComponentsInChildren<T>(includeInactive); }

        public void SendMessage(string methodName, SendMessageOptions options) { gameObjectField.SendMessage(methodName, null, options); }

        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            gameObjectField.SendMessage(methodName, value, options);
        }

        public void BroadcastMessage(string methodName, SendMessageOptions options) { gameObjectField.BroadcastMessage(methodName, null, options); }

        internal override void DestroyNow() { Engine.DestroyComponent(this); }
    }

    public class Behaviour : Component
    {
        internal bool enabledFlag = true;

        public bool enabled
        {
            get { return enabledFlag; }
            set
            {
                if (enabledFlag == value) return;
                enabledFlag = value;
                Engine.RefreshState(this);
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        // Calls the named method after delay seconds of game time.
        public void Invoke(string methodName, float time) { Engine.AddInvoke(this, methodName, time); }
    }
}
