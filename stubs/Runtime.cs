// Stand-in for the Unity engine (UnityEngine): Time, Application, RuntimePlatform, Screen, Debug and RenderSettings.
// Written from the callers in src/; not Unity's code.
using System;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Time
    {
        internal static double now, unscaledNow, fixedNow, levelLoadAt;
        static float dt, udt, fdt = 0.02f, scale = 1f;
        static int frames;
        static bool inFixed;

        public static float deltaTime => inFixed ? fdt : dt;
        public static float unscaledDeltaTime => udt;
        /// <summary>
        /// Unlike Unity, which smooths over recent frames, this gives the raw scaled delta of the
        /// last frame.
        /// </summary>
        public static float smoothDeltaTime => dt;
        public static float fixedDeltaTime { get => fdt; set => fdt = Math.Max(0.0001f, value); }
        public static float maximumDeltaTime { get; set; } = 0.3333333f;
        public static float time => (float)(inFixed ? fixedNow : now);
        public static float fixedTime => (float)fixedNow;
        public static float unscaledTime => (float)unscaledNow;
        public static float realtimeSinceStartup => (float)unscaledNow;
        public static float timeSinceLevelLoad => (float)(now - levelLoadAt);
        public static float timeScale { get => scale; set => scale = Math.Max(0f, value); }
        public static int frameCount => frames;

        internal static void Advance(float unscaled) { udt = unscaled; dt = unscaled * scale; now += dt; unscaledNow += unscaled; frames++; }
        internal static void BeginFixed() { fixedNow += fdt; inFixed = true; }
        internal static void EndFixed() { inFixed = false; }
        internal static void ResetAll()
        {
            now = unscaledNow = fixedNow = levelLoadAt = 0; dt = udt = 0f; fdt = 0.02f; scale = 1f; frames = 0; inFixed = false;
            maximumDeltaTime = 0.3333333f;
        }
    }

    public enum RuntimePlatform
    {
        OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11,
        LinuxPlayer = 13, LinuxEditor = 16, WebGLPlayer = 17
    }

    public static class Application
    {
        /// <summary>
        /// In this stub the platform, editor flag, paths and version are fixed values, whatever
        /// machine it runs on.
        /// </summary>
        public static RuntimePlatform platform => RuntimePlatform.Android;
        public static int targetFrameRate { get; set; } = -1;
        public static bool runInBackground { get; set; }
        public static bool isPlaying => true;
        public static bool isEditor => false;
        public static bool isMobilePlatform => true;
        public static string persistentDataPath => ".";
        public static string dataPath => ".";
        public static string temporaryCachePath => ".";
        public static string version => "1.0";
        public static int loadedLevel => SceneManager.GetActiveScene().buildIndex;
        public static string loadedLevelName => SceneManager.GetActiveScene().name;
        /// <summary>
        /// Unity would end the player here, while this stub only sets a flag for the host. The exit
        /// code below is ignored.
        /// </summary>
        public static void Quit() { Engine.QuitRequested = true; }
        public static void Quit(int exitCode) { Quit(); }
        /// <summary>
        /// This only prints the address, where Unity opens it in a browser.
        /// </summary>
        public static void OpenURL(string url) { Engine.Out("OpenURL: " + url); }
        public static void LoadLevel(int index) { SceneManager.LoadScene(index); }
        public static void LoadLevel(string name) { SceneManager.LoadScene(name); }
        internal static void ResetAll() { targetFrameRate = -1; runInBackground = false; }
    }

    public static class Screen
    {
        static int w = 1280, h = 720;
        /// <summary>
        /// The size starts at 1280 by 720 and the dpi is always 160, changing only through
        /// SetResolution.
        /// </summary>
        public static int width => w;
        public static int height => h;
        public static float dpi => 160f;
        public static bool fullScreen { get; set; } = true;
        public static int sleepTimeout { get; set; } = -2;
        public static void SetResolution(int width, int height, bool fullscreen) { w = width; h = height; fullScreen = fullscreen; }
        internal static void ResetAll() { w = 1280; h = 720; fullScreen = true; sleepTimeout = -2; }
    }

    public static class Debug
    {
        static string Str(object m) => m == null ? "Null" : m.ToString();
        public static bool isDebugBuild => true;
        public static void Log(object message) => Engine.Out(Str(message));
        public static void Log(object message, Object context) => Log(message);
        public static void LogFormat(string format, params object[] args) => Log(string.Format(format, args));
        public static void LogWarning(object message) => Engine.Out("Warning: " + Str(message));
        public static void LogWarning(object message, Object context) => LogWarning(message);
        public static void LogWarningFormat(string format, params object[] args) => LogWarning(string.Format(format, args));
        public static void LogError(object message) => Engine.Out("Error: " + Str(message));
        public static void LogError(object message, Object context) => LogError(message);
        public static void LogErrorFormat(string format, params object[] args) => LogError(string.Format(format, args));
        public static void LogException(Exception exception) => Engine.Out("Exception: " + exception.GetType().FullName + ": " + exception.Message);
        public static void LogException(Exception exception, Object context) => LogException(exception);
        public static void DrawLine(Vector3 start, Vector3 end) { }
        public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration = 0f, bool depthTest = true) { }
        public static void DrawRay(Vector3 start, Vector3 dir) { }
        public static void DrawRay(Vector3 start, Vector3 dir, Color color, float duration = 0f, bool depthTest = true) { }
    }

    public static class RenderSettings
    {
        public static float ambientIntensity { get; set; } = 1f;
        public static Color ambientLight { get; set; } = new Color(0.2f, 0.2f, 0.2f, 1f);
        public static bool fog { get; set; }
        public static Color fogColor { get; set; } = Color.gray;
        public static Material skybox { get; set; }
        internal static void ResetAll() { ambientIntensity = 1f; ambientLight = new Color(0.2f, 0.2f, 0.2f, 1f); fog = false; fogColor = Color.gray; skybox = null; }
    }
}
