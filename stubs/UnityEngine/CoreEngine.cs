// Stand-in for Unity's player loop: the scene's objects, the frame (Start, FixedUpdate and the trigger messages after
// each step, Update, Invoke, LateUpdate, OnGUI, end-of-frame destroys, scene loads), Time, and script messages found
// by reflection.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    // Runs frames for the player and the tests.
    public static class Engine
    {
        // Time.deltaTime of each frame (before Time.timeScale); FixedUpdate runs every 0.02 s of game time.
        public static float frameDeltaTime = 1f / 60f;

        // Per-frame work of other stand-ins, after LateUpdate.
        internal static event Action onFrameEnd;

        static readonly List<GameObject> sceneObjects = new List<GameObject>();
        static readonly List<Component> frameComponents = new List<Component>();   // types with Start/Update/… methods
        static readonly List<Object> pendingDestroys = new List<Object>();
        static readonly List<PendingInvoke> invokes = new List<PendingInvoke>();

        class PendingInvoke
        {
            public MonoBehaviour target;
            public string methodName;
            public double time;
        }

        // Destroys every object and clears pending work; Time starts again at 0. The scene table is kept.
        public static void Reset()
        {
            foreach (GameObject go in sceneObjects.ToArray())
                if (!go.destroyed && go.transform.parentTransform == null) DestroyGameObject(go);
            sceneObjects.Clear();
            frameComponents.Clear();
            pendingDestroys.Clear();
            invokes.Clear();
            SceneManager.ResetScenes();
            Resources.ClearCache();
            Time.Reset();
            Application.quitRequested = false;
        }

        public static void Frame(int n = 1)
        {
            for (int i = 0; i < n; i++) RunFrame();
        }

        static void RunFrame()
        {
            Time.BeginFrame(frameDeltaTime);
            Input.BeginFrame();
            RunStarts();
            while (Time.NextFixedStep())
            {
                for (int i = 0; i < frameComponents.Count; i++)
                {
                    Component c = frameComponents[i];
                    if (c.started && c.enabledState && !c.destroyed) Messages.Send(c, Messages.FixedUpdate);
                }
                Physics.SendTriggerMessages();
                Time.EndFixedStep();
            }
            RunStarts();
            for (int i = 0; i < frameComponents.Count; i++)
            {
                Component c = frameComponents[i];
                if (c.started && c.enabledState && !c.destroyed) Messages.Send(c, Messages.Update);
            }
            RunInvokes();
            for (int i = 0; i < frameComponents.Count; i++)
            {
                Component c = frameComponents[i];
                if (c.started && c.enabledState && !c.destroyed) Messages.Send(c, Messages.LateUpdate);
            }
            if (onFrameEnd != null) onFrameEnd();
            List<MonoBehaviour> guiBehaviours = new List<MonoBehaviour>();
            foreach (Component c in frameComponents)
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if (mb != null && mb.started && mb.enabledState && !mb.destroyed && Messages.Has(mb, Messages.OnGUI))
                    guiBehaviours.Add(mb);
            }
            GUI.RunOnGUI(guiBehaviours, delegate (MonoBehaviour mb)
            {
                if (mb.enabledState && !mb.destroyed) Messages.Send(mb, Messages.OnGUI);
            });
            while (pendingDestroys.Count > 0)
            {
                Object[] batch = pendingDestroys.ToArray();
                pendingDestroys.Clear();
                foreach (Object o in batch) Object.DestroyImmediate(o);
            }
            frameComponents.RemoveAll(c => c.destroyed);
            sceneObjects.RemoveAll(go => go.destroyed);
            SceneManager.LoadPendingScene();
        }

        // Start runs once, before the first FixedUpdate/Update of an enabled component on an active object;
        // components created by a Start get theirs in the same pass.
        static void RunStarts()
        {
            for (int i = 0; i < frameComponents.Count; i++)
            {
                Component c = frameComponents[i];
                if (!c.started && c.enabledState && !c.destroyed)
                {
                    c.started = true;
                    Messages.Send(c, Messages.Start);
                }
            }
        }

        static void RunInvokes()
        {
            double now = Time.time;
            foreach (PendingInvoke inv in invokes.ToArray())
            {
                if (inv.time > now) continue;
                invokes.Remove(inv);
                if (!inv.target.destroyed) Messages.SendWithValue(inv.target, inv.methodName, null);
            }
        }

        internal static void AddInvoke(MonoBehaviour target, string methodName, float delay)
        {
            invokes.Add(new PendingInvoke { target = target, methodName = methodName, time = Time.time + delay });
        }

        internal static void AddToScene(GameObject go)
        {
            go.inScene = true;
            sceneObjects.Add(go);
        }

        internal static void AddComponentToScene(Component c)
        {
            if (Messages.HasFrameMessages(c)) frameComponents.Add(c);
        }

        // The objects in the scene when the enumeration starts (the list only shrinks at the end of a frame).
        internal static IEnumerable<GameObject> SceneObjects()
        {
            int count = sceneObjects.Count;
            for (int i = 0; i < count && i < sceneObjects.Count; i++)
                if (!sceneObjects[i].destroyed) yield return sceneObjects[i];
        }

        // Scene objects (or their components) of the given type on active objects, for FindObjectsOfType.
        internal static IEnumerable<Object> LiveActiveObjects(Type type)
        {
            foreach (GameObject go in SceneObjects())
            {
                if (!go.activeInHierarchy) continue;
                if (type.IsInstanceOfType(go)) yield return go;
                foreach (Component c in go.components)
                    if (type.IsInstanceOfType(c)) yield return c;
            }
        }

        // Brings a component's Awake/OnEnable/OnDisable up to date with its object's activation and its enabled flag.
        internal static void RefreshState(Component c)
        {
            if (c.destroyed) return;
            GameObject go = c.gameObject;
            if (!go.inScene) return;
            if (!c.awoken && go.activeInHierarchy)
            {
                c.awoken = true;
                Messages.Send(c, Messages.Awake);
                if (c.destroyed) return;
            }
            Behaviour b = c as Behaviour;
            bool enable = c.awoken && go.activeInHierarchy && (b == null || b.enabled);
            if (enable == c.enabledState) return;
            c.enabledState = enable;
            Messages.Send(c, enable ? Messages.OnEnable : Messages.OnDisable);
        }

        internal static void QueueDestroy(Object obj)
        {
            if (obj) pendingDestroys.Add(obj);
        }

        internal static void DestroyComponent(Component c)
        {
            // A Transform is passed over here without any message. Unity also keeps the Transform,
            // but it logs an error that a Transform cannot be destroyed.
            if (c is Transform || c.destroyed) return;
            if (c.enabledState)
            {
                c.enabledState = false;
                Messages.Send(c, Messages.OnDisable);
            }
            if (c.awoken) Messages.Send(c, Messages.OnDestroy);
            c.gameObject.components.Remove(c);
            c.destroyed = true;
        }

        // OnDisable on the whole hierarchy, then OnDestroy, then the objects are gone.
        internal static void DestroyGameObject(GameObject root)
        {
            if (root.destroyed) return;
            List<GameObject> all = new List<GameObject>();
            Collect(root, all);
            foreach (GameObject go in all)
            {
                foreach (Component c in go.components.ToArray())
                {
                    if (!c.enabledState) continue;
                    c.enabledState = false;
                    Messages.Send(c, Messages.OnDisable);
                }
            }
            foreach (GameObject go in all)
                foreach (Component c in go.components.ToArray())
                    if (c.awoken && !c.destroyed) Messages.Send(c, Messages.OnDestroy);
            Transform parent = root.transform.parentTransform;
            if (parent != null) parent.children.Remove(root.transform);
            root.transform.parentTransform = null;
            foreach (GameObject go in all)
            {
                foreach (Component c in go.components) c.destroyed = true;
                go.destroyed = true;
            }
        }

        static void Collect(GameObject go, List<GameObject> all)
        {
            all.Add(go);
            foreach (Transform child in go.transform.children) Collect(child.gameObject, all);
        }
    }

    // Script messages (Awake, Update, …) and SendMessage targets, found by name through reflection (any access,
    // declared on the type or a base class) and cached per type.
    static class Messages
    {
        internal const int Awake = 0, OnEnable = 1, Start = 2, FixedUpdate = 3, Update = 4, LateUpdate = 5, OnGUI = 6,
            OnDisable = 7, OnDestroy = 8;

        static readonly string[] names =
            { "Awake", "OnEnable", "Start", "FixedUpdate", "Update", "LateUpdate", "OnGUI", "OnDisable", "OnDestroy" };

        static readonly Dictionary<Type, MethodInfo[]> cache = new Dictionary<Type, MethodInfo[]>();
        static readonly Dictionary<Type, Dictionary<string, MethodInfo[]>> namedCache =
            new Dictionary<Type, Dictionary<string, MethodInfo[]>>();

        const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        static MethodInfo[] For(Type type)
        {
            MethodInfo[] methods;
            if (cache.TryGetValue(type, out methods)) return methods;
            methods = new MethodInfo[names.Length];
            for (int i = 0; i < names.Length; i++)
                foreach (MethodInfo m in Named(type, names[i]))
                    if (m.GetParameters().Length == 0) { methods[i] = m; break; }
            cache[type] = methods;
            return methods;
        }

        // Methods of that name on the script's own classes, most derived first (the stand-in base classes excluded).
        static MethodInfo[] Named(Type type, string name)
        {
            Dictionary<string, MethodInfo[]> byName;
            if (!namedCache.TryGetValue(type, out byName)) namedCache[type] = byName = new Dictionary<string, MethodInfo[]>();
            MethodInfo[] found;
            if (byName.TryGetValue(name, out found)) return found;
            List<MethodInfo> list = new List<MethodInfo>();
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(Flags))
                    if (m.Name == name && !m.IsGenericMethodDefinition) list.Add(m);
            found = list.ToArray();
            byName[name] = found;
            return found;
        }

        internal static bool HasFrameMessages(Component c)
        {
            MethodInfo[] m = For(c.GetType());
            return m[Start] != null || m[FixedUpdate] != null || m[Update] != null || m[LateUpdate] != null || m[OnGUI] != null;
        }

        internal static bool Has(Component c, int message) { return For(c.GetType())[message] != null; }

        internal static void Send(Component c, int message)
        {
            MethodInfo m = For(c.GetType())[message];
            if (m != null) Call(m, c, null);
        }

        // Calls the named method with the value when it takes one parameter, or without when it takes none.
        internal static bool SendWithValue(Component c, string methodName, object value)
        {
            MethodInfo[] methods = Named(c.GetType(), methodName);
            foreach (MethodInfo m in methods)
            {
                ParameterInfo[] p = m.GetParameters();
                if (p.Length == 1 && (value == null ? !p[0].ParameterType.IsValueType : p[0].ParameterType.IsInstanceOfType(value)))
                {
                    Call(m, c, new object[] { value });
                    return true;
                }
            }
            foreach (MethodInfo m in methods)
            {
                if (m.GetParameters().Length == 0)
                {
                    Call(m, c, null);
                    return true;
                }
            }
            return false;
        }

        // As in Unity, an exception in a script is logged and the frame goes on.
        static void Call(MethodInfo m, Component c, object[] args)
        {
            try
            {
                m.Invoke(c, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
            }
        }
    }

    public static class Time
    {
        static double time_, unscaledTime_, fixedTime_;
        static float deltaTime_, unscaledDeltaTime_, smoothDeltaTime_;
        static int frameCount_;
        static bool inFixedStep;
        static float timeScale_ = 1f;

        public static float time { get { return (float)(inFixedStep ? fixedTime_ : time_); } }

        public static float deltaTime { get { return inFixedStep ? fixedDeltaTime : deltaTime_; } }

        /// <summary>
        /// This stub fixes the step at 0.02 s and gives it no setter. In Unity, fixedDeltaTime
        /// defaults to 0.02 and can be set.
        /// </summary>
        public static float fixedDeltaTime { get { return 0.02f; } }

        public static float fixedTime { get { return (float)fixedTime_; } }

        public static float unscaledTime { get { return (float)unscaledTime_; } }

        public static float unscaledDeltaTime { get { return unscaledDeltaTime_; } }

        public static float smoothDeltaTime { get { return smoothDeltaTime_; } }

        public static int frameCount { get { return frameCount_; } }

        public static float timeScale
        {
            get { return timeScale_; }
            set { timeScale_ = value; }
        }

        internal static void Reset()
        {
            time_ = unscaledTime_ = fixedTime_ = 0;
            deltaTime_ = unscaledDeltaTime_ = smoothDeltaTime_ = 0f;
            frameCount_ = 0;
            inFixedStep = false;
            timeScale_ = 1f;
        }

        internal static void BeginFrame(float frameDelta)
        {
            frameCount_++;
            unscaledDeltaTime_ = frameDelta;
            unscaledTime_ += frameDelta;
            deltaTime_ = frameDelta * timeScale_;
            time_ += deltaTime_;
            smoothDeltaTime_ = frameCount_ == 1 ? deltaTime_ : smoothDeltaTime_ + (deltaTime_ - smoothDeltaTime_) * 0.2f;
        }

        // Advances fixedTime by one step while it is behind time; during the step time and deltaTime are the fixed ones.
        internal static bool NextFixedStep()
        {
            if (fixedTime_ + fixedDeltaTime > time_ + 1e-7) return false;
            fixedTime_ += fixedDeltaTime;
            inFixedStep = true;
            return true;
        }

        internal static void EndFixedStep() { inFixedStep = false; }
    }
}
