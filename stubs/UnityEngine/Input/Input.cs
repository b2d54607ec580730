// Stand-in for UnityEngine.Input (the Unity engine is not on this machine): the machine has no player at
// the keys, so no key, button or touch is ever down and the axes rest at 0; the pointer rests at the origin
// until a click (NGUI's UICamera.Click) presses somewhere, then where it last pressed.
using System;

namespace UnityEngine
{
    public static class Input
    {
        public static bool GetKeyUp(KeyCode key) { return false; }
        public static bool GetMouseButtonDown(int button) { return false; }
        public static bool GetMouseButtonUp(int button) { return false; }
        public static float GetAxis(string axisName) { return 0f; }
        static Vector3 s_MousePosition = Vector3.zero;
        public static Vector3 mousePosition { get { return s_MousePosition; } }

        /// <summary>The stand-in's feed of the pointer: a press at this screen position (z is dropped, as the engine's is 0).</summary>
        public static void PressAt(Vector3 screenPosition) { s_MousePosition = new Vector3(screenPosition.x, screenPosition.y, 0f); }
        public static int touchCount { get { return 0; } }

        /// <summary>As in the engine, asking for a touch that is not there is an error.</summary>
        public static Touch GetTouch(int index)
        {
            if (index < 0 || index >= touchCount) throw new ArgumentException("Index out of bounds.");
            return new Touch();
        }
    }
}
