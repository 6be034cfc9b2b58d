// Stand-in for the Unity engine (UnityEngine): GameObject, Component, Behaviour, MonoBehaviour and the yield instructions.
// Written from the callers in src/; not Unity's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal Transform tr;
        internal bool activeSelfF = true, running, prefabRoot;
        internal SceneData sceneData;
        string tagF = "Untagged";

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, typeof(Transform), false) { }
        public GameObject(string name, params Type[] components)
            : this(name, components != null && components.Contains(typeof(RectTransform)) ? typeof(RectTransform) : typeof(Transform), false)
        {
            if (components != null)
                foreach (var t in components) if (t != typeof(Transform) && t != typeof(RectTransform)) AddComponent(t);
        }
        internal GameObject(string name, Type transformType, bool raw)
        {
            _name = name;
            Engine.objects.Add(this);
            Attach(transformType == typeof(RectTransform) ? new RectTransform() : new Transform());
            if (!raw) { sceneData = SceneManager.SceneForNew; running = Engine.ShouldRun(this); }
        }

        internal void Attach(Component c)
        {
            c.go = this;
            if (c is Transform t) tr = t;
            components.Add(c);
            Engine.Register(c);
        }
        internal bool IsAsset { get { var t = tr; while (t.parentT != null) t = t.parentT; return t.go.prefabRoot; } }

        public Transform transform => tr;
        public GameObject gameObject => this;
        /// <summary>
        /// Any string is stored in this stub and null becomes Untagged; Unity refuses a tag that is
        /// not defined in the project with an error.
        /// </summary>
        public string tag { get => tagF; set => tagF = value ?? "Untagged"; }
        /// <summary>
        /// Any int is kept in this stub; Unity accepts only layers 0 to 31 and logs an error for
        /// others.
        /// </summary>
        public int layer { get; set; }
        public bool activeSelf => activeSelfF;
        public bool activeInHierarchy { get { for (var t = tr; t != null; t = t.parentT) if (!t.go.activeSelfF) return false; return true; } }
        public Scene scene => new Scene(IsAsset ? null : tr.root.go.sceneData);
        /// <summary>
        /// A tag that is not defined just compares unequal in this stub, whereas Unity logs an
        /// error for it.
        /// </summary>
        public bool CompareTag(string tag) => tagF == tag;

        public void SetActive(bool value)
        {
            if (destroyed || activeSelfF == value) return;
            activeSelfF = value;
            Engine.Refresh(this);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type componentType)
        {
            if (destroyed || componentType == null || !typeof(Component).IsAssignableFrom(componentType) || componentType.IsAbstract)
            {
                Debug.LogError("AddComponent: cannot add " + componentType + " to " + _name);
                return null;
            }
            if (componentType == typeof(Transform)) return tr;
            if (componentType == typeof(RectTransform)) return tr is RectTransform ? tr : tr.ReplaceWithRect();
            foreach (RequireComponent rc in componentType.GetCustomAttributes(typeof(RequireComponent), true))
                foreach (var rt in new[] { rc.m_Type0, rc.m_Type1, rc.m_Type2 })
                    if (rt != null && GetComponent(rt) == null) AddComponent(rt);
            Component c;
            try { c = (Component)Activator.CreateInstance(componentType, true); }
            catch (Exception e) { Engine.Report(e); return null; }
            Attach(c);
            if (c is MonoBehaviour mb && running) Engine.Activate(mb);
            return c;
        }

        public T GetComponent<T>() { foreach (var c in components) if (!c.destroyed && c is T t) return t; return default; }
        public Component GetComponent(Type type) { foreach (var c in components) if (!c.destroyed && type.IsInstanceOfType(c)) return c; return null; }
        public Component GetComponent(string type) { foreach (var c in components) if (!c.destroyed && c.GetType().Name == type) return c; return null; }
        public T[] GetComponents<T>() => components.Where(c => !c.destroyed).OfType<T>().ToArray();
        public Component[] GetComponents(Type type) => components.Where(c => !c.destroyed && type.IsInstanceOfType(c)).ToArray();
        public T GetComponentInChildren<T>(bool includeInactive = false) => GetComponentsInChildren<T>(includeInactive).FirstOrDefault();
        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            var list = new List<T>();
            Collect(tr, includeInactive, list);
            return list.ToArray();
        }
        static void Collect<T>(Transform t, bool includeInactive, List<T> list)
        {
            if (!includeInactive && !t.go.activeInHierarchy) return;
            foreach (var c in t.go.components) if (!c.destroyed && c is T x) list.Add(x);
            foreach (var ch in t.children) Collect(ch, includeInactive, list);
        }
        public T GetComponentInParent<T>()
        {
            for (var t = tr; t != null; t = t.parentT)
                if (t.go.activeInHierarchy) { var c = t.go.GetComponent<T>(); if (c != null) return c; }
            return default;
        }

        public void SendMessage(string methodName) => Engine.SendToObject(this, methodName, null, false);
        public void SendMessage(string methodName, object value) => Engine.SendToObject(this, methodName, value, true);
        public void BroadcastMessage(string methodName)
        {
            SendMessage(methodName);
            foreach (var ch in tr.children.ToArray()) ch.go.BroadcastMessage(methodName);
        }

        static IEnumerable<GameObject> Live => Engine.objects.Where(g => !g.destroyed && g.activeInHierarchy && !g.IsAsset).ToList();
        public static GameObject Find(string name)
        {
            if (name == null) return null;
            if (!name.Contains('/')) return Live.FirstOrDefault(g => g._name == name);
            string[] parts = name.TrimStart('/').Split(new[] { '/' }, 2);
            foreach (var r in Live.Where(g => g._name == parts[0] && (!name.StartsWith("/") || g.tr.parentT == null)))
            {
                var t = r.tr.Find(parts[1]);
                if (t != null && t.go.activeInHierarchy) return t.go;
            }
            return null;
        }
        public static GameObject FindWithTag(string tag) => FindGameObjectWithTag(tag);
        /// <summary>
        /// Any tag is accepted in this stub and no match gives null, while Unity throws an
        /// exception for a tag that is not defined in the project.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) => Live.FirstOrDefault(g => g.tagF == tag);
        public static GameObject[] FindGameObjectsWithTag(string tag) => Live.Where(g => g.tagF == tag).ToArray();
    }

    public class Component : Object
    {
        [NonSerialized] internal GameObject go;
        public GameObject gameObject => go;
        public Transform transform => go?.tr;
        public string tag { get => go.tag; set => go.tag = value; }
        public bool CompareTag(string tag) => go.CompareTag(tag);
        public T GetComponent<T>() => go.GetComponent<T>();
        public Component GetComponent(Type type) => go.GetComponent(type);
        public Component GetComponent(string type) => go.GetComponent(type);
        public T[] GetComponents<T>() => go.GetComponents<T>();
        public T GetComponentInChildren<T>(bool includeInactive = false) => go.GetComponentInChildren<T>(includeInactive);
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => go.GetComponentsInChildren<T>(includeInactive);
        public T GetComponentInParent<T>() => go.GetComponentInParent<T>();
        public void SendMessage(string methodName) => go.SendMessage(methodName);
        public void SendMessage(string methodName, object value) => go.SendMessage(methodName, value);
        public void BroadcastMessage(string methodName) => go.BroadcastMessage(methodName);
    }

    public class Behaviour : Component
    {
        [NonSerialized] internal bool enabledF = true;
        public bool enabled
        {
            get => enabledF;
            set
            {
                if (enabledF == value) return;
                enabledF = value;
                if (this is MonoBehaviour mb && !destroyed && go != null && go.running && mb.awoken)
                {
                    if (value) Engine.Enable(mb); else Engine.Disable(mb);
                }
            }
        }
        public bool isActiveAndEnabled => enabledF && go != null && !destroyed && go.activeInHierarchy;
    }

    public class MonoBehaviour : Behaviour
    {
        [NonSerialized] internal bool awoken, started, onEnabled;
        [NonSerialized] internal Engine.Msg[] phaseMsgs;
        public bool useGUILayout { get; set; } = true;

        public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartRoutine(this, routine, null);
        public Coroutine StartCoroutine(string methodName) => StartCoroutine(methodName, null);
        public Coroutine StartCoroutine(string methodName, object value)
        {
            var r = Engine.CallForRoutine(this, methodName, value);
            if (r == null) { Debug.LogError("Coroutine '" + methodName + "' couldn't be started!"); return null; }
            return Engine.StartRoutine(this, r, methodName);
        }
        public void StopCoroutine(IEnumerator routine) { foreach (var c in Engine.coroutines) if (c.owner == this && ReferenceEquals(c.routine, routine)) c.done = true; }
        public void StopCoroutine(Coroutine routine) { if (routine != null) routine.done = true; }
        public void StopCoroutine(string methodName) { foreach (var c in Engine.coroutines) if (c.owner == this && c.method == methodName) c.done = true; }
        public void StopAllCoroutines() { foreach (var c in Engine.coroutines) if (c.owner == this) c.done = true; }

        public void Invoke(string methodName, float time) => Engine.invokes.Add(new InvokeCall { owner = this, method = methodName, due = Time.now + time, rate = -1 });
        /// <summary>
        /// Any rate of 1e-5 or less becomes a single Invoke in this stub; Unity does that only for
        /// a rate of exactly 0 and throws for other rates up to 1e-5, negative ones included.
        /// </summary>
        public void InvokeRepeating(string methodName, float time, float repeatRate) =>
            Engine.invokes.Add(new InvokeCall { owner = this, method = methodName, due = Time.now + time, rate = repeatRate > 1e-5f ? repeatRate : -1 });
        public void CancelInvoke() { foreach (var i in Engine.invokes) if (i.owner == this) i.cancelled = true; }
        public void CancelInvoke(string methodName) { foreach (var i in Engine.invokes) if (i.owner == this && i.method == methodName) i.cancelled = true; }
        public bool IsInvoking() => Engine.invokes.Any(i => i.owner == this && !i.cancelled);
        public bool IsInvoking(string methodName) => Engine.invokes.Any(i => i.owner == this && !i.cancelled && i.method == methodName);

        public static void print(object message) => Debug.Log(message);
    }

    internal sealed class InvokeCall
    {
        public MonoBehaviour owner; public string method; public double due; public float rate; public bool cancelled;
    }

    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner; internal IEnumerator routine; internal string method; internal bool done;
        internal int kind, frame; internal double until; internal object waitOn;
        internal Coroutine() { }
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
    public sealed class WaitForEndOfFrame : YieldInstruction { }
    public sealed class WaitForFixedUpdate : YieldInstruction { }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current => null;
        public bool MoveNext() => keepWaiting;
        public virtual void Reset() { }
    }
    public sealed class WaitUntil : CustomYieldInstruction
    {
        readonly Func<bool> predicate;
        public WaitUntil(Func<bool> predicate) { this.predicate = predicate; }
        public override bool keepWaiting => !predicate();
    }
    public sealed class WaitWhile : CustomYieldInstruction
    {
        readonly Func<bool> predicate;
        public WaitWhile(Func<bool> predicate) { this.predicate = predicate; }
        public override bool keepWaiting => predicate();
    }
    public class WaitForSecondsRealtime : CustomYieldInstruction
    {
        double until = -1;
        public float waitTime { get; set; }
        public WaitForSecondsRealtime(float time) { waitTime = time; }
        public override bool keepWaiting
        {
            get
            {
                if (until < 0) until = Time.unscaledNow + waitTime;
                if (Time.unscaledNow < until) return true;
                until = -1;
                return false;
            }
        }
    }

    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; internal set; }
        public float progress { get; internal set; }
        public bool allowSceneActivation { get; set; } = true;
        public int priority { get; set; }
        public event Action<AsyncOperation> completed;
        internal void Finish() { isDone = true; progress = 1f; if (completed != null) Engine.Safe(() => completed(this)); }
    }
}
