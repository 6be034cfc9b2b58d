// Stand-in for the Unity engine (UnityEngine.SceneManagement): Scene, SceneManager, LoadSceneMode; scenes are builders
// registered by the host. Written from the callers in src/; not Unity's code.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single = 0, Additive = 1 }

    internal sealed class SceneData
    {
        public string name; public int buildIndex; public bool loaded = true;
        public SceneData(string name, int buildIndex) { this.name = name; this.buildIndex = buildIndex; }
    }

    public struct Scene : IEquatable<Scene>
    {
        readonly SceneData d;
        internal Scene(SceneData d) { this.d = d; }
        public string name => d?.name;
        public int buildIndex => d?.buildIndex ?? -1;
        public bool isLoaded => d != null && d.loaded;
        public int handle => d == null ? 0 : d.GetHashCode();
        public bool IsValid() => d != null;
        public GameObject[] GetRootGameObjects()
        {
            var self = d;
            return Engine.objects.Where(g => !g.destroyed && g.transform.parentT == null && !g.IsAsset && g.sceneData == self).ToArray();
        }
        public int rootCount => GetRootGameObjects().Length;
        public static bool operator ==(Scene a, Scene b) => a.d == b.d;
        public static bool operator !=(Scene a, Scene b) => a.d != b.d;
        public bool Equals(Scene o) => d == o.d;
        public override bool Equals(object o) => o is Scene s && Equals(s);
        public override int GetHashCode() => d?.GetHashCode() ?? 0;
    }

    public static class SceneManager
    {
        sealed class Entry { public int index; public string name; public Action build; }
        sealed class Request { public object key; public LoadSceneMode mode; public AsyncOperation op; }
        static readonly List<Entry> registry = new List<Entry>();
        static readonly List<Request> pending = new List<Request>();
        static readonly List<SceneData> loaded = new List<SceneData>();
        internal static SceneData ddol = new SceneData("DontDestroyOnLoad", -1);
        static SceneData active = new SceneData("", -1), building;
        static bool loading;

        internal static SceneData SceneForNew => building ?? active;
        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;

        public static int sceneCount => Math.Max(1, loaded.Count);
        public static int sceneCountInBuildSettings => registry.Count;
        public static Scene GetActiveScene() => new Scene(active);
        public static Scene GetSceneAt(int index) => new Scene(loaded.Count == 0 ? active : loaded[index]);
        public static Scene GetSceneByName(string name) => new Scene(loaded.FirstOrDefault(s => s.name == name));
        public static Scene GetSceneByBuildIndex(int buildIndex) => new Scene(loaded.FirstOrDefault(s => s.buildIndex == buildIndex));
        public static bool SetActiveScene(Scene scene)
        {
            var d = loaded.FirstOrDefault(s => new Scene(s) == scene);
            if (d == null) return false;
            active = d;
            return true;
        }

        public static void LoadScene(int sceneBuildIndex) => Request_(sceneBuildIndex, LoadSceneMode.Single);
        public static void LoadScene(string sceneName) => Request_(sceneName, LoadSceneMode.Single);
        public static void LoadScene(int sceneBuildIndex, LoadSceneMode mode) => Request_(sceneBuildIndex, mode);
        public static void LoadScene(string sceneName, LoadSceneMode mode) => Request_(sceneName, mode);
        /// <summary>
        /// Unity gives null from LoadSceneAsync for a scene not in the build settings. Here an
        /// operation is still returned, marked finished, after the error is logged.
        /// </summary>
        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode = LoadSceneMode.Single) => Request_(sceneName, mode);
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex, LoadSceneMode mode = LoadSceneMode.Single) => Request_(sceneBuildIndex, mode);

        /// <summary>
        /// Outside a frame, and when no load is in progress, this loads at once. Unity's LoadScene
        /// always waits until the next frame.
        /// </summary>
        static AsyncOperation Request_(object key, LoadSceneMode mode)
        {
            var r = new Request { key = key, mode = mode, op = new AsyncOperation() };
            if (Engine.inFrame || loading) pending.Add(r); else Load(r);
            return r.op;
        }

        internal static void Register(int buildIndex, string name, Action build)
        {
            registry.RemoveAll(e => e.index == buildIndex || e.name == name);
            registry.Add(new Entry { index = buildIndex, name = name, build = build });
        }

        internal static void RunPending()
        {
            var batch = pending.ToList();
            pending.Clear();
            foreach (var r in batch)
            {
                // Until allowSceneActivation is set, a request stays pending at progress 0.9.
                // Otherwise it loads in one go, with no partial progress in between.
                if (!r.op.allowSceneActivation) { r.op.progress = 0.9f; pending.Add(r); continue; }
                Load(r);
            }
        }

        static void Load(Request r)
        {
            var e = r.key is int i ? registry.FirstOrDefault(x => x.index == i) : registry.FirstOrDefault(x => x.name == (string)r.key);
            if (e == null)
            {
                Debug.LogError("Scene '" + r.key + "' couldn't be loaded because it has not been added to the build settings.");
                r.op.Finish();
                return;
            }
            loading = true;
            try
            {
                if (r.mode == LoadSceneMode.Single)
                {
                    // A single load destroys every root not marked DontDestroyOnLoad, as Unity
                    // does. This stub also spares prefab roots.
                    foreach (var g in Engine.objects.ToArray())
                        if (!g.destroyed && g.transform.parentT == null && !g.prefabRoot && g.sceneData != ddol) Engine.DestroyNow(g);
                    foreach (var s in loaded) s.loaded = false;
                    loaded.Clear();
                }
                var sd = new SceneData(e.name, e.index);
                loaded.Add(sd);
                if (r.mode == LoadSceneMode.Single) { active = sd; Time.levelLoadAt = Time.now; }
                var prev = building;
                building = sd;
                try { e.build?.Invoke(); }
                catch (Exception ex) { Engine.Report(ex); }
                finally { building = prev; }
                var handler = sceneLoaded;
                if (handler != null) Engine.Safe(() => handler(new Scene(sd), r.mode));
            }
            finally { loading = false; }
            r.op.Finish();
        }

        internal static void ResetAll()
        {
            registry.Clear(); pending.Clear(); loaded.Clear();
            active = new SceneData("", -1); building = null; loading = false;
            ddol = new SceneData("DontDestroyOnLoad", -1);
            sceneLoaded = null;
        }
    }
}
