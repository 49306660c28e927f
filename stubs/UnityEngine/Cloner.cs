// Stand-in for Unity's Instantiate: clones a whole GameObject hierarchy and copies each
// component's serialized fields (public or [SerializeField]; not static, const, readonly or
// [NonSerialized]) by Unity's serializer rules: lists, arrays and [Serializable] classes are
// copied, references to objects inside the cloned hierarchy point at their clones, other object
// references are kept, and fields of types Unity does not serialize keep their initial values.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    internal static class Cloner
    {
        static readonly Dictionary<Type, FieldInfo[]> fieldCache = new Dictionary<Type, FieldInfo[]>();

        internal static T Clone<T>(T original, Transform parent, bool worldSpace, (Vector3 pos, Quaternion rot)? placement) where T : Object
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            var map = new Dictionary<Object, Object>();
            GameObject srcRoot = original is Component c ? c.gameObject : original as GameObject;
            if (srcRoot == null)
            {
                var copy = (Object)Activator.CreateInstance(original.GetType(), true);
                CopyFields(original, copy, map, 0);
                copy.name = original.name + "(Clone)";
                return (T)copy;
            }
            GameObject clone;
            Lifecycle.suspended++;
            try
            {
                clone = CloneTree(srcRoot, map);
                foreach (var pair in map.ToArray())
                    if (pair.Key is Component) CopyFields(pair.Key, pair.Value, map, 0);
                clone.name = srcRoot.name + "(Clone)";
                if (parent != null) clone.transform.SetParent(parent, false);
                if (placement.HasValue)
                {
                    clone.transform.position = placement.Value.pos;
                    clone.transform.rotation = placement.Value.rot;
                }
                else if (worldSpace && parent != null) clone.transform.position = srcRoot.transform.position;
            }
            finally { Lifecycle.suspended--; }
            if (!SceneManagement.SceneManager.building) Lifecycle.ActivateTree(clone);
            return (T)map[original];
        }

        static GameObject CloneTree(GameObject src, Dictionary<Object, Object> map)
        {
            var go = src.transform is RectTransform ? new GameObject(src.name, typeof(RectTransform)) : new GameObject(src.name);
            go.selfActive = src.selfActive;
            go.layer = src.layer;
            go.tag = src.tag;
            map[src] = go;
            map[src.transform] = go.transform;
            foreach (var comp in src.components)
            {
                if (comp is Transform || comp.destroyed) continue;
                var cc = (Component)Activator.CreateInstance(comp.GetType(), true);
                go.AttachComponent(cc);
                if (cc is MonoBehaviour mb) PlayerLoop.behaviours.Add(mb);
                map[comp] = cc;
            }
            foreach (var child in src.transform.children)
            {
                if (child.destroyed) continue;
                var cc = CloneTree(child.gameObject, map);
                cc.transform.parentTransform = go.transform;
                go.transform.children.Add(cc.transform);
            }
            return go;
        }

        static FieldInfo[] SerializedFields(Type type)
        {
            if (fieldCache.TryGetValue(type, out var fields)) return fields;
            var list = new List<FieldInfo>();
            for (var t = type; t != null && t != typeof(Object) && t != typeof(object); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly || f.IsLiteral || f.IsNotSerialized) continue;
                    if (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
                    if (!IsSerializable(f.FieldType)) continue;
                    list.Add(f);
                }
            return fieldCache[type] = list.ToArray();
        }

        internal static bool IsSerializable(Type t, bool inList = false)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string)) return true;
            if (typeof(Object).IsAssignableFrom(t)) return true;
            if (t.IsArray) return !inList && t.GetArrayRank() == 1 && IsSerializable(t.GetElementType(), true);
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return !inList && IsSerializable(t.GetGenericArguments()[0], true);
            if (typeof(Delegate).IsAssignableFrom(t) || t.IsInterface || t.IsAbstract || t.IsGenericType) return false;
            if (t.Namespace != null && t.Namespace.StartsWith("System")) return false;
            return t.IsSerializable;
        }

        internal static void CopyFields(object src, object dst, Dictionary<Object, Object> map, int depth)
        {
            foreach (var f in SerializedFields(src.GetType()))
                f.SetValue(dst, CopyValue(f.GetValue(src), map, depth));
        }

        static object CopyValue(object value, Dictionary<Object, Object> map, int depth)
        {
            switch (value)
            {
                case null: return null;
                case Object o: return !ReferenceEquals(o, null) && map.TryGetValue(o, out var mapped) ? mapped : o;
                case string _: return value;
                case Array arr:
                {
                    var copy = Array.CreateInstance(arr.GetType().GetElementType(), arr.Length);
                    for (int i = 0; i < arr.Length; i++) copy.SetValue(CopyValue(arr.GetValue(i), map, depth), i);
                    return copy;
                }
                case IList list when value.GetType().IsGenericType:
                {
                    var copy = (IList)Activator.CreateInstance(value.GetType());
                    foreach (var item in list) copy.Add(CopyValue(item, map, depth));
                    return copy;
                }
            }
            var type = value.GetType();
            if (type.IsPrimitive || type.IsEnum || depth > 10) return value;
            var result = Activator.CreateInstance(type, true);
            CopyFields(value, result, map, depth + 1);
            return result;
        }
    }
}
