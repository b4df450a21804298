// Stand-in for the Unity engine: a scene of plain objects, with only the members that the mod and its host's part use.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public override string ToString()
        {
            return $"({x:0.##}, {y:0.##}, {z:0.##})";
        }
    }

    public class Object
    {
        static readonly List<Object> made = new List<Object>();

        public string name;

        public Object()
        {
            made.Add(this);
        }

        // Copies a GameObject with its transform and components; each enabled behaviour of the copy runs OnEnable at once.
        public static T Instantiate<T>(T original) where T : Object
        {
            // Only a GameObject can be copied here, unlike Unity, which also takes a component and
            // returns the copy's matching component.
            GameObject source = original as GameObject;
            GameObject copy = new GameObject(source.name + "(Clone)");
            copy.transform.position = source.transform.position;
            copy.transform.localScale = source.transform.localScale;
            foreach (Component component in source.components.Where(c => !(c is Transform)))
            {
                // MemberwiseClone copies every field, private ones included, while Unity copies
                // only serialized fields.
                Component clone = (Component)component.MemberwiseClone();
                made.Add(clone);
                copy.Attach(clone);
            }
            return copy as T;
        }

        // Takes the object, and a GameObject's components, out of the scene at once.
        public static void Destroy(Object obj)
        {
            // Removal is immediate here, unlike Unity, which destroys the object only after the
            // current frame's updates.
            made.RemoveAll(o => o == obj || o is Component c && c.gameObject == obj);
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            // Objects come back in creation order, unlike Unity, which promises no order.
            return made.OfType<T>().ToArray();
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();

        public Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
        }

        public T GetComponent<T>() where T : Component
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            return (T)Attach(new T());
        }

        internal Component Attach(Component component)
        {
            component.gameObject = this;
            components.Add(component);
            if (component is Behaviour behaviour && behaviour.enabled)
            {
                behaviour.RunOnEnable();
            }
            return component;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform
        {
            get { return gameObject.transform; }
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 localScale = new Vector3(1, 1, 1);
    }

    public class Behaviour : Component
    {
        bool on = true;

        public bool enabled
        {
            get { return on; }
            set
            {
                bool was = on;
                on = value;
                if (on && !was)
                {
                    RunOnEnable();
                }
            }
        }

        // Calls the behaviour's own OnEnable, public or not, so that a patch on it runs.
        internal void RunOnEnable()
        {
            GetType().GetMethod("OnEnable", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);
        }
    }

    public class MonoBehaviour : Behaviour
    {
    }

    public static class Random
    {
        static readonly System.Random source = new System.Random();

        // Both ends included.
        public static float Range(float min, float max)
        {
            return min + (max - min) * source.Next(1000001) / 1000000f;
        }

        // max excluded.
        public static int Range(int min, int max)
        {
            return source.Next(min, max);
        }
    }
}
