// Stand-in for the Unity engine's devices and services: the console (Debug), the application,
// input, saved preferences, sound, animation, lighting and gizmos. Each device prints one readable
// line of what it is asked, or keeps what it was set to, for the host and the tests to read.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogError(object message) { Console.WriteLine("Error: " + message); }
    }

    public enum RuntimePlatform { OSXPlayer = 1, IPhonePlayer = 8, Android = 11 }

    public static class Application
    {
        public static RuntimePlatform platform = RuntimePlatform.Android;

        /// <summary>Raised by Quit after the preferences are saved; the host ends the program on it.</summary>
        public static event Action quitting;

        public static void OpenURL(string url) { Console.WriteLine("Open URL: " + url); }

        public static void Quit()
        {
            Console.WriteLine("Application.Quit");
            PlayerPrefs.Save();
            quitting?.Invoke();
        }
    }

    public enum KeyCode { Escape = 27, H = 104 }

    /// <summary>A key or click pressed by the host counts for the next frame only.</summary>
    public static class Input
    {
        static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();
        static bool clicked, clickDown;
        public static Vector3 mousePosition;

        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
        public static bool GetButtonDown(string buttonName) { return buttonName == "Fire1" && clickDown; }

        public static void PressKey(KeyCode key) { pressed.Add(key); }

        public static void Click(float x, float y)
        {
            mousePosition = new Vector3(x, y, 0f);
            clicked = true;
        }

        internal static void BeginFrame()
        {
            down.UnionWith(pressed);
            pressed.Clear();
            clickDown = clicked;
            clicked = false;
        }

        internal static void EndFrame()
        {
            down.Clear();
            clickDown = false;
        }

        internal static void Clear()
        {
            pressed.Clear();
            EndFrame();
            clicked = false;
        }
    }

    /// <summary>Values live in memory, are read from the host's file at start and written on Save and on quit.</summary>
    public static class PlayerPrefs
    {
        static readonly SortedDictionary<string, object> values = new SortedDictionary<string, object>(StringComparer.Ordinal);
        static string file;

        public static void UseFile(string path)
        {
            file = path;
            values.Clear();
            if (!File.Exists(path)) return;
            foreach (var parts in File.ReadAllLines(path).Select(l => l.Split('\t')).Where(p => p.Length == 3))
                values[parts[0]] = parts[1] == "int" ? int.Parse(parts[2]) : (object)parts[2];
        }

        public static void Save()
        {
            if (file == null) return;
            File.WriteAllLines(file, values.Select(kv => kv.Key + "\t" + (kv.Value is int ? "int" : "string") + "\t" + kv.Value));
        }

        public static IEnumerable<KeyValuePair<string, object>> All { get { return values; } }

        public static bool HasKey(string key) { return values.ContainsKey(key); }
        public static void DeleteAll() { values.Clear(); }
        public static int GetInt(string key, int defaultValue = 0) { return values.TryGetValue(key, out var v) && v is int i ? i : defaultValue; }
        public static void SetInt(string key, int value) { values[key] = value; }
        public static string GetString(string key, string defaultValue = "") { return values.TryGetValue(key, out var v) && v is string s ? s : defaultValue; }
        public static void SetString(string key, string value) { values[key] = value; }
    }

    public class AudioClip : Object { }

    public static class AudioListener
    {
        public static float volume = 1f;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
            Console.WriteLine("Music: " + clip?.name + Muted());
        }

        public void Stop() { isPlaying = false; }
        public void Pause() { isPlaying = false; }
        public void PlayOneShot(AudioClip oneShot) { Console.WriteLine("Sound: " + oneShot?.name + Muted()); }

        static string Muted() { return AudioListener.volume == 0f ? " (muted)" : ""; }
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value) { bools[name] = value; }
        public bool GetBool(string name) { return bools.TryGetValue(name, out var v) && v; }
    }

    public class Animation : Behaviour
    {
        public string lastPlayed;

        public bool Play(string animation)
        {
            lastPlayed = animation;
            return true;
        }
    }

    public class Material : Object { }

    /// <summary>Each scene carries its own lighting: a scene load starts from the defaults, no sky and black ambient.</summary>
    public static class RenderSettings
    {
        public static Material skybox;
        public static Color ambientLight;

        internal static void Default()
        {
            skybox = null;
            ambientLight = Color.black;
        }
    }

    /// <summary>The engine calls OnDrawGizmos each frame, as the editor's scene view does; this keeps the frame's drawings.</summary>
    public static class Gizmos
    {
        public static Color color = Color.white;
        public static readonly List<string> drawn = new List<string>();

        public static void DrawSphere(Vector3 center, float radius) { drawn.Add(color + " sphere at " + center + " radius " + radius); }
        public static void DrawWireCube(Vector3 center, Vector3 size) { drawn.Add(color + " wire cube at " + center + " size " + size); }
    }
}
