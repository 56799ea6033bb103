// Stand-in for UnityEngine's application services: Application, Time, Input, Debug, Resources, Screen,
// the script attributes and the small enums and settings the scripts touch.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public enum RuntimePlatform { LinuxPlayer, Android }

    public enum SystemLanguage { English, German, French, Spanish, Italian, Japanese, Thai }

    public static class Application
    {
        public static string loadedLevelName { get; internal set; } = "";

        /// <summary>
        /// Always true in this stub, whereas in Unity it is false in the editor outside play mode.
        /// </summary>
        public static bool isPlaying { get { return true; } }

        /// <summary>
        /// Always LinuxPlayer here, whatever machine runs the program; Unity reports the platform
        /// that is actually running.
        /// </summary>
        public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }

        /// <summary>
        /// A settable field that stays English until the host sets it; Unity reads the device's
        /// language instead.
        /// </summary>
        public static SystemLanguage systemLanguage = SystemLanguage.English;

        /// <summary>
        /// From UNITY_PERSISTENT_DATA_PATH, else a folder under the user's home. As in the engine, a
        /// script's constructor or field initializer may not read it.
        /// </summary>
        public static string persistentDataPath
        {
            get
            {
                if (Engine.constructing)
                    throw new UnityException("get_persistentDataPath is not allowed to be called from a MonoBehaviour constructor (or instance field initializer), call it in Awake or Start instead.");
                string path = Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH");
                if (string.IsNullOrEmpty(path))
                    path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".dungeon-cardboard");
                Directory.CreateDirectory(path);
                return path;
            }
        }

        public static void LoadLevel(int index) { Engine.RequestLevel(index); }

        public static void LoadLevel(string name) { Engine.RequestLevel(Engine.SceneIndex(name)); }

        public static AsyncOperation LoadLevelAsync(string name) { return Engine.RequestLevelAsync(Engine.SceneIndex(name)); }

        /// <summary>
        /// Only prints the URL, where Unity opens it with the system's handler.
        /// </summary>
        public static void OpenURL(string url) { Engine.Print("URL: " + url); }

        public static void Quit()
        {
            Engine.Print("Application.Quit");
            Engine.quit = true;
        }
    }

    public class UnityException : Exception
    {
        public UnityException(string message) : base(message) { }
    }

    public static class Time
    {
        public static float deltaTime { get; private set; }
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float time { get; private set; }
        public static float timeScale = 1f;
        internal static float levelLoadTime;

        public static float timeSinceLevelLoad { get { return time - levelLoadTime; } }

        internal static void Advance()
        {
            // Every frame is exactly fixedDeltaTime long, 0.02 seconds by default, and timeScale
            // is not applied; in Unity deltaTime is the measured frame time scaled by timeScale.
            deltaTime = fixedDeltaTime;
            time += deltaTime;
        }

        internal static void Reset()
        {
            time = 0;
            deltaTime = 0;
            levelLoadTime = 0;
        }
    }

    public enum KeyCode { None, Backspace, Escape, A, LeftAlt }

    /// <summary>Input the host feeds: a key or button pressed before a frame reads as down in it, released after.</summary>
    public static class Input
    {
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        static bool mouseHeld, mouseDown, mouseUp;

        public static Vector3 mousePosition;

        public static bool GetKey(KeyCode key) { return held.Contains(key); }

        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }

        /// <summary>
        /// Only button 0 is tracked, so buttons 1 and 2 always read false here, unlike Unity.
        /// </summary>
        public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }

        public static bool GetMouseButtonUp(int button) { return button == 0 && mouseUp; }

        public static float GetAxis(string axisName)
        {
            float value;
            // An axis the host never set reads 0, and a set value comes back as set, with no
            // smoothing; Unity throws for an axis name that is not set up.
            return axes.TryGetValue(axisName, out value) ? value : 0f;
        }

        public static void SetKey(KeyCode key, bool pressed)
        {
            if (pressed && held.Add(key)) down.Add(key);
            if (!pressed) held.Remove(key);
        }

        public static void SetMouseButton(bool pressed, Vector3 position)
        {
            mousePosition = position;
            if (pressed && !mouseHeld) mouseDown = true;
            if (!pressed && mouseHeld) mouseUp = true;
            mouseHeld = pressed;
        }

        public static void SetAxis(string axisName, float value) { axes[axisName] = value; }

        internal static void EndFrame()
        {
            down.Clear();
            mouseDown = mouseUp = false;
            Cardboard.ClearTrigger();
        }

        internal static void Reset()
        {
            held.Clear();
            axes.Clear();
            mouseHeld = false;
            EndFrame();
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Engine.Print("Log: " + message); }

        public static void LogWarning(object message) { Engine.Print("Warning: " + message); }

        public static void LogError(object message) { Engine.Print("Error: " + message); }

        public static void LogException(Exception exception)
        {
            string at = exception.StackTrace?.Split('\n').FirstOrDefault()?.Trim();
            string message = exception.GetType().Name + ": " + exception.Message;
            for (Exception inner = exception.InnerException; inner != null; inner = inner.InnerException) message += " <- " + inner.Message;
            Engine.Print("Exception: " + message + (at == null ? "" : " " + at));
        }
    }

    public class TextAsset : Object
    {
        public string text { get; private set; }

        public TextAsset(string text) { this.text = text; }
    }

    /// <summary>Prefabs the host registers with Engine.Asset, and text files from a Resources folder beside the program.</summary>
    public static class Resources
    {
        public static Object Load(string path)
        {
            Object asset = Engine.LoadAsset(path);
            if (asset != null) return asset;
            string folder = Path.Combine(AppContext.BaseDirectory, "Resources");
            string file = Directory.Exists(folder)
                ? Directory.GetFiles(folder, "*", SearchOption.AllDirectories).FirstOrDefault(f =>
                    Path.ChangeExtension(Path.GetRelativePath(folder, f), null).Replace('\\', '/') == path)
                : null;
            // Any file below the Resources folder whose relative path without its extension equals
            // the path is read as a TextAsset, whatever its type, and the first match wins.
            return file == null ? null : new TextAsset(File.ReadAllText(file)) { name = Path.GetFileNameWithoutExtension(file) };
        }

        public static T Load<T>(string path) where T : Object { return Load(path) as T; }

        public static Object[] FindObjectsOfTypeAll(Type type) { return Engine.FindObjects(type, true).ToArray(); }

        public static T[] FindObjectsOfTypeAll<T>() where T : Object { return Engine.FindObjects(typeof(T), true).Cast<T>().ToArray(); }
    }

    public static class Screen
    {
        public static int width = 1920;
        public static int height = 1080;
        public static int sleepTimeout;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class RenderSettings
    {
        public static Color ambientLight;
        public static bool fog;
        public static Color fogColor;
        public static float fogStartDistance;
        public static float fogEndDistance;
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute { }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class HeaderAttribute : Attribute
    {
        public readonly string header;
        public HeaderAttribute(string header) { this.header = header; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class TooltipAttribute : Attribute
    {
        public readonly string tooltip;
        public TooltipAttribute(string tooltip) { this.tooltip = tooltip; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class RangeAttribute : Attribute
    {
        public readonly float min, max;
        public RangeAttribute(float min, float max) { this.min = min; this.max = max; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ExecuteInEditMode : Attribute { }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public Type m_Type0, m_Type1, m_Type2;
        public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
        public RequireComponent(Type requiredComponent, Type requiredComponent2) : this(requiredComponent) { m_Type1 = requiredComponent2; }
    }
}
