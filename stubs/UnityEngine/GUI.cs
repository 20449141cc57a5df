// Stand-in for the Unity engine: immediate-mode GUI (plain: draws nothing, no button is ever pressed).
namespace UnityEngine
{
    public class GUIStyleState
    {
        public Color textColor { get; set; } = Color.black;
    }

    public class GUIStyle
    {
        public GUIStyleState normal { get; set; } = new GUIStyleState();
        public int fontSize { get; set; }
    }

    public sealed class GUILayoutOption { }

    public static class GUI
    {
        public static void Label(Rect position, string text) { }
        public static void Label(Rect position, string text, GUIStyle style) { }
        public static bool Button(Rect position, string text) { return false; }
    }

    public static class GUILayout
    {
        public static bool Button(string text, params GUILayoutOption[] options) { return false; }
        public static string TextArea(string text, params GUILayoutOption[] options) { return text; }
    }

    // no GUI events are raised, so there is no current event
    public sealed class Event
    {
        public static Event current { get { return null; } }
        public EventType type { get; set; }
        public Vector2 mousePosition { get; set; }
    }

    public enum EventType { mouseDown = 0, MouseDrag = 3 }
}
