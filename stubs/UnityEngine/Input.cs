// Stand-in for the Unity engine: input that the host sets (buttons, keys, axes and the mouse).
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode { A, D, S, W }

    public static class Input
    {
        static readonly HashSet<string> held = new HashSet<string>(), down = new HashSet<string>();
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        static Vector2 mouseMove;

        public static Vector3 mousePosition { get; private set; }

        public static bool GetButton(string buttonName) => held.Contains(buttonName);

        /// <summary>True only in the frame the button went down.</summary>
        public static bool GetButtonDown(string buttonName) => down.Contains(buttonName);

        public static bool GetKey(KeyCode key) => held.Contains(key.ToString());

        public static bool GetMouseButtonDown(int button) => down.Contains("Mouse" + button);

        /// <summary>"Mouse X" and "Mouse Y" give the cursor's move since the last physics tick read it.</summary>
        public static float GetAxis(string axisName) =>
            axisName == "Mouse X" ? mouseMove.x
            : axisName == "Mouse Y" ? mouseMove.y
            : axes.TryGetValue(axisName, out float value) ? value : 0f;

        /// <summary>Holds a button or key (Mouse0 for the left mouse button) until Release.</summary>
        public static void Hold(string name)
        {
            if (held.Add(name))
            {
                down.Add(name);
            }
        }

        public static void Release(string name) => held.Remove(name);

        public static void SetAxis(string axisName, float value) => axes[axisName] = value;

        /// <summary>Moves the cursor to a pixel of the screen.</summary>
        public static void MoveMouse(float x, float y)
        {
            mouseMove = new Vector2(mouseMove.x + x - mousePosition.x, mouseMove.y + y - mousePosition.y);
            mousePosition = new Vector3(x, y, 0);
        }

        /// <summary>Nothing held, no axis set, the cursor at the middle of the screen.</summary>
        internal static void Clear()
        {
            mousePosition = new Vector3(400, 300, 0);
            held.Clear();
            axes.Clear();
            down.Clear();
            mouseMove = Vector2.zero;
        }

        /// <summary>FixedUpdate reads the mouse's move, so it lasts until a frame with a physics tick.</summary>
        internal static void EndFrame(bool physicsTicked)
        {
            down.Clear();
            if (physicsTicked)
            {
                mouseMove = Vector2.zero;
            }
        }
    }
}
