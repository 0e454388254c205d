// Not Unity's API: the stand-in's host, doing what Unity's scene loader, player loop and event
// system do: load a scene afresh, run frames, wait, click, set a slider and print the screen.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class Host
    {
        public const float FrameTime = 0.02f;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static double now;

        /// <summary>Every line written since the scene was loaded.</summary>
        public static readonly List<string> Lines = new List<string>();
        public static bool Quit { get; internal set; }

        public static void Load(Action build)
        {
            objects.Clear();
            coroutines.Clear();
            Lines.Clear();
            now = 0;
            Quit = false;
            PlayerPrefs.Reload();
            build();
        }

        /// <summary>Start for scripts newly active, then FixedUpdate, Update and the coroutines due.</summary>
        public static void Frame()
        {
            now += FrameTime;
            var live = Live().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
            // Unity runs every Awake before any Start. Here, each script's Awake and Start run as
            // a pair.
            foreach (var b in live.Where(b => !b.started && b.gameObject.activeInHierarchy))
            {
                // started is set even when the script is disabled. Because Call skips disabled
                // scripts, their Awake and Start never run, while Unity runs Awake anyway and runs
                // Start once the script is enabled.
                b.started = true;
                Call(b, "Awake");
                Call(b, "Start");
            }
            foreach (var b in live) Call(b, "FixedUpdate");
            foreach (var b in live) Call(b, "Update");
            foreach (var c in coroutines.Where(c => c.resumeAt <= now + 1e-6).ToList())
                if (coroutines.Contains(c)) Step(c);
        }

        public static void Wait(double seconds)
        {
            for (var i = (int)Math.Round(seconds / FrameTime); i > 0; i--) Frame();
        }

        /// <summary>A click on a Button, or on a Toggle, which flips.</summary>
        public static void Click(string path)
        {
            var go = GameObject.Find(path);
            var button = go?.GetComponent<Button>();
            var toggle = go?.GetComponent<Toggle>();
            try
            {
                // A toggle flips even when it is disabled, unlike Unity, where a disabled toggle
                // ignores clicks.
                if (toggle != null) toggle.isOn = !toggle.isOn;
                else if (button != null && button.enabled) button.onClick.Invoke();
                else Log("(" + path + " does not answer)");
            }
            catch (Exception e)
            {
                Report(e);
            }
        }

        public static void Set(string path, float value)
        {
            var slider = GameObject.Find(path)?.GetComponent<Slider>();
            if (slider != null) slider.value = value;
            else Log("(no slider at " + path + ")");
        }

        /// <summary>Every object active in hierarchy, in order, with what it shows; sounds are heard, not shown.</summary>
        public static string Screen()
        {
            var sb = new StringBuilder();
            foreach (var g in Live().Where(g => g.GetComponent<AudioSource>() == null))
            {
                sb.Append(' ', 2 * g.path.Count(c => c == '/')).Append(g.name);
                foreach (var c in g.components)
                    sb.Append(c switch
                    {
                        Text t => " \"" + t.text + "\"",
                        Button b => b.enabled ? " [button]" : " [button, locked]",
                        Toggle t => t.isOn ? " [x]" : " [ ]",
                        Slider s => " = " + s.value.ToString(System.Globalization.CultureInfo.InvariantCulture),
                        Image i => " (" + i.sprite?.name + ")",
                        _ => ""
                    });
                sb.AppendLine();
            }
            return sb.ToString();
        }

        internal static IEnumerable<GameObject> Live() => Walk(objects.Where(g => g.transform.parent == null));

        static IEnumerable<GameObject> Walk(IEnumerable<GameObject> level)
        {
            foreach (var g in level.Where(g => g.activeSelf))
            {
                yield return g;
                foreach (var c in Walk(g.transform.Cast<Transform>().Select(t => t.gameObject))) yield return c;
            }
        }

        internal static void Step(Coroutine c)
        {
            coroutines.Remove(c);
            try
            {
                if (!c.routine.MoveNext()) return;
            }
            catch (Exception e)
            {
                Report(e);
                return;
            }
            c.resumeAt = now + (c.routine.Current is WaitForSeconds w ? w.seconds : FrameTime);
            coroutines.Add(c);
        }

        static void Call(MonoBehaviour b, string method)
        {
            if (!b.enabled || !b.gameObject.activeInHierarchy) return;
            try
            {
                b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(b, null);
            }
            catch (TargetInvocationException e)
            {
                Report(e.InnerException);
            }
        }

        /// <summary>As Unity's event system does, an exception is logged and the game goes on.</summary>
        static void Report(Exception e) => Log(e.GetType().Name + ": " + e.Message);

        internal static void Log(string line)
        {
            Lines.Add(line);
            Console.WriteLine(line);
        }
    }
}
