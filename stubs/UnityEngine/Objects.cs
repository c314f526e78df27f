// Stands in for the Unity engine: scene objects, their components and Resources.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        string ownName;
        public virtual string name { get => ownName; set => ownName = value; }
        /// <summary>
        /// Only null reads as false here; Unity's operator also gives false for an object that has
        /// been destroyed.
        /// </summary>
        public static implicit operator bool(Object o) => o is not null;
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public int layer;

        /// <summary>A new object, with a transform, in the loaded scene.</summary>
        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public Transform transform => GetComponent<Transform>();
        public Renderer renderer => GetComponent<Renderer>();

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        public static GameObject Find(string name) => Engine.objects.Find(o => o.name == name);

        public static GameObject CreatePrimitive(PrimitiveType type)
        {
            var o = new GameObject(type.ToString());
            o.AddComponent<Renderer>();
            o.AddComponent<Collider>();
            return o;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component
    {
        internal bool started;
        public static void print(object message) => Console.WriteLine(message);
    }

    public class Transform : Component
    {
        Vector3 angles;
        public Vector3 position;
        public Vector3 localScale = new Vector3(1, 1, 1);

        /// <summary>Read back with each angle in 0–360.</summary>
        public Vector3 localEulerAngles
        {
            get => new Vector3(Wrap(angles.x), Wrap(angles.y), Wrap(angles.z));
            set => angles = value;
        }

        static float Wrap(float a)
        {
            a %= 360;
            return a < 0 ? a + 360 : a;
        }

        /// <summary>Turns the angles by angle degrees about the axis (exact for the axis-aligned turns the scripts make).</summary>
        public void Rotate(Vector3 axis, float angle) => angles = angles + axis * angle;
        /// <summary>
        /// Adds straight onto the stored angles; Unity composes a rotation about the three axes, so
        /// results differ from Unity's when more than one axis turns.
        /// </summary>
        public void Rotate(float x, float y, float z) => angles = angles + new Vector3(x, y, z);
    }

    public class Material
    {
        public Color color = Color.white;
    }

    public class Renderer : Component
    {
        public Material material = new Material();
    }

    public class Collider : Component { }

    public class Rigidbody : Component
    {
        public bool freezeRotation;
    }

    public class TextAsset : Object
    {
        public string text { get; internal set; }
    }

    public static class Resources
    {
        /// <summary>The text asset in Resources/path.txt beside the program, or null.</summary>
        public static Object Load(string path)
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt");
            return File.Exists(file) ? new TextAsset { name = path, text = File.ReadAllText(file) } : null;
        }
    }
}
