// A stand-in for the Unity engine, not Unity's code: the host's part (levels, frames, clicks) and the small engine types.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    // What Unity's player loop does, run by the host: the running level, the builders of the levels, frames and clicks.
    public static class Engine
    {
        public static readonly List<GameObject> objects = new List<GameObject>();
        public static readonly Dictionary<int, Action> levels = new Dictionary<int, Action>();
        internal static readonly List<Invoke> invokes = new List<Invoke>();
        internal static float time;

        internal class Invoke
        {
            public MonoBehaviour behaviour;
            public string method;
            public float due;
            public float rate;
        }

        // Keeps an object out of the running level, for Instantiate to copy.
        public static GameObject Prefab(GameObject gameObject)
        {
            objects.Remove(gameObject);
            return gameObject;
        }

        public static void Frame(float seconds)
        {
            Time.deltaTime = seconds * Time.timeScale;
            time += Time.deltaTime;
            foreach (var behaviour in Running()) Begin(behaviour);
            foreach (var behaviour in Running())
            {
                Begin(behaviour);
                Send(behaviour, "Update");
            }
            foreach (var invoke in invokes.ToArray())
            {
                for (; invoke.due <= time; invoke.due += invoke.rate) Send(invoke.behaviour, invoke.method);
            }
            invokes.RemoveAll(i => i.behaviour.gameObject.destroyed);
            objects.RemoveAll(g => g.destroyed);
        }

        // A click reaches an object's scripts only through an enabled collider.
        public static void Click(GameObject gameObject)
        {
            var collider = gameObject.GetComponent<BoxCollider2D>();
            if (!gameObject.activeSelf || collider == null || !collider.enabled) return;
            foreach (var behaviour in gameObject.GetComponents<MonoBehaviour>()) Send(behaviour, "OnMouseDown");
        }

        static IEnumerable<MonoBehaviour> Running() =>
            objects.ToArray().SelectMany(g => g.GetComponents<MonoBehaviour>()).Where(b => b.enabled && b.gameObject.activeSelf);

        static void Begin(MonoBehaviour behaviour)
        {
            if (behaviour.started) return;
            behaviour.started = true;
            Send(behaviour, "Start");
        }

        // As Unity does, an exception in a script is logged and the frame goes on.
        static void Send(MonoBehaviour behaviour, string message)
        {
            var method = behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try { method?.Invoke(behaviour, null); }
            catch (TargetInvocationException e) { Console.Error.WriteLine(behaviour.GetType().Name + "." + message + ": " + e.InnerException.Message); }
        }
    }

    public static class Application
    {
        // Empties the running level and builds the one that the host registered under this index.
        public static void LoadLevel(int index)
        {
            Engine.objects.Clear();
            Engine.invokes.Clear();
            Engine.levels[index]();
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float timeScale = 1;
    }

    public enum KeyCode { W, A, S, D }

    public static class Input
    {
        public static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();

        public static bool GetKey(KeyCode key) => held.Contains(key);
    }

    public static class Random
    {
        static readonly System.Random generator = new System.Random();

        public static int Range(int min, int max) => generator.Next(min, max);

        public static float Range(float min, float max) => min + (float)generator.NextDouble() * (max - min);
    }

    // Art is blank: a sprite is only its name.
    public class Sprite : Object
    {
        public string name;
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
    }

    public class BoxCollider2D : Behaviour
    {
    }

    // A plain orthographic camera looking along z from its object's position, its view 10 units wide and high.
    public class Camera : Behaviour
    {
        const float size = 10;

        public Vector3 WorldToViewportPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3((p.x - c.x) / size + 0.5f, (p.y - c.y) / size + 0.5f, p.z - c.z);
        }

        public Vector3 ViewportToWorldPoint(Vector3 v)
        {
            Vector3 c = transform.position;
            return new Vector3(c.x + (v.x - 0.5f) * size, c.y + (v.y - 0.5f) * size, c.z + v.z);
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }
}
