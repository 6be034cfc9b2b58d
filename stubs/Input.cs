// Stand-in for the Unity engine (UnityEngine): Input (mouse and keys set by the host, no touches), KeyCode, Touch, TouchPhase.
// Written from the callers in src/; not Unity's code.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum TouchPhase { Began = 0, Moved = 1, Stationary = 2, Ended = 3, Canceled = 4 }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public Vector2 deltaPosition { get; set; }
        public float deltaTime { get; set; }
        public TouchPhase phase { get; set; }
        public int tapCount { get; set; }
    }

    public static class Input
    {
        static Vector3 mouse, lastMouse, mouseDelta;
        static readonly bool[] held = new bool[3], prevHeld = new bool[3], down = new bool[3], up = new bool[3];
        static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>(), prevKeys = new HashSet<KeyCode>(), keysDown = new HashSet<KeyCode>(), keysUp = new HashSet<KeyCode>();

        /// <summary>
        /// Unity's Input has no such setters. Here the host feeds the state, and the button and key
        /// down and up flags change only at the next BeginFrame.
        /// </summary>
        public static void SetMousePosition(Vector3 pixels) { mouse = new Vector3(pixels.x, pixels.y, 0f); }
        public static void SetMouseButton(int button, bool down) { if (button >= 0 && button < 3) held[button] = down; }
        public static void SetKey(KeyCode key, bool down) { if (down) keys.Add(key); else keys.Remove(key); }

        internal static void BeginFrame()
        {
            for (int i = 0; i < 3; i++) { down[i] = held[i] && !prevHeld[i]; up[i] = !held[i] && prevHeld[i]; prevHeld[i] = held[i]; }
            keysDown.Clear(); keysDown.UnionWith(keys.Except(prevKeys));
            keysUp.Clear(); keysUp.UnionWith(prevKeys.Except(keys));
            prevKeys.Clear(); prevKeys.UnionWith(keys);
            mouseDelta = mouse - lastMouse; lastMouse = mouse;
        }
        internal static void ResetAll()
        {
            mouse = lastMouse = mouseDelta = Vector3.zero;
            for (int i = 0; i < 3; i++) held[i] = prevHeld[i] = down[i] = up[i] = false;
            keys.Clear(); prevKeys.Clear(); keysDown.Clear(); keysUp.Clear();
        }

        static int MouseIndex(KeyCode k) => k >= KeyCode.Mouse0 && k <= KeyCode.Mouse2 ? k - KeyCode.Mouse0 : -1;
        static bool In(int b) => b >= 0 && b < 3;
        public static Vector3 mousePosition => mouse;
        /// <summary>
        /// Always zero in this stub, and mousePresent is always true whatever the device, unlike
        /// Unity, which reports the real wheel and mouse.
        /// </summary>
        public static Vector2 mouseScrollDelta => Vector2.zero;
        public static bool mousePresent => true;
        public static bool GetMouseButton(int button) => In(button) && held[button];
        public static bool GetMouseButtonDown(int button) => In(button) && down[button];
        public static bool GetMouseButtonUp(int button) => In(button) && up[button];
        public static bool GetKey(KeyCode key) { int m = MouseIndex(key); return m >= 0 ? held[m] : keys.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { int m = MouseIndex(key); return m >= 0 ? down[m] : keysDown.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { int m = MouseIndex(key); return m >= 0 ? up[m] : keysUp.Contains(key); }
        public static bool anyKey => keys.Count > 0 || held.Any(b => b);
        public static bool anyKeyDown => keysDown.Count > 0 || down.Any(b => b);
        /// <summary>
        /// Only Mouse X and Mouse Y give values, the mouse's move in pixels since the last
        /// BeginFrame times 0.1, so a 20-pixel move gives 2; other names give 0, whereas Unity
        /// reads the project's axes, such as keys, and throws for a name that is not set up.
        /// </summary>
        public static float GetAxis(string axisName) => axisName == "Mouse X" ? mouseDelta.x * 0.1f : axisName == "Mouse Y" ? mouseDelta.y * 0.1f : 0f;
        public static float GetAxisRaw(string axisName) => GetAxis(axisName);
        public static int touchCount => 0;
        public static Touch[] touches => new Touch[0];
        public static Touch GetTouch(int index) => throw new ArgumentException("Index out of bounds.");
        public static bool multiTouchEnabled { get; set; } = true;
        public static bool touchSupported => false;
    }

    public enum KeyCode
    {
        None = 0, Backspace = 8, Tab = 9, Clear = 12, Return = 13, Pause = 19, Escape = 27, Space = 32,
        Exclaim = 33, DoubleQuote = 34, Hash = 35, Dollar = 36, Ampersand = 38, Quote = 39, LeftParen = 40, RightParen = 41,
        Asterisk = 42, Plus = 43, Comma = 44, Minus = 45, Period = 46, Slash = 47,
        Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        Colon = 58, Semicolon = 59, Less = 60, Equals = 61, Greater = 62, Question = 63, At = 64,
        LeftBracket = 91, Backslash = 92, RightBracket = 93, Caret = 94, Underscore = 95, BackQuote = 96,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        Delete = 127,
        Keypad0 = 256, Keypad1, Keypad2, Keypad3, Keypad4, Keypad5, Keypad6, Keypad7, Keypad8, Keypad9,
        KeypadPeriod = 266, KeypadDivide, KeypadMultiply, KeypadMinus, KeypadPlus, KeypadEnter, KeypadEquals,
        UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276, Insert = 277, Home = 278, End = 279, PageUp = 280, PageDown = 281,
        F1 = 282, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12,
        RightShift = 303, LeftShift = 304, RightControl = 305, LeftControl = 306, RightAlt = 307, LeftAlt = 308, Menu = 319,
        Mouse0 = 323, Mouse1 = 324, Mouse2 = 325, Mouse3 = 326, Mouse4 = 327, Mouse5 = 328, Mouse6 = 329
    }
}
