// Stand-in for UnityEngine's GameObject: its components, activation (Awake/OnEnable/OnDisable through the
// hierarchy), tags and layers, Find, SendMessage/BroadcastMessage by method name and CreatePrimitive.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool inScene;            // false for prefab templates loaded by Resources and clones being built
        internal bool dontDestroyOnLoad;
        bool activeSelfFlag = true;
        Transform transformComponent;

        /// <summary>
        /// Here tag is a plain field that takes any string. Unity's tag property throws when it is
        /// set to a tag that is not defined in the project.
        /// </summary>
        public string tag = "Untagged";
        public int layer;

        public GameObject() : this("New Game Object") { }

        public GameObject(string name) : this(name, true) { }

        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            transformComponent = (Transform)AddComponentInternal(typeof(Transform));
            if (inScene) Engine.AddToScene(this);
        }

        public Transform transform { get { return transformComponent; } }

        public GameObject gameObject { get { return this; } }

        public bool activeSelf { get { return activeSelfFlag; } }

        public bool activeInHierarchy
        {
            get
            {
                for (Transform t = transformComponent; t != null; t = t.parentTransform)
                    if (!t.gameObject.activeSelfFlag) return false;
                return true;
            }
        }

        public void SetActive(bool value)
        {
            if (activeSelfFlag == value) return;
            activeSelfFlag = value;
            RefreshHierarchy();
        }

        internal void SetActiveFlag(bool value) { activeSelfFlag = value; }

        // Delivers Awake/OnEnable/OnDisable to every component of this object and its children whose
        // state no longer matches the activation of its object.
        internal void RefreshHierarchy()
        {
            foreach (Component c in components.ToArray()) Engine.RefreshState(c);
            foreach (Transform child in transformComponent.children.ToArray()) child.gameObject.RefreshHierarchy();
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        internal Component AddComponent(Type type)
        {
            foreach (RequireComponent req in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (req.m_Type0 != null && GetComponentOfType(req.m_Type0) == null) AddComponent(req.m_Type0);
            Component c = AddComponentInternal(type);
            if (inScene) Engine.RefreshState(c);
            return c;
        }

        // Creates the component without sending it any message (prefab templates and clones).
        internal Component AddComponentInternal(Type type)
        {
            Component.constructingFor = this;
            Component c;
            try { c = (Component)Activator.CreateInstance(type, true); }
            catch (TargetInvocationException e) { throw e.InnerException; }
            finally { Component.constructingFor = null; }
            c.gameObjectField = this;
            components.Add(c);
            if (inScene) Engine.AddComponentToScene(c);
            return c;
        }

        Component GetComponentOfType(Type type)
        {
            foreach (Component c in components)
                if (type.IsInstanceOfType(c)) return c;
            return null;
        }

        public T GetComponent<T>() { return (T)(object)GetComponentOfType(typeof(T)); }

        public T[] GetComponents<T>()
        {
            List<T> found = new List<T>();
            foreach (Component c in components)
                if (c is T) found.Add((T)(object)c);
            return found.ToArray();
        }

        public T GetComponentInChildren<T>() { return (T)(object)GetComponentInChildren(typeof(T)); }

        // Children search: only active objects, depth first, this object first.
        public Component GetComponentInChildren(Type type)
        {
            if (!activeInHierarchy) return null;
            Component c = GetComponentOfType(type);
            if (c != null) return c;
            foreach (Transform child in transformComponent.children)
            {
                c = child.gameObject.GetComponentInChildren(type);
                if (c != null) return c;
            }
            return null;
        }

        public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }

        internal T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            List<T> found = new List<T>();
            if (includeInactive || activeInHierarchy) CollectInChildren(found, includeInactive);
            return found.ToArray();
        }

        void CollectInChildren<T>(List<T> found, bool includeInactive)
        {
            foreach (Component c in components)
                if (c is T) found.Add((T)(object)c);
            foreach (Transform child in transformComponent.children)
                if (includeInactive || child.gameObject.activeSelfFlag) child.gameObject.CollectInChildren(found, includeInactive);
        }

        public T GetComponentInParent<T>()
        {
            if (!activeInHierarchy) return default(T);
            for (Transform t = transformComponent; t != null; t = t.parentTransform)
            {
                Component c = t.gameObject.GetComponentOfType(typeof(T));
                if (c != null) return (T)(object)c;
            }
            return default(T);
        }

        // Finds an active object in the scene by name, or by a path from a root ("Root/Child").
        public static GameObject Find(string name)
        {
            string[] parts = name.Split('/');
            foreach (GameObject go in Engine.SceneObjects())
            {
                if (parts.Length == 1)
                {
                    if (go.name == name && go.activeInHierarchy) return go;
                }
                else if (go.transform.parentTransform == null && go.name == parts[0])
                {
                    Transform t = go.transform.Find(name.Substring(parts[0].Length + 1));
                    if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
                }
            }
            return null;
        }

        /// <summary>
        /// A tag that is not defined gives an empty array in this stub, unlike Unity, which throws.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            List<GameObject> found = new List<GameObject>();
            foreach (GameObject go in Engine.SceneObjects())
                if (go.tag == tag && go.activeInHierarchy) found.Add(go);
            return found.ToArray();
        }

        // Calls the named method (any access, parameterless or taking the value) on every component of this
        // active object, disabled ones included. (The game passes only DontRequireReceiver.)
        internal void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            // This stub ignores options, so nothing is reported when no component has the method.
            // Unity logs an error for that under SendMessageOptions.RequireReceiver.
            if (activeInHierarchy) Deliver(methodName, value);
        }

        // As SendMessage, on this object and its active children.
        public void BroadcastMessage(string methodName, object parameter, SendMessageOptions options)
        {
            if (activeInHierarchy) DeliverToChildren(methodName, parameter);
        }

        void DeliverToChildren(string methodName, object value)
        {
            Deliver(methodName, value);
            foreach (Transform child in transformComponent.children.ToArray())
                if (child.gameObject.activeSelfFlag) child.gameObject.DeliverToChildren(methodName, value);
        }

        void Deliver(string methodName, object value)
        {
            foreach (Component c in components.ToArray())
                if (!c.destroyed) Messages.SendWithValue(c, methodName, value);
        }

        // A 10 x 10 plane (11 x 11 vertices) facing up, with a mesh filter, renderer and mesh collider.
        public static GameObject CreatePrimitive(PrimitiveType type)
        {
            // This stub builds the same plane for every PrimitiveType and names it after the type.
            // Unity builds a different mesh per type (cube, sphere, capsule and so on), each with
            // its own kind of collider.
            GameObject go = new GameObject(type.ToString());
            Mesh mesh = new Mesh();
            mesh.name = type.ToString();
            Vector3[] vertices = new Vector3[121];
            Vector2[] uv = new Vector2[121];
            Vector3[] normals = new Vector3[121];
            for (int z = 0; z <= 10; z++)
            {
                for (int x = 0; x <= 10; x++)
                {
                    vertices[z * 11 + x] = new Vector3(5f - x, 0f, 5f - z);
                    uv[z * 11 + x] = new Vector2(x / 10f, z / 10f);
                    normals[z * 11 + x] = Vector3.up;
                }
            }
            int[] triangles = new int[600];
            int n = 0;
            for (int z = 0; z < 10; z++)
            {
                for (int x = 0; x < 10; x++)
                {
                    int i = z * 11 + x;
                    triangles[n++] = i; triangles[n++] = i + 11; triangles[n++] = i + 1;
                    triangles[n++] = i + 1; triangles[n++] = i + 11; triangles[n++] = i + 12;
                }
            }
            mesh.vertices = vertices;
            mesh.uv = uv;
            mesh.normals = normals;
            mesh.triangles = triangles;
            go.AddComponent<MeshFilter>().sharedMesh = mesh;
            go.AddComponent<MeshRenderer>();
            go.AddComponent<MeshCollider>().sharedMesh = mesh;
            return go;
        }

        internal override void DestroyNow() { Engine.DestroyGameObject(this); }
    }
}
