// Stand-in for UnityEngine's Resources: loads from the Resources folder copied beside the program
// (src/Resources), case-insensitively as Unity does, and keeps what it loaded until Resources.UnloadAsset.
//   <path>.txt / .bytes           -> TextAsset with the file's bytes
//   <path>.prefab                 -> GameObject prefab read from the text format below; a template outside the
//                                    scene that gets no messages, to be cloned with Object.Instantiate
//   <path>.png, .mat, .wav, …     -> a blank Texture2D, Material, AudioClip … named after the file
//   other files                   -> a blank instance of the requested type; nothing found -> null
//
// Prefab text format: one item per line, nesting by indentation (spaces), '#' starts a comment line.
//   GameObject <name>          an object; the first is the root, more deeply indented ones are its children
//     active = false           object settings: active, tag, layer (number), position, rotation (local Euler
//     position = 0 1.5 0       degrees) and scale (local)
//     component <Type>         a component, by class name or full name (searched in every loaded assembly)
//       <field> = <value>      a field or property of the component; `a.b = v` sets b inside the field a, and
//                              `a.2.b = v` sets b inside element 2 of the array or list a (grown to fit)
// Values: numbers, true/false, enum names, "text" (quotes optional), vectors and colors as numbers separated by
// spaces (1 0.5 0 1), null, [a, b, c] for arrays and lists, and references:
//   &<path>   an object of this prefab by path from the root ("." is the root, "View/Hand" a grandchild): the
//             GameObject itself, or its Transform or component of the field's type
//   @<path>   another resource: Resources.Load(path, field type)
// Example (Resources/Props/Lamp.prefab):
//   GameObject Lamp
//     tag = RemovableEnvironment
//     component MeshRenderer
//       sharedMaterial = @Levels/Materials/Wall
//     component Flicker
//       target = &Bulb
//       speeds = [1, 2.5]
//     GameObject Bulb
//       position = 0 2 0
//       component Light
//         color = 1 0.8 0.6 1
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public static class Resources
    {
        static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>(StringComparer.OrdinalIgnoreCase);

        static readonly Dictionary<string, string> typeOfExtension = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            { ".prefab", "UnityEngine.GameObject" }, { ".txt", "UnityEngine.TextAsset" }, { ".bytes", "UnityEngine.TextAsset" },
            { ".mat", "UnityEngine.Material" }, { ".png", "UnityEngine.Texture2D" }, { ".jpg", "UnityEngine.Texture2D" },
            { ".tga", "UnityEngine.Texture2D" }, { ".psd", "UnityEngine.Texture2D" }, { ".wav", "UnityEngine.AudioClip" },
            { ".ogg", "UnityEngine.AudioClip" }, { ".mp3", "UnityEngine.AudioClip" }, { ".ttf", "UnityEngine.Font" },
            { ".otf", "UnityEngine.Font" }, { ".shader", "UnityEngine.Shader" }, { ".anim", "UnityEngine.AnimationClip" }
        };

        public static Object Load(string path) { return Load(path, typeof(Object)); }

        public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }

        public static Object Load(string path, Type systemTypeInstance)
        {
            // As in Unity, a script may not load while it is being constructed; it loads in Awake or Start.
            if (Component.constructingFor != null) throw new InvalidOperationException("Resources.Load is not allowed in a MonoBehaviour constructor or field initializer");
            string directory = FindDirectory(Path.GetDirectoryName(path));
            if (directory == null) return null;
            string fileName = Path.GetFileName(path);
            foreach (string file in Directory.GetFiles(directory))
            {
                if (!string.Equals(Path.GetFileNameWithoutExtension(file), fileName, StringComparison.OrdinalIgnoreCase)) continue;
                string extension = Path.GetExtension(file);
                string typeName;
                Type type = typeOfExtension.TryGetValue(extension, out typeName) ? typeof(Object).Assembly.GetType(typeName) : null;
                if (type == null || !systemTypeInstance.IsAssignableFrom(type))
                {
                    if (type != null || systemTypeInstance.IsAbstract || systemTypeInstance == typeof(Object)) continue;
                    type = systemTypeInstance;
                }
                string key = file + "|" + type.FullName;
                Object asset;
                if (!cache.TryGetValue(key, out asset))
                {
                    asset = type == typeof(GameObject) ? PrefabReader.Read(file) : NewAsset(type, file);
                    cache[key] = asset;
                }
                return asset;
            }
            return null;
        }

        // Forgets the asset, so the next Load reads the file again.
        public static void UnloadAsset(Object assetToUnload)
        {
            foreach (KeyValuePair<string, Object> pair in new List<KeyValuePair<string, Object>>(cache))
                if (ReferenceEquals(pair.Value, assetToUnload)) cache.Remove(pair.Key);
        }

        internal static void ClearCache() { cache.Clear(); }

        static string FindDirectory(string relative)
        {
            string directory = Path.Combine(AppContext.BaseDirectory, "Resources");
            if (!Directory.Exists(directory)) return null;
            if (string.IsNullOrEmpty(relative)) return directory;
            foreach (string part in relative.Split('/', '\\'))
            {
                string next = null;
                foreach (string d in Directory.GetDirectories(directory))
                    if (string.Equals(Path.GetFileName(d), part, StringComparison.OrdinalIgnoreCase)) { next = d; break; }
                if (next == null) return null;
                directory = next;
            }
            return directory;
        }

        static Object NewAsset(Type type, string file)
        {
            Object asset = (Object)NewObject(type);
            asset.name = Path.GetFileNameWithoutExtension(file);
            TextAsset text = asset as TextAsset;
            if (text != null) text.data = File.ReadAllBytes(file);
            return asset;
        }

        // Through a parameterless constructor, or one whose arguments may all be null, as the stand-in class allows.
        internal static object NewObject(Type type)
        {
            const BindingFlags ctorFlags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            ConstructorInfo ctor = type.GetConstructor(ctorFlags, null, Type.EmptyTypes, null);
            if (ctor != null) return ctor.Invoke(null);
            foreach (ConstructorInfo c in type.GetConstructors(ctorFlags))
            {
                ParameterInfo[] p = c.GetParameters();
                if (Array.TrueForAll(p, x => !x.ParameterType.IsValueType)) return c.Invoke(new object[p.Length]);
            }
            object o = RuntimeHelpers.GetUninitializedObject(type);
            if (o is Object) ((Object)o).instanceId = Object.NewInstanceId();
            return o;
        }
    }

    // Reads the prefab text format described at the top of this file.
    static class PrefabReader
    {
        const BindingFlags MemberFlags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        static readonly Dictionary<string, Type> componentTypes = new Dictionary<string, Type>();

        class Assignment
        {
            public Component target;
            public string member, value;
            public int line;
        }

        internal static GameObject Read(string file)
        {
            string[] lines = File.ReadAllLines(file);
            List<KeyValuePair<int, object>> stack = new List<KeyValuePair<int, object>>();  // indentation, object or component
            List<Assignment> assignments = new List<Assignment>();
            HashSet<Component> autoAdded = new HashSet<Component>();
            GameObject root = null;
            for (int n = 0; n < lines.Length; n++)
            {
                string text = lines[n].Trim();
                if (text.Length == 0 || text.StartsWith("#")) continue;
                int indent = lines[n].Length - lines[n].TrimStart().Length;
                while (stack.Count > 0 && stack[stack.Count - 1].Key >= indent) stack.RemoveAt(stack.Count - 1);
                object owner = stack.Count > 0 ? stack[stack.Count - 1].Value : null;
                string where = file + ":" + (n + 1);
                if (text.StartsWith("GameObject ") || text == "GameObject")
                {
                    GameObject go = new GameObject(text.Substring("GameObject".Length).Trim(), false);
                    if (owner == null)
                    {
                        if (root != null) throw new FormatException(where + ": a prefab has one root object");
                        root = go;
                    }
                    else
                    {
                        GameObject parent = owner as GameObject;
                        if (parent == null) throw new FormatException(where + ": a GameObject belongs under a GameObject");
                        go.transform.parentTransform = parent.transform;
                        parent.transform.children.Add(go.transform);
                    }
                    stack.Add(new KeyValuePair<int, object>(indent, go));
                }
                else if (text.StartsWith("component "))
                {
                    GameObject go = owner as GameObject;
                    if (go == null) throw new FormatException(where + ": a component belongs under a GameObject");
                    Type type = ComponentType(text.Substring("component ".Length).Trim(), where);
                    Component c = null;
                    foreach (Component existing in go.components)
                        if (existing.GetType() == type && (existing is Transform || autoAdded.Remove(existing))) { c = existing; break; }
                    if (c == null) c = AddWithRequired(go, type, autoAdded);
                    stack.Add(new KeyValuePair<int, object>(indent, c));
                }
                else
                {
                    int eq = text.IndexOf('=');
                    if (eq < 0 || owner == null) throw new FormatException(where + ": expected GameObject, component or name = value");
                    string member = text.Substring(0, eq).Trim(), value = text.Substring(eq + 1).Trim();
                    if (owner is GameObject) SetObjectSetting((GameObject)owner, member, value, where);
                    else assignments.Add(new Assignment { target = (Component)owner, member = member, value = value, line = n + 1 });
                }
            }
            if (root == null) throw new FormatException(file + ": no GameObject");
            foreach (Assignment a in assignments)
                SetMember(a.target, a.member.Split('.'), 0, a.value, root, file + ":" + a.line);
            return root;
        }

        static Component AddWithRequired(GameObject go, Type type, HashSet<Component> autoAdded)
        {
            foreach (RequireComponent req in type.GetCustomAttributes(typeof(RequireComponent), true))
            {
                if (req.m_Type0 == null) continue;
                bool present = false;
                foreach (Component c in go.components) present |= req.m_Type0.IsInstanceOfType(c);
                if (!present) autoAdded.Add(AddWithRequired(go, req.m_Type0, autoAdded));
            }
            return go.AddComponentInternal(type);
        }

        static Type ComponentType(string name, string where)
        {
            Type type;
            if (componentTypes.TryGetValue(name, out type)) return type;
            for (int attempt = 0; attempt < 2 && type == null; attempt++)
            {
                if (attempt == 1) LoadReferencedAssemblies();
                foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
                {
                    Type[] types;
                    try { types = assembly.GetTypes(); }
                    catch (ReflectionTypeLoadException e) { types = e.Types; }
                    foreach (Type t in types)
                        if (t != null && (t.Name == name || t.FullName == name) && typeof(Component).IsAssignableFrom(t)) type = t;
                }
            }
            if (type == null) throw new FormatException(where + ": no component type " + name);
            componentTypes[name] = type;
            return type;
        }

        // The game's assembly may not be loaded yet when a test asks for a prefab first.
        static void LoadReferencedAssemblies()
        {
            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                foreach (AssemblyName name in assembly.GetReferencedAssemblies())
                {
                    try { Assembly.Load(name); }
                    catch (Exception) { }
                }
            }
        }

        static void SetObjectSetting(GameObject go, string setting, string value, string where)
        {
            switch (setting)
            {
                case "active": go.SetActiveFlag((bool)Parse(value, typeof(bool), null, where)); break;
                case "tag": go.tag = (string)Parse(value, typeof(string), null, where); break;
                case "layer": go.layer = (int)Parse(value, typeof(int), null, where); break;
                case "position": go.transform.localPosition = (Vector3)Parse(value, typeof(Vector3), null, where); break;
                case "rotation": go.transform.localRotation = Quaternion.Euler((Vector3)Parse(value, typeof(Vector3), null, where)); break;
                case "scale": go.transform.localScale = (Vector3)Parse(value, typeof(Vector3), null, where); break;
                default: throw new FormatException(where + ": unknown object setting " + setting);
            }
        }

        // Sets path[i] on target (a field, or a property with a setter), going into nested fields for a dotted path.
        static void SetMember(object target, string[] path, int i, string value, GameObject root, string where)
        {
            Type type = target.GetType();
            int index;
            if (target is IList && int.TryParse(path[i], out index))
            {
                // `a.2.b = v`: element 2 of the array or list a (grown to fit by the caller)
                IList list = (IList)target;
                Type elementType = type.IsArray ? type.GetElementType() : type.GetGenericArguments()[0];
                object element = index < list.Count ? list[index] : null;
                if (i == path.Length - 1) element = Parse(value, elementType, root, where);
                else
                {
                    if (element == null) element = Resources.NewObject(elementType);
                    SetMember(element, path, i + 1, value, root, where);
                }
                list[index] = element;
                return;
            }
            FieldInfo field = null;
            PropertyInfo property = null;
            for (Type t = type; t != null && field == null && property == null; t = t.BaseType)
            {
                field = t.GetField(path[i], MemberFlags | BindingFlags.DeclaredOnly);
                if (field == null) property = t.GetProperty(path[i], MemberFlags | BindingFlags.DeclaredOnly);
            }
            if (field == null && property == null) throw new FormatException(where + ": " + type.Name + " has no " + path[i]);
            Type memberType = field != null ? field.FieldType : property.PropertyType;
            object memberValue;
            if (i == path.Length - 1)
            {
                memberValue = Parse(value, memberType, root, where);
            }
            else
            {
                memberValue = field != null ? field.GetValue(target) : property.GetValue(target);
                int count;
                if (int.TryParse(path[i + 1], out count)) memberValue = Grow((IList)memberValue, memberType, count + 1);
                if (memberValue == null) memberValue = Resources.NewObject(memberType);
                SetMember(memberValue, path, i + 1, value, root, where);  // a struct is changed in its box and stored back
            }
            if (field != null) field.SetValue(target, memberValue);
            else property.SetValue(target, memberValue);
        }

        // The array or list with at least count elements (an array is replaced by a longer copy).
        static IList Grow(IList list, Type type, int count)
        {
            if (!type.IsArray)
            {
                if (list == null) list = (IList)Activator.CreateInstance(type);
                Type elementType = type.GetGenericArguments()[0];
                while (list.Count < count) list.Add(elementType.IsValueType ? Activator.CreateInstance(elementType) : null);
                return list;
            }
            if (list != null && list.Count >= count) return list;
            Array array = Array.CreateInstance(type.GetElementType(), count);
            if (list != null) ((Array)list).CopyTo(array, 0);
            return array;
        }

        static object Parse(string text, Type type, GameObject root, string where)
        {
            text = text.Trim();
            if (text == "null") return null;
            if (text.StartsWith("&")) return Reference(text.Substring(1).Trim(), type, root, where);
            if (text.StartsWith("@")) return Resources.Load(text.Substring(1).Trim(), type);
            if (type.IsArray || (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)))
            {
                if (!text.StartsWith("[") || !text.EndsWith("]")) throw new FormatException(where + ": expected [a, b, …]");
                Type elementType = type.IsArray ? type.GetElementType() : type.GetGenericArguments()[0];
                List<string> items = SplitItems(text.Substring(1, text.Length - 2));
                IList list;
                if (type.IsArray) list = Array.CreateInstance(elementType, items.Count);
                else list = (IList)Activator.CreateInstance(type);
                for (int i = 0; i < items.Count; i++)
                {
                    object item = Parse(items[i], elementType, root, where);
                    if (type.IsArray) list[i] = item;
                    else list.Add(item);
                }
                return list;
            }
            if (type == typeof(string)) return text.Length >= 2 && text.StartsWith("\"") && text.EndsWith("\"") ? text.Substring(1, text.Length - 2) : text;
            if (type == typeof(bool)) return bool.Parse(text);
            if (type.IsEnum) return Enum.Parse(type, text);
            if (type.IsPrimitive) return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
            string[] numbers = text.Trim('(', ')').Split(new[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries);
            foreach (ConstructorInfo ctor in type.GetConstructors())
            {
                ParameterInfo[] p = ctor.GetParameters();
                if (p.Length != numbers.Length || !Array.TrueForAll(p, x => x.ParameterType == typeof(float))) continue;
                object[] args = new object[p.Length];
                for (int i = 0; i < p.Length; i++) args[i] = float.Parse(numbers[i], CultureInfo.InvariantCulture);
                return ctor.Invoke(args);
            }
            throw new FormatException(where + ": cannot read \"" + text + "\" as " + type.Name);
        }

        static object Reference(string path, Type type, GameObject root, string where)
        {
            Transform t = path == "." ? root.transform : root.transform.Find(path);
            if (t == null) throw new FormatException(where + ": no object " + path + " in the prefab");
            if (type.IsAssignableFrom(typeof(GameObject))) return t.gameObject;
            foreach (Component c in t.gameObject.components)
                if (type.IsInstanceOfType(c)) return c;
            throw new FormatException(where + ": " + path + " has no " + type.Name);
        }

        // Splits at the commas that are outside quotes and brackets.
        static List<string> SplitItems(string text)
        {
            List<string> items = new List<string>();
            int depth = 0, start = 0;
            bool quoted = false;
            for (int i = 0; i < text.Length; i++)
            {
                char ch = text[i];
                if (ch == '"') quoted = !quoted;
                else if (!quoted && ch == '[') depth++;
                else if (!quoted && ch == ']') depth--;
                else if (!quoted && depth == 0 && ch == ',')
                {
                    items.Add(text.Substring(start, i - start));
                    start = i + 1;
                }
            }
            if (text.Trim().Length > 0) items.Add(text.Substring(start));
            return items;
        }
    }
}
