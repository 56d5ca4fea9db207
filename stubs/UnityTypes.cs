// Stand-in for the Unity engine's value types, input, settings store, resources, camera, audio and
// animator. Only what the game's scripts and the host call.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Encodings.Web;
using System.Text.Json;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
        /// <summary>
        /// Trailing zeros are dropped, so zero prints as (0, 0, 0), and parts that differ by less
        /// than 0.005 print alike. Unity's ToString pads each part to a fixed number of decimals.
        /// </summary>
        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##}, {2:0.##})", x, y, z);
        }
    }

    public struct Bounds
    {
        public Vector3 size;
    }

    public static class Mathf
    {
        public static float Round(float f) { return (float)Math.Round(f); }
    }

    public static class Random
    {
        static System.Random rng = new System.Random();
        /// <summary>
        /// The value comes from System.Random, so it is always below 1, and a seed from InitState
        /// gives other numbers than the same seed does in Unity. Unity's value can also be 1.
        /// </summary>
        public static float value { get { return (float)rng.NextDouble(); } }
        public static void InitState(int seed) { rng = new System.Random(seed); }
    }

    public static class Screen
    {
        /// <summary>
        /// These are settable fields, 1280 by 720 until the host changes them. Unity's width and
        /// height are read-only and report the real window.
        /// </summary>
        public static int width = 1280;
        public static int height = 720;
        public static int sleepTimeout;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public enum KeyCode { None, Escape, P, Pause, Alpha1 }

    public enum SystemLanguage
    {
        Chinese, Danish, English, French, German, Italian, Japanese, Korean, Norwegian, Polish,
        Portuguese, Russian, Spanish, Turkish, Unknown
    }

    public static class Input
    {
        static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
        /// <summary>Set by the host.</summary>
        public static Vector3 mousePosition;

        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
        /// <summary>The host's key press: down in the next frame.</summary>
        public static void PressKey(KeyCode key) { pressed.Add(key); }
        internal static void BeginFrame()
        {
            down.Clear();
            down.UnionWith(pressed);
            pressed.Clear();
        }
    }

    /// <summary>
    /// Kept in a file, so settings and a saved game outlive the program: PLAYERPREFS_PATH names it,
    /// else ~/.playerprefs.json.
    /// </summary>
    public static class PlayerPrefs
    {
        static readonly JsonSerializerOptions options = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

        static string FilePath
        {
            get
            {
                return Environment.GetEnvironmentVariable("PLAYERPREFS_PATH")
                    ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".playerprefs.json");
            }
        }

        static string loadedPath;
        static Dictionary<string, string> loaded;

        /// <summary>The file is read once; every set writes it through.</summary>
        static Dictionary<string, string> Read()
        {
            if (loadedPath != FilePath)
            {
                loadedPath = FilePath;
                loaded = File.Exists(loadedPath)
                    ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(loadedPath))
                    : new Dictionary<string, string>();
            }
            return loaded;
        }

        static void Write(Dictionary<string, string> prefs)
        {
            string dir = Path.GetDirectoryName(Path.GetFullPath(FilePath));
            Directory.CreateDirectory(dir);
            File.WriteAllText(FilePath, JsonSerializer.Serialize(prefs, options));
        }

        static void Set(string key, string value)
        {
            Dictionary<string, string> prefs = Read();
            string old;
            if (prefs.TryGetValue(key, out old) && old == value) return;
            prefs[key] = value;
            Write(prefs);
        }

        static string Get(string key, string type)
        {
            string value;
            return Read().TryGetValue(key, out value) && value.StartsWith(type) ? value.Substring(type.Length) : null;
        }

        public static void SetInt(string key, int value) { Set(key, "i:" + value.ToString(CultureInfo.InvariantCulture)); }
        public static void SetFloat(string key, float value) { Set(key, "f:" + value.ToString("R", CultureInfo.InvariantCulture)); }
        public static void SetString(string key, string value) { Set(key, "s:" + value); }

        public static int GetInt(string key, int defaultValue = 0)
        {
            string v = Get(key, "i:");
            return v == null ? defaultValue : int.Parse(v, CultureInfo.InvariantCulture);
        }
        public static float GetFloat(string key, float defaultValue = 0f)
        {
            string v = Get(key, "f:");
            return v == null ? defaultValue : float.Parse(v, CultureInfo.InvariantCulture);
        }
        public static string GetString(string key, string defaultValue = "")
        {
            return Get(key, "s:") ?? defaultValue;
        }

        public static bool HasKey(string key) { return Read().ContainsKey(key); }
        public static void DeleteKey(string key)
        {
            Dictionary<string, string> prefs = Read();
            if (prefs.Remove(key)) Write(prefs);
        }
        public static void DeleteAll()
        {
            Read().Clear();
            Write(loaded);
        }
    }

    /// <summary>Reads Resources/&lt;path&gt;.* beside the program; null when there is no such file.</summary>
    public static class Resources
    {
        public static Object Load(string path, Type systemTypeInstance)
        {
            string full = Path.Combine(AppContext.BaseDirectory, "Resources", path);
            string dir = Path.GetDirectoryName(full);
            if (!Directory.Exists(dir)) return null;
            foreach (string file in Directory.GetFiles(dir, Path.GetFileName(full) + ".*"))
            {
                Object asset = null;
                if (systemTypeInstance == typeof(Sprite) && file.EndsWith(".png")) asset = Sprite.FromPng(file);
                if (systemTypeInstance == typeof(TextAsset) && (file.EndsWith(".json") || file.EndsWith(".txt")))
                {
                    asset = new TextAsset(File.ReadAllText(file));
                }
                if (asset != null)
                {
                    asset.name = Path.GetFileName(path);
                    return asset;
                }
            }
            return null;
        }
    }

    public sealed class Sprite : Object
    {
        const float pixelsPerUnit = 100f;
        public Bounds bounds;

        /// <summary>The size comes from the PNG's header: width and height, big-endian, at bytes 16 and 20.</summary>
        internal static Sprite FromPng(string file)
        {
            byte[] png = File.ReadAllBytes(file);
            Sprite sprite = new Sprite();
            int w = png[16] << 24 | png[17] << 16 | png[18] << 8 | png[19];
            int h = png[20] << 24 | png[21] << 16 | png[22] << 8 | png[23];
            sprite.bounds.size = new Vector3(w / pixelsPerUnit, h / pixelsPerUnit, 0);
            return sprite;
        }
    }

    public sealed class TextAsset : Object
    {
        public readonly string text;
        public TextAsset(string text) { this.text = text; }
    }

    public sealed class SpriteRenderer : Component
    {
        public Sprite sprite;
    }

    public sealed class Camera : Component
    {
        public float orthographicSize = 5f;

        /// <summary>The camera of the object tagged MainCamera.</summary>
        public static Camera main
        {
            get
            {
                GameObject o = GameObject.FindGameObjectWithTag("MainCamera");
                return o == null ? null : o.GetComponent<Camera>();
            }
        }

        float HalfWidth { get { return orthographicSize * Screen.width / Screen.height; } }

        /// <summary>
        /// The conversion assumes an unrotated orthographic camera covering the whole screen.
        /// Unity's version also applies rotation, perspective projection and the viewport rect.
        /// </summary>
        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3(((p.x - c.x) / HalfWidth + 1) * 0.5f * Screen.width,
                ((p.y - c.y) / orthographicSize + 1) * 0.5f * Screen.height, p.z - c.z);
        }

        public Vector3 ScreenToWorldPoint(Vector3 s)
        {
            Vector3 c = transform.position;
            return new Vector3(c.x + (s.x / Screen.width * 2 - 1) * HalfWidth,
                c.y + (s.y / Screen.height * 2 - 1) * orthographicSize, c.z + s.z);
        }
    }

    public sealed class AudioClip : Object
    {
        public AudioClip(string name) { this.name = name; }
    }

    public static class AudioListener
    {
        public static float volume = 1f;
    }

    /// <summary>
    /// The speaker prints one line per sound played, naming object and clip, at the end of the
    /// frame, unless the source is muted or silent, or the listener is.
    /// </summary>
    public sealed class AudioSource : Component
    {
        static readonly List<KeyValuePair<AudioSource, AudioClip>> played = new List<KeyValuePair<AudioSource, AudioClip>>();
        public AudioClip clip;
        public bool mute;
        public float volume = 1f;

        public void Play() { played.Add(new KeyValuePair<AudioSource, AudioClip>(this, clip)); }
        public void PlayOneShot(AudioClip clip) { played.Add(new KeyValuePair<AudioSource, AudioClip>(this, clip)); }

        internal static void Flush()
        {
            foreach (KeyValuePair<AudioSource, AudioClip> p in played)
            {
                AudioSource s = p.Key;
                if (s != null && p.Value != null && !s.mute && s.volume > 0 && AudioListener.volume > 0)
                {
                    Console.WriteLine("[sound] " + s.name + ": " + p.Value.name);
                }
            }
            played.Clear();
        }
    }

    public sealed class AnimatorEvent
    {
        public string parameter;
        public bool value;
        public string message;
    }

    /// <summary>
    /// Bools only. The host attaches the controller's events: when a bool changes to a value, a
    /// message goes to the object.
    /// </summary>
    public sealed class Animator : Component
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public List<AnimatorEvent> events = new List<AnimatorEvent>();

        /// <summary>
        /// In this stub, any name given here becomes a parameter. Unity's Animator logs a warning
        /// and ignores a parameter that its controller lacks.
        /// </summary>
        public void SetBool(string name, bool value)
        {
            bool old = GetBool(name);
            bools[name] = value;
            if (old == value) return;
            foreach (AnimatorEvent e in events)
            {
                if (e.parameter == name && e.value == value) gameObject.SendMessage(e.message);
            }
        }

        public bool GetBool(string name)
        {
            bool value;
            return bools.TryGetValue(name, out value) && value;
        }

        public string[] TrueBools()
        {
            List<string> names = new List<string>();
            foreach (KeyValuePair<string, bool> b in bools) if (b.Value) names.Add(b.Key);
            return names.ToArray();
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        /// <summary>
        /// This prints to standard output with an Error: prefix, which Player.Do scans for. Unity's
        /// version logs the text unchanged as an error entry.
        /// </summary>
        public static void LogError(object message) { Console.WriteLine("Error: " + message); }
    }
}
