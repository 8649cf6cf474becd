// Stand-in for the Unity engine (no registry serves it): Instantiate. It copies an object with
// its children and components; references into the copied tree point into the copy, as Unity's
// serialized copy does. Game scripts keep their public and [SerializeField] fields.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    internal static class Cloner
    {
        internal static Object Clone(Object original, Transform parent)
        {
            if (!original) throw new ArgumentException("Instantiate was given no object");
            var srcGo = original is Component c ? c.gameObject : (GameObject)original;
            var map = new Dictionary<Object, Object>();
            Engine.deferDepth++;
            GameObject root;
            try
            {
                root = CloneTree(srcGo, map);
                root.name = srcGo.name + "(Clone)";
                foreach (var pair in map.ToList())
                    if (pair.Key is Component src && !(src is Transform)) CopyFields(src, pair.Value, map, src.GetType().Assembly != typeof(Object).Assembly);
                var t = root.transform;
                if (parent != null) t.SetParent(parent, false);
            }
            finally { Engine.deferDepth--; }
            if (root.activeInHierarchy) Engine.Activate(root);
            return map[original];
        }

        static GameObject CloneTree(GameObject src, Dictionary<Object, Object> map)
        {
            var go = new GameObject(src.name);
            if (src.transform is RectTransform) go.EnsureRectTransform();
            map[src] = go;
            map[src.transform] = go.transform;
            go.tag = src.tag; go.layer = src.layer; go.activeSelfFlag = src.activeSelfFlag;
            go.transform.localPos = src.transform.localPos;
            go.transform.localRot = src.transform.localRot;
            go.transform.localScl = src.transform.localScl;
            if (src.transform is RectTransform srt) ((RectTransform)go.transform).CopyRect(srt);
            foreach (var comp in src.components.Skip(1))
            {
                var copy = (Component)Activator.CreateInstance(comp.GetType(), true);
                copy.go = go;
                go.components.Add(copy);
                Engine.Register(copy);
                if (comp is Behaviour b) ((Behaviour)copy).enabledFlag = b.enabledFlag;
                map[comp] = copy;
            }
            foreach (var child in src.transform.children)
            {
                var cc = CloneTree(child.go, map);
                cc.transform.SetParent(go.transform, false);
            }
            return go;
        }

        /// <summary>
        /// What Unity's serializer gives a new script: serialized lists, arrays, strings and
        /// [Serializable] classes are never null.
        /// </summary>
        internal static void InitSerialized(object obj, int depth = 0)
        {
            foreach (var f in Fields(obj.GetType()))
            {
                if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute)) || f.GetValue(obj) != null) continue;
                if (!f.IsPublic && !f.IsDefined(typeof(SerializeField))) continue;
                var t = f.FieldType;
                if (t == typeof(string)) f.SetValue(obj, "");
                else if (t.IsArray) f.SetValue(obj, Array.CreateInstance(t.GetElementType(), 0));
                else if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(obj, Activator.CreateInstance(t));
                else if (!typeof(Object).IsAssignableFrom(t) && !t.IsAbstract && t.IsDefined(typeof(SerializableAttribute), false)
                    && t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null)
                {
                    var v = Activator.CreateInstance(t, true);
                    f.SetValue(obj, v);
                    if (t.Assembly != typeof(Object).Assembly && depth < 7) InitSerialized(v, depth + 1);
                }
            }
        }

        static IEnumerable<FieldInfo> Fields(Type t)
        {
            for (var k = t; k != null && k != typeof(Object) && k != typeof(object); k = k.BaseType)
                foreach (var f in k.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    yield return f;
        }

        /// <summary>Game types copy what Unity serializes; the stand-in's own types copy their state.</summary>
        static void CopyFields(object src, object dst, Dictionary<Object, Object> map, bool serializedOnly)
        {
            foreach (var f in Fields(src.GetType()))
            {
                if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute))) continue;
                if (serializedOnly && !f.IsPublic && !f.IsDefined(typeof(SerializeField))) continue;
                if (f.FieldType.IsSubclassOf(typeof(Delegate))) continue;
                f.SetValue(dst, CopyValue(f.GetValue(src), f.FieldType, map, serializedOnly, f.GetValue(dst)));
            }
        }

        static object CopyValue(object v, Type declared, Dictionary<Object, Object> map, bool serializedOnly, object fresh)
        {
            if (v == null) return null;
            if (v is Object o) return map.TryGetValue(o, out var m) ? m : o;
            var t = v.GetType();
            if (t.IsPrimitive || t.IsEnum || v is string || t.IsValueType) return v;
            // A UnityEvent field is not copied: the copy keeps the event its new component already
            // holds, or gets a new empty one, so none of the original's listeners carry over,
            // whereas Unity's Instantiate copies an event's persistent listeners.
            if (typeof(Events.UnityEvent).IsAssignableFrom(t)) return fresh ?? Activator.CreateInstance(t);
            if (t.IsArray)
            {
                var a = (Array)v;
                var r = Array.CreateInstance(t.GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) r.SetValue(CopyValue(a.GetValue(i), t.GetElementType(), map, serializedOnly, null), i);
                return r;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                var l = (IList)Activator.CreateInstance(t);
                foreach (var e in (IList)v) l.Add(CopyValue(e, t.GetGenericArguments()[0], map, serializedOnly, null));
                return l;
            }
            if (t.IsDefined(typeof(SerializableAttribute), false) && t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null)
            {
                var r = Activator.CreateInstance(t, true);
                CopyFields(v, r, map, serializedOnly);
                return r;
            }
            // Any other class value, such as a dictionary or a type without [Serializable], is
            // shared by reference between original and copy; Unity does not serialize such fields,
            // so in its copy they keep what the new script's own field initializers give.
            return v;
        }
    }
}
