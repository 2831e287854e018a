// Stand-in for Unity's Input and Cursor: the host sets buttons, keys, axes and the pointer.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>Buttons and keys share one table of names ("Fire1", "Pause", "Tab", "1".."6").</summary>
    public static class Input
    {
        static readonly HashSet<string> held = new HashSet<string>();
        static readonly HashSet<string> down = new HashSet<string>();
        static readonly HashSet<string> up = new HashSet<string>();
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        /// <summary>Pointer position in screen pixels; the host sets it.</summary>
        public static Vector3 mousePosition { get; set; }

        /// <summary>Host: press (true) or release (false) a button or key. Down/Up last for the next frame.</summary>
        public static void SetButton(string name, bool pressed)
        {
            if (pressed && held.Add(name))
            {
                down.Add(name);
            }
            else if (!pressed && held.Remove(name))
            {
                up.Add(name);
            }
        }

        /// <summary>Host: set an axis; it keeps its value until set again.</summary>
        public static void SetAxis(string name, float value)
        {
            axes[name] = value;
        }

        /// <summary>Called by the engine after Update: Down and Up last one frame.</summary>
        internal static void EndFrame()
        {
            down.Clear();
            up.Clear();
        }

        public static bool GetButton(string buttonName) { return held.Contains(buttonName); }

        public static bool GetButtonDown(string buttonName) { return down.Contains(buttonName); }

        public static bool GetButtonUp(string buttonName) { return up.Contains(buttonName); }

        public static bool GetKeyDown(string name) { return down.Contains(name); }

        public static float GetAxis(string axisName)
        {
            float v;
            return axes.TryGetValue(axisName, out v) ? v : 0f;
        }
    }

    public enum CursorLockMode
    {
        None,
        Locked
    }

    /// <summary>The pointer's lock state and visibility (nothing is drawn).</summary>
    public static class Cursor
    {
        public static CursorLockMode lockState { get; set; }

        public static bool visible { get; set; } = true;
    }
}
