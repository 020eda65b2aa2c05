// A stand-in for the Unity engine, not Unity's code: the objects of a running level and their components.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        // Copies a prefab with its components and their field values into the running level.
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            // The clone keeps the prefab's name, so the tests find clones by it. Unity appends
            // "(Clone)" to the original's name.
            var clone = new GameObject(original.name) { tag = original.tag };
            clone.components.Clear();
            foreach (var component in original.components)
            {
                var copy = (Component)component.MemberwiseClone();
                copy.gameObject = clone;
                clone.components.Add(copy);
            }
            clone.transform.position = position;
            clone.transform.localRotation = rotation;
            clone.SetActive(original.activeSelf);
            return clone;
        }

        // What is destroyed leaves the level at the end of the frame.
        public static void Destroy(Object obj)
        {
            obj.destroyed = true;
        }

        public static implicit operator bool(Object obj)
        {
            return obj != null && !obj.destroyed && !(obj is Component component && component.gameObject.destroyed);
        }
    }

    public class GameObject : Object
    {
        public string name;
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        internal List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public Transform transform => GetComponent<Transform>();

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        public void SetActive(bool value) => activeSelf = value;

        /// <summary>
        /// A tag that no object has, even one never defined, gives an empty array here, unlike
        /// Unity, which throws for a tag that is not defined.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.objects.Where(g => g.activeSelf && g.tag == tag).ToArray();

        public static GameObject FindGameObjectWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();

        public static GameObject FindWithTag(string tag) => FindGameObjectWithTag(tag);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Engine.invokes.Add(new Engine.Invoke { behaviour = this, method = methodName, due = Engine.time + time, rate = repeatRate });
        }
    }

    public class Transform : Component
    {
        public Transform parent;
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;

        public Vector3 position
        {
            // Only the parent's position is added here, whereas Unity also applies the parent's
            // rotation and scale.
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }

        // No script turns an object that it moves, so this moves along the world's axes.
        public void Translate(float x, float y, float z) => position += new Vector3(x, y, z);

        // Turns the object's forward (z) axis toward the target, the world's y axis up.
        public void LookAt(Transform target)
        {
            Vector3 d = target.position - position;
            double flat = System.Math.Sqrt(d.x * d.x + d.z * d.z);
            localRotation.eulerAngles = new Vector3(Degrees(System.Math.Atan2(-d.y, flat)), Degrees(System.Math.Atan2(d.x, d.z)), 0);
        }

        static float Degrees(double radians) => (float)((radians * 180 / System.Math.PI + 360) % 360);
    }
}
