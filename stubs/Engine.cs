// Stands in for the Unity engine's player loop: the host (the start or a test) registers the scene
// builders, drives the frames, presses keys and reports which colliders touch. There is no physics
// and no drawing: Render gives the scene as text.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        internal static string sceneToLoad;
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly List<GameObject> destroyed = new List<GameObject>();
        static readonly List<MonoBehaviour> waking = new List<MonoBehaviour>();
        static bool building;

        /// <summary>A fresh engine: no objects, no scenes, saves kept in the given file.</summary>
        public static void Reset(string prefsFile)
        {
            objects.Clear();
            keys.Clear();
            scenes.Clear();
            destroyed.Clear();
            sceneToLoad = null;
            Time.timeScale = 1f;
            AudioListener.volume = 1f;
            PlayerPrefs.Load(prefsFile);
        }

        public static void AddScene(string name, Action build) => scenes[name] = build;

        /// <summary>Takes an object out of the scene: it gets no messages until Instantiate copies it.</summary>
        public static GameObject Prefab(GameObject gameObject)
        {
            objects.Remove(gameObject);
            return gameObject;
        }

        public static void Press(KeyCode key) => keys.Add(key);

        /// <summary>The host reports that the colliders of two objects touch.</summary>
        public static void Touch(GameObject a, GameObject b)
        {
            var colliderA = a.GetComponent<Collider2D>();
            var colliderB = b.GetComponent<Collider2D>();
            Send(a, "OnTriggerEnter2D", colliderB);
            Send(b, "OnTriggerEnter2D", colliderA);
        }

        /// <summary>One frame: the Starts, then the host's input (taps, touches, keys), then the Updates.</summary>
        public static void Frame(Action input = null)
        {
            var running = objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
            foreach (var script in running.Where(s => Runs(s) && !s.started))
            {
                script.started = true;
                Send(script, "Start");
            }
            input?.Invoke();
            foreach (var script in running.Where(s => Runs(s) && s.started))
            {
                Send(script, "Update");
            }
            Sweep();
            keys.Clear();
            if (sceneToLoad != null)
            {
                var name = sceneToLoad;
                sceneToLoad = null;
                objects.RemoveAll(o => !o.kept);
                building = true;
                scenes[name]();
                building = false;
                foreach (var script in waking.Where(s => objects.Contains(s.gameObject)).ToList())
                {
                    Send(script, "Awake");
                }
                waking.Clear();
                Sweep();
            }
        }

        public static string Render()
        {
            var text = new StringBuilder($"volume {Number(AudioListener.volume)}\n");
            foreach (var o in objects.Where(o => o.active))
            {
                text.Append($"{o.name} {o.transform.position}");
                foreach (var c in o.components)
                {
                    if (c is Image image && image.enabled && image.sprite != null) text.Append($" sprite {image.sprite.name}");
                    if (c is Text label) text.Append($" text \"{label.text}\"");
                    if (c is LineRenderer line) text.Append($" line {line.GetPosition(0)} to {line.GetPosition(1)}");
                    if (c is ParticleSystem particles) text.Append($" particles at {Number(particles.time)}s");
                }
                text.Append('\n');
            }
            return text.ToString();
        }

        internal static string Number(float value) => value.ToString("0.##", CultureInfo.InvariantCulture);

        internal static void Destroy(Object obj) => destroyed.Add((GameObject)obj);

        internal static void Added(Component component)
        {
            if (component is MonoBehaviour script && objects.Contains(component.gameObject) && component.gameObject.active)
            {
                if (building) waking.Add(script);
                else Send(script, "Awake");
            }
        }

        /// <summary>
        /// Components are copied field by field, so a field pointing at another component of the
        /// original still points there and arrays are shared, and children are not copied; Unity
        /// copies the whole hierarchy and points such references at the copy.
        /// </summary>
        internal static GameObject Instantiate(GameObject original, Transform parent, Vector3? position)
        {
            var copy = new GameObject(original.name + "(Clone)") { tag = original.tag, active = original.active };
            copy.components.Clear();
            foreach (var component in original.components)
            {
                var clone = component.Clone();
                clone.gameObject = copy;
                copy.components.Add(clone);
                if (clone is Transform t) copy.transform = t;
            }
            copy.transform.parent = parent;
            if (position.HasValue) copy.transform.position = position.Value;
            foreach (var component in copy.components) Added(component);
            return copy;
        }

        static bool Runs(MonoBehaviour script) =>
            script.enabled && script.gameObject.active && objects.Contains(script.gameObject);

        static void Sweep()
        {
            objects.RemoveAll(destroyed.Contains);
            destroyed.Clear();
        }

        static void Send(GameObject target, string message, Collider2D other)
        {
            foreach (var script in target.components.OfType<MonoBehaviour>().ToList()) Send(script, message, other);
        }

        static void Send(MonoBehaviour script, string message, params object[] args)
        {
            var method = script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic,
                null, args.Select(a => a?.GetType() ?? typeof(Collider2D)).ToArray(), null);
            method?.Invoke(script, BindingFlags.DoNotWrapExceptions, null, args, null);
        }
    }

    /// <summary>Saved values as key=value lines in a file that the host chooses.</summary>
    public static class PlayerPrefs
    {
        static string file;
        static readonly Dictionary<string, int> values = new Dictionary<string, int>();

        internal static void Load(string path)
        {
            file = path;
            values.Clear();
            if (!File.Exists(path)) return;
            foreach (var line in File.ReadAllLines(path).Where(l => l.Contains('=')))
            {
                var parts = line.Split('=', 2);
                values[parts[0]] = int.Parse(parts[1], CultureInfo.InvariantCulture);
            }
        }

        public static bool HasKey(string key) => values.ContainsKey(key);

        public static int GetInt(string key) => values.TryGetValue(key, out var value) ? value : 0;

        /// <summary>
        /// Each SetInt rewrites the whole file at once in this stub, while Unity keeps changes in
        /// memory until PlayerPrefs.Save or the application quits.
        /// </summary>
        public static void SetInt(string key, int value)
        {
            values[key] = value;
            File.WriteAllLines(file, values.Select(p => $"{p.Key}={p.Value}"));
        }
    }
}
