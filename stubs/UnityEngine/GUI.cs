// Stand-in for the Unity engine (UnityEngine.dll): the immediate-mode GUI of the debug panels
// (OnGUI). Nothing is drawn and OnGUI is never sent: a control returns the value it was given,
// and a button is never pressed.
namespace UnityEngine
{
    /// <summary>
    /// GUI styles, layout calls and controls with empty bodies; only properties set on a style or
    /// the event are kept.
    /// </summary>
    public class GUIStyleState { public Color textColor { get; set; } }
    public class GUIStyle
    {
        public GUIStyleState normal { get; set; } = new GUIStyleState();
        public int fontSize { get; set; }
    }
    public sealed class GUILayoutOption { }
    public class Event
    {
        /// <summary>
        /// Unity swaps in the event being handled; here one fixed instance lasts, and keyCode
        /// changes only when code sets it.
        /// </summary>
        public static Event current { get; } = new Event();
        public KeyCode keyCode { get; set; }
    }

    public static class GUI
    {
        public static bool Button(Rect position, string text) { return false; }
        public static void Label(Rect position, string text) { }
        public static void Label(Rect position, string text, GUIStyle style) { }
        public static bool Toggle(Rect position, bool value, string text) { return value; }
        public static string TextField(Rect position, string text) { return text; }
        public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue) { return value; }
    }

    public static class GUILayout
    {
        public static GUILayoutOption Width(float width) { return new GUILayoutOption(); }
        public static GUILayoutOption Height(float height) { return new GUILayoutOption(); }
        public static void Space(float pixels) { }
        public static void BeginHorizontal(params GUILayoutOption[] options) { }
        public static void EndHorizontal() { }
        public static void BeginVertical(params GUILayoutOption[] options) { }
        public static void EndVertical() { }
        public static Vector2 BeginScrollView(Vector2 scrollPosition, bool alwaysShowHorizontal, bool alwaysShowVertical, params GUILayoutOption[] options) { return scrollPosition; }
        public static void EndScrollView() { }
        public static string TextArea(string text, params GUILayoutOption[] options) { return text; }
        public static bool Toggle(bool value, string text, params GUILayoutOption[] options) { return value; }
    }
}
