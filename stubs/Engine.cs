// Stand-in for the Unity engine (UnityEngine): the host-facing Engine class and the runtime behind it (frame loop,
// lifecycle, messages, coroutines, invokes, destroy queue). Not a Unity type. Written from the callers in src/; not Unity's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using GreedyGame.Runtime.Common;
using PhonePlatform;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        public static Action<string> Out = Console.WriteLine;
        public static List<Exception> Errors { get; } = new List<Exception>();
        public static bool QuitRequested { get; internal set; }
        public static IReadOnlyList<GameObject> SceneObjects => objects.Where(g => !g.destroyed && !g.IsAsset).ToList();

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Camera> cameras = new List<Camera>();
        internal static readonly List<Collider> colliders = new List<Collider>();
        internal static readonly List<Rigidbody> rigidbodies = new List<Rigidbody>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<InvokeCall> invokes = new List<InvokeCall>();
        internal static readonly List<KeyValuePair<Object, double>> destroyQueue = new List<KeyValuePair<Object, double>>();
        internal static bool inFrame;
        internal static int phase, fixedCount;
        static double accumulator;
        const int PhaseEndOfFrame = 8;
        const int KFrame = 0, KSeconds = 1, KEndOfFrame = 2, KFixed = 3, KNested = 4, KAsync = 5, KCustom = 6;

        public static void Reset()
        {
            foreach (var g in objects) { g.destroyed = true; foreach (var c in g.components) c.destroyed = true; }
            objects.Clear(); behaviours.Clear(); cameras.Clear(); colliders.Clear(); rigidbodies.Clear();
            coroutines.Clear(); invokes.Clear(); destroyQueue.Clear();
            inFrame = false; phase = 0; fixedCount = 0; accumulator = 0;
            SceneManager.ResetAll(); Time.ResetAll(); Input.ResetAll(); PlayerPrefs.ResetAll(); Random.InitState(0);
            Physics.ResetAll(); Screen.ResetAll(); GUI.ResetAll(); Application.ResetAll(); RenderSettings.ResetAll();
            AudioListener.volume = 1f; AudioListener.pause = false;
            GreedyAdManager.ResetAll(); Phone.Reset();
            QuitRequested = false;
            Errors.Clear();
        }

        public static void RegisterScene(int buildIndex, string name, Action build) => SceneManager.Register(buildIndex, name, build);

        public static GameObject CreatePrefab(string name)
        {
            var g = new GameObject(name, typeof(Transform), true);
            g.prefabRoot = true;
            return g;
        }

        public static void Run(float seconds)
        {
            int n = Mathf.RoundToInt(seconds * 60f);
            for (int i = 0; i < n; i++) Frame(1f / 60f);
        }

        public static void Frame(float unscaledDelta = 1f / 60f)
        {
            if (inFrame) return;
            inFrame = true;
            try
            {
                phase = 1; Input.BeginFrame();
                phase = 2; Time.Advance(unscaledDelta);
                phase = 3; RunStarts();
                phase = 4;
                accumulator += Time.deltaTime;
                while (Time.fixedDeltaTime > 0f && accumulator + 1e-7 >= Time.fixedDeltaTime)
                {
                    accumulator -= Time.fixedDeltaTime;
                    FixedStep();
                }
                phase = 5; RunPhase(1, true);
                phase = 6; RunCoroutines(); RunInvokes();
                // OnGUI is sent once per frame here, after LateUpdate, unlike Unity, which calls
                // OnGUI several times per frame, once for layout, once for repaint and once for
                // each input event.
                phase = 7; RunPhase(2, false); RunPhase(3, false);
                phase = 8; RunEndOfFrame();
                // Destroys that are due take effect only after the end-of-frame coroutines have
                // run, unlike Unity, which removes destroyed objects after the update loop and
                // before rendering, so a WaitForEndOfFrame coroutine still sees them here.
                phase = 9; RunDestroyQueue();
                phase = 10; SceneManager.RunPending();
            }
            finally { inFrame = false; phase = 0; Compact(); }
        }

        internal static void Report(Exception e)
        {
            while (e is TargetInvocationException t && t.InnerException != null) e = t.InnerException;
            Errors.Add(e);
            string line = e.StackTrace?.Split('\n').Select(s => s.Trim()).FirstOrDefault(s => s.Length > 0);
            Out("Exception: " + e.GetType().FullName + ": " + e.Message + (line != null ? " " + line : ""));
        }
        internal static void Safe(Action a) { try { a(); } catch (Exception e) { Report(e); } }

        internal static void Register(Component c)
        {
            if (c is MonoBehaviour mb) behaviours.Add(mb);
            else if (c is Camera cam) cameras.Add(cam);
            else if (c is Collider col) colliders.Add(col);
            else if (c is Rigidbody rb) rigidbodies.Add(rb);
        }
        static void Compact()
        {
            objects.RemoveAll(g => g.destroyed);
            behaviours.RemoveAll(b => b.destroyed);
            cameras.RemoveAll(c => c.destroyed);
            colliders.RemoveAll(c => c.destroyed);
            rigidbodies.RemoveAll(r => r.destroyed);
            coroutines.RemoveAll(c => c.done || c.owner.destroyed);
            invokes.RemoveAll(i => i.cancelled || i.owner.destroyed);
        }
        internal static bool ShouldRun(GameObject g) => !g.destroyed && g.activeInHierarchy && !g.IsAsset;
        internal static bool IsAssetObject(Object o) => o is GameObject g ? g.IsAsset : o is Component c && c.go != null && c.go.IsAsset;
        internal static IEnumerable<Object> FindAllOfType(Type t)
        {
            foreach (var g in objects.ToArray())
            {
                if (g.destroyed || g.IsAsset || !g.activeInHierarchy) continue;
                if (t.IsInstanceOfType(g)) yield return g;
                foreach (var c in g.components.ToArray()) if (!c.destroyed && t.IsInstanceOfType(c)) yield return c;
            }
        }

        internal sealed class Msg { public MethodInfo m0, m1; public object[] a0, rest1; public Type p1; }
        static readonly string[] phaseMessages = { "FixedUpdate", "Update", "LateUpdate", "OnGUI" };
        static readonly Dictionary<Type, Msg[]> phaseCache = new Dictionary<Type, Msg[]>();
        static readonly Dictionary<string, Dictionary<Type, Msg>> msgCache = new Dictionary<string, Dictionary<Type, Msg>>();
        const BindingFlags MethodFlags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        static object DefaultOf(ParameterInfo p) =>
            p.HasDefaultValue && p.DefaultValue != DBNull.Value ? p.DefaultValue : p.ParameterType.IsValueType ? Activator.CreateInstance(p.ParameterType) : null;

        static Msg FindMsg(Type type, string name)
        {
            if (!msgCache.TryGetValue(name, out var table)) msgCache[name] = table = new Dictionary<Type, Msg>();
            if (table.TryGetValue(type, out var msg)) return msg;
            for (Type k = type; k != null && k != typeof(MonoBehaviour) && k != typeof(object); k = k.BaseType)
            {
                var ms = k.GetMethods(MethodFlags).Where(m => m.Name == name && !m.IsGenericMethodDefinition).OrderBy(m => m.GetParameters().Length).ToArray();
                if (ms.Length == 0) continue;
                msg = new Msg();
                foreach (var m in ms)
                {
                    var ps = m.GetParameters();
                    if (msg.m0 == null && ps.All(p => p.IsOptional)) { msg.m0 = m; msg.a0 = ps.Select(DefaultOf).ToArray(); }
                    if (msg.m1 == null && ps.Length >= 1 && !ps[0].ParameterType.IsByRef && ps.Skip(1).All(p => p.IsOptional))
                    { msg.m1 = m; msg.p1 = ps[0].ParameterType; msg.rest1 = ps.Skip(1).Select(DefaultOf).ToArray(); }
                }
                break;
            }
            return table[type] = msg;
        }

        internal static bool Send(MonoBehaviour mb, string name, object arg = null, bool hasArg = false) => Send(mb, FindMsg(mb.GetType(), name), name, arg, hasArg);
        static bool Send(MonoBehaviour mb, Msg msg, string name, object arg, bool hasArg)
        {
            if (msg == null) return false;
            MethodInfo m; object[] args;
            if (hasArg && msg.m1 != null && (arg == null ? !msg.p1.IsValueType : msg.p1.IsInstanceOfType(arg)))
            {
                m = msg.m1; args = new object[1 + msg.rest1.Length]; args[0] = arg; msg.rest1.CopyTo(args, 1);
            }
            else if (msg.m0 != null) { m = msg.m0; args = msg.a0.Length == 0 ? null : (object[])msg.a0.Clone(); }
            else return false;
            try
            {
                var r = m.Invoke(mb, BindingFlags.DoNotWrapExceptions, null, args, null);
                if (r is IEnumerator e) StartRoutine(mb, e, name);
            }
            catch (Exception e) { Report(e); }
            return true;
        }

        internal static void SendToObject(GameObject g, string name, object arg, bool hasArg)
        {
            if (Object.Dead(g) || g.IsAsset) return;
            foreach (var c in g.components.ToArray())
                if (c is MonoBehaviour mb && !mb.destroyed) Send(mb, name, arg, hasArg);
        }

        internal static IEnumerator CallForRoutine(MonoBehaviour mb, string name, object value)
        {
            var msg = FindMsg(mb.GetType(), name);
            if (msg == null) return null;
            try
            {
                object r = value != null && msg.m1 != null
                    ? msg.m1.Invoke(mb, BindingFlags.DoNotWrapExceptions, null, new[] { value }.Concat(msg.rest1).ToArray(), null)
                    : msg.m0?.Invoke(mb, BindingFlags.DoNotWrapExceptions, null, msg.a0.Length == 0 ? null : (object[])msg.a0.Clone(), null);
                return r as IEnumerator;
            }
            catch (Exception e) { Report(e); return null; }
        }

        internal static void Refresh(GameObject g)
        {
            if (g.destroyed) return;
            bool now = ShouldRun(g);
            if (now != g.running)
            {
                g.running = now;
                foreach (var c in g.components.ToArray())
                {
                    if (g.running != now || g.destroyed) break;
                    if (c is MonoBehaviour mb && !mb.destroyed) { if (now) Activate(mb); else Disable(mb); }
                }
            }
            foreach (var ch in g.transform.children.ToArray())
                if (ch.parentT == g.transform) Refresh(ch.go);
        }
        internal static void Activate(MonoBehaviour mb)
        {
            if (!mb.awoken) { mb.awoken = true; Send(mb, "Awake"); }
            if (mb.enabledF) Enable(mb);
        }
        internal static void Enable(MonoBehaviour mb)
        {
            if (mb.onEnabled || mb.destroyed || !mb.enabledF || !mb.go.running) return;
            mb.onEnabled = true;
            Send(mb, "OnEnable");
        }
        internal static void Disable(MonoBehaviour mb)
        {
            if (!mb.onEnabled) return;
            mb.onEnabled = false;
            Send(mb, "OnDisable");
        }
        static bool CanRun(MonoBehaviour b) => !b.destroyed && b.enabledF && b.awoken && b.go.running;
        static bool StartPending(MonoBehaviour b) => CanRun(b) && !b.started;
        static void EnsureStarted(MonoBehaviour b)
        {
            if (!StartPending(b)) return;
            b.started = true;
            Send(b, "Start");
        }
        static void RunStarts()
        {
            for (int guard = 0; guard < 100; guard++)
            {
                List<MonoBehaviour> pending = null;
                foreach (var b in behaviours) if (!b.started && StartPending(b)) (pending ??= new List<MonoBehaviour>()).Add(b);
                if (pending == null) return;
                foreach (var b in pending) EnsureStarted(b);
            }
        }
        static void RunPhase(int which, bool startFirst)
        {
            foreach (var b in behaviours.ToArray())
            {
                if (!CanRun(b)) continue;
                if (!b.started) { if (!startFirst) continue; EnsureStarted(b); }
                if (b.phaseMsgs == null)
                {
                    Type t = b.GetType();
                    if (!phaseCache.TryGetValue(t, out b.phaseMsgs))
                        phaseCache[t] = b.phaseMsgs = phaseMessages.Select(m => FindMsg(t, m)).ToArray();
                }
                var msg = b.phaseMsgs[which];
                if (msg != null && CanRun(b)) Send(b, msg, phaseMessages[which], null, false);
            }
        }
        static void FixedStep()
        {
            Time.BeginFixed();
            try
            {
                RunPhase(0, true);
                Physics.Step(Time.fixedDeltaTime);
                fixedCount++;
                foreach (var c in coroutines.ToArray())
                    if (!c.done && c.kind == KFixed && c.frame < fixedCount && Ready(c)) Step(c);
            }
            finally { Time.EndFixed(); }
        }

        internal static Coroutine StartRoutine(MonoBehaviour mb, IEnumerator routine, string method)
        {
            // Only a destroyed owner is refused, unlike Unity, which will not start a coroutine on
            // a GameObject that is inactive and logs an error instead.
            if (routine == null || Object.Dead(mb)) return null;
            var c = new Coroutine { owner = mb, routine = routine, method = method };
            coroutines.Add(c);
            Step(c);
            return c;
        }
        static void Step(Coroutine c)
        {
            bool more;
            try { more = c.routine.MoveNext(); }
            catch (Exception e) { Report(e); c.done = true; return; }
            if (c.done) return;
            if (!more) { c.done = true; return; }
            object y = c.routine.Current;
            c.frame = Time.frameCount; c.waitOn = null;
            switch (y)
            {
                case WaitForSeconds w: c.kind = KSeconds; c.until = Time.now + w.seconds; break;
                case WaitForEndOfFrame _: c.kind = KEndOfFrame; if (!(inFrame && phase < PhaseEndOfFrame)) c.frame++; break;
                case WaitForFixedUpdate _: c.kind = KFixed; c.frame = fixedCount; break;
                case Coroutine n: c.kind = KNested; c.waitOn = n; break;
                case AsyncOperation op: c.kind = KAsync; c.waitOn = op; break;
                case CustomYieldInstruction cy: c.kind = KCustom; c.waitOn = cy; break;
                case IEnumerator e: c.kind = KNested; c.waitOn = StartRoutine(c.owner, e, null); break;
                default: c.kind = KFrame; break;
            }
        }
        /// <summary>
        /// While a behaviour is disabled or its GameObject is not running, its coroutines are held
        /// and later resume from where they stopped, unlike Unity, where disabling a MonoBehaviour
        /// leaves its coroutines running and deactivating the GameObject stops them for good.
        /// </summary>
        static bool Ready(Coroutine c)
        {
            if (c.owner.destroyed) { c.done = true; return false; }
            return c.owner.enabledF && c.owner.go.running;
        }
        static void RunCoroutines()
        {
            foreach (var c in coroutines.ToArray())
            {
                if (c.done || !Ready(c)) continue;
                bool go;
                switch (c.kind)
                {
                    case KFrame: go = Time.frameCount > c.frame; break;
                    case KSeconds: go = Time.frameCount > c.frame && Time.now + 1e-6 >= c.until; break;
                    case KNested: go = !(c.waitOn is Coroutine n) || n.done; break;
                    case KAsync: go = ((AsyncOperation)c.waitOn).isDone; break;
                    case KCustom:
                        go = false;
                        if (Time.frameCount > c.frame)
                            try { go = !((CustomYieldInstruction)c.waitOn).keepWaiting; } catch (Exception e) { Report(e); c.done = true; }
                        break;
                    default: go = false; break;
                }
                if (go && !c.done) Step(c);
            }
        }
        static void RunEndOfFrame()
        {
            foreach (var c in coroutines.ToArray())
                if (!c.done && c.kind == KEndOfFrame && c.frame <= Time.frameCount && Ready(c)) Step(c);
        }

        static void RunInvokes()
        {
            foreach (var i in invokes.ToArray())
            {
                if (i.cancelled) continue;
                if (i.owner.destroyed) { i.cancelled = true; continue; }
                if (Time.now + 1e-6 < i.due) continue;
                if (i.rate > 0f) i.due += i.rate; else i.cancelled = true;
                if (!Send(i.owner, i.method))
                    Debug.LogError("Trying to Invoke method: " + i.owner.GetType().Name + "." + i.method + " couldn't be called.");
            }
        }

        static void RunDestroyQueue()
        {
            for (int guard = 0; guard < 100; guard++)
            {
                var due = new List<Object>();
                for (int i = 0; i < destroyQueue.Count;)
                {
                    if (destroyQueue[i].Value <= Time.now + 1e-6) { due.Add(destroyQueue[i].Key); destroyQueue.RemoveAt(i); }
                    else i++;
                }
                if (due.Count == 0) return;
                foreach (var o in due) DestroyNow(o);
            }
        }
        internal static void DestroyNow(Object o)
        {
            if (Object.Dead(o)) return;
            // Destroying a Transform is silently ignored in this stub, unlike Unity, which refuses
            // to destroy a Transform component and logs an error.
            if (o is GameObject g) DestroyObject(g);
            else if (o is Transform) { }
            else if (o is Component c)
            {
                if (c is MonoBehaviour mb)
                {
                    Disable(mb);
                    if (mb.awoken && !mb.destroyed) Send(mb, "OnDestroy");
                }
                c.go?.components.Remove(c);
                c.destroyed = true;
            }
            else o.destroyed = true;
        }
        static void DestroyObject(GameObject g)
        {
            var all = new List<GameObject>();
            void Collect(Transform t) { all.Add(t.go); foreach (var ch in t.children) Collect(ch); }
            Collect(g.transform);
            foreach (var x in all)
            {
                if (!x.running) continue;
                x.running = false;
                foreach (var c in x.components.ToArray()) if (c is MonoBehaviour mb && !mb.destroyed) Disable(mb);
            }
            foreach (var x in all)
                foreach (var c in x.components.ToArray())
                    if (c is MonoBehaviour mb && mb.awoken && !mb.destroyed) { Send(mb, "OnDestroy"); mb.awoken = false; }
            if (g.destroyed) return;
            var p = g.transform.parentT;
            if (p != null) { p.children.Remove(g.transform); g.transform.parentT = null; }
            foreach (var x in all) { x.destroyed = true; foreach (var c in x.components) c.destroyed = true; }
        }
    }
}
