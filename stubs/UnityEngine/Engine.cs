// Stands in for the Unity engine's player loop; not Unity API. It keeps the loaded scene, runs its
// frames, sends the scripts their messages and keeps what GUI drew.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        public static readonly List<GameObject> objects = new List<GameObject>();
        public static readonly List<DrawnControl> drawn = new List<DrawnControl>();
        internal static string pending;
        internal static Vector2? click;
        static GameObject hovered;
        static bool wasHeld;

        public static string scene { get; private set; }
        public static bool quit { get; internal set; }

        /// <summary>build creates the scene's objects when it loads.</summary>
        public static void Register(string name, Action build) => scenes[name] = build;

        /// <summary>Puts the scene registered under name in the place of the loaded one.</summary>
        public static void Load(string name)
        {
            objects.Clear();
            hovered = null;
            pending = null;
            quit = false;
            scene = name;
            scenes[name]();
        }

        /// <summary>Moves the pointer to x, y: pixels from the screen's top left.</summary>
        public static void Point(float x, float y) => Input.mousePosition = new Vector3(x, Screen.height - y, 0);

        /// <summary>Runs a frame. With click, the left button is held through it and the GUI gets a
        /// click at the pointer.</summary>
        public static void Frame(bool click = false)
        {
            Input.held = click;
            Engine.click = click ? new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y) : null;
            List<MonoBehaviour> scripts = objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
            foreach (MonoBehaviour s in scripts.Where(s => !s.started))
            {
                s.started = true;
                Send(s, "Start");
            }
            scripts.ForEach(s => Send(s, "Update"));

            Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out RaycastHit hit);
            GameObject pointed = hit.collider?.gameObject;
            if (!ReferenceEquals(pointed, hovered))
            {
                SendAll(hovered, "OnMouseExit");
                SendAll(pointed, "OnMouseEnter");
                hovered = pointed;
            }
            if (click && !wasHeld)
                SendAll(pointed, "OnMouseDown");
            wasHeld = click;

            drawn.Clear();
            foreach (MonoBehaviour s in scripts)
            {
                GUI.contentColor = GUI.backgroundColor = Color.white;
                Send(s, "OnGUI");
            }
            Input.lastPosition = Input.mousePosition;
            if (pending is not null)
                Load(pending);
        }

        static void SendAll(GameObject o, string message) =>
            o?.components.OfType<MonoBehaviour>().ToList().ForEach(s => Send(s, message));

        static void Send(MonoBehaviour script, string message) =>
            script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                ?.Invoke(script, BindingFlags.DoNotWrapExceptions, null, null, null);
    }
}
