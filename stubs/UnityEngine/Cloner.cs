// Stand-in for Unity's serialization as Instantiate and scene loading use it: not Unity API.
// Clone deep-copies a GameObject; FieldFiller gives a built scene's still-null serialized fields
// the blank objects a scene would hold (missing art is a blank placeholder).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    static class Cloner
    {
        internal static readonly Assembly Engine = typeof(Object).Assembly;
        static readonly object Skip = new object();

        internal static Object Clone(Object original, Transform parent, bool place, Vector3 pos, Quaternion rot)
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject root = original as GameObject ?? (original as Component)?.gameObject;
            if (root == null) { var a = original.CloneAsset(); a.destroyed = false; return a; }
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            GameObject copy;
            EngineLoop.suspend++;
            try
            {
                copy = CopyTree(root, map);
                copy.name = root.name + "(Clone)";
                foreach (var pair in map.ToArray())
                    if (pair.Key is Component src && !(src is Transform)) CopyFields(src, pair.Value, map, true);
                if (parent != null) { copy.transform.SetParent(parent, false); }
                if (place) { copy.transform.position = pos; copy.transform.rotation = rot; }
            }
            finally { EngineLoop.suspend--; }
            if (copy.Live) EngineLoop.Activate(copy);
            return original is GameObject ? copy : (Object)map[original];
        }

        static GameObject CopyTree(GameObject src, Dictionary<object, object> map)
        {
            var go = new GameObject(src.name, src.transform is RectTransform) { tag = src.tag, layer = src.layer };
            go.activeSelfFlag = src.activeSelfFlag;
            map[src] = go; map[src.transform] = go.transform;
            var st = src.transform; var dt = go.transform;
            dt.localPosition = st.localPosition; dt.localRotation = st.localRotation; dt.localScale = st.localScale;
            if (st is RectTransform sr && dt is RectTransform dr) { dr.sizeDelta = sr.sizeDelta; dr.anchorMin = sr.anchorMin; dr.anchorMax = sr.anchorMax; dr.pivot = sr.pivot; }
            foreach (var c in src.components.ToArray())
            {
                if (c is Transform || c.destroyed) continue;
                var nc = (Component)Activator.CreateInstance(c.GetType(), true);
                nc.gameObject = go;
                go.components.Add(nc);
                map[c] = nc;
                if (nc is MonoBehaviour mb) EngineLoop.Added(mb);
            }
            foreach (var child in st.children.ToArray())
            {
                var cc = CopyTree(child.gameObject, map);
                EngineLoop.roots.Remove(cc);
                cc.transform.parentT = dt;
                dt.children.Add(cc.transform);
            }
            return go;
        }

        internal static bool Serialized(FieldInfo f, bool engineType) =>
            !f.IsStatic && !f.IsNotSerialized && !f.IsInitOnly && !typeof(Delegate).IsAssignableFrom(f.FieldType)
            && (f.IsPublic || f.IsDefined(typeof(SerializeField)) || engineType);

        internal static IEnumerable<FieldInfo> Fields(Type t)
        {
            for (; t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(Object) && t != typeof(object); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (Serialized(f, t.Assembly == Engine)) yield return f;
        }

        static void CopyFields(object src, object dst, Dictionary<object, object> map, bool component)
        {
            foreach (var f in Fields(src.GetType()))
            {
                object v = CopyValue(f.GetValue(src), map);
                if (v != Skip) f.SetValue(dst, v);
            }
            if (src is Behaviour b) ((Behaviour)dst).enabledFlag = b.enabledFlag;
        }

        static object CopyValue(object v, Dictionary<object, object> map)
        {
            switch (v)
            {
                case null: return null;
                case Object o: return map.TryGetValue(o, out var m) ? m : o;
                case string _: return v;
                // Each UnityEvent field gets a new empty event, so the listeners set on the
                // original are dropped, whereas Unity's Instantiate copies the event's persistent
                // listeners.
                case Events.UnityEventBase _: return Activator.CreateInstance(v.GetType());
                case Array a:
                    var na = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                    for (int i = 0; i < a.Length; i++) { var e = CopyValue(a.GetValue(i), map); na.SetValue(e == Skip ? null : e, i); }
                    return na;
            }
            var t = v.GetType();
            // A struct is returned unchanged, so object references inside a serializable struct
            // still point at the original's objects, whereas Unity remaps them to the copies.
            if (t.IsValueType) return v;
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                var nl = (IList)Activator.CreateInstance(t);
                foreach (var e in (IList)v) { var c = CopyValue(e, map); nl.Add(c == Skip ? null : c); }
                return nl;
            }
            if (t.IsDefined(typeof(SerializableAttribute), false) && !t.IsGenericType && t.Assembly != typeof(object).Assembly)
            {
                // A plain serializable object shared by several fields stays one shared copy here,
                // whereas Unity serializes such objects inline and gives each field its own copy.
                if (map.TryGetValue(v, out var done)) return done;
                var n = RuntimeHelpers.GetUninitializedObject(t);
                map[v] = n;
                CopyFields(v, n, map, false);
                return n;
            }
            return Skip;
        }
    }

    static class FieldFiller
    {
        /// <summary>How many blank elements a null array of engine objects gets.</summary>
        const int BlankElements = 32;
        /// <summary>Fields a builder leaves empty on purpose (None in the scene): not filled.</summary>
        internal static readonly HashSet<(Component, string)> Unset = new HashSet<(Component, string)>();

        internal static void Fill(List<GameObject> built)
        {
            var queue = new Queue<Component>(built.SelectMany(g => g.components));
            int guard = 0;
            while (queue.Count > 0 && guard++ < 20000)
            {
                var c = queue.Dequeue();
                if (c.destroyed || c.GetType().Assembly == Cloner.Engine) continue;
                foreach (var f in Cloner.Fields(c.GetType()))
                {
                    if (f.FieldType.Assembly == Cloner.Engine && !f.IsPublic && !f.IsDefined(typeof(SerializeField))) continue;
                    if (f.GetValue(c) != null || Unset.Contains((c, f.Name))) continue;
                    var added = new List<GameObject>();
                    object v = Blank(f.FieldType, f.Name, c.gameObject, added);
                    if (v != null) f.SetValue(c, v);
                    foreach (var g in added) foreach (var nc in g.components) queue.Enqueue(nc);
                }
            }
            Unset.Clear();
        }

        static bool IsEngineObject(Type t) => typeof(Object).IsAssignableFrom(t) && t.Assembly == Cloner.Engine;
        static bool IsGameComponent(Type t) => (typeof(Component).IsAssignableFrom(t) || t.IsInterface) && t.Assembly != Cloner.Engine;

        static object Blank(Type t, string name, GameObject owner, List<GameObject> added)
        {
            if (t.IsArray && t.GetArrayRank() == 1)
            {
                var e = t.GetElementType();
                var items = Elements(e, name, owner, added);
                if (items == null) return null;
                var arr = Array.CreateInstance(e, items.Count);
                for (int i = 0; i < items.Count; i++) arr.SetValue(items[i], i);
                return arr;
            }
            // As Unity does, a list that the scene left unset is an empty list, never null.
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Activator.CreateInstance(t);
            return One(t, name, owner, added);
        }

        static List<object> Elements(Type e, string name, GameObject owner, List<GameObject> added)
        {
            if (IsGameComponent(e)) return EngineLoop.FindAll(e, true).Cast<object>().ToList();
            // A serialized array of plain values is never null in Unity: unset, it is empty.
            if (!IsEngineObject(e)) return new List<object>();
            return Enumerable.Range(0, BlankElements).Select(i => One(e, name, owner, added)).ToList();
        }

        static object One(Type t, string name, GameObject owner, List<GameObject> added)
        {
            if (IsGameComponent(t))
            {
                var found = EngineLoop.FindAll(t, true).FirstOrDefault();
                // Networked objects (Mirror) are spawned at run time, not placed: a scene holds none.
                if (found == null && t.IsSubclassOf(typeof(Mirror.NetworkBehaviour))) return null;
                if (found != null || t.IsInterface || t.IsAbstract) return found;
                var go = NewBlank(name, owner, added);
                return go.AddComponent(t);
            }
            if (!IsEngineObject(t) || t.IsAbstract) return null;
            if (t == typeof(GameObject)) return NewBlank(name, owner, added);
            if (t == typeof(RectTransform)) return NewBlank(name, owner, added).AddComponent<RectTransform>();
            if (t == typeof(Transform)) return NewBlank(name, owner, added).transform;
            if (typeof(Component).IsAssignableFrom(t)) return NewBlank(name, owner, added).AddComponent(t);
            var asset = (Object)Activator.CreateInstance(t, true);
            asset.name = name;
            return asset;
        }

        /// <summary>A blank object named after the field: a child of a prefab (so each copy has its own), else a scene root.</summary>
        static GameObject NewBlank(string name, GameObject owner, List<GameObject> added)
        {
            var go = new GameObject(name);
            if (!owner.inScene) go.transform.SetParent(owner.transform, false);
            added.Add(go);
            return go;
        }
    }
}
