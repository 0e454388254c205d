// Stand-in for Unity's engine (not Unity): the objects, components, coroutines, settings and sound
// that the scripts use, under Unity's names, doing the real work on this machine.
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public class GameObject
    {
        public string name;
        public Transform transform { get; }
        internal readonly List<Component> components = new List<Component>();
        bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Host.objects.Add(this);
        }

        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        internal string path => transform.parent == null ? name : transform.parent.gameObject.path + "/" + name;

        public void SetActive(bool value)
        {
            active = value;
            // As in Unity, an object's coroutines end when it goes inactive.
            Host.coroutines.RemoveAll(c => !c.owner.gameObject.activeInHierarchy);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            // Unity runs Awake immediately when a component is added to an active object. Here,
            // Awake and Start wait for the next Host.Frame.
            var c = new T { gameObject = this };
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public Component GetComponent(System.Type type) => components.FirstOrDefault(type.IsInstanceOfType);

        /// <summary>An active object by name, or by path such as "a/b/c", as in Unity.</summary>
        public static GameObject Find(string name)
        {
            var live = Host.Live().ToList();
            return live.FirstOrDefault(g => g.path == name) ?? live.FirstOrDefault(g => g.path.EndsWith("/" + name));
        }
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Transform : Component, IEnumerable
    {
        readonly List<Transform> children = new List<Transform>();
        public Transform parent { get; private set; }

        public void SetParent(Transform p)
        {
            parent?.children.Remove(this);
            parent = p;
            p?.children.Add(this);
        }

        public IEnumerator GetEnumerator() => children.GetEnumerator();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            // Unity refuses to start a coroutine on an inactive object. Here, it starts
            // regardless.
            var c = new Coroutine { owner = this, routine = routine };
            Host.Step(c);
            return c;
        }

        public static void print(object message) => Debug.Log(message);
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal double resumeAt;
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public static class Time
    {
        /// <summary>
        /// The value is fixed at 0.02 every frame, whereas Unity measures each real frame.
        /// </summary>
        public static float deltaTime => Host.FrameTime;
    }

    public static class Random
    {
        static readonly System.Random rng = new System.Random();
        public static int Range(int minInclusive, int maxExclusive) => rng.Next(minInclusive, maxExclusive);
    }

    public struct Mathf
    {
        public static int RoundToInt(float f) => (int)System.Math.Round(f);
    }

    public static class Debug
    {
        public static void Log(object message) => Host.Log(message?.ToString());
    }

    public static class Application
    {
        public static void Quit()
        {
            Host.Log("Application.Quit");
            Host.Quit = true;
        }
    }

    /// <summary>Saved settings, written through to PlayerPrefs.txt (key=value lines) in the working folder.</summary>
    public static class PlayerPrefs
    {
        const string file = "PlayerPrefs.txt";
        static Dictionary<string, string> prefs;

        static Dictionary<string, string> Prefs => prefs ??= File.Exists(file)
            ? File.ReadAllLines(file).Select(l => l.Split('=', 2)).ToDictionary(p => p[0], p => p[1])
            : new Dictionary<string, string>();

        internal static void Reload() => prefs = null;

        static void Save() => File.WriteAllLines(file, Prefs.Select(p => p.Key + "=" + p.Value));

        public static void SetString(string key, string value)
        {
            Prefs[key] = value;
            // The file is rewritten on every set. Unity writes on PlayerPrefs.Save or on quit.
            Save();
        }

        public static void SetInt(string key, int value) => SetString(key, value.ToString(CultureInfo.InvariantCulture));
        public static void SetFloat(string key, float value) => SetString(key, value.ToString("R", CultureInfo.InvariantCulture));
        public static string GetString(string key) => Prefs.TryGetValue(key, out var v) ? v : "";
        public static int GetInt(string key) => int.TryParse(GetString(key), NumberStyles.Integer, CultureInfo.InvariantCulture, out var v) ? v : 0;
        public static float GetFloat(string key) => float.TryParse(GetString(key), NumberStyles.Float, CultureInfo.InvariantCulture, out var v) ? v : 0f;
        public static bool HasKey(string key) => Prefs.ContainsKey(key);

        public static void DeleteAll()
        {
            Prefs.Clear();
            Save();
        }
    }

    /// <summary>There is no sound device: Play and Stop write a line naming the source by its path.</summary>
    public class AudioSource : Behaviour
    {
        public float volume = 1f;
        public bool isPlaying { get; private set; }

        public void Play()
        {
            // The flag stays true until Stop is called, whereas in Unity isPlaying turns false
            // when the clip ends.
            isPlaying = true;
            Host.Log("♪ " + gameObject.path);
        }

        public void Stop()
        {
            isPlaying = false;
            Host.Log("♪ stop " + gameObject.path);
        }
    }

    /// <summary>A blank placeholder image with a name.</summary>
    public class Sprite
    {
        public string name;
    }
}
