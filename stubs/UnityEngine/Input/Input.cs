// Stand-in for UnityEngine.Input (the Unity engine is not on this machine): the machine has no player at
// the keys, so no key, button or touch is ever down, the axes rest at 0 and the pointer at the origin.
using System;

namespace UnityEngine
{
    public static class Input
    {
        public static bool GetKeyUp(KeyCode key) { return false; }
        public static bool GetMouseButtonDown(int button) { return false; }
        public static bool GetMouseButtonUp(int button) { return false; }
        public static float GetAxis(string axisName) { return 0f; }
        public static Vector3 mousePosition { get { return Vector3.zero; } }
        public static int touchCount { get { return 0; } }

        /// <summary>As in the engine, asking for a touch that is not there is an error.</summary>
        public static Touch GetTouch(int index)
        {
            if (index < 0 || index >= touchCount) throw new ArgumentException("Index out of bounds.");
            return new Touch();
        }
    }
}
