// Stand-in for what UnityEngine draws, animates and plays: cameras, renderers, materials, lights,
// particles, animators, text meshes and audio. Nothing is drawn or mixed: members keep the values set,
// text that changes on a visible TextMesh and every sound that starts are printed.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public Color backgroundColor;

        /// <summary>The first enabled camera tagged MainCamera.</summary>
        public static Camera main
        {
            get
            {
                foreach (Camera c in Object.FindObjectsOfType<Camera>())
                    if (c.enabled && c.CompareTag("MainCamera")) return c;
                return null;
            }
        }
    }

    public class Texture : Object { }

    public class Texture2D : Texture { }

    public class Font : Object { }

    public class Material : Object
    {
        readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();

        public Material() { }

        public Material(Material source)
        {
            name = source.name;
            colors = new Dictionary<string, Color>(source.colors);
            floats = new Dictionary<string, float>(source.floats);
        }

        public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }

        public void SetColor(string property, Color value) { colors[property] = value; }

        public Color GetColor(string property)
        {
            Color c;
            return colors.TryGetValue(property, out c) ? c : Color.white;
        }

        public void SetFloat(string property, float value) { floats[property] = value; }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        Material shared;
        bool instanced;

        public Material sharedMaterial { get { return shared; } set { shared = value; instanced = false; } }

        /// <summary>Reading it gives this renderer its own copy, as the engine does.</summary>
        public Material material
        {
            get
            {
                if (!instanced)
                {
                    shared = shared == null ? new Material { name = "Default-Material" } : new Material(shared);
                    instanced = true;
                }
                return shared;
            }
            set { shared = value; instanced = true; }
        }
    }

    public class MeshRenderer : Renderer { }

    public class OcclusionPortal : Component
    {
        public bool open = true;
    }

    public class Light : Behaviour
    {
        public float intensity = 1f;
        public float spotAngle = 30f;
    }

    public class ParticleSystem : Component
    {
        public float emissionRate = 10f;
        public bool enableEmission = true;
        public float startSize = 1f;
        public float startSpeed = 5f;
        bool playing = true;

        public bool isPlaying { get { return playing; } }

        public void Play() { playing = true; }

        public void Stop() { playing = false; }

        public void Emit(int count) { }
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> parameters = new Dictionary<string, bool>();

        public void SetBool(string name, bool value) { parameters[name] = value; }

        public bool GetBool(string name)
        {
            bool value;
            return parameters.TryGetValue(name, out value) && value;
        }
    }

    public enum TextAnchor { UpperLeft, MiddleCenter }

    /// <summary>Text in the world; at the end of a frame a changed text is printed while it is visible.</summary>
    public class TextMesh : Component
    {
        string shown = "";

        public Color color = Color.white;
        public int fontSize;

        public string text
        {
            get { return shown; }
            set
            {
                shown = value ?? "";
                Engine.TextChanged(this, () => shown);
            }
        }
    }

    public class GUIStyle
    {
        public bool stretchWidth, stretchHeight, wordWrap;
        public Font font;
        public int fontSize;
        public TextAnchor alignment;
        public GUIStyleState normal = new GUIStyleState();
    }

    public class GUIStyleState
    {
        public Color textColor;
    }

    /// <summary>Immediate-mode GUI: never drawn here.</summary>
    public static class GUI
    {
        public static void Label(Rect position, string text) { }
    }

    /// <summary>Editor gizmos: never drawn here.</summary>
    public static class Gizmos
    {
        public static Color color;

        public static void DrawLine(Vector3 from, Vector3 to) { }

        public static void DrawSphere(Vector3 center, float radius) { }

        public static void DrawWireSphere(Vector3 center, float radius) { }
    }

    /// <summary>A sound; the host gives it a name and a length.</summary>
    public class AudioClip : Object
    {
        public float length { get; private set; }

        public AudioClip(string name, float length)
        {
            this.name = name;
            this.length = length;
        }
    }

    /// <summary>Plays clips, on waking or being enabled too with playOnAwake: each start is printed, and it counts as playing for its clip's length, or until stopped when looping.</summary>
    public class AudioSource : Behaviour
    {
        float endsAt;
        bool playing;

        public AudioClip clip;
        public bool loop;
        public bool mute;
        public bool playOnAwake = true;
        public float volume = 1f;
        public float pitch = 1f;
        public float maxDistance = 500f;

        public bool isPlaying { get { return playing && clip != null && (loop || Time.time < endsAt); } }

        public void Play()
        {
            if (clip == null) return;
            playing = true;
            endsAt = Time.time + clip.length;
            Engine.Print("Sound: " + clip.name + (loop ? " (loop)" : "") + " at " + name);
        }

        public void Stop() { playing = false; }

        void OnEnable() { if (playOnAwake) Play(); }
    }

    public class AudioListener : Behaviour
    {
        public static float volume = 1f;
    }

    public class AudioReverbZone : Behaviour { }
}
