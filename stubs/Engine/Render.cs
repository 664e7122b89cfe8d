// Stand-in for the engine's cameras, renderers, materials, textures, immediate-mode GL, GUI, text, animation,
// audio, settings and resource loading (written for this project from what src/ calls). Nothing is drawn:
// each records what it was given so the host and the tests can read it back.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public int cullingMask = -1;
        public float fieldOfView = 60f;

        public static Camera main
        {
            get
            {
                GameObject go = Engine.Objects.FirstOrDefault(o => o.tag == "MainCamera" && o.activeInHierarchy && o.GetComponent<Camera>() != null);
                return go == null ? null : go.GetComponent<Camera>();
            }
        }

        float Focal { get { return Screen.height / 2f / (float)Math.Tan(fieldOfView * Math.PI / 360.0); } }

        /// <summary>A plain pinhole mapping: x, y in pixels from the bottom left, z the depth along the view.</summary>
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            return new Vector3(Screen.width / 2f + Focal * local.x / local.z, Screen.height / 2f + Focal * local.y / local.z, local.z);
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            Vector3 local = new Vector3((position.x - Screen.width / 2f) * position.z / Focal, (position.y - Screen.height / 2f) * position.z / Focal, position.z);
            return transform.position + transform.rotation * local;
        }

        public Ray ScreenPointToRay(Vector3 position)
        {
            // The ray starts at the camera's position, while Unity starts it on the near clip
            // plane; its direction runs through the point one unit deep.
            return new Ray(transform.position, ScreenToWorldPoint(new Vector3(position.x, position.y, 1f)) - transform.position);
        }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        Material own;
        /// <summary>
        /// The first read makes a new blank Material, not a copy of a shared material as Unity
        /// does.
        /// </summary>
        public Material material { get { return own ?? (own = new Material()); } set { own = value; } }
    }

    public class Material : Object
    {
        readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
        readonly Dictionary<string, Vector2> scales = new Dictionary<string, Vector2>();
        public Texture mainTexture;
        public int passCount = 1;

        public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
        public void SetColor(string propertyName, Color value) { colors[propertyName] = value; }
        public Color GetColor(string propertyName) { return colors.TryGetValue(propertyName, out Color c) ? c : Color.white; }
        public void SetTextureScale(string propertyName, Vector2 scale) { scales[propertyName] = scale; }
        public Vector2 GetTextureScale(string propertyName) { return scales.TryGetValue(propertyName, out Vector2 s) ? s : new Vector2(1, 1); }
        public bool SetPass(int pass) { GL.Calls.Add("SetPass " + pass); return true; }
    }

    public class Texture : Object
    {
        public int width, height;
    }

    public class Texture2D : Texture
    {
        public byte[] bytes;
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
    }

    public class RenderTexture : Texture
    {
        public static RenderTexture active;
        public RenderTexture(int width, int height, int depth) { this.width = width; this.height = height; }
        public void SetGlobalShaderProperty(string propertyName) { GL.Calls.Add("Global " + propertyName + " " + name); }
    }

    /// <summary>Records the immediate-mode calls, one string each, in invariant culture: no drawing.</summary>
    public static class GL
    {
        public const int QUADS = 7;
        public static readonly List<string> Calls = new List<string>();
        static string F(float v) { return v.ToString(CultureInfo.InvariantCulture); }
        public static void PushMatrix() { Calls.Add("PushMatrix"); }
        public static void PopMatrix() { Calls.Add("PopMatrix"); }
        public static void LoadOrtho() { Calls.Add("LoadOrtho"); }
        public static void Begin(int mode) { Calls.Add("Begin " + mode); }
        public static void End() { Calls.Add("End"); }
        public static void TexCoord2(float x, float y) { Calls.Add("TexCoord2 " + F(x) + " " + F(y)); }
        public static void Vertex3(float x, float y, float z) { Calls.Add("Vertex3 " + F(x) + " " + F(y) + " " + F(z)); }
    }

    public class GUIStyle { public int fontSize; }
    public class GUISkin : Object { public GUIStyle label = new GUIStyle(); }
    public class GUILayoutOption { }

    /// <summary>Buttons return true in the step where the host clicked their label; labels record their text.</summary>
    public static class GUI
    {
        public static GUISkin skin = new GUISkin();
        static readonly List<string> drawing = new List<string>();
        static string pendingClick, click;
        /// <summary>The labels and buttons drawn in the last step, as "Label: text" and "Button: text".</summary>
        public static List<string> Drawn { get; private set; } = new List<string>();

        public static void Click(string label) { pendingClick = label; }
        internal static void Reset() { skin = new GUISkin(); drawing.Clear(); Drawn = new List<string>(); pendingClick = click = null; }
        internal static void BeginStep() { click = pendingClick; pendingClick = null; drawing.Clear(); }
        internal static void EndStep() { Drawn = new List<string>(drawing); click = null; }

        public static bool Button(Rect position, string text)
        {
            drawing.Add("Button: " + text);
            if (click != text) return false;
            click = null;
            return true;
        }
        public static void Label(Rect position, string text) { drawing.Add("Label: " + text); }
    }

    public static class GUILayout
    {
        public static bool Button(string text, params GUILayoutOption[] options) { return GUI.Button(new Rect(), text); }
        public static void Label(string text, params GUILayoutOption[] options) { GUI.Label(new Rect(), text); }
        public static GUILayoutOption Width(float width) { return new GUILayoutOption(); }
        public static GUILayoutOption Height(float height) { return new GUILayoutOption(); }
    }

    public class TextMesh : Component { public string text = string.Empty; }

    public enum WrapMode { Default = 0, Once = 1, Loop = 2, PingPong = 4, ClampForever = 8 }

    public class AnimationState { public string name; public WrapMode wrapMode; public int layer; }

    public class Animation : Behaviour
    {
        readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        /// <summary>The clip last cross-faded to.</summary>
        public string lastCrossFaded;
        public AnimationState this[string name]
        {
            // An unknown name creates and keeps a new state, where Unity returns null for a clip
            // the component lacks.
            get { return states.TryGetValue(name, out AnimationState s) ? s : states[name] = new AnimationState { name = name }; }
        }
        public void CrossFade(string animation) { lastCrossFaded = animation; }
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        /// <summary>The clip last played.</summary>
        public AudioClip lastPlayed;
        public void Play() { lastPlayed = clip; }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values live only in memory for this process, whereas Unity saves them to disk between
        /// runs.
        /// </summary>
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        public static int GetInt(string key) { return ints.TryGetValue(key, out int v) ? v : 0; }
        public static void SetInt(string key, int value) { ints[key] = value; }
        public static void DeleteAll() { ints.Clear(); }
    }

    public static class SleepTimeout { public const int NeverSleep = -1; public const int SystemSetting = -2; }

    public static class Screen
    {
        public static int width = 1280, height = 720;
        public static int sleepTimeout = SleepTimeout.SystemSetting;
        /// <summary>
        /// The size changes at once and fullscreen is ignored; Unity applies a resolution change
        /// after the current frame rather than within the call.
        /// </summary>
        public static void SetResolution(int width, int height, bool fullscreen) { Screen.width = width; Screen.height = height; }
        internal static void Reset() { width = 1280; height = 720; sleepTimeout = SleepTimeout.SystemSetting; }
    }

    public static class QualitySettings { public static int antiAliasing; }

    public static class Resources
    {
        /// <summary>A blank texture for Resources/NAME.png beside the program; null when there is none.</summary>
        public static Object Load(string path)
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png");
            // Only PNG files in a Resources folder beside the program are found, and the result is
            // always a 1 by 1 texture holding the file's raw bytes, not a decoded image as Unity
            // gives.
            return File.Exists(file) ? new Texture2D(1, 1) { name = path, bytes = File.ReadAllBytes(file) } : null;
        }
    }

    /// <summary>Reads a local file:// address at once; error is set when the file is absent.</summary>
    public class WWW
    {
        public readonly string url;
        public readonly string error;
        public readonly byte[] bytes;

        public WWW(string url)
        {
            this.url = url;
            string path = url.StartsWith("file://") ? url.Substring(7) : url;
            if (File.Exists(path)) bytes = File.ReadAllBytes(path);
            else error = "Couldn't open file " + path;
        }

        public Texture2D texture { get { return new Texture2D(1, 1) { name = Path.GetFileName(url), bytes = bytes }; } }
    }
}
