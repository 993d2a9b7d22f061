// Stand-in for the rest of the Unity engine that the scripts under src/ call: Time, Input,
// Debug, Camera, Application, PlayerPrefs, renderers, materials, TextMesh, assets that are only
// named, and the inspector attributes. Written from the callers; no renderer, audio or animation.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        internal static double now;
        public static float time => (float)now;
        public static float deltaTime { get; internal set; }
        public static float timeScale = 1f;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        /// <summary>
        /// Prints only the exception's type name and message; Unity logs the whole exception with
        /// its stack trace.
        /// </summary>
        public static void LogException(Exception exception) => Console.WriteLine($"{exception.GetType().Name}: {exception.Message}");
    }

    public enum KeyCode { None = 0, Alpha0 = 48, Alpha1 = 49, Alpha2 = 50, Alpha3 = 51, F = 102, Mouse0 = 323 }

    public static class Input
    {
        static HashSet<KeyCode> queued = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();
        public static Vector3 mousePosition { get; set; }

        // The host presses a key or a mouse button (Mouse0 and on) for the next frame.
        public static void Press(KeyCode key) => queued.Add(key);

        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        public static bool GetMouseButtonDown(int button) => down.Contains(KeyCode.Mouse0 + button);

        internal static void NextFrame()
        {
            down = queued;
            queued = new HashSet<KeyCode>();
        }

        internal static void Reset()
        {
            queued.Clear();
            down.Clear();
            mousePosition = Vector3.zero;
        }
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 1920 by 1080 and writable here; Unity's are read-only and give the real window
        /// size.
        /// </summary>
        public static int width = 1920, height = 1080;
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;

        public static Camera main => Engine.Live().Where(g => g.CompareTag("MainCamera")).Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);

        // An orthographic camera centred on this one.
        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            float unit = 2f * orthographicSize / Screen.height;
            Vector3 c = transform.position;
            return new Vector3(c.x + (p.x - Screen.width / 2f) * unit, c.y + (p.y - Screen.height / 2f) * unit, c.z + p.z);
        }
    }

    public static class Application
    {
        /// <summary>
        /// Quit sets this to false here, so the host stops playing frames; in Unity, Quit never
        /// changes isPlaying.
        /// </summary>
        public static bool isPlaying { get; internal set; } = true;

        // Ends the host's loop.
        public static void Quit() => isPlaying = false;
    }

    // Keys kept in a plain file of key=value lines, read on first use.
    public static class PlayerPrefs
    {
        /// <summary>
        /// Kept in a text file at this path, not in the platform store that Unity uses.
        /// </summary>
        public static string path = "playerprefs.txt";
        internal static Dictionary<string, string> keys;

        static Dictionary<string, string> Keys => keys ??= File.Exists(path)
            ? File.ReadAllLines(path).Select(l => l.Split('=', 2)).Where(p => p.Length == 2).ToDictionary(p => p[0], p => p[1])
            : new Dictionary<string, string>();

        public static void DeleteAll() => Keys.Clear();
        public static void Save() => File.WriteAllLines(path, Keys.Select(k => k.Key + "=" + k.Value));
    }

    public class Material : Object
    {
        Dictionary<string, Matrix4x4> matrices = new Dictionary<string, Matrix4x4>();
        Dictionary<int, float> floats = new Dictionary<int, float>();

        public Material() { }

        public Material(Material source)
        {
            if (source == null) return;
            name = source.name;
            matrices = new Dictionary<string, Matrix4x4>(source.matrices);
            floats = new Dictionary<int, float>(source.floats);
        }

        public void SetMatrix(string propertyName, Matrix4x4 matrix) => matrices[propertyName] = matrix;
        public Matrix4x4 GetMatrix(string propertyName) => matrices.GetValueOrDefault(propertyName);
        public void SetFloat(int nameID, float value) => floats[nameID] = value;
        public float GetFloat(int nameID) => floats.GetValueOrDefault(nameID);
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material sharedMaterial;
        [NonSerialized] Material own;

        // The renderer's own copy of its material, made on first use.
        public Material material
        {
            get
            {
                if (!own) sharedMaterial = own = new Material(sharedMaterial);
                return own;
            }
        }
    }

    public class SpriteRenderer : Renderer
    {
        public Color color = Color.white;
        public Sprite sprite;
    }

    public class LineRenderer : Renderer
    {
        Vector3[] positions = new Vector3[2];
        public void SetPosition(int index, Vector3 position) => positions[index] = position;
        public Vector3 GetPosition(int index) => positions[index];
    }

    public enum TextAlignment { Left, Center, Right }

    public class TextMesh : Component
    {
        public string text;
        public Font font;
        public int fontSize;
        public TextAlignment alignment;
    }

    public static class RectTransformUtility
    {
        // The point less the rectangle's position; a camera first maps the screen point into the
        // world (an overlay canvas has none).
        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            if (cam != null) screenPoint = cam.ScreenToWorldPoint(screenPoint);
            // Ignores the rectangle's rotation and scale and always returns true; Unity maps into
            // its local space and returns false when the point misses its plane.
            localPoint = screenPoint - (Vector2)rect.position;
            return true;
        }
    }

    // Named only.
    public class Sprite : Object { }
    public class Font : Object { }
    public class AudioClip : Object { }
    public class AudioSource : Behaviour { }
    public class Animator : Behaviour { }

    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }

    [AttributeUsage(AttributeTargets.Field)]
    public class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }

    [AttributeUsage(AttributeTargets.Field)]
    public class TooltipAttribute : Attribute { public TooltipAttribute(string tooltip) { } }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    /// <summary>
    /// Does nothing here: AddComponent never adds the required type, as Unity does.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute { public RequireComponent(Type type) { } }
}
