// Stand-in for UnityEngine's Input, Time and Screen (Unity engine is not on this machine): fed and stepped by EngineHost.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        internal static Vector3 mouse;
        internal static readonly bool[] buttons = new bool[3];
        internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        static readonly bool[] held = new bool[3], pressed = new bool[3], released = new bool[3];
        static HashSet<KeyCode> heldKeys = new HashSet<KeyCode>(), lastKeys = new HashSet<KeyCode>();

        internal static void Reset()
        {
            mouse = Vector3.zero;
            for (int i = 0; i < 3; i++)
            {
                buttons[i] = held[i] = pressed[i] = released[i] = false;
            }
            keys.Clear();
            axes.Clear();
            heldKeys = new HashSet<KeyCode>();
            lastKeys = new HashSet<KeyCode>();
        }

        // What the host set since the last frame becomes this frame's state; Down/Up are the changes.
        internal static void NextFrame()
        {
            for (int i = 0; i < 3; i++)
            {
                pressed[i] = buttons[i] && !held[i];
                released[i] = !buttons[i] && held[i];
                held[i] = buttons[i];
            }
            lastKeys = heldKeys;
            heldKeys = new HashSet<KeyCode>(keys);
        }

        public static Vector3 mousePosition { get { return mouse; } }

        public static bool GetMouseButton(int button) { return held[button]; }
        public static bool GetMouseButtonDown(int button) { return pressed[button]; }
        public static bool GetMouseButtonUp(int button) { return released[button]; }

        public static bool GetKey(KeyCode key) { return heldKeys.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return heldKeys.Contains(key) && !lastKeys.Contains(key); }

        // The value the host set, until it sets another.
        public static float GetAxis(string axisName)
        {
            float v;
            // An axis never set gives 0 here; Unity throws an ArgumentException for an axis that
            // is not set up.
            return axes.TryGetValue(axisName, out v) ? v : 0f;
        }
    }

    public static class Time
    {
        public static float deltaTime { get { return EngineHost.inFixed ? fixedDeltaTime : EngineHost.FrameTime; } }
        /// <summary>
        /// No smoothing here, unlike Unity.
        /// </summary>
        public static float smoothDeltaTime { get { return EngineHost.FrameTime; } }
        public static float time { get { return (float)EngineHost.time; } }
        public static int frameCount { get { return EngineHost.frameCount; } }
        /// <summary>
        /// Fixed and read-only here; Unity's fixedDeltaTime can be assigned.
        /// </summary>
        public static float fixedDeltaTime { get { return 0.02f; } }
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 1152 by 768, unlike Unity, which reports the actual resolution.
        /// </summary>
        public static int width { get { return 1152; } }
        public static int height { get { return 768; } }
    }
}
