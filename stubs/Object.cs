// Stand-in for the Unity engine (UnityEngine): Object (identity, null semantics, Destroy, Find, Instantiate) and the clone logic
// behind Instantiate. Written from the callers in src/; not Unity's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Object
    {
        static int nextId;
        [NonSerialized] internal int id = ++nextId;
        [NonSerialized] internal string _name = "";
        [NonSerialized] internal bool destroyed;

        public string name
        {
            get => this is Component c ? c.go?._name : _name;
            set { if (this is Component c) { if (c.go != null) c.go._name = value; } else _name = value; }
        }
        public int GetInstanceID() => id;
        public override string ToString() => destroyed ? "null" : name + " (" + GetType().FullName + ")";
        /// <summary>
        /// Equals compares references only, so a destroyed object does not equal null through
        /// Equals here. Unity's Equals treats a destroyed object as equal to null, the same way its
        /// == operator does.
        /// </summary>
        public override bool Equals(object other) => ReferenceEquals(this, other);
        public override int GetHashCode() => id;

        internal static bool Dead(Object o) => o is null || o.destroyed;
        public static bool operator ==(Object x, Object y) { bool a = Dead(x), b = Dead(y); return a || b ? a && b : ReferenceEquals(x, y); }
        public static bool operator !=(Object x, Object y) => !(x == y);
        public static implicit operator bool(Object exists) => !Dead(exists);

        public static void Destroy(Object obj, float t = 0f)
        {
            // An asset passed here is skipped silently, whereas Unity logs an error saying that
            // destroying assets is not permitted.
            if (Dead(obj) || Engine.IsAssetObject(obj)) return;
            if (obj is Transform) { Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead."); return; }
            Engine.destroyQueue.Add(new KeyValuePair<Object, double>(obj, Time.now + Math.Max(0f, t)));
        }
        public static void DestroyImmediate(Object obj, bool allowDestroyingAssets = false)
        {
            // Without allowDestroyingAssets, an asset is skipped silently here, whereas Unity logs
            // an error for it.
            if (Dead(obj) || (Engine.IsAssetObject(obj) && !allowDestroyingAssets)) return;
            Engine.DestroyNow(obj);
        }
        public static void DontDestroyOnLoad(Object target)
        {
            GameObject g = target as GameObject ?? (target as Component)?.go;
            if (Dead(g) || g.IsAsset) return;
            g.transform.root.gameObject.sceneData = SceneManager.ddol;
        }

        public static T FindObjectOfType<T>() where T : Object => (T)Engine.FindAllOfType(typeof(T)).FirstOrDefault();
        public static T[] FindObjectsOfType<T>() where T : Object => Engine.FindAllOfType(typeof(T)).Cast<T>().ToArray();
        public static Object FindObjectOfType(Type type) => Engine.FindAllOfType(type).FirstOrDefault();
        public static Object[] FindObjectsOfType(Type type) => Engine.FindAllOfType(type).ToArray();

        public static T Instantiate<T>(T original) where T : Object => (T)Cloner.Clone(original, null, false, false, default, default);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object => (T)Cloner.Clone(original, null, false, true, position, rotation);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object => (T)Cloner.Clone(original, parent, false, true, position, rotation);
        public static T Instantiate<T>(T original, Transform parent) where T : Object => (T)Cloner.Clone(original, parent, false, false, default, default);
        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object => (T)Cloner.Clone(original, parent, worldPositionStays, false, default, default);
        public static Object Instantiate(Object original) => Cloner.Clone(original, null, false, false, default, default);
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => Cloner.Clone(original, null, false, true, position, rotation);
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation, Transform parent) => Cloner.Clone(original, parent, false, true, position, rotation);
        public static Object Instantiate(Object original, Transform parent) => Cloner.Clone(original, parent, false, false, default, default);
        public static Object Instantiate(Object original, Transform parent, bool instantiateInWorldSpace) => Cloner.Clone(original, parent, instantiateInWorldSpace, false, default, default);

        internal virtual Object CloneAsset()
        {
            // MemberwiseClone is a shallow copy, so a list or other reference-typed field of the
            // cloned asset is shared with the original. Unity instead copies the asset's
            // serialized data into the clone.
            var o = (Object)MemberwiseClone();
            o.id = ++nextId;
            o.destroyed = false;
            return o;
        }
    }

    internal static class Cloner
    {
        const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        static readonly object NotCopied = new object();

        internal static Object Clone(Object original, Transform parent, bool worldStays, bool pose, Vector3 pos, Quaternion rot)
        {
            if (Object.Dead(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject src = original as GameObject ?? (original as Component)?.go;
            if (src is null)
            {
                var a = original.CloneAsset();
                a.name = original.name + "(Clone)";
                return a;
            }
            var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            var pairs = new List<KeyValuePair<Component, Component>>();
            GameObject root = Build(src, map, pairs);
            foreach (var p in pairs) CopyComponent(p.Key, p.Value, map);
            root._name = src._name + "(Clone)";
            root.sceneData = SceneManager.SceneForNew;
            Transform rt = root.transform;
            if (!(parent is null) && !parent.destroyed)
            {
                if (worldStays) { rt.lp = src.transform.position; rt.lr = src.transform.rotation; rt.ls = src.transform.lossyScale; }
                rt.Link(parent, worldStays);
            }
            if (pose) { rt.position = pos; rt.rotation = rot; }
            Engine.Refresh(root);
            return original is Component c ? map.TryGetValue(c, out var m) ? m : null : root;
        }

        static GameObject Build(GameObject s, Dictionary<Object, Object> map, List<KeyValuePair<Component, Component>> pairs)
        {
            var g = new GameObject(s._name, s.transform.GetType(), true);
            g.tag = s.tag; g.layer = s.layer; g.activeSelfF = s.activeSelfF;
            Transform st = s.transform, gt = g.transform;
            gt.lp = st.lp; gt.lr = st.lr; gt.ls = st.ls;
            map[s] = g; map[st] = gt;
            pairs.Add(new KeyValuePair<Component, Component>(st, gt));
            foreach (var c in s.components.ToArray())
            {
                if (c is Transform || c.destroyed) continue;
                Component n;
                try { n = (Component)Activator.CreateInstance(c.GetType(), true); }
                catch (Exception e) { Engine.Report(e); continue; }
                g.Attach(n);
                map[c] = n;
                pairs.Add(new KeyValuePair<Component, Component>(c, n));
            }
            foreach (var ch in st.children.ToArray())
            {
                var cg = Build(ch.go, map, pairs);
                cg.transform.parentT = gt;
                gt.children.Add(cg.transform);
            }
            return g;
        }

        static bool Stop(Type t) => t == null || t == typeof(MonoBehaviour) || t == typeof(Behaviour) || t == typeof(Component) || t == typeof(Transform) || t == typeof(Object) || t == typeof(object);
        static bool NonSer(FieldInfo f) => f.IsDefined(typeof(NonSerializedAttribute), false);
        static bool BuiltIn(Type t) => t.Assembly == typeof(Object).Assembly;
        static bool ScriptField(FieldInfo f) => !f.IsStatic && !f.IsInitOnly && !f.IsLiteral && !NonSer(f) && (f.IsPublic || f.IsDefined(typeof(SerializeField), true));

        static void CopyComponent(Component a, Component b, Dictionary<Object, Object> map)
        {
            if (a is Behaviour ba) ((Behaviour)b).enabledF = ba.enabledF;
            for (Type t = a.GetType(); !Stop(t); t = t.BaseType)
            {
                bool builtIn = BuiltIn(t);
                foreach (var f in t.GetFields(Fields))
                {
                    if (builtIn ? NonSer(f) || f.IsInitOnly : !ScriptField(f)) continue;
                    object v = CopyValue(f.GetValue(a), f.FieldType, map, 0);
                    if (!ReferenceEquals(v, NotCopied)) f.SetValue(b, v);
                }
            }
        }

        static bool IsSerializableClass(Type t) =>
            t.IsClass && !t.IsAbstract && !t.IsGenericTypeDefinition && t.IsDefined(typeof(SerializableAttribute), false)
            && !typeof(Delegate).IsAssignableFrom(t) && !typeof(Object).IsAssignableFrom(t)
            && t.Assembly != typeof(object).Assembly && !(t.Namespace ?? "").StartsWith("System");
        static bool IsList(Type t) => t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>);

        static object CopyValue(object v, Type decl, Dictionary<Object, Object> map, int depth)
        {
            if (decl.IsValueType || decl == typeof(string)) return v;
            if (typeof(Object).IsAssignableFrom(decl))
                return v is Object o && map.TryGetValue(o, out var m) ? m : v;
            if (decl.IsArray)
            {
                Type et = decl.GetElementType();
                if (decl.GetArrayRank() != 1 || !Copyable(et)) return NotCopied;
                var src = v as Array;
                var dst = Array.CreateInstance(et, src?.Length ?? 0);
                for (int i = 0; i < dst.Length; i++) dst.SetValue(CopyValue(src.GetValue(i), et, map, depth), i);
                return dst;
            }
            if (IsList(decl))
            {
                Type et = decl.GetGenericArguments()[0];
                if (!Copyable(et)) return NotCopied;
                var dst = (IList)Activator.CreateInstance(decl);
                if (v is IList src) foreach (var e in src) dst.Add(CopyValue(e, et, map, depth));
                return dst;
            }
            if (IsSerializableClass(decl))
            {
                if (depth >= 10) return null;
                object dst;
                try { dst = Activator.CreateInstance(decl, true); }
                catch (MissingMethodException) { dst = RuntimeHelpers.GetUninitializedObject(decl); }
                if (v == null) return dst;
                for (Type t = decl; t != null && t != typeof(object); t = t.BaseType)
                    foreach (var f in t.GetFields(Fields))
                    {
                        if (!ScriptField(f)) continue;
                        object fv = CopyValue(f.GetValue(v), f.FieldType, map, depth + 1);
                        if (!ReferenceEquals(fv, NotCopied)) f.SetValue(dst, fv);
                    }
                return dst;
            }
            return NotCopied;
        }

        /// <summary>
        /// Arrays and lists nested inside each other count as copyable here, so a field such as
        /// List&lt;List&lt;int&gt;&gt; is copied element by element. Unity does not serialize
        /// nested collections and so does not copy them on Instantiate.
        /// </summary>
        static bool Copyable(Type t) =>
            t.IsValueType || t == typeof(string) || typeof(Object).IsAssignableFrom(t)
            || (t.IsArray && t.GetArrayRank() == 1 && Copyable(t.GetElementType()))
            || (IsList(t) && Copyable(t.GetGenericArguments()[0])) || IsSerializableClass(t);
    }
}
