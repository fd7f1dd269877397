// Stand-in for UnityEngine's Object.Instantiate: clones a GameObject hierarchy with its components, copying the
// fields Unity would serialize (public or [SerializeField], of serializable types) of the game's scripts and all
// fields of the engine's own components; references to objects inside the cloned hierarchy point to the clones.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    /// <summary>
    /// Instantiate sends anything that is neither a GameObject nor a Component to CopyAsset.
    /// Otherwise it clones the whole GameObject, even when a component was passed, and returns that
    /// component's clone. CloneHierarchy first builds every object, transform and empty component
    /// and records each original-to-clone pair in one map. Only then are component fields copied
    /// through Copy, which looks each reference up in that same map and also adds copies of plain
    /// nested objects to it, so an object reached twice is copied once. The finished hierarchy is
    /// added to the scene last, once every field is in place.
    /// </summary>
    static class Clone
    {
        const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        static readonly Assembly engineAssembly = typeof(Object).Assembly;

        internal static Object Instantiate(Object original, Vector3? position, Quaternion? rotation)
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            Component component = original as Component;
            GameObject go = component != null ? component.gameObject : original as GameObject;
            if (go == null) return CopyAsset(original);
            Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            GameObject clone = CloneHierarchy(go, map);
            // Only the root gets the suffix; without a position or rotation, the original's world
            // values become the clone's local ones, since the root clone has no parent.
            clone.name = go.name + "(Clone)";
            clone.transform.localPosition = position ?? go.transform.position;
            clone.transform.localRotation = rotation ?? go.transform.rotation;
            // Iterates a snapshot, because Copy adds entries for nested objects while fields are
            // copied, and changing a dictionary during its own enumeration would throw.
            foreach (KeyValuePair<object, object> pair in new List<KeyValuePair<object, object>>(map))
            {
                Component src = pair.Key as Component;
                if (src != null && !(src is Transform)) CopyComponent(src, (Component)pair.Value, map);
            }
            BringToScene(clone);
            clone.RefreshHierarchy();
            return (Object)map[original];
        }

        // The objects and components are made without messages; their fields are filled in afterwards.
        static GameObject CloneHierarchy(GameObject src, Dictionary<object, object> map)
        {
            GameObject dst = new GameObject(src.name, false);
            map[src] = dst;
            map[src.transform] = dst.transform;
            dst.tag = src.tag;
            dst.layer = src.layer;
            dst.SetActiveFlag(src.activeSelf);
            dst.transform.localPosition = src.transform.localPosition;
            dst.transform.localRotation = src.transform.localRotation;
            dst.transform.localScale = src.transform.localScale;
            // Every component gets its empty clone before any field is copied, so a reference from
            // one component to another anywhere in the hierarchy finds its clone whatever the
            // order.
            foreach (Component c in src.components)
                if (!(c is Transform)) map[c] = dst.AddComponentInternal(c.GetType());
            foreach (Transform child in src.transform.children)
            {
                GameObject childClone = CloneHierarchy(child.gameObject, map);
                childClone.transform.parentTransform = dst.transform;
                dst.transform.children.Add(childClone.transform);
            }
            return dst;
        }

        static void BringToScene(GameObject go)
        {
            Engine.AddToScene(go);
            foreach (Component c in go.components) Engine.AddComponentToScene(c);
            foreach (Transform child in go.transform.children) BringToScene(child.gameObject);
        }

        static void CopyComponent(Component src, Component dst, Dictionary<object, object> map)
        {
            Behaviour b = src as Behaviour;
            if (b != null) ((Behaviour)dst).enabledFlag = b.enabledFlag;
            // Walks from the concrete type up through its bases and stops at the engine's base
            // classes, so a script Enemy : Character : MonoBehaviour copies Enemy's fields, then
            // Character's.
            for (Type t = src.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
                CopyFields(t, src, dst, map);
        }

        // Fields declared on one class: the engine's classes are copied whole, the game's as Unity serializes them.
        static void CopyFields(Type t, object src, object dst, Dictionary<object, object> map)
        {
            bool engine = t.Assembly == engineAssembly;
            foreach (FieldInfo f in t.GetFields(Flags))
            {
                // Engine fields are copied whatever their access, readonly ones included; only
                // constants are skipped.
                if (engine ? f.IsLiteral : !IsSerialized(f)) continue;
                f.SetValue(dst, Copy(f.GetValue(src), engine, map));
            }
        }

        static bool IsSerialized(FieldInfo f)
        {
            // Static, readonly, constant and [NonSerialized] fields never count; a non-public one
            // also needs [SerializeField].
            if (f.IsStatic || f.IsInitOnly || f.IsLiteral || (f.Attributes & FieldAttributes.NotSerialized) != 0) return false;
            if (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) return false;
            return IsSerializableType(f.FieldType, true);
        }

        static bool IsSerializableType(Type t, bool allowCollection)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string)) return true;
            if (typeof(Object).IsAssignableFrom(t) || t.Assembly == engineAssembly) return true;
            // allowCollection is false for element types, so int[][], List<int[]> and
            // multi-dimensional arrays are rejected.
            if (t.IsArray) return allowCollection && t.GetArrayRank() == 1 && IsSerializableType(t.GetElementType(), false);
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
                return allowCollection && IsSerializableType(t.GetGenericArguments()[0], false);
            // Other System types, such as Dictionary, are rejected; a custom class or struct must
            // be concrete and marked [Serializable].
            if (t.Namespace != null && t.Namespace.StartsWith("System")) return false;
            return !t.IsAbstract && !t.IsInterface && t.IsDefined(typeof(SerializableAttribute), false);
        }

        static object Copy(object value, bool engine, Dictionary<object, object> map)
        {
            if (value == null) return null;
            object mapped;
            Object obj = value as Object;
            // A reference to an object outside the cloned hierarchy, such as a prefab or an asset,
            // is kept as is.
            if (obj != null) return map.TryGetValue(obj, out mapped) ? mapped : obj;
            Type t = value.GetType();
            if (t.IsPrimitive || t.IsEnum || value is string || value is Delegate || value is Type) return value;
            Array array = value as Array;
            if (array != null)
            {
                // Clone copies the elements shallowly; in a one-dimensional array each element is
                // then replaced by its own copy, while other ranks keep the shallow clone.
                Array copy = (Array)array.Clone();
                if (array.Rank == 1)
                    for (int i = 0; i < array.Length; i++) copy.SetValue(Copy(array.GetValue(i), engine, map), i);
                return copy;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList list = (IList)Activator.CreateInstance(t);
                foreach (object item in (IList)value) list.Add(Copy(item, engine, map));
                return list;
            }
            // Remaining System types are returned as is, so the clone shares them with the
            // original.
            if (t.Namespace != null && t.Namespace.StartsWith("System")) return value;
            // A boxed struct with no references inside is already a separate copy, e.g. a struct
            // of three floats.
            if (t.IsValueType && !HoldsReferences(t)) return value;
            // Recording the new instance before its fields are copied lets cycles and objects
            // reached twice resolve to one copy.
            if (!t.IsValueType && map.TryGetValue(value, out mapped)) return mapped;
            object result = t.IsValueType ? value : NewInstance(t);
            if (!t.IsValueType) map[value] = result;
            for (Type bt = t; bt != null && bt != typeof(object) && bt != typeof(ValueType); bt = bt.BaseType)
            {
                bool engineType = bt.Assembly == engineAssembly;
                foreach (FieldInfo f in bt.GetFields(Flags))
                {
                    if (f.IsLiteral || f.IsStatic) continue;
                    // A struct starts as a copy of the original, so the fields skipped here keep
                    // the original's values; a class instance keeps what its constructor or the
                    // defaults set.
                    if (!engineType && !IsSerialized(f) && !(t.IsValueType && f.IsInitOnly)) continue;
                    f.SetValue(result, Copy(f.GetValue(value), engineType, map));
                }
            }
            return result;
        }

        static readonly Dictionary<Type, bool> holdsReferences = new Dictionary<Type, bool>();

        static bool HoldsReferences(Type t)
        {
            bool result;
            if (holdsReferences.TryGetValue(t, out result)) return result;
            // Seeded with false so that a type met again during its own scan ends the recursion
            // instead of looping.
            holdsReferences[t] = false;
            foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                if (!f.FieldType.IsValueType || (!f.FieldType.IsPrimitive && !f.FieldType.IsEnum && HoldsReferences(f.FieldType)))
                    result = true;
            holdsReferences[t] = result;
            return result;
        }

        static object NewInstance(Type t)
        {
            // A parameterless constructor, public or not, runs the field initializers; without
            // one, the object is created with every field at its default.
            return t.GetConstructor(Flags & ~BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null) != null
                ? Activator.CreateInstance(t, true)
                : RuntimeHelpers.GetUninitializedObject(t);
        }

        // A copy of an asset (material, clip …) with all its fields, named "<name>(Clone)".
        static Object CopyAsset(Object original)
        {
            Type t = original.GetType();
            Object copy = (Object)RuntimeHelpers.GetUninitializedObject(t);
            Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            map[original] = copy;
            // All fields, those of the base classes included, are copied with engine rules;
            // because the map already points the original to the copy, self references land on the
            // copy.
            for (Type bt = t; bt != null && bt != typeof(object); bt = bt.BaseType)
                foreach (FieldInfo f in bt.GetFields(Flags))
                    if (!f.IsLiteral && !f.IsStatic) f.SetValue(copy, Copy(f.GetValue(original), true, map));
            // Set after the field copy, which would otherwise leave the original's id on the copy.
            copy.instanceId = Object.NewInstanceId();
            copy.name = original.name + "(Clone)";
            return copy;
        }
    }
}
