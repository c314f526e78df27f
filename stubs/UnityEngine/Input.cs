// Stands in for the Unity engine: the pointer, the camera's picking ray, raycasts and Application.
using System;

namespace UnityEngine
{
    public static class Input
    {
        /// <summary>In pixels, from the screen's bottom left.</summary>
        public static Vector3 mousePosition { get; internal set; }
        internal static Vector3 lastPosition;
        internal static bool held;

        public static bool GetButton(string buttonName) => buttonName == "Fire1" && held;

        /// <summary>The pointer's movement since the previous frame, in pixels, times 0.1.</summary>
        public static float GetAxis(string axisName) =>
            axisName == "Mouse X" ? (mousePosition.x - lastPosition.x) * 0.1f :
            axisName == "Mouse Y" ? (mousePosition.y - lastPosition.y) * 0.1f : 0;
    }

    /// <summary>An orthographic camera at z -10, centred on the world's origin, looking along +z,
    /// with 10 world units across the screen's height.</summary>
    public class Camera
    {
        public static Camera main { get; } = new Camera();

        public Ray ScreenPointToRay(Vector3 p)
        {
            float unit = 10f / Screen.height;
            return new Ray(new Vector3((p.x - Screen.width / 2f) * unit, (p.y - Screen.height / 2f) * unit, -10), new Vector3(0, 0, 1));
        }
    }

    public static class Physics
    {
        /// <summary>Hits the nearest object with a collider whose box (centre position, sides localScale) the ray passes through.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            hitInfo = default;
            float nearest = float.MaxValue;
            foreach (GameObject o in Engine.objects)
            {
                Collider c = o.GetComponent<Collider>();
                float distance = c is null ? float.MaxValue : Enter(ray, o.transform);
                if (distance < nearest)
                {
                    nearest = distance;
                    hitInfo.collider = c;
                }
            }
            return hitInfo.collider is not null;
        }

        // How far along the ray it enters the box, or float.MaxValue where it misses.
        static float Enter(Ray ray, Transform box)
        {
            float enter = 0, leave = float.MaxValue;
            for (int a = 0; a < 3; a++)
            {
                float low = box.position[a] - box.localScale[a] / 2, high = box.position[a] + box.localScale[a] / 2;
                float o = ray.origin[a], d = ray.direction[a];
                if (d == 0)
                {
                    if (o < low || o > high) return float.MaxValue;
                    continue;
                }
                enter = Math.Max(enter, Math.Min((low - o) / d, (high - o) / d));
                leave = Math.Min(leave, Math.Max((low - o) / d, (high - o) / d));
            }
            return enter <= leave ? enter : float.MaxValue;
        }
    }

    public static class Application
    {
        /// <summary>The scene registered under name takes the loaded one's place after this frame.</summary>
        public static void LoadLevel(string name) => Engine.pending = name;
        public static void Quit() => Engine.quit = true;
    }
}
