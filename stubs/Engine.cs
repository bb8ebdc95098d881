// Stand-in for the Unity engine's own part: the frame loop and the scene table. The console host in
// example/ and the tests drive it; the game's scripts reach it only through the engine's API.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>
        /// A pending Invoke (method) or a suspended coroutine (routine).
        /// </summary>
        class Timer
        {
            public MonoBehaviour owner;
            public double due;
            public int frame;
            public string method;
            public IEnumerator routine;
        }

        /// <summary>
        /// Scene name to the builder that fills the scene, as the scene file would.
        /// </summary>
        public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> pendingDestroy = new List<Object>();
        static readonly List<Timer> timers = new List<Timer>();
        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        /// <summary>
        /// Frame lengths are floats, so a timer counts as due a hair early rather than a frame late.
        /// </summary>
        const double Tolerance = 1e-4;
        static double time;
        static int frame;
        static bool inFrame;
        static string pendingScene;

        public static string LoadedScene { get; private set; }

        /// <summary>
        /// The loaded scene's objects.
        /// </summary>
        public static IReadOnlyList<GameObject> Objects
        {
            get { return objects; }
        }

        /// <summary>
        /// Runs one frame: Awake on each behaviour whose object is newly active, Start on those enabled,
        /// then FixedUpdate, Update, the due Invokes and coroutines, LateUpdate; then the pending
        /// Destroys and the pending scene load.
        /// </summary>
        public static void RunFrame(float seconds)
        {
            inFrame = true;
            frame++;
            Time.unscaledDeltaTime = seconds;
            Time.deltaTime = seconds * Time.timeScale;
            time += Time.deltaTime;
            Wake();
            Send("FixedUpdate");
            Send("Update");
            foreach (Timer timer in timers.Where(t => t.due <= time + Tolerance && t.frame < frame).OrderBy(t => t.due).ToList())
            {
                timers.Remove(timer);
                if (timer.routine == null && timer.owner)
                {
                    Call(timer.owner, timer.method);
                }
                else if (timer.owner && timer.owner.gameObject.activeInHierarchy)
                {
                    Step(timer.owner, timer.routine);
                }
            }
            Send("LateUpdate");
            inFrame = false;
            foreach (Object obj in pendingDestroy.ToList())
            {
                Remove(obj);
            }
            pendingDestroy.Clear();
            if (pendingScene != null)
            {
                string scene = pendingScene;
                pendingScene = null;
                Load(scene);
            }
        }

        /// <summary>
        /// Drops every object of the loaded scene, with its Invokes and coroutines, runs the builder of that
        /// name and wakes its behaviours: at the end of the frame, or at once outside a frame.
        /// </summary>
        internal static void LoadLevel(string scene)
        {
            if (inFrame)
            {
                pendingScene = scene;
            }
            else
            {
                Load(scene);
            }
        }

        /// <summary>
        /// A fresh start of the game, for the tests: no scene, no prefs, nothing pending.
        /// </summary>
        public static void Reset()
        {
            Load(null);
            time = 0;
            PlayerPrefs.values.Clear();
            Time.timeScale = 1;
            Input.touches = new Touch[0];
            AudioListener.volume = 1;
            RenderSettings.skybox = null;
        }

        static void Load(string scene)
        {
            foreach (GameObject o in objects)
            {
                o.destroyed = true;
                o.components.ForEach(c => c.destroyed = true);
            }
            objects.Clear();
            timers.Clear();
            pendingDestroy.Clear();
            LoadedScene = scene;
            if (scene != null)
            {
                // As in Unity, the loaded scene is awake before any frame or input reaches it.
                Scenes[scene]();
                Wake();
            }
        }

        static void Remove(Object target)
        {
            target.destroyed = true;
            Component component = target as Component;
            if (component != null)
            {
                component.gameObject.components.Remove(component);
                return;
            }
            GameObject gone = (GameObject)target;
            objects.Remove(gone);
            gone.components.ForEach(c => c.destroyed = true);
            foreach (GameObject child in objects.Where(o => o.transform.parent == gone.transform).ToList())
            {
                Remove(child);
            }
        }

        /// <summary>
        /// Awake on each behaviour whose object is newly active in the hierarchy, then Start on those that
        /// are enabled, until none is new.
        /// </summary>
        static void Wake()
        {
            List<MonoBehaviour> fresh;
            do
            {
                while ((fresh = Behaviours().Where(b => !b.awoken).ToList()).Count > 0)
                {
                    foreach (MonoBehaviour b in fresh.Where(b => b.gameObject.activeInHierarchy))
                    {
                        b.awoken = true;
                        Call(b, "Awake");
                    }
                }
                fresh = Behaviours().Where(b => b.enabled && !b.started).ToList();
                foreach (MonoBehaviour b in fresh.Where(b => b.enabled && b.gameObject.activeInHierarchy))
                {
                    b.started = true;
                    Call(b, "Start");
                }
            } while (fresh.Count > 0);
        }

        static List<MonoBehaviour> Behaviours()
        {
            return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
        }

        static void Send(string message)
        {
            foreach (MonoBehaviour b in Behaviours().Where(b => b.started))
            {
                Send(b, message);
            }
        }

        static void Send(MonoBehaviour b, string message)
        {
            if (b && b.enabled && b.gameObject.activeInHierarchy)
            {
                Call(b, message);
            }
        }

        /// <summary>
        /// Calls a method by name whatever its access; an exception goes to the log and the frame goes on.
        /// </summary>
        static void Call(MonoBehaviour b, string name)
        {
            MethodInfo method = Method(b.GetType(), name);
            try
            {
                if (method != null)
                {
                    method.Invoke(b, null);
                }
            }
            catch (TargetInvocationException e)
            {
                Debug.Log(e.InnerException);
            }
        }

        static MethodInfo Method(Type type, string name)
        {
            string key = type.FullName + "." + name;
            MethodInfo method;
            if (!methods.TryGetValue(key, out method))
            {
                for (Type t = type; method == null && t != typeof(MonoBehaviour); t = t.BaseType)
                {
                    method = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                }
                methods[key] = method;
            }
            return method;
        }

        internal static void Invoke(MonoBehaviour owner, string method, float delay)
        {
            timers.Add(new Timer { owner = owner, due = time + delay, frame = frame, method = method });
        }

        /// <summary>
        /// Runs a coroutine to its next yield and sets when it resumes.
        /// </summary>
        internal static void Step(MonoBehaviour owner, IEnumerator routine)
        {
            try
            {
                if (!routine.MoveNext())
                {
                    return;
                }
            }
            catch (Exception e)
            {
                Debug.Log(e);
                return;
            }
            WaitForSeconds wait = routine.Current as WaitForSeconds;
            timers.Add(new Timer { owner = owner, due = time + (wait == null ? 0 : wait.seconds), frame = frame, routine = routine });
        }
    }
}
