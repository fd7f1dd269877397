// Stand-in for UnityEngine's object model: the Object base class (names, instance ids, Instantiate, Destroy,
// DontDestroyOnLoad, FindObjectsOfType, destroyed objects comparing equal to null) and the script attributes.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        static int nextInstanceId = 1;

        internal int instanceId = NewInstanceId();
        string objectName = "";
        internal bool destroyed;

        internal static int NewInstanceId() { return nextInstanceId++; }

        public virtual string name
        {
            get { return objectName; }
            set { objectName = value; }
        }

        public HideFlags hideFlags;

        public int GetInstanceID() { return instanceId; }

        public override string ToString() { return name + " (" + GetType().FullName + ")"; }

        // A destroyed object (or a missing one) compares equal to null, as in Unity.
        static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }

        public static bool operator ==(Object a, Object b)
        {
            bool an = IsNull(a), bn = IsNull(b);
            if (an || bn) return an && bn;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public static implicit operator bool(Object o) { return !IsNull(o); }

        public override bool Equals(object other) { return ReferenceEquals(this, other); }

        public override int GetHashCode() { return instanceId; }

        // Instantiate: a GameObject (or a component's GameObject) is cloned with its children and components;
        // any other object (material, clip …) is copied field by field.
        public static Object Instantiate(Object original) { return Clone.Instantiate(original, null, null); }

        public static T Instantiate<T>(T original) where T : Object { return (T)Clone.Instantiate(original, null, null); }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            return Clone.Instantiate(original, position, rotation);
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            return (T)Clone.Instantiate(original, position, rotation);
        }

        // Destroy takes effect at the end of the frame; DestroyImmediate at once.
        public static void Destroy(Object obj) { Engine.QueueDestroy(obj); }

        public static void DestroyImmediate(Object obj)
        {
            if (IsNull(obj)) return;
            obj.DestroyNow();
        }

        internal virtual void DestroyNow() { destroyed = true; }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject;
            if (go == null && target is Component) go = ((Component)target).gameObject;
            if (go != null) go.transform.root.gameObject.dontDestroyOnLoad = true;
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            List<T> found = new List<T>();
            foreach (Object o in Engine.LiveActiveObjects(typeof(T))) found.Add((T)o);
            return found.ToArray();
        }
    }

    [Flags]
    public enum HideFlags
    {
        DontSave = 52
    }

    public enum SendMessageOptions
    {
        DontRequireReceiver = 1
    }

    public enum PrimitiveType
    {
        Plane = 4
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ExecuteInEditMode : Attribute
    {
    }

    // AddComponent adds the required components first when the GameObject lacks them.
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        internal Type m_Type0;

        public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
    }
}
