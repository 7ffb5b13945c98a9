// A plain stand-in for the Unity engine, not the engine: the frame loop that calls the scripts,
// and the small static services they use (Time, Input, Application, scenes, PlayerPrefs, Debug,
// Random). Engine is the part the host drives: it builds a scene, steps frames and presses keys.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>The host's scene builders, by build index.</summary>
        public static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
        public static readonly List<GameObject> objects = new List<GameObject>();
        public static int frame;
        public static bool quit;

        internal class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator routine;
            public string method;
            public double at;
            public float repeat;
        }

        internal static readonly List<Routine> routines = new List<Routine>(), calls = new List<Routine>();
        internal static readonly Dictionary<GameObject, double> doomed = new Dictionary<GameObject, double>();
        internal static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();
        internal static List<Action> answers = new List<Action>();
        internal static int activeScene, pendingScene = -1;
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
        const double Early = 1e-4;

        /// <summary>Ends all that runs, then builds the scene of that index at time 0.</summary>
        public static void Load(int index)
        {
            quit = false;
            frame = 0;
            routines.Clear();
            calls.Clear();
            answers.Clear();
            pressed.Clear();
            Build(index);
        }

        public static void Press(KeyCode key) => pressed.Add(key);

        public static void Wait(float seconds)
        {
            for (int n = (int)Math.Round(seconds / Time.deltaTime); n > 0 && !quit; n--)
                Step();
        }

        public static void Step()
        {
            down.Clear();
            down.UnionWith(pressed);
            pressed.Clear();
            double now = Time.time + Early;
            foreach (var script in Scripts().Where(s => !s.awoken).ToList())
            {
                script.awoken = true;
                Call(script, "Awake");
            }
            foreach (var script in Scripts().Where(s => s.awoken && !s.started && s.enabled).ToList())
            {
                script.started = true;
                Call(script, "Start");
            }
            foreach (var script in Scripts().Where(s => s.started && s.enabled).ToList())
                if (script.gameObject.activeInHierarchy)
                    Call(script, "Update");

            var due = answers;
            answers = new List<Action>();
            due.ForEach(answer => answer());
            foreach (var r in routines.ToList())
                if (r.owner == null || !r.owner.gameObject.activeInHierarchy)
                    routines.Remove(r);
                else if (r.at <= now)
                    Resume(r);
            foreach (var c in calls.ToList())
                if (c.owner == null)
                    calls.Remove(c);
                else if (c.at <= now)
                {
                    Call(c.owner, c.method);
                    c.at += c.repeat;
                    if (c.repeat <= 0)
                        calls.Remove(c);
                }

            var live = objects.Where(o => o.activeInHierarchy).ToList();
            foreach (var body in live.Select(o => o.GetComponent<Rigidbody2D>()).Where(b => b != null))
                body.transform.position += (Vector3)(body.velocity * Time.deltaTime);
            var colliders = live.Select(o => o.GetComponent<Collider2D>()).Where(c => c != null && c.enabled).ToList();
            var overlaps = new HashSet<(Collider2D, Collider2D)>();
            // In this stub every overlapping pair of enabled circle colliders gets trigger
            // messages; Unity sends OnTriggerEnter2D only when one collider is a trigger and a
            // Rigidbody2D is involved.
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                    if (Vector2.Distance(colliders[i].transform.position, colliders[j].transform.position) < colliders[i].radius + colliders[j].radius)
                        overlaps.Add((colliders[i], colliders[j]));
            foreach (var (a, b) in overlaps.Except(touching))
                Trigger("OnTriggerEnter2D", a, b);
            foreach (var (a, b) in touching.Except(overlaps))
                Trigger("OnTriggerExit2D", a, b);
            touching = overlaps;

            foreach (var view in live.Select(o => o.GetComponent<SpriteRenderer>()).Where(r => r != null))
            {
                var p = view.transform.position;
                // Visibility here is a fixed box 9 units wide and 5 high on each side of the
                // origin, not what a camera sees as in Unity.
                bool inside = Math.Abs(p.x) <= 9 && Math.Abs(p.y) <= 5;
                if (view.visible && !inside)
                    view.gameObject.SendMessage("OnBecameInvisible");
                view.visible = inside;
            }

            foreach (var (obj, at) in doomed.ToList())
                if (at <= now)
                    DestroyNow(obj);
            frame++;
            if (pendingScene >= 0)
                Build(pendingScene);
        }

        internal static void Call(MonoBehaviour script, string method, params object[] args)
        {
            if (script == null)
                return;
            var found = script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, args.Select(a => a.GetType()).ToArray(), null);
            try
            {
                found?.Invoke(script, args);
            }
            catch (TargetInvocationException e)
            {
                // As Unity does, an exception in a script is logged and the frame goes on.
                Debug.Log(e.InnerException);
            }
        }

        internal static void Resume(Routine r)
        {
            if (!routines.Contains(r))
                routines.Add(r);
            // Only WaitForSeconds sets a delay here, and any other yielded value waits one frame;
            // Unity waits for a yielded coroutine to finish.
            if (r.routine.MoveNext())
                r.at = Time.time + ((r.routine.Current as WaitForSeconds)?.seconds ?? Time.deltaTime);
            else
                routines.Remove(r);
        }

        static IEnumerable<MonoBehaviour> Scripts() =>
            objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>());

        static void Trigger(string message, Collider2D a, Collider2D b)
        {
            if (a != null && b != null)
            {
                a.gameObject.SendMessage(message, b);
                b.gameObject.SendMessage(message, a);
            }
        }

        static void Build(int index)
        {
            pendingScene = -1;
            if (!scenes.ContainsKey(index))
            {
                Debug.Log("Error: scene " + index + " is not in the build");
                return;
            }
            foreach (var obj in objects.ToList())
                DestroyNow(obj);
            activeScene = index;
            scenes[index]();
        }

        static void DestroyNow(GameObject obj)
        {
            doomed.Remove(obj);
            if (obj.destroyed)
                return;
            obj.destroyed = true;
            obj.components.ForEach(part => part.destroyed = true);
            objects.Remove(obj);
            obj.transform.parent?.children.Remove(obj.transform);
            obj.transform.children.ToList().ForEach(child => DestroyNow(child.gameObject));
        }
    }

    public static class Time
    {
        /// <summary>
        /// Fixed at 0.02 seconds in this stub, whereas Unity measures how long each frame actually
        /// took.
        /// </summary>
        public static float deltaTime => 0.02f;
        public static float smoothDeltaTime => 0.02f;
        public static float fixedDeltaTime => 0.02f;
        /// <summary>
        /// Here time counts stepped frames times 0.02, so 50 steps are always one second; Unity's
        /// time follows the real clock.
        /// </summary>
        public static float time => Engine.frame * 0.02f;
    }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) => Engine.down.Contains(key);
    }

    public static class Application
    {
        public static int loadedLevel => Engine.activeScene;
        public static void LoadLevel(int index) => SceneManager.LoadScene(index);
        /// <summary>
        /// This stub only logs the address, whereas Unity opens it.
        /// </summary>
        public static void OpenURL(string url) => Debug.Log("Application.OpenURL " + url);

        /// <summary>
        /// Here Quit only sets the flag that the host loop checks; Unity ends the player.
        /// </summary>
        public static void Quit()
        {
            Debug.Log("Application.Quit");
            Engine.quit = true;
        }
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        /// <summary>
        /// Values live in memory only and are lost when the process ends, unlike Unity's stored
        /// preferences.
        /// </summary>
        public static int GetInt(string key) => ints.GetValueOrDefault(key);
        public static void SetInt(string key, int value) => ints[key] = value;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    /// <summary>One System.Random with a fixed seed.</summary>
    public static class Random
    {
        static readonly System.Random random = new System.Random(1);
        public static int Range(int min, int max) => random.Next(min, max);
        public static float Range(float min, float max) => min + (max - min) * random.Next(int.MaxValue) / (int.MaxValue - 1f);
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex;
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene() => new Scene { buildIndex = Engine.activeScene };
        public static void LoadScene(int sceneBuildIndex) => Engine.pendingScene = sceneBuildIndex;
    }
}
