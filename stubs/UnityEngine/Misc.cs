// Stands in for the Unity engine (UnityEngine): camera, screen, input, saved preferences, resources, audio
// without a device, assets and the console log. Nothing is drawn or heard.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
    /// <summary>Always orthographic, looking along +z from its position: orthographicSize world units from the centre to the top.</summary>
    public class Camera : Behaviour
    {
        static Camera s_main;
        public bool orthographic = true;
        /// <summary>
        /// A new camera starts with a size of 1 here, while a new Unity camera starts at 5.
        /// </summary>
        public float orthographicSize = 1f;
        public float nearClipPlane = 0.3f, farClipPlane = 1000f;
        public float aspect { get { return (float)Screen.width / Screen.height; } }

        /// <summary>The first enabled camera tagged MainCamera; a scene without one gets Unity's default "Main Camera" at (0, 0, -10).</summary>
        public static Camera main
        {
            get
            {
                if (s_main != null && s_main.isActiveAndEnabled && s_main.CompareTag("MainCamera")) return s_main;
                foreach (GameObject l_go in Engine.Objects)
                {
                    Camera l_camera = l_go.GetComponent<Camera>();
                    if (l_camera != null && l_camera.isActiveAndEnabled && l_go.CompareTag("MainCamera")) return s_main = l_camera;
                }
                // Unity's Camera.main gives null when no enabled camera is tagged MainCamera,
                // while this stub creates one and keeps it for later calls.
                GameObject l_new = new GameObject("Main Camera");
                l_new.tag = "MainCamera";
                l_new.transform.position = new Vector3(0, 0, -10);
                return s_main = l_new.AddComponent<Camera>();
            }
        }

        public Vector3 ViewportToWorldPoint(Vector3 p_view)
        {
            Vector3 l_eye = transform.position;
            return new Vector3(l_eye.x + (p_view.x - 0.5f) * 2 * orthographicSize * aspect, l_eye.y + (p_view.y - 0.5f) * 2 * orthographicSize, l_eye.z + p_view.z);
        }
        public Vector3 WorldToViewportPoint(Vector3 p_world)
        {
            Vector3 l_eye = transform.position;
            return new Vector3((p_world.x - l_eye.x) / (2 * orthographicSize * aspect) + 0.5f, (p_world.y - l_eye.y) / (2 * orthographicSize) + 0.5f, p_world.z - l_eye.z);
        }
        public Vector3 ScreenToViewportPoint(Vector3 p_screen) { return new Vector3(p_screen.x / Screen.width, p_screen.y / Screen.height, p_screen.z); }
        public Vector3 ViewportToScreenPoint(Vector3 p_view) { return new Vector3(p_view.x * Screen.width, p_view.y * Screen.height, p_view.z); }
        public Vector3 ScreenToWorldPoint(Vector3 p_screen) { return ViewportToWorldPoint(ScreenToViewportPoint(p_screen)); }
        public Vector3 WorldToScreenPoint(Vector3 p_world) { return ViewportToScreenPoint(WorldToViewportPoint(p_world)); }
        /// <summary>From the near plane under the screen point, straight into the view.</summary>
        public Ray ScreenPointToRay(Vector3 p_screen)
        {
            return new Ray(ScreenToWorldPoint(new Vector3(p_screen.x, p_screen.y, nearClipPlane)), transform.forward);
        }
    }

    public static class Screen
    {
        /// <summary>
        /// The size is fixed at 1024 by 768 in this stub, unlike Unity, where it follows the actual
        /// window or display.
        /// </summary>
        public static int width { get { return 1024; } }
        public static int height { get { return 768; } }
    }

    /// <summary>One finger, as the mouse: the host sets it for the coming frame with SetMouse (not Unity API).</summary>
    public static class Input
    {
        static readonly Queue<KeyValuePair<Vector3, bool>> s_queued = new Queue<KeyValuePair<Vector3, bool>>();
        static Vector3 s_position, s_next;
        static bool s_held, s_down, s_up, s_nextHeld;

        /// <summary>Where the finger is and whether it is down, from the next frame on; a press and release between two frames take a frame each.</summary>
        public static void SetMouse(Vector3 p_screenPosition, bool p_held)
        {
            if (p_held != s_nextHeld) s_queued.Enqueue(new KeyValuePair<Vector3, bool>(s_next, s_nextHeld));
            s_next = p_screenPosition;
            s_nextHeld = p_held;
        }

        internal static void NextFrame()
        {
            KeyValuePair<Vector3, bool> l_state = new KeyValuePair<Vector3, bool>(s_next, s_nextHeld);
            while (s_queued.Count > 0 && (l_state = s_queued.Dequeue()).Value == s_held) l_state = new KeyValuePair<Vector3, bool>(s_next, s_nextHeld);
            s_down = l_state.Value && !s_held;
            s_up = !l_state.Value && s_held;
            s_held = l_state.Value;
            s_position = l_state.Key;
        }

        internal static void Reset()
        {
            s_queued.Clear();
            s_position = s_next = Vector3.zero;
            s_held = s_down = s_up = s_nextHeld = false;
        }

        public static Vector3 mousePosition { get { return s_position; } }
        /// <summary>
        /// Only "Fire1" answers here, and every other name gives false, while Unity throws for a
        /// button name that is not set up in its input settings.
        /// </summary>
        public static bool GetButtonDown(string buttonName) { return buttonName == "Fire1" && s_down; }
        public static bool GetButton(string buttonName) { return buttonName == "Fire1" && s_held; }
        public static bool GetButtonUp(string buttonName) { return buttonName == "Fire1" && s_up; }
    }

    public static class GUIUtility { public static int hotControl { get; set; } }
    public static class Cursor { public static bool visible { get; set; } static Cursor() { visible = true; } }

    /// <summary>Kept in a plain text file (one "type key value" line each, tab separated), read when FilePath is set, written by Save.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> s_values = new Dictionary<string, object>();
        static string s_path;

        /// <summary>The file the preferences live in (not Unity API); setting it loads the file, empty when missing.</summary>
        public static string FilePath
        {
            get { return s_path; }
            set
            {
                s_path = value;
                s_values.Clear();
                if (string.IsNullOrEmpty(value) || !File.Exists(value)) return;
                foreach (string l_line in File.ReadAllLines(value))
                {
                    string[] l_part = l_line.Split('\t');
                    if (l_part.Length != 3) continue;
                    string l_key = Unescape(l_part[1]), l_value = Unescape(l_part[2]);
                    if (l_part[0] == "i") s_values[l_key] = int.Parse(l_value, CultureInfo.InvariantCulture);
                    else if (l_part[0] == "f") s_values[l_key] = float.Parse(l_value, CultureInfo.InvariantCulture);
                    else s_values[l_key] = l_value;
                }
            }
        }

        public static void Save()
        {
            // With no FilePath the values live only in memory and Save writes nothing, unlike
            // Unity, which always has a store on the device.
            if (string.IsNullOrEmpty(s_path)) return;
            StringBuilder l_text = new StringBuilder();
            foreach (KeyValuePair<string, object> l_pair in s_values)
            {
                string l_type = l_pair.Value is int ? "i" : l_pair.Value is float ? "f" : "s";
                l_text.Append(l_type).Append('\t').Append(Escape(l_pair.Key)).Append('\t')
                      .Append(Escape(Convert.ToString(l_pair.Value, CultureInfo.InvariantCulture))).Append('\n');
            }
            File.WriteAllText(s_path, l_text.ToString());
        }

        static string Escape(string p_s) { return p_s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r"); }
        static string Unescape(string p_s)
        {
            StringBuilder l_out = new StringBuilder();
            for (int l_i = 0; l_i < p_s.Length; l_i++)
            {
                char l_c = p_s[l_i];
                if (l_c == '\\' && l_i + 1 < p_s.Length) { l_c = p_s[++l_i]; l_c = l_c == 't' ? '\t' : l_c == 'n' ? '\n' : l_c == 'r' ? '\r' : l_c; }
                l_out.Append(l_c);
            }
            return l_out.ToString();
        }

        static T Get<T>(string p_key, T p_default)
        {
            object l_value;
            return s_values.TryGetValue(p_key, out l_value) && l_value is T ? (T)l_value : p_default;
        }
        public static int GetInt(string key, int defaultValue = 0) { return Get(key, defaultValue); }
        public static float GetFloat(string key, float defaultValue = 0f) { return Get(key, defaultValue); }
        public static string GetString(string key, string defaultValue = "") { return Get(key, defaultValue); }
        public static void SetInt(string key, int value) { s_values[key] = value; }
        public static void SetFloat(string key, float value) { s_values[key] = value; }
        public static void SetString(string key, string value) { s_values[key] = value ?? ""; }
        public static bool HasKey(string key) { return s_values.ContainsKey(key); }
        public static void DeleteKey(string key) { s_values.Remove(key); }
    }

    /// <summary>Assets from the Resources folder: text files as TextAsset, images as blank Texture2D.</summary>
    public static class Resources
    {
        static readonly Dictionary<string, Object> s_loaded = new Dictionary<string, Object>(StringComparer.OrdinalIgnoreCase);

        /// <summary>The folder Load reads (not Unity API).</summary>
        public static string Root { get; set; }
        static Resources() { Root = Path.Combine(AppContext.BaseDirectory, "Resources"); }

        internal static void Reset() { s_loaded.Clear(); }

        public static Object Load(string path) { return Load(path, typeof(Object)); }
        /// <summary>The asset at path (no extension, any case) of that type; the same object until it is unloaded.</summary>
        public static Object Load(string path, Type systemTypeInstance)
        {
            Object l_asset;
            string l_key = path.Replace('\\', '/').Trim('/');
            if (s_loaded.TryGetValue(l_key, out l_asset) && l_asset != null && systemTypeInstance.IsInstanceOfType(l_asset)) return l_asset;
            string l_dir = Root;
            string[] l_parts = l_key.Split('/');
            for (int l_i = 0; l_i < l_parts.Length - 1 && l_dir != null; l_i++) l_dir = Match(Directory.Exists(l_dir) ? Directory.GetDirectories(l_dir) : new string[0], l_parts[l_i]);
            if (l_dir == null || !Directory.Exists(l_dir)) return null;
            foreach (string l_file in Directory.GetFiles(l_dir))
            {
                if (!string.Equals(Path.GetFileNameWithoutExtension(l_file), l_parts[l_parts.Length - 1], StringComparison.OrdinalIgnoreCase)) continue;
                l_asset = Read(l_file);
                if (l_asset != null && systemTypeInstance.IsInstanceOfType(l_asset)) return s_loaded[l_key] = l_asset;
            }
            return null;
        }

        static string Match(string[] p_paths, string p_name)
        {
            foreach (string l_p in p_paths) if (string.Equals(Path.GetFileName(l_p), p_name, StringComparison.OrdinalIgnoreCase)) return l_p;
            return null;
        }

        static Object Read(string p_file)
        {
            string l_name = Path.GetFileNameWithoutExtension(p_file);
            switch (Path.GetExtension(p_file).ToLowerInvariant())
            {
                // A .bytes file is read as text here, whereas Unity keeps its raw bytes.
                case ".txt": case ".xml": case ".csv": case ".json": case ".bytes":
                    return new TextAsset(File.ReadAllText(p_file)) { name = l_name };
                case ".png": case ".jpg": case ".jpeg":
                    return new Texture2D { name = l_name };
                default:
                    return null;
            }
        }

        /// <summary>The asset is dropped; the next Load reads it again.</summary>
        public static void UnloadAsset(Object assetToUnload)
        {
            foreach (KeyValuePair<string, Object> l_pair in new List<KeyValuePair<string, Object>>(s_loaded))
                if (ReferenceEquals(l_pair.Value, assetToUnload)) s_loaded.Remove(l_pair.Key);
        }
        /// <summary>
        /// Nothing is freed here: the loaded cache stays as it is and the operation is already
        /// done, while Unity unloads assets that nothing references.
        /// </summary>
        public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation { isDone = true }; }
    }

    public class TextAsset : Object
    {
        readonly string _text;
        public TextAsset(string text) { _text = text; }
        public string text { get { return _text; } }
        public override string ToString() { return _text; }
    }

    public class Texture : Object { }

    public class Texture2D : Texture { }

    public class Material : Object
    {
        public Vector2 mainTextureOffset;
    }

    public class AudioClip : Object
    {
        internal int _samples, _frequency = 44100;
        public float length { get { return _frequency > 0 ? (float)_samples / _frequency : 0f; } }
        /// <summary>
        /// The channels and stream arguments are ignored and no sample data is kept, so only name
        /// and length carry over from what Unity's clip would hold.
        /// </summary>
        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            return new AudioClip { name = name, _samples = lengthSamples, _frequency = frequency };
        }
    }

    /// <summary>Plays with no device: isPlaying until the clip's length has run in real time (at its pitch), unless it loops.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public float volume = 1f;
        public float pitch = 1f;
        public float panStereo;
        [NonSerialized] bool _playing;
        [NonSerialized] float _startedAt, _playedBefore;

        float Now { get { return Time.realtimeSinceStartup; } }
        float Played { get { return _playedBefore + (_playing ? (Now - _startedAt) * Math.Abs(pitch) : 0f); } }
        public bool isPlaying
        {
            get { return _playing && clip != null && (loop || Played < clip.length); }
        }

        public void Play() { _playedBefore = 0f; _startedAt = Now; _playing = true; }
        public void Pause() { _playedBefore = Played; _playing = false; }
        public void Stop() { _playing = false; _playedBefore = 0f; }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
        public static void LogError(object message) { Console.Error.WriteLine("Error: " + message); }
        public static void LogException(Exception exception) { Console.Error.WriteLine(exception); }
    }

    public static class Caching
    {
        /// <summary>Nothing is ever cached here, so cleaning always succeeds.</summary>
        public static bool CleanCache() { return true; }
    }
}
