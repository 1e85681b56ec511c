// Stand-in for the Unity engine: immediate-mode GUI. Each call records what it would draw on the
// frame's screen list; a button is pressed when the host's click for this frame falls inside it.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Fixed at Repaint here; in Unity this value changes as OnGUI also runs for layout and input
    /// events.
    /// </summary>
    public enum ScaleMode { StretchToFill, ScaleAndCrop }

    public enum EventType { Repaint }

    /// <summary>The GUI event in hand: here each OnGUI pass is the frame's one repaint.</summary>
    public class Event
    {
        public static readonly Event current = new Event();
        public EventType type => EventType.Repaint;
    }

    public class GUIStyle
    {
        public int fontSize;
        public GUIStyle() { }
        /// <summary>
        /// Copies only fontSize. Unity's copy constructor copies every setting of the style.
        /// </summary>
        public GUIStyle(GUIStyle other) { fontSize = other.fontSize; }
    }

    public class GUISkin : Object
    {
        public GUIStyle box = new GUIStyle(), button = new GUIStyle(), label = new GUIStyle();
    }

    public class GUILayoutOption
    {
        internal float width = -1, height = -1;
    }

    public static class GUI
    {
        public static GUISkin skin;
        static readonly Stack<Rect> groups = new Stack<Rect>();

        internal static Rect Draw(string kind, Rect r, string text)
        {
            if (groups.Count > 0) { r.x += groups.Peek().x; r.y += groups.Peek().y; }
            Engine.drawing.Add(new Drawn { Kind = kind, Rect = r, Text = text ?? "", Skin = skin == null ? "" : skin.name });
            return r;
        }

        public static void Box(Rect position, string text) => Draw("box", position, text);
        /// <summary>
        /// Here, as in Label and Button, the style is ignored; Unity draws with it.
        /// </summary>
        public static void Box(Rect position, string text, GUIStyle style) => Draw("box", position, text);
        public static void Label(Rect position, string text, GUIStyle style) => Draw("label", position, text);
        public static bool Button(Rect position, string text, GUIStyle style) => Button(position, text);
        public static bool Button(Rect position, string text)
        {
            Rect r = Draw("button", position, text);
            if (Engine.Click == null || !r.Contains(Engine.Click.Value)) return false;
            Engine.Click = null;
            return true;
        }
        public static void DrawTexture(Rect position, Texture2D image, ScaleMode scaleMode) => Draw("texture", position, image?.name);
        public static void BeginGroup(Rect position) => groups.Push(Draw("group", position, ""));
        public static void EndGroup() => groups.Pop();
    }

    public static class GUILayout
    {
        public static GUILayoutOption Width(float width) => new GUILayoutOption { width = width };
        public static GUILayoutOption Height(float height) => new GUILayoutOption { height = height };
        public static void BeginArea(Rect screenRect) => GUI.BeginGroup(screenRect);
        public static void EndArea() => GUI.EndGroup();

        /// <summary>
        /// The scroll position is returned unchanged. Unity returns the position after the user
        /// scrolls.
        /// </summary>
        public static Vector2 BeginScrollView(Vector2 scrollPosition, params GUILayoutOption[] options)
        {
            Rect r = new Rect(0, 0, 0, 0);
            foreach (GUILayoutOption o in options) { if (o.width >= 0) r.width = o.width; if (o.height >= 0) r.height = o.height; }
            GUI.BeginGroup(r);
            return scrollPosition;
        }
        public static void EndScrollView() => GUI.EndGroup();
        public static void Label(string text, params GUILayoutOption[] options) => GUI.Draw("label", new Rect(0, 0, 0, 0), text);
    }
}
