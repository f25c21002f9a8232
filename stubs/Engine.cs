// A plain stand-in for the Unity engine: the player loop, scene loading, triggers and coroutines,
// driven by a host program in place of Unity. Nothing is rendered, simulated or played aloud.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public const float FrameTime = 0.02f;

        /// <summary>The build list: a name and a builder per scene index.</summary>
        public static (string name, Action build)[] scenes = new (string, Action)[0];

        /// <summary>What happened since the host last cleared it: loads, clips, prefs, quit.</summary>
        public static readonly List<string> events = new List<string>();

        public static readonly List<GameObject> objects = new List<GameObject>();

        public static bool quit;

        internal static readonly List<Object> doomed = new List<Object>();
        internal static int? next;
        internal static double levelTime;
        static double clock;
        static readonly List<(MonoBehaviour owner, IEnumerator routine, double due)> routines = new List<(MonoBehaviour, IEnumerator, double)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>Clears every bit of engine state, takes the build list and loads its first scene.</summary>
        public static void Start(params (string name, Action build)[] buildList)
        {
            objects.Clear(); doomed.Clear(); routines.Clear(); events.Clear(); PlayerPrefs.store.Clear();
            Input.axes.Clear(); Input.acceleration = default; Input.click = null; Input.keyDown = null;
            GUI.drawn.Clear(); GUI.skin = null;
            next = null; quit = false; clock = 0;
            Time.timeScale = 1; AudioListener.volume = 1; Screen.showCursor = true; Screen.sleepTimeout = 0;
            RenderSettings.ambientLight = default;
            scenes = buildList;
            Load(0, true);
        }

        /// <summary>One frame: Start, Update, FixedUpdate while time runs, due coroutines, OnGUI;
        /// then one-frame input is cleared, destroyed objects go and a requested scene loads.</summary>
        public static void Frame()
        {
            Time.deltaTime = FrameTime * Time.timeScale;
            clock += Time.deltaTime;
            levelTime += Time.deltaTime;
            var live = Behaviours(objects);
            foreach (var b in live)
                if (!b.started && Active(b))
                {
                    b.started = true;
                    Send(b, "Start");
                }
            foreach (var b in live) if (Active(b)) Send(b, "Update");
            if (Time.deltaTime > 0)
                foreach (var b in live) if (Active(b)) Send(b, "FixedUpdate");
            foreach (var r in routines.ToArray())
                if (clock >= r.due - 1e-6)
                {
                    routines.Remove(r);
                    if (Active(r.owner)) Run(r.owner, r.routine);
                }
            GUI.drawn.Clear();
            foreach (var b in live)
                if (Active(b))
                {
                    GUI.color = new Color(1, 1, 1, 1);
                    GUI.skin = null;
                    Send(b, "OnGUI");
                }
            Input.click = null;
            Input.keyDown = null;
            foreach (var o in doomed) Remove(o);
            doomed.Clear();
            if (next is int index)
            {
                next = null;
                Load(index, false);
            }
        }

        /// <summary>The ball enters or leaves the trigger of target.</summary>
        public static void Trigger(GameObject target, bool enter)
        {
            foreach (var b in Behaviours(new[] { target }))
                if (Active(b)) Send(b, enter ? "OnTriggerEnter" : "OnTriggerExit", new object[] { null });
        }

        /// <summary>The scripts on these objects, as they stand now.</summary>
        static List<MonoBehaviour> Behaviours(IEnumerable<GameObject> from)
        {
            var found = new List<MonoBehaviour>();
            foreach (var g in from)
                foreach (var c in g.components)
                    if (c is MonoBehaviour b) found.Add(b);
            return found;
        }

        static bool Active(MonoBehaviour b) => b && b.enabled && b.gameObject.active;

        static void Load(int index, bool first)
        {
            foreach (var g in objects.ToArray())
                if (!g.kept) Remove(g);
            Application.loadedLevel = index;
            levelTime = 0;
            events.Add("load " + index + " " + scenes[index].name);
            scenes[index].build();
            if (first) return;
            foreach (var b in Behaviours(objects))
                if (Active(b)) Send(b, "OnLevelWasLoaded", index);
        }

        static void Remove(Object o)
        {
            o.destroyed = true;
            if (o is GameObject g && objects.Remove(g))
                foreach (var c in g.components) c.destroyed = true;
        }

        /// <summary>Calls a message method by name, public or not, as Unity does; an IEnumerator result
        /// runs as a coroutine.</summary>
        static void Send(MonoBehaviour b, string name, params object[] args)
        {
            var key = (b.GetType(), name);
            if (!methods.TryGetValue(key, out var m))
                methods[key] = m = b.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m == null) return;
            var result = m.Invoke(b, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : args, null);
            if (result is IEnumerator routine) Run(b, routine);
        }

        static void Run(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine.MoveNext())
                routines.Add((owner, routine, clock + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
        }
    }
}
