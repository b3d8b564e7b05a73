// Part of the stand-in engine: what Unity's Instantiate does to a GameObject tree. The tree is copied
// with copies of its components, and every reference into the original tree (in fields, arrays, lists,
// serializable classes and listeners) is pointed at the copy; then the copies wake as Unity's would.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    static class Cloner
    {
        internal static Object Clone(Object original, Transform parent, bool worldPositionStays)
        {
            Transform source = (original as GameObject ?? ((Component)original).gameObject).transform;
            return worldPositionStays || parent == null ? Clone(original, parent, source.position, source.rotation) : Clone(original, parent, null, null);
        }

        internal static Object Clone(Object original, Transform parent, Vector3? position, Quaternion? rotation)
        {
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            var map = new Dictionary<Object, Object>();
            GameObject copy = CopyTree(source, map);
            copy.name = source.name + "(Clone)";
            foreach (Component c in map.Values.OfType<Component>())
            {
                Remap(c, c.GetType(), map, 0);
            }
            copy.transform.SetParent(parent, false);
            if (position.HasValue)
            {
                copy.transform.position = position.Value;
                copy.transform.rotation = rotation.Value;
            }
            if (copy.activeInHierarchy)
            {
                Engine.Activate(copy);
            }
            return map[original];
        }

        static GameObject CopyTree(GameObject source, Dictionary<Object, Object> map)
        {
            var go = new GameObject(source.name, true) { tag = source.tag, layer = source.layer, hideFlags = source.hideFlags };
            map[source] = go;
            foreach (Component c in source.components.Where(c => !c.destroyed))
            {
                var cc = (Component)c.CloneRaw();
                cc.AttachTo(go);
                cc.wakeOrder = 0;
                if (cc is Behaviour b)
                {
                    b.started = false;
                    b.enableNotified = false;
                }
                if (cc is Transform t)
                {
                    t.ResetHierarchy();
                    go.transform = t;
                }
                go.components.Add(cc);
                map[c] = cc;
            }
            if (!source.activeSelf)
            {
                go.SetActive(false);
            }
            foreach (Transform child in source.transform.children.Where(c => !c.destroyed))
            {
                GameObject childCopy = CopyTree(child.gameObject, map);
                childCopy.transform.SetParent(go.transform, false);
            }
            return go;
        }

        static object Remap(object value, Type type, Dictionary<Object, Object> map, int depth)
        {
            for (Type t = type; t != null && t != typeof(Object) && t != typeof(object); t = t.BaseType)
            {
                if (t.Namespace == "UnityEngine" && (t == typeof(Component) || t == typeof(Transform) || t == typeof(Behaviour)))
                {
                    continue;
                }
                // Every instance field is remapped whether it is serialized or not, whereas
                // Unity's Instantiate carries over only serialized fields.
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object v = f.GetValue(value);
                    object nv = Copy(v, map, depth);
                    if (!ReferenceEquals(v, nv))
                    {
                        f.SetValue(value, nv);
                    }
                }
            }
            return value;
        }

        static object Copy(object v, Dictionary<Object, Object> map, int depth)
        {
            if (v == null || depth > 8)
            {
                return v;
            }
            if (v is Object o)
            {
                return map.TryGetValue(o, out Object mapped) ? mapped : v;
            }
            if (v is Delegate d && d.Target is Object target && map.TryGetValue(target, out Object copied))
            {
                // A listener wired in the prefab (a UnityEvent's persistent call) calls the copy.
                return Delegate.CreateDelegate(d.GetType(), copied, d.Method);
            }
            if (v is Array array)
            {
                var copy = (Array)array.Clone();
                for (int i = 0; i < copy.Length; i++)
                {
                    copy.SetValue(Copy(copy.GetValue(i), map, depth + 1), i);
                }
                return copy;
            }
            Type type = v.GetType();
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                var list = (IList)Activator.CreateInstance(type);
                foreach (object item in (IList)v)
                {
                    list.Add(Copy(item, map, depth + 1));
                }
                return list;
            }
            if (type.IsClass && type.IsSerializable && !(v is string) && !(v is Delegate))
            {
                object copy = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(v, null);
                return Remap(copy, type, map, depth + 1);
            }
            return v;
        }
    }
}
