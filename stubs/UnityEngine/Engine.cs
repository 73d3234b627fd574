// Stand-in for the Unity engine's player loop: frames of a fixed step, scaled time, Invoke timers,
// coroutines, delayed destruction and scene loading. The host (examples/Host) and the tests drive it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public const float FrameTime = 0.02f;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Behaviour> behaviours = new List<Behaviour>();
        internal static readonly List<Timer> timers = new List<Timer>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly Dictionary<(Type, string, bool), MethodInfo> methods = new Dictionary<(Type, string, bool), MethodInfo>();
        static List<Behaviour> loading;
        internal static string pendingScene;

        /// <summary>Every exception a script threw; the engine logs it and goes on, as Unity does.</summary>
        public static readonly List<Exception> Errors = new List<Exception>();
        public static IEnumerable<GameObject> Objects { get { return objects.Where(g => !g.destroyed); } }

        public static void RegisterScene(string name, Action build) { scenes[name] = build; }

        /// <summary>Plays frames for that many seconds of real time.</summary>
        public static void Run(float seconds)
        {
            for (int i = (int)Math.Round(seconds / FrameTime); i > 0; i--) Step();
        }

        public static void Step()
        {
            // deltaTime is always the fixed 0.02 s frame times timeScale. Unity instead measures
            // the real length of each frame.
            Time.deltaTime = FrameTime * Time.timeScale;
            Time.frameCount++;
            Input.BeginFrame();
            Gizmos.drawn.Clear();
            foreach (var b in Live(false))
            {
                b.started = true;
                Send(b, "Start");
            }
            // FixedUpdate runs once every frame, even while timeScale is 0. Unity calls no
            // FixedUpdate when timeScale is zero.
            foreach (var b in Live()) Send(b, "FixedUpdate");
            Physics.SendStays();
            foreach (var b in Live()) Send(b, "Update");
            RunTimers();
            RunCoroutines();
            foreach (var b in Live()) Send(b, "OnDrawGizmos");
            Input.EndFrame();
            if (pendingScene != null) LoadNow();
        }

        /// <summary>Clears every object, timer and setting of the engine, for a fresh start.</summary>
        public static void Reset()
        {
            foreach (var go in objects.ToList()) DestroyNow(go);
            objects.Clear();
            behaviours.Clear();
            timers.Clear();
            coroutines.Clear();
            Errors.Clear();
            pendingScene = null;
            Time.timeScale = 1f;
            AudioListener.volume = 1f;
            RenderSettings.Default();
            Physics.overlaps.Clear();
            Input.Clear();
        }

        static List<Behaviour> Live(bool started = true)
        {
            return behaviours.Where(b => !b.destroyed && b.enabled && b.awake && b.gameObject.activeInHierarchy && b.started == started).ToList();
        }

        static void LoadNow()
        {
            string name = pendingScene;
            pendingScene = null;
            if (!scenes.TryGetValue(name, out var build))
            {
                Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings");
                return;
            }
            foreach (var go in objects.Where(g => g.transform.parent == null && !g.transform.root.gameObject.keptOnLoad).ToList())
                DestroyNow(go);
            Console.WriteLine("== scene " + name + " ==");
            RenderSettings.Default();
            loading = new List<Behaviour>();
            try { build(); }
            finally
            {
                var built = loading;
                loading = null;
                foreach (var b in built)
                    if (!b.destroyed && b.gameObject.activeInHierarchy) Wake(b);
            }
        }

        internal static void Wake(Behaviour b)
        {
            if (loading != null) { loading.Add(b); return; }
            if (!b.awake)
            {
                b.awake = true;
                Send(b, "Awake");
            }
            if (b.enabled && !b.enabledCalled && !b.destroyed && b.gameObject.activeInHierarchy) Enable(b);
        }

        internal static void Enable(Behaviour b)
        {
            b.enabledCalled = true;
            Send(b, "OnEnable");
        }

        internal static void Disable(Behaviour b)
        {
            b.enabledCalled = false;
            Send(b, "OnDisable");
        }

        internal static void Activate(GameObject go)
        {
            foreach (var b in go.components.OfType<Behaviour>().ToList()) Wake(b);
        }

        internal static void Deactivate(GameObject go)
        {
            foreach (var b in go.components.OfType<Behaviour>().ToList())
            {
                coroutines.RemoveAll(c => ReferenceEquals(c.owner, b));
                if (b.enabledCalled) Disable(b);
            }
        }

        internal static void ScheduleDestroy(Object obj, float delay)
        {
            timers.Add(new Timer { target = obj, remaining = delay, repeat = -1f });
        }

        /// <summary>
        /// Destruction sends OnDisable to behaviours whose OnEnable ran, but it never sends
        /// OnDestroy. Unity sends OnDestroy after OnDisable.
        /// </summary>
        static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            if (obj is GameObject go)
            {
                foreach (var t in go.transform.Subtree().Reverse().ToList())
                {
                    foreach (var c in t.gameObject.components.ToList()) DestroyNow(c);
                    t.gameObject.destroyed = true;
                    objects.RemoveAll(g => ReferenceEquals(g, t.gameObject));
                }
                go.transform.SetParent(null);
                return;
            }
            var comp = (Component)obj;
            if (comp is Behaviour b)
            {
                if (b.enabledCalled) Disable(b);
                behaviours.RemoveAll(x => ReferenceEquals(x, b));
            }
            comp.destroyed = true;
            if (comp is Transform) return;
            comp.gameObject.components.RemoveAll(x => ReferenceEquals(x, comp));
            timers.RemoveAll(t => ReferenceEquals(t.owner, comp));
            coroutines.RemoveAll(c => ReferenceEquals(c.owner, comp));
        }

        internal class Timer
        {
            public MonoBehaviour owner;
            public Object target;
            public string method;
            public float remaining, repeat;
        }

        internal static void AddTimer(MonoBehaviour owner, string method, float time, float repeat)
        {
            timers.Add(new Timer { owner = owner, method = method, remaining = time, repeat = repeat });
        }

        static void RunTimers()
        {
            foreach (var t in timers.ToList())
            {
                if (!timers.Contains(t)) continue;
                t.remaining -= Time.deltaTime;
                if (t.remaining > 0f) continue;
                if (t.repeat >= 0f) t.remaining += t.repeat;
                else timers.Remove(t);
                // A destroy timer has no owner and calls nothing; its object may be gone already.
                if (t.owner is null) DestroyNow(t.target);
                else if (!t.owner.destroyed) Call(t.owner, t.method, null, true);
            }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string name)
        {
            var c = new Coroutine { owner = owner, routine = routine, name = name, startFrame = Time.frameCount };
            coroutines.Add(c);
            Resume(c);
            return c;
        }

        static void Resume(Coroutine c)
        {
            bool more;
            try { more = c.routine.MoveNext(); }
            catch (Exception e) { Report(c.owner, c.name, e); more = false; }
            if (!more) { coroutines.Remove(c); return; }
            // Any yielded value other than WaitForSeconds, WaitForFixedUpdate included, resumes on
            // the next frame after Update and the timers. Unity resumes a WaitForFixedUpdate right
            // after the physics step.
            c.wait = c.routine.Current is WaitForSeconds w ? w.seconds : 0f;
        }

        static void RunCoroutines()
        {
            foreach (var c in coroutines.ToList())
            {
                if (!coroutines.Contains(c) || c.startFrame == Time.frameCount) continue;
                c.wait -= Time.deltaTime;
                if (c.wait <= 0f) Resume(c);
            }
        }

        /// <summary>Calls an engine message on a component if it has one, by name, as the engine does.</summary>
        internal static void Send(Component target, string method, object arg = null) { Call(target, method, arg, false); }

        /// <summary>Calls a method found by name (public or not); logs what it throws and goes on.</summary>
        internal static object Call(Component target, string method, object arg, bool warnMissing)
        {
            var m = Find(target.GetType(), method, arg != null) ?? (arg != null ? Find(target.GetType(), method, false) : null);
            if (m == null)
            {
                if (warnMissing) Debug.LogError("Trying to Invoke method: " + target.GetType().Name + "." + method + " couldn't be called.");
                return null;
            }
            try { return m.Invoke(target, m.GetParameters().Length == 1 ? new[] { arg } : null); }
            catch (TargetInvocationException e) { Report(target, method, e.InnerException); return null; }
        }

        static void Report(Component target, string method, Exception e)
        {
            Errors.Add(e);
            Debug.LogError(e.GetType().Name + " in " + target.GetType().Name + "." + method + ": " + e.Message + " " + e.StackTrace?.Split('\n').FirstOrDefault()?.Trim());
        }

        static MethodInfo Find(Type type, string name, bool withArg)
        {
            var key = (type, name, withArg);
            if (methods.TryGetValue(key, out var found)) return found;
            for (var t = type; t != null && t != typeof(Component) && found == null; t = t.BaseType)
                found = t.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == name && m.GetParameters().Length == (withArg ? 1 : 0) && !m.IsGenericMethod);
            return methods[key] = found;
        }
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal string name;
        internal float wait;
        internal int startFrame;
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForFixedUpdate { }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float timeScale = 1f;
        public static int frameCount { get; internal set; }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>The load completes at the end of the frame, as in the engine.</summary>
        public static void LoadScene(string sceneName) { Engine.pendingScene = sceneName; }
    }
}
