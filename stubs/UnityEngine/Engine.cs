// Stand-in for the Unity engine (UnityEngine), not the engine itself: the host's side. It runs frames
// of a fixed step and sends the scripts Unity's messages (Awake, OnEnable, Start, Update, OnGUI,
// OnDisable, OnTriggerEnter, OnCollisionEnter, OnMouseDown), runs coroutines, Invoke and Destroy, and
// builds the scenes that the program registers.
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
        /// Every frame lasts exactly this many seconds of unscaled time, unlike Unity, where a
        /// frame lasts as long as it takes to run.
        /// </summary>
        public const float step = 0.02f;
        const double early = 1e-4;
        public static readonly List<GameObject> objects = new List<GameObject>();
        public static bool quit;
        internal static int loadedLevel, pendingLevel = -1;
        internal static KeyCode? keyDown;
        static KeyCode? keyPressed;
        static readonly List<MonoBehaviour> scripts = new List<MonoBehaviour>();
        static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly List<(MonoBehaviour script, string method, double at)> invokes = new List<(MonoBehaviour, string, double)>();
        static readonly List<(GameObject target, double at)> doomed = new List<(GameObject, double)>();
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
        static double time, realtime;
        static int frame;
        static bool loading;

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public double? until, realUntil;
            public int frame;
        }

        public static void RegisterScene(int level, Action build) => scenes[level] = build;

        /// <summary>Closes the open scene and builds the one registered for this level.</summary>
        public static void LoadScene(int level)
        {
            Unload();
            loadedLevel = level;
            loading = true;
            scenes[level]();
            loading = false;
            foreach (var o in objects.Where(o => o.activeInHierarchy).ToList())
            {
                Activated(o);
            }
        }

        /// <summary>Closes the scene and sets time, sound and input back as at the program's start.</summary>
        public static void Reset()
        {
            Unload();
            scenes.Clear();
            time = 0;
            Time.timeScale = 1;
            AudioListener.pause = false;
            AudioListener.volume = 1;
            quit = false;
            keyPressed = null;
            pendingLevel = -1;
        }

        static void Unload()
        {
            foreach (var o in objects.Where(o => o.activeInHierarchy).ToList())
            {
                Deactivated(o);
            }
            objects.ForEach(o => o.destroyed = true);
            objects.Clear();
            scripts.Clear();
            routines.Clear();
            invokes.Clear();
            doomed.Clear();
            touching.Clear();
        }

        public static void PressKey(KeyCode key) => keyPressed = key;

        public static void RunSeconds(float seconds) => RunFrames((int)Math.Round(seconds / step));

        public static void RunFrames(int count)
        {
            for (int i = 0; i < count && !quit; i++)
            {
                Frame();
            }
        }

        static void Frame()
        {
            frame++;
            Time.deltaTime = step * Time.timeScale;
            time += Time.deltaTime;
            realtime += step;
            keyDown = keyPressed;
            keyPressed = null;
            foreach (var script in Live().Where(s => !s.started))
            {
                script.started = true;
                if (Send(script, "Start") is IEnumerator routine)
                {
                    StartCoroutine(script, routine);
                }
            }
            Physics();
            foreach (var script in Live().Where(s => s.started))
            {
                Send(script, "Update");
            }
            RunRoutines();
            GUI.labels.Clear();
            foreach (var script in Live())
            {
                Send(script, "OnGUI");
            }
            keyDown = null;
            foreach (var (target, at) in doomed.Where(d => d.at <= time + early).ToList())
            {
                doomed.Remove((target, at));
                DestroyNow(target);
            }
            if (pendingLevel >= 0)
            {
                var level = pendingLevel;
                pendingLevel = -1;
                LoadScene(level);
            }
        }

        static List<MonoBehaviour> Live() => scripts.Where(s => s.enabled && !s.gameObject.destroyed && s.gameObject.activeInHierarchy).ToList();

        /// <summary>Sends a message to one script by name, public or not; an exception is logged and the frame goes on.</summary>
        static object Send(MonoBehaviour script, string message, params object[] args)
        {
            var types = args.Select(a => a.GetType()).ToArray();
            for (var type = script.GetType(); type != typeof(MonoBehaviour); type = type.BaseType)
            {
                var method = type.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, types, null);
                if (method == null)
                {
                    continue;
                }
                try
                {
                    return method.Invoke(script, args);
                }
                catch (TargetInvocationException e)
                {
                    Debug.Log(e.InnerException);
                    return null;
                }
            }
            return null;
        }

        /// <summary>Sends a message to every enabled script of an active object.</summary>
        public static void SendMessage(GameObject target, string message, params object[] args)
        {
            foreach (var script in target.GetComponents<MonoBehaviour>())
            {
                // Only enabled scripts hear the message, unlike Unity, which also sends trigger
                // and collision messages to disabled scripts.
                if (script.enabled && target.activeInHierarchy && !target.destroyed)
                {
                    Send(script, message, args);
                }
            }
        }

        internal static void Added(MonoBehaviour script)
        {
            scripts.Add(script);
            if (!loading && script.gameObject.activeInHierarchy)
            {
                Enable(script);
            }
        }

        static void Enable(MonoBehaviour script)
        {
            if (!script.awoken)
            {
                script.awoken = true;
                Send(script, "Awake");
            }
            if (script.enabled)
            {
                Send(script, "OnEnable");
            }
        }

        internal static void EnabledChanged(MonoBehaviour script)
        {
            if (script.enabled)
            {
                Enable(script);
            }
            else
            {
                Send(script, "OnDisable");
            }
        }

        static void Activated(GameObject o)
        {
            foreach (var script in o.GetComponents<MonoBehaviour>())
            {
                Enable(script);
            }
        }

        static void Deactivated(GameObject o)
        {
            foreach (var script in o.GetComponents<MonoBehaviour>().Where(s => s.enabled))
            {
                Send(script, "OnDisable");
            }
        }

        static IEnumerable<GameObject> Tree(GameObject o) => new[] { o }.Concat(o.transform.children.SelectMany(c => Tree(c.gameObject)));

        /// <summary>Applies a change of active state or parent, then tells the scripts whose object was shown or hidden by it.</summary>
        internal static void ChangeHierarchy(GameObject root, Action change)
        {
            var was = Tree(root).ToDictionary(o => o, o => o.activeInHierarchy);
            change();
            if (loading || root.destroyed)
            {
                return;
            }
            foreach (var (o, before) in was)
            {
                if (!before && o.activeInHierarchy)
                {
                    Activated(o);
                }
                else if (before && !o.activeInHierarchy)
                {
                    Deactivated(o);
                }
            }
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            var routine = new Routine { owner = owner, body = body };
            if (Advance(routine))
            {
                routines.Add(routine);
            }
        }

        static bool Advance(Routine routine)
        {
            try
            {
                if (!routine.body.MoveNext())
                {
                    return false;
                }
            }
            catch (Exception e)
            {
                Debug.Log(e);
                return false;
            }
            routine.frame = frame;
            // Any other yielded value resumes the routine on the next frame, unlike Unity, where
            // yielding a coroutine waits for it to finish and WaitForEndOfFrame waits for the
            // frame's end.
            routine.until = routine.body.Current is WaitForSeconds wait ? time + wait.seconds : (double?)null;
            routine.realUntil = routine.body.Current is WaitForSecondsRealtime real ? realtime + real.seconds : (double?)null;
            return true;
        }

        static void RunRoutines()
        {
            foreach (var routine in routines.ToList())
            {
                if (routine.owner.gameObject.destroyed || !routine.owner.gameObject.activeInHierarchy)
                {
                    routines.Remove(routine);
                }
                else if (routine.frame < frame && (routine.until == null || routine.until <= time + early)
                    && (routine.realUntil == null || routine.realUntil <= realtime + early) && !Advance(routine))
                {
                    routines.Remove(routine);
                }
            }
            foreach (var call in invokes.Where(i => i.at <= time + early).ToList())
            {
                invokes.Remove(call);
                if (!call.script.gameObject.destroyed)
                {
                    Send(call.script, call.method);
                }
            }
        }

        internal static void Invoke(MonoBehaviour script, string method, float seconds) => invokes.Add((script, method, time + seconds));

        internal static void Destroy(GameObject target, float seconds) => doomed.Add((target, time + seconds));

        /// <summary>
        /// No script hears OnDestroy here, unlike Unity, which sends it to the scripts of an object
        /// it destroys.
        /// </summary>
        static void DestroyNow(GameObject target)
        {
            if (target.destroyed)
            {
                return;
            }
            if (target.activeInHierarchy)
            {
                target.SetActive(false);
            }
            target.transform.parent = null;
            foreach (var o in Tree(target).ToList())
            {
                o.destroyed = true;
                objects.Remove(o);
                scripts.RemoveAll(s => s.gameObject == o);
            }
        }

        /// <summary>Colliders are boxes; when a solid one comes to overlap another, both objects' scripts hear of it. Two triggers never meet.</summary>
        static void Physics()
        {
            // A contact needs no Rigidbody here, unlike Unity, where one of the two objects must
            // have one; solid boxes also pass through each other.
            var colliders = objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<Collider>()).ToList();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = 0; j < colliders.Count && !colliders[i].isTrigger; j++)
                {
                    if ((colliders[j].isTrigger || j > i) && colliders[i].gameObject != colliders[j].gameObject && colliders[i].bounds.Intersects(colliders[j].bounds))
                    {
                        now.Add((colliders[i], colliders[j]));
                    }
                }
            }
            // Only the start of an overlap is reported: unlike Unity, no Stay or Exit messages are
            // sent for triggers or collisions.
            var entered = now.Where(pair => !touching.Contains(pair)).ToList();
            touching = now;
            foreach (var (a, b) in entered)
            {
                if (a.isTrigger || b.isTrigger)
                {
                    SendMessage(a.gameObject, "OnTriggerEnter", b);
                    SendMessage(b.gameObject, "OnTriggerEnter", a);
                }
                else
                {
                    SendMessage(a.gameObject, "OnCollisionEnter", new Collision { gameObject = b.gameObject });
                    SendMessage(b.gameObject, "OnCollisionEnter", new Collision { gameObject = a.gameObject });
                }
            }
        }
    }
}
