// Stand-in for the Unity engine (UnityEngine): built-in components that hold values (Camera, renderers, particles, audio,
// legacy Animation, TextMesh, Light, Canvas). No drawing or sound. Written from the callers in src/; not Unity's code.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public sealed class Camera : Behaviour
    {
        public float fieldOfView { get; set; } = 60f;
        public float nearClipPlane { get; set; } = 0.3f;
        public float farClipPlane { get; set; } = 1000f;
        public bool orthographic { get; set; }
        public float orthographicSize { get; set; } = 5f;
        public float depth { get; set; }
        public int cullingMask { get; set; } = -1;
        public Color backgroundColor { get; set; } = new Color(0.19f, 0.3f, 0.47f, 0f);
        float aspectSet;
        public float aspect { get => aspectSet > 0f ? aspectSet : (float)Screen.width / Screen.height; set => aspectSet = value; }
        public void ResetAspect() { aspectSet = 0f; }
        /// <summary>
        /// This is always the full screen size in this stub, unlike Unity, where pixelWidth and
        /// pixelHeight follow the camera's viewport rect.
        /// </summary>
        public int pixelWidth => Screen.width;
        public int pixelHeight => Screen.height;

        static bool Usable(Camera c) => !c.destroyed && c.enabledF && c.go.activeInHierarchy && !c.go.IsAsset;
        public static Camera main => Engine.cameras.FirstOrDefault(c => Usable(c) && c.go.CompareTag("MainCamera"));
        public static Camera[] allCameras => Engine.cameras.Where(Usable).ToArray();
        public static int allCamerasCount => allCameras.Length;

        Vector3 ViewDir(Vector3 pos)
        {
            float t = (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2f);
            return new Vector3((2f * pos.x / Screen.width - 1f) * t * aspect, (2f * pos.y / Screen.height - 1f) * t, 1f);
        }
        Vector3 OrthoOffset(Vector3 pos) =>
            new Vector3((2f * pos.x / Screen.width - 1f) * orthographicSize * aspect, (2f * pos.y / Screen.height - 1f) * orthographicSize, 0f);

        public Ray ScreenPointToRay(Vector3 pos)
        {
            Transform t = transform;
            if (orthographic) return new Ray(t.position + t.rotation * OrthoOffset(pos), t.forward);
            return new Ray(t.position, t.rotation * ViewDir(pos).normalized);
        }
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            Transform t = transform;
            if (orthographic) return t.position + t.rotation * (OrthoOffset(position) + new Vector3(0f, 0f, position.z));
            return t.position + t.rotation * ViewDir(position) * position.z;
        }
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Transform t = transform;
            Vector3 l = Quaternion.Inverse(t.rotation) * (position - t.position);
            if (orthographic)
                return new Vector3((l.x / (orthographicSize * aspect) + 1f) * Screen.width / 2f, (l.y / orthographicSize + 1f) * Screen.height / 2f, l.z);
            float tan = (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2f);
            float z = l.z == 0f ? 1e-6f : l.z;
            return new Vector3((l.x / z / (tan * aspect) + 1f) * Screen.width / 2f, (l.y / z / tan + 1f) * Screen.height / 2f, l.z);
        }
        public Vector3 ScreenToViewportPoint(Vector3 p) => new Vector3(p.x / Screen.width, p.y / Screen.height, p.z);
        public Vector3 ViewportToScreenPoint(Vector3 p) => new Vector3(p.x * Screen.width, p.y * Screen.height, p.z);
        public Ray ViewportPointToRay(Vector3 p) => ScreenPointToRay(ViewportToScreenPoint(p));
        public Vector3 WorldToViewportPoint(Vector3 p) => ScreenToViewportPoint(WorldToScreenPoint(p));
    }

    public class Renderer : Component
    {
        public bool enabled { get; set; } = true;
        Material[] mats = new Material[1];
        [NonSerialized] bool instanced;
        void Instance()
        {
            if (instanced) return;
            instanced = true;
            for (int i = 0; i < mats.Length; i++)
                if (mats[i] != null) { var m = new Material(mats[i]); m.name = mats[i].name + " (Instance)"; mats[i] = m; }
        }
        public Material material
        {
            get { Instance(); return mats.Length > 0 ? mats[0] : null; }
            set { if (mats.Length == 0) mats = new Material[1]; mats[0] = value; instanced = true; }
        }
        public Material sharedMaterial
        {
            get => mats.Length > 0 ? mats[0] : null;
            set { if (mats.Length == 0) mats = new Material[1]; mats[0] = value; instanced = false; }
        }
        public Material[] materials
        {
            get { Instance(); return (Material[])mats.Clone(); }
            set { mats = (Material[])(value ?? new Material[0]).Clone(); instanced = true; }
        }
        public Material[] sharedMaterials
        {
            get => (Material[])mats.Clone();
            set { mats = (Material[])(value ?? new Material[0]).Clone(); instanced = false; }
        }
        /// <summary>
        /// This is true whenever the renderer is enabled and its GameObject is active in the
        /// hierarchy, unlike Unity, where isVisible is true only while some camera actually renders
        /// the object.
        /// </summary>
        public bool isVisible => enabled && gameObject.activeInHierarchy;
        public int sortingOrder { get; set; }
        /// <summary>
        /// These are the bounds of a unit box centred on the transform and scaled by lossyScale,
        /// unlike Unity, which gives the world-space bounds of the rendered mesh or sprite.
        /// </summary>
        public Bounds bounds => new Bounds(transform.position, transform.lossyScale);
    }

    public class MeshRenderer : Renderer { }
    public class SkinnedMeshRenderer : Renderer { }
    public class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;
    }

    public sealed class TrailRenderer : Renderer
    {
        public float time { get; set; } = 5f;
        public float startWidth { get; set; } = 1f;
        public float endWidth { get; set; } = 1f;
        public bool emitting { get; set; } = true;
        /// <summary>
        /// Does nothing in this stub, since no trail points are stored, unlike Unity, which removes
        /// every point of the current trail.
        /// </summary>
        public void Clear() { }
    }

    public sealed class LineRenderer : Renderer
    {
        List<Vector3> points = new List<Vector3>();
        public float startWidth { get; set; } = 1f;
        public float endWidth { get; set; } = 1f;
        public bool useWorldSpace { get; set; } = true;
        public int positionCount
        {
            get => points.Count;
            set { while (points.Count < value) points.Add(Vector3.zero); if (points.Count > value) points.RemoveRange(value, points.Count - value); }
        }
        public void SetPosition(int index, Vector3 position) => points[index] = position;
        public Vector3 GetPosition(int index) => points[index];
    }

    public sealed class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        public bool isStopped => !isPlaying;
        public float duration { get; set; } = 5f;
        public bool loop { get; set; } = true;
        public bool playOnAwake { get; set; } = true;
        public void Play(bool withChildren = true) { isPlaying = true; }
        public void Stop(bool withChildren = true) { isPlaying = false; }
        public void Pause(bool withChildren = true) { isPlaying = false; }
        public void Clear(bool withChildren = true) { }
        /// <summary>
        /// This returns the same value as isPlaying, unlike Unity, where IsAlive stays true after
        /// Stop for as long as emitted particles are still alive.
        /// </summary>
        public bool IsAlive(bool withChildren = true) => isPlaying;
    }

    public class AudioBehaviour : Behaviour { }

    public sealed class AudioSource : AudioBehaviour
    {
        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public float pitch { get; set; } = 1f;
        public bool loop { get; set; }
        public bool mute { get; set; }
        public bool playOnAwake { get; set; } = true;
        public float spatialBlend { get; set; }
        public float time { get; set; }
        /// <summary>
        /// Only Play, Stop, Pause and UnPause change this flag, unlike Unity, where isPlaying turns
        /// false by itself once a non-looping clip reaches its end.
        /// </summary>
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
        public void Pause() { isPlaying = false; }
        public void UnPause() { isPlaying = clip != null; }
        public void PlayOneShot(AudioClip clip) { }
        public void PlayOneShot(AudioClip clip, float volumeScale) { }
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { }
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume) { }
    }

    public sealed class AudioListener : AudioBehaviour
    {
        public static float volume { get; set; } = 1f;
        public static bool pause { get; set; }
    }

    public sealed class AnimationClip : Object
    {
        public AnimationClip() { }
        public float length { get; set; } = 1f;
        public bool legacy { get; set; } = true;
    }

    public sealed class Animation : Behaviour
    {
        public List<string> clipNames = new List<string>();
        public string playingClip;
        public AnimationClip clip { get; set; }
        public bool playAutomatically { get; set; } = true;
        /// <summary>
        /// This stays true until Stop runs, because no playback time passes in this stub, unlike
        /// Unity, where a non-looping clip stops playing when it reaches its end.
        /// </summary>
        public bool isPlaying => playingClip != null;
        public void AddClip(AnimationClip clip, string newName) { if (newName != null && !clipNames.Contains(newName)) clipNames.Add(newName); }
        public void RemoveClip(string clipName) { clipNames.Remove(clipName); }
        public int GetClipCount() => clipNames.Count;
        bool Has(string n) => n != null && (clipNames.Contains(n) || (clip != null && clip.name == n));
        public bool Play() => clip != null && Play(clip.name);
        public bool Play(string animation)
        {
            if (!Has(animation)) { Debug.LogWarning("The animation state " + animation + " could not be played because it couldn't be found!"); return false; }
            playingClip = animation;
            return true;
        }
        /// <summary>
        /// Both overloads switch to the clip at once and ignore fadeLength, unlike Unity, which
        /// blends from the current animation over the fade time.
        /// </summary>
        public void CrossFade(string animation) => Play(animation);
        public void CrossFade(string animation, float fadeLength) => Play(animation);
        public void Stop() { playingClip = null; }
        public void Stop(string name) { if (playingClip == name) playingClip = null; }
        public bool IsPlaying(string name) => playingClip != null && playingClip == name;
    }

    public sealed class TextMesh : Component
    {
        public string text { get; set; } = "";
        public Color color { get; set; } = Color.white;
        public int fontSize { get; set; }
        public float characterSize { get; set; } = 1f;
        public Font font { get; set; }
    }

    public enum LightType { Spot = 0, Directional = 1, Point = 2, Area = 3 }
    public sealed class Light : Behaviour
    {
        public LightType type { get; set; } = LightType.Point;
        public float intensity { get; set; } = 1f;
        public Color color { get; set; } = Color.white;
        public float range { get; set; } = 10f;
    }

    public enum RenderMode { ScreenSpaceOverlay = 0, ScreenSpaceCamera = 1, WorldSpace = 2 }
    public sealed class Canvas : Behaviour
    {
        public RenderMode renderMode { get; set; }
        public float planeDistance { get; set; } = 100f;
        public Camera worldCamera { get; set; }
        public int sortingOrder { get; set; }
        public float scaleFactor { get; set; } = 1f;
    }
}
