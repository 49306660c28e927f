// Stand-in for Unity's engine services: Time, Debug (to standard output), Application, Screen,
// Input (set by the host), Camera, Resources (objects registered by the scene's content),
// attributes, blank assets (Sprite, AudioClip, TextAsset) and plain components that keep their
// state (Animator, AudioSource, SpriteRenderer, LineRenderer, colliders, Canvas, CanvasGroup).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; private set; }
        public static float unscaledDeltaTime => deltaTime;
        public static float time { get; private set; }
        public static float unscaledTime => time;
        public static float timeSinceLevelLoad => time;
        public static float realtimeSinceStartup => time;
        public static float timeScale { get; set; } = 1f;
        public static int frameCount { get; private set; }
        internal static void Advance(float dt) { deltaTime = dt * timeScale; time += deltaTime; frameCount++; }
        internal static void Reset() { deltaTime = 0; time = 0; frameCount = 0; timeScale = 1f; }
    }

    public static class Debug
    {
        /// <summary>Stand-in only: every line logged, for tests to read.</summary>
        public static event Action<string> logged;
        static void Write(string line) { Console.WriteLine(line); logged?.Invoke(line); }
        public static void Log(object message) => Write(message?.ToString() ?? "Null");
        public static void Log(object message, Object context) => Log(message);
        public static void LogWarning(object message) => Write("Warning: " + message);
        public static void LogWarning(object message, Object context) => LogWarning(message);
        public static void LogError(object message) => Write("Error: " + message);
        public static void LogError(object message, Object context) => LogError(message);
        public static void LogException(Exception exception) => Write("Exception: " + exception);
        public static void LogFormat(string format, params object[] args) => Log(string.Format(format, args));
    }

    public enum RuntimePlatform { LinuxPlayer = 13 }

    public static class Application
    {
        /// <summary>Stand-in only: set by Quit(); the host stops its loop.</summary>
        public static bool quitRequested;
        public static string identifier => "com.local.cardgame";
        public static string version => "1.0";
        public static bool isPlaying => true;
        public static bool isMobilePlatform => false;
        public static RuntimePlatform platform => RuntimePlatform.LinuxPlayer;
        public static int targetFrameRate { get; set; } = -1;
        public static string persistentDataPath => Environment.CurrentDirectory;
        public static int loadedLevel => SceneManagement.SceneManager.GetActiveScene().buildIndex;
        public static void LoadLevel(int index) => SceneManagement.SceneManager.LoadScene(index);
        public static void LoadLevel(string name) => SceneManagement.SceneManager.LoadScene(name);
        public static void OpenURL(string url) => Debug.Log("OpenURL: " + url);
        public static void Quit() { quitRequested = true; Debug.Log("Application.Quit"); }
    }

    public static class Screen
    {
        public static int width { get; set; } = 1920;
        public static int height { get; set; } = 1080;
    }

    public static class Input
    {
        static readonly bool[] held = new bool[3], down = new bool[3], up = new bool[3], wasHeld = new bool[3];

        public static Vector3 mousePosition { get; set; }

        /// <summary>Stand-in only: the host presses or releases a mouse button.</summary>
        public static void SetMouseButton(int button, bool pressed) => held[button] = pressed;

        public static bool GetMouseButton(int button) => held[button];
        public static bool GetMouseButtonDown(int button) => down[button];
        public static bool GetMouseButtonUp(int button) => up[button];

        internal static void BeginFrame()
        {
            for (int i = 0; i < 3; i++) { down[i] = held[i] && !wasHeld[i]; up[i] = !held[i] && wasHeld[i]; }
        }

        internal static void EndFrame()
        {
            for (int i = 0; i < 3; i++) wasHeld[i] = held[i];
        }
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;
        public bool orthographic = true;
        public int cullingMask = -1;
        public float depth;
        public Color backgroundColor;

        public static Camera main =>
            Object.FindObjectsOfType<Camera>().OrderBy(c => c.CompareTag("MainCamera") ? 0 : 1).FirstOrDefault(c => c.enabled);

        float PixelsPerUnit => Screen.height / (2f * orthographicSize);

        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            var c = transform.position;
            return new Vector3(c.x + (p.x - Screen.width / 2f) / PixelsPerUnit, c.y + (p.y - Screen.height / 2f) / PixelsPerUnit, p.z + c.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            var c = transform.position;
            return new Vector3((p.x - c.x) * PixelsPerUnit + Screen.width / 2f, (p.y - c.y) * PixelsPerUnit + Screen.height / 2f, p.z - c.z);
        }
    }

    public static class Resources
    {
        static readonly Dictionary<string, Object> registered = new Dictionary<string, Object>();

        /// <summary>Stand-in only: what Resources.Load(path) returns, registered by the scene's content.</summary>
        public static void Register(string path, Object obj) => registered[path] = obj;

        internal static void Clear() => registered.Clear();
        public static Object Load(string path) => registered.TryGetValue(path, out var o) && o ? o : null;
        public static T Load<T>(string path) where T : Object => Load(path) as T;
        public static Object Load(string path, Type type) => type.IsInstanceOfType(Load(path)) ? Load(path) : null;
    }

    [AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)] public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    [AttributeUsage(AttributeTargets.Field)] public class TooltipAttribute : Attribute { public TooltipAttribute(string tooltip) { } }
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)] public class SpaceAttribute : Attribute { public SpaceAttribute() { } public SpaceAttribute(float height) { } }
    [AttributeUsage(AttributeTargets.Field)] public class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
    [AttributeUsage(AttributeTargets.Field)] public class TextAreaAttribute : Attribute { public TextAreaAttribute() { } public TextAreaAttribute(int minLines, int maxLines) { } }
    [AttributeUsage(AttributeTargets.Field)] public class MultilineAttribute : Attribute { public MultilineAttribute() { } }
    [AttributeUsage(AttributeTargets.Class)] public class CreateAssetMenuAttribute : Attribute { public string fileName, menuName; public int order; }
    [AttributeUsage(AttributeTargets.Class)] public sealed class DisallowMultipleComponent : Attribute { }
    [AttributeUsage(AttributeTargets.Class)] public sealed class ExecuteInEditMode : Attribute { }
    [AttributeUsage(AttributeTargets.Method)] public sealed class ContextMenu : Attribute { public ContextMenu(string itemName) { } }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public Type m_Type0;
        public RequireComponent(Type requiredComponent) => m_Type0 = requiredComponent;
    }

    public class Sprite : Object { public Rect rect; public Texture2D texture; }
    public class Texture : Object { public int width, height; }
    public class Texture2D : Texture { }
    public class Material : Object { public Color color = Color.white; }
    public class AudioClip : Object { public float length; }
    public class Font : Object { }

    public class TextAsset : Object
    {
        readonly string content;
        public TextAsset() : this("") { }
        public TextAsset(string text) => content = text;
        public string text => content;
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public int sortingOrder;
        public string sortingLayerName = "Default";
        public Material material;
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
        public bool flipX, flipY;
    }

    public class LineRenderer : Renderer
    {
        [SerializeField] List<Vector3> m_Positions = new List<Vector3>();
        public float startWidth = 1, endWidth = 1;
        public Color startColor = Color.white, endColor = Color.white;

        public int positionCount
        {
            get => m_Positions.Count;
            set
            {
                while (m_Positions.Count < value) m_Positions.Add(Vector3.zero);
                if (m_Positions.Count > value) m_Positions.RemoveRange(value, m_Positions.Count - value);
            }
        }

        public void SetPosition(int index, Vector3 position) => m_Positions[index] = position;
        public Vector3 GetPosition(int index) => m_Positions[index];
    }

    public class Animator : Behaviour
    {
        [NonSerialized] public readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
        [NonSerialized] public readonly List<string> triggers = new List<string>();
        public float speed = 1f;
        public void SetBool(string name, bool value) => parameters[name] = value;
        public bool GetBool(string name) => parameters.TryGetValue(name, out var v) && v is bool b && b;
        public void SetTrigger(string name) => triggers.Add(name);
        public void ResetTrigger(string name) => triggers.Remove(name);
        public void SetInteger(string name, int value) => parameters[name] = value;
        public void SetFloat(string name, float value) => parameters[name] = value;
        public void Play(string stateName) => parameters["state"] = stateName;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public float pitch = 1f;
        public bool loop, mute, playOnAwake = true;
        [NonSerialized] bool playing;
        public bool isPlaying => playing && clip != null;
        public void Play() => playing = true;
        public void Stop() => playing = false;
        public void Pause() => playing = false;
        public void UnPause() => playing = true;
        public void PlayOneShot(AudioClip clip) { }
        public void PlayOneShot(AudioClip clip, float volumeScale) { }
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { }
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume) { }
    }

    public class AudioListener : Behaviour
    {
        public static float volume { get; set; } = 1f;
        public static bool pause { get; set; }
    }

    public class Canvas : Behaviour
    {
        public Camera worldCamera;
        public int sortingOrder;
        public bool overrideSorting;
        public string sortingLayerName = "Default";
        public RenderMode renderMode;
    }

    public enum RenderMode { ScreenSpaceOverlay, ScreenSpaceCamera, WorldSpace }

    public class CanvasGroup : Behaviour
    {
        public float alpha = 1f;
        public bool interactable = true;
        public bool blocksRaycasts = true;
    }

    public class Collider2D : Behaviour
    {
        public Vector2 offset;
        public bool isTrigger;

        /// <summary>The collider's box in world space (size scaled by the transform).</summary>
        public virtual Rect WorldBox
        {
            get
            {
                var s = Size;
                var sc = transform.lossyScale;
                var c = (Vector2)transform.position + offset;
                float w = Mathf.Abs(s.x * sc.x), h = Mathf.Abs(s.y * sc.y);
                return new Rect(c.x - w / 2, c.y - h / 2, w, h);
            }
        }

        protected virtual Vector2 Size => Vector2.one;
        public bool OverlapPoint(Vector2 point) => WorldBox.Contains(point);
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = Vector2.one;
        protected override Vector2 Size => size;
    }

    public class PolygonCollider2D : Collider2D
    {
        public Vector2[] points = { new Vector2(-0.5f, -0.5f), new Vector2(-0.5f, 0.5f), new Vector2(0.5f, 0.5f), new Vector2(0.5f, -0.5f) };

        protected override Vector2 Size =>
            new Vector2(points.Max(p => p.x) - points.Min(p => p.x), points.Max(p => p.y) - points.Min(p => p.y));
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;
        protected override Vector2 Size => new Vector2(radius * 2, radius * 2);
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public bool isKinematic;
    }

    public struct RaycastHit2D
    {
        public Collider2D collider { get; internal set; }
        public Transform transform => collider != null ? collider.transform : null;
        public Vector2 point { get; internal set; }
    }

    public static class Physics2D
    {
        /// <summary>Every active, enabled Collider2D whose box holds the ray's origin.</summary>
        public static RaycastHit2D[] RaycastAll(Vector2 origin, Vector2 direction) =>
            Object.FindObjectsOfType<Collider2D>()
                .Where(c => c.enabled && c.OverlapPoint(origin))
                .Select(c => new RaycastHit2D { collider = c, point = origin })
                .ToArray();

        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction) => RaycastAll(origin, direction).FirstOrDefault();
    }
}
