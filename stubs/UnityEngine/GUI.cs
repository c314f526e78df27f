// Stands in for the Unity engine: immediate-mode GUI, recording each control drawn in a frame.
using System.Collections.Generic;

namespace UnityEngine
{
    public class GUIStyle { }

    public class GUISkin
    {
        public GUIStyle label = new GUIStyle();
    }

    /// <summary>A control drawn in the last frame: not Unity API, the engine's record of it.</summary>
    public class DrawnControl
    {
        public string kind, text;
        public Rect rect;
        public bool? state;
        public Color color;

        public override string ToString() =>
            kind + " " + rect + " \"" + text.Replace("\n", "\\n") + "\"" + (state is null ? "" : state.Value ? " ticked" : " unticked") + " " + color;
    }

    public static class GUI
    {
        public delegate void WindowFunction(int id);

        public static GUISkin skin { get; } = new GUISkin();
        public static Color contentColor = Color.white;
        public static Color backgroundColor = Color.white;

        // Where (0, 0) of the window or scroll view being drawn lies on the screen.
        static Vector2 origin;
        static readonly Stack<Vector2> origins = new Stack<Vector2>();

        static DrawnControl Draw(string kind, Rect r, string text, bool? state = null)
        {
            var control = new DrawnControl { kind = kind, rect = new Rect(r.x + origin.x, r.y + origin.y, r.width, r.height), text = text, state = state, color = contentColor };
            Engine.drawn.Add(control);
            return control;
        }

        // True when the frame's click lies inside the control; the control uses the click up.
        static bool Clicked(DrawnControl control)
        {
            if (Engine.click is not Vector2 point || !control.rect.Contains(point)) return false;
            Engine.click = null;
            return true;
        }

        public static void Label(Rect position, string text) => Draw("Label", position, text);
        public static void Box(Rect position, string text) => Draw("Box", position, text);
        /// <summary>
        /// The style is ignored and the text comes back as given, since no typing reaches this
        /// stub; Unity's TextArea draws with the style and returns the text as the user edited it.
        /// </summary>
        public static string TextArea(Rect position, string text, GUIStyle style) => Draw("TextArea", position, text).text;
        public static bool Button(Rect position, string text) => Clicked(Draw("Button", position, text));
        /// <summary>
        /// The style is dropped here, whereas Unity draws the button with it.
        /// </summary>
        public static bool Button(Rect position, string text, GUIStyle style) => Button(position, text);

        public static bool Toggle(Rect position, bool value, string text)
        {
            DrawnControl control = Draw("Toggle", position, text, value);
            if (Clicked(control)) control.state = value = !value;
            return value;
        }

        public static Rect Window(int id, Rect clientRect, WindowFunction func, string text)
        {
            Begin(Draw("Window", clientRect, text).rect, Vector2.zero);
            func(id);
            End();
            return clientRect;
        }

        public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect, bool alwaysShowHorizontal, bool alwaysShowVertical)
        {
            Begin(Draw("ScrollView", position, string.Empty).rect, scrollPosition);
            return scrollPosition;
        }

        public static void EndScrollView() => End();

        static void Begin(Rect area, Vector2 scroll)
        {
            origins.Push(origin);
            origin = new Vector2(area.x - scroll.x, area.y - scroll.y);
        }

        static void End() => origin = origins.Pop();
    }
}
