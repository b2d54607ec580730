// Stand-in for UnityEngine.MonoBehaviour (the Unity engine is not on this machine): the game's scripts,
// run by FrameLoop (Awake, OnEnable, Start, Update, LateUpdate, OnDisable, OnDestroy), with coroutines and Invoke.
using System.Collections;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool m_Awoken;
        internal bool m_Started;

        /// <summary>
        /// The stub only stores this flag. In Unity, setting it to false skips the GUI layout pass
        /// for OnGUI.
        /// </summary>
        public bool useGUILayout { get; set; }

        public Coroutine StartCoroutine(IEnumerator routine) { return FrameLoop.StartCoroutine(this, routine, null); }
        public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
        public Coroutine StartCoroutine(string methodName, object value)
        {
            System.Reflection.MethodInfo m = FrameLoop.FindMethod(GetType(), methodName);
            if (m == null) { Debug.LogError("Coroutine '" + methodName + "' couldn't be started!"); return null; }
            IEnumerator routine = (IEnumerator)m.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value });
            return FrameLoop.StartCoroutine(this, routine, methodName);
        }
        public Coroutine StartCoroutine_Auto(IEnumerator routine) { return StartCoroutine(routine); }
        public void StopCoroutine(IEnumerator routine) { FrameLoop.StopCoroutines(this, r => r.Routine == routine); }
        public void StopCoroutine(Coroutine routine) { if (routine != null) routine.Stopped = true; }
        public void StopCoroutine(string methodName) { FrameLoop.StopCoroutines(this, r => r.MethodName == methodName); }
        public void StopAllCoroutines() { FrameLoop.StopCoroutines(this, r => true); }

        public void Invoke(string methodName, float time) { FrameLoop.AddInvoke(this, methodName, time, -1f); }
        public void InvokeRepeating(string methodName, float time, float repeatRate) { FrameLoop.AddInvoke(this, methodName, time, repeatRate); }
        public void CancelInvoke() { FrameLoop.CancelInvoke(this, null); }
        public void CancelInvoke(string methodName) { FrameLoop.CancelInvoke(this, methodName); }
        public bool IsInvoking() { return FrameLoop.IsInvoking(this, null); }
        public bool IsInvoking(string methodName) { return FrameLoop.IsInvoking(this, methodName); }

        public static void print(object message) { Debug.Log(message); }
    }
}
