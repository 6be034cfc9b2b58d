// Stand-in for the Unity engine (UnityEngine): immediate-mode GUI (GUI, GUISkin, GUIStyle). Draws nothing; TextField returns
// the text the host typed (GUI.TypedText). Written from the callers in src/; not Unity's code.
using System;

namespace UnityEngine
{
    public enum TextAnchor { UpperLeft = 0, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
    public enum FontStyle { Normal = 0, Bold = 1, Italic = 2, BoldAndItalic = 3 }

    public class GUIStyleState
    {
        public Color textColor { get; set; } = Color.black;
        public Texture2D background { get; set; }
    }

    public sealed class GUIStyle
    {
        public GUIStyle() { }
        public GUIStyle(GUIStyle other)
        {
            if (other == null) return;
            font = other.font; fontSize = other.fontSize; fontStyle = other.fontStyle; alignment = other.alignment; wordWrap = other.wordWrap;
            normal = new GUIStyleState { textColor = other.normal.textColor, background = other.normal.background };
        }
        public Font font { get; set; }
        public int fontSize { get; set; }
        public FontStyle fontStyle { get; set; }
        public TextAnchor alignment { get; set; }
        public bool wordWrap { get; set; }
        public GUIStyleState normal { get; set; } = new GUIStyleState();
        public static GUIStyle none => new GUIStyle();
    }

    public sealed class GUISkin : ScriptableObject
    {
        public Font font { get; set; }
        public GUIStyle label { get; set; } = new GUIStyle();
        public GUIStyle textField { get; set; } = new GUIStyle();
        public GUIStyle button { get; set; } = new GUIStyle();
        public GUIStyle box { get; set; } = new GUIStyle();
        public GUIStyle textArea { get; set; } = new GUIStyle();
    }

    public static class GUI
    {
        public static string TypedText;
        static GUISkin skinF;
        public static GUISkin skin { get => skinF ??= new GUISkin(); set => skinF = value; }
        public static Color color { get; set; } = Color.white;
        public static Color backgroundColor { get; set; } = Color.white;
        public static Color contentColor { get; set; } = Color.white;
        public static bool enabled { get; set; } = true;
        public static int depth { get; set; }

        /// <summary>
        /// These draw nothing in this stub, unlike Unity, which renders them during OnGUI.
        /// </summary>
        public static void DrawTexture(Rect position, Texture image) { }
        public static void Label(Rect position, string text) { }
        public static void Label(Rect position, string text, GUIStyle style) { }
        public static void Label(Rect position, Texture image) { }
        public static void Box(Rect position, string text) { }
        public static void Box(Rect position, string text, GUIStyle style) { }
        /// <summary>
        /// Always false in this stub, so no click ever arrives; in Unity a button returns true in
        /// the frame it is clicked.
        /// </summary>
        public static bool Button(Rect position, string text) => false;
        public static bool Button(Rect position, string text, GUIStyle style) => false;
        public static bool Button(Rect position, Texture image) => false;
        public static string TextField(Rect position, string text) => TextField(position, text, -1);
        public static string TextField(Rect position, string text, GUIStyle style) => TextField(position, text, -1);
        public static string TextField(Rect position, string text, int maxLength) => TextField(position, text, maxLength, null);
        /// <summary>
        /// Gives the host's TypedText once and then clears it, cut to maxLength when that is 0 or
        /// more, or else the given text unchanged; Unity returns the text as the user edits the
        /// field.
        /// </summary>
        public static string TextField(Rect position, string text, int maxLength, GUIStyle style)
        {
            if (TypedText == null) return text;
            string t = TypedText;
            TypedText = null;
            return maxLength >= 0 && t.Length > maxLength ? t.Substring(0, maxLength) : t;
        }

        internal static void ResetAll()
        {
            TypedText = null; skinF = null; color = backgroundColor = contentColor = Color.white; enabled = true; depth = 0;
        }
    }
}
