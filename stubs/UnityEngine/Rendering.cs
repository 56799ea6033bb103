// Stand-in for what UnityEngine draws, animates and plays: cameras, renderers, materials, lights,
// particles, animators, text meshes and audio. Nothing is drawn or mixed: members keep the values set,
// text that changes on a visible TextMesh and every sound that starts are printed.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public Color backgroundColor;
        public float fieldOfView = 60f;
        public float nearClipPlane = 0.3f;
        public float farClipPlane = 1000f;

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

        public static Camera[] allCameras
        {
            get { return System.Array.FindAll(Object.FindObjectsOfType<Camera>(), c => c.enabled); }
        }
    }

    public class Texture : Object { }

    public class Texture2D : Texture { }

    public class Font : Object { }

    public class Shader : Object { }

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
            mainTexture = source.mainTexture;
            mainTextureScale = source.mainTextureScale;
        }

        public Texture mainTexture;
        public Vector2 mainTextureScale = new Vector2(1, 1);
        public Vector2 mainTextureOffset;

        public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }

        public void SetColor(string property, Color value) { colors[property] = value; }

        public Color GetColor(string property)
        {
            Color c;
            return colors.TryGetValue(property, out c) ? c : Color.white;
        }

        public void SetFloat(string property, float value) { floats[property] = value; }

        public float GetFloat(string property)
        {
            float f;
            return floats.TryGetValue(property, out f) ? f : 0f;
        }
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

        public Material[] materials { get { return shared == null ? new Material[0] : new[] { material }; } set { material = value.Length > 0 ? value[0] : null; } }

        public bool isVisible { get { return enabled && gameObject.activeInHierarchy; } }
    }

    public class MeshRenderer : Renderer { }

    public class OcclusionPortal : Component
    {
        public bool open = true;
    }

    public enum LightType { Spot, Directional, Point }

    public class Light : Behaviour
    {
        public LightType type = LightType.Point;
        public float intensity = 1f;
        public float range = 10f;
        public float spotAngle = 30f;
        public Color color = Color.white;
    }

    public class ParticleSystem : Component
    {
        public float emissionRate = 10f;
        public bool loop = true;
        public bool playOnAwake = true;
        public Color startColor = Color.white;
        public float startSize = 1f;
        public float startSpeed = 5f;
        bool playing = true;

        public bool isPlaying { get { return playing; } }

        public bool isStopped { get { return !playing; } }

        public bool enableEmission { get { return emission.enabled; } set { emission.enabled = value; } }

        public EmissionModule emission = new EmissionModule();

        public class EmissionModule
        {
            public bool enabled = true;
        }

        public void Play() { playing = true; }

        public void Play(bool withChildren) { Play(); }

        public void Stop() { playing = false; }

        public void Stop(bool withChildren) { Stop(); }

        public void Pause() { playing = false; }

        public void Clear() { }

        public void Emit(int count) { }
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, object> parameters = new Dictionary<string, object>();

        public float speed = 1f;

        public void SetBool(string name, bool value) { parameters[name] = value; }

        public bool GetBool(string name)
        {
            object v;
            return parameters.TryGetValue(name, out v) && (bool)v;
        }

        public void SetFloat(string name, float value) { parameters[name] = value; }

        public float GetFloat(string name)
        {
            object v;
            return parameters.TryGetValue(name, out v) ? (float)v : 0f;
        }

        public void SetInteger(string name, int value) { parameters[name] = value; }

        public void SetTrigger(string name) { parameters[name] = true; }

        public void ResetTrigger(string name) { parameters.Remove(name); }

        public void Play(string stateName) { parameters["state"] = stateName; }

        public void Play(string stateName, int layer, float normalizedTime) { Play(stateName); }
    }

    public class Animation : Behaviour
    {
        public bool isPlaying { get; private set; }

        public bool Play() { isPlaying = true; return true; }

        public bool Play(string animation) { return Play(); }

        public void Stop() { isPlaying = false; }
    }

    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

    public enum TextAlignment { Left, Center, Right }

    public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }

    /// <summary>Text in the world; at the end of a frame a changed text is printed while it is visible.</summary>
    public class TextMesh : Component
    {
        string shown = "";

        public Color color = Color.white;
        public int fontSize;
        public float characterSize = 1f;
        public float lineSpacing = 1f;
        public Font font;
        public FontStyle fontStyle;
        public TextAnchor anchor;
        public TextAlignment alignment;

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
        public static Color color;

        public static void Label(Rect position, string text) { }

        public static void Label(Rect position, string text, GUIStyle style) { }

        public static void DrawTexture(Rect position, Texture image) { }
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

    /// <summary>Plays clips: each start is printed, and it counts as playing for its clip's length, or until stopped when looping.</summary>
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
        public float spatialBlend;
        public float minDistance = 1f;
        public float maxDistance = 500f;
        public float time;

        public bool isPlaying { get { return playing && clip != null && (loop || Time.time < endsAt); } }

        public void Play()
        {
            if (clip == null) return;
            playing = true;
            endsAt = Time.time + clip.length;
            Engine.Print("Sound: " + clip.name + (loop ? " (loop)" : "") + " at " + name);
        }

        public void PlayDelayed(float delay) { Play(); }

        public void PlayOneShot(AudioClip oneShot)
        {
            if (oneShot != null) Engine.Print("Sound: " + oneShot.name + " at " + name);
        }

        public void PlayOneShot(AudioClip oneShot, float volumeScale) { PlayOneShot(oneShot); }

        public void Stop() { playing = false; }

        public void Pause() { playing = false; }
    }

    public class AudioListener : Behaviour
    {
        public static float volume = 1f;
        public static bool pause;
    }

    public enum AudioReverbPreset { Off, Generic, Room, Cave, Hallway, Arena, User }

    public class AudioReverbZone : Behaviour
    {
        public float minDistance = 10f;
        public float maxDistance = 15f;
        public AudioReverbPreset reverbPreset = AudioReverbPreset.Generic;
        public int room, roomHF, roomLF, reflections, reverb;
        public float decayTime = 1.49f, decayHFRatio = 0.83f, reflectionsDelay, reverbDelay, HFReference = 5000f,
            LFReference = 250f, diffusion = 100f, density = 100f;
    }

    public struct Matrix4x4 { }
}
