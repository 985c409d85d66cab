// Stand-in for the rest of UnityEngine the game calls: values (Vector3, Color), Time, Random,
// Debug, Application, PlayerPrefs, Resources over Assets/Resources, sprites, Animator, audio,
// SceneManager and Analytics. Each member does the real work on the host's side.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z = 0f)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        internal static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
        }

        public override string ToString() { return "(" + x + ", " + y + ", " + z + ")"; }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a = 1f)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color white { get { return new Color(1f, 1f, 1f, 1f); } }

        internal static Color Lerp(Color x, Color y, float t)
        {
            return new Color(x.r + (y.r - x.r) * t, x.g + (y.g - x.g) * t, x.b + (y.b - x.b) * t, x.a + (y.a - x.a) * t);
        }
    }

    public static class Time
    {
        public static float deltaTime { get { return Engine.DeltaTime; } }
    }

    public static class Random
    {
        static System.Random random = new System.Random();

        /// <summary>The upper bound is excluded; with min above max the range runs (max, min].</summary>
        public static int Range(int min, int max)
        {
            if (min == max) return min;
            return min < max ? random.Next(min, max) : max + 1 + random.Next(min - max);
        }

        public static float Range(float min, float max) { return min + (float)random.NextDouble() * (max - min); }
    }

    public static class Debug
    {
        public static void Log(object message) { Engine.Print("debug: " + message); }
    }

    public enum RuntimePlatform { LinuxPlayer, IPhonePlayer, Android }

    public enum SystemLanguage { English, Japanese }

    public static class Application
    {
        public static RuntimePlatform platform { get { return Engine.Platform; } }
        public static SystemLanguage systemLanguage { get { return Engine.Language; } }
        public static void OpenURL(string url) { Engine.Print("open url: " + url); }
    }

    /// <summary>Kept in memory and, when the host names a file, saved there after each change.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, int> Prefs()
        {
            if (Engine.prefs != null) return Engine.prefs;
            Engine.prefs = new Dictionary<string, int>();
            if (Engine.PrefsFile != null && File.Exists(Engine.PrefsFile))
                foreach (string line in File.ReadAllLines(Engine.PrefsFile).Where(l => l.Contains('=')))
                    Engine.prefs[line.Substring(0, line.LastIndexOf('='))] = int.Parse(line.Substring(line.LastIndexOf('=') + 1));
            return Engine.prefs;
        }

        static void Save()
        {
            if (Engine.PrefsFile != null) File.WriteAllLines(Engine.PrefsFile, Prefs().Select(p => p.Key + "=" + p.Value));
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            return Prefs().TryGetValue(key, out int value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            Prefs()[key] = value;
            Save();
        }

        public static void DeleteAll()
        {
            Prefs().Clear();
            Save();
        }
    }

    /// <summary>
    /// Prefab layouts are Assets/Resources/PATH.txt; blank placeholder art and sounds are names
    /// listed one a line in the list file of their folder (Sounds/SE.txt holds Sounds/SE/pyoko),
    /// a sound's length in seconds after its name (1 when left out).
    /// </summary>
    public static class Resources
    {
        public static Object Load(string path)
        {
            string file = Path.Combine(Engine.ResourcesFolder, path + ".txt");
            if (path.StartsWith("Prefabs/") && File.Exists(file)) return new GameObject(Layout.Read(file));
            string list = Path.Combine(Engine.ResourcesFolder, Path.GetDirectoryName(path) + ".txt");
            string leaf = Path.GetFileName(path);
            if (!File.Exists(list)) return null;
            foreach (string[] entry in File.ReadAllLines(list).Select(l => l.Split(' ', StringSplitOptions.RemoveEmptyEntries)))
                if (entry.Length > 0 && entry[0] == leaf)
                    return path.StartsWith("Sounds/") ? new AudioClip(leaf, entry.Length > 1 ? float.Parse(entry[1], System.Globalization.CultureInfo.InvariantCulture) : 1f) : new Sprite(leaf);
            return null;
        }

        public static T[] LoadAll<T>(string path) where T : Object
        {
            string list = Path.Combine(Engine.ResourcesFolder, path + ".txt");
            if (!File.Exists(list)) return new T[0];
            return File.ReadAllLines(list).Select(l => l.Trim()).Where(l => l.Length > 0).Select(l => new Sprite(l)).OfType<T>().ToArray();
        }
    }

    /// <summary>A blank placeholder: only its name.</summary>
    public class Sprite : Object
    {
        public Sprite(string name) { this.name = name; }
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    /// <summary>
    /// SetTrigger plays the named state's clip: its animation events are sent in order to the same
    /// object, spread over the clip's length. The state Entry plays each time the object becomes
    /// active. The states and their events come from the layout.
    /// </summary>
    public class Animator : Behaviour
    {
        internal Dictionary<string, string[]> states = new Dictionary<string, string[]>();
        internal float length = 1f;
        string[] playing;
        float elapsed;
        int next;
        bool wasActive;

        public void SetTrigger(string name)
        {
            Engine.Print("animation: " + gameObject.name + " " + name);
            Play(name);
        }

        void Play(string state)
        {
            playing = states.TryGetValue(state, out string[] events) ? events : null;
            elapsed = 0f;
            next = 0;
        }

        internal void Tick(float deltaTime)
        {
            bool active = gameObject.activeInHierarchy;
            if (active && !wasActive && playing == null && states.ContainsKey("Entry")) Play("Entry");
            if (!active && wasActive) playing = null;
            wasActive = active;
            if (!active || playing == null) return;
            // Events wait until the object's behaviours have had their Start, as in Unity.
            if (gameObject.components.OfType<MonoBehaviour>().Any(b => !b.started)) return;
            elapsed += deltaTime;
            string[] events = playing;
            while (playing == events && next < events.Length && (events.Length == 1 ? length : length * next / (events.Length - 1)) <= elapsed + 0.0001f)
            {
                string method = events[next++];
                if (method != "_") gameObject.SendMessage(method);
            }
            if (playing == events && next >= events.Length) playing = null;
        }
    }

    public class AudioClip : Object
    {
        public float length { get; private set; }

        internal AudioClip(string name, float length)
        {
            this.name = name;
            this.length = length;
        }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public float volume = 1f;
        float startedAt;
        bool playing;

        public bool isPlaying { get { return playing && clip != null && (loop || Engine.time < startedAt + clip.length); } }

        public void Play()
        {
            Engine.Print("sound: " + (clip == null ? "(no clip)" : clip.name) + (AudioListener.volume == 0f ? " (muted)" : ""));
            startedAt = Engine.time;
            playing = true;
        }

        public void Stop() { playing = false; }
    }

    public static class AudioListener
    {
        public static float volume = 1f;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>Destroys every root not kept with DontDestroyOnLoad and builds the scene's list.</summary>
        public static void LoadScene(string sceneName) { Engine.LoadScene(sceneName); }
    }
}

namespace UnityEngine.Analytics
{
    public static class Analytics
    {
        public static void CustomEvent(string customEventName) { Engine.Print("analytics: " + customEventName); }
    }
}
