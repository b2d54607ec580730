// Part of the Unity engine stand-in (the Unity engine is not on this machine): the engine's frame loop.
// Awake/OnEnable when a behaviour is added to an active object; Start before its first Update; then each
// frame Update, coroutines (null, WaitForSeconds, nested IEnumerator, Coroutine, AsyncOperation), Invoke,
// LateUpdate, WaitForEndOfFrame, and Destroy at the end of the frame with OnDisable/OnDestroy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class FrameLoop
    {
        static readonly List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();
        static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
        static readonly List<KeyValuePair<Object, float>> s_Destroys = new List<KeyValuePair<Object, float>>();
        static readonly List<InvokeEntry> s_Invokes = new List<InvokeEntry>();
        static readonly Dictionary<string, MethodInfo> s_Methods = new Dictionary<string, MethodInfo>();
        static readonly List<AsyncOperation> s_Operations = new List<AsyncOperation>();

        class InvokeEntry { public MonoBehaviour Owner; public string Method; public float At; public float Repeat; }

        /// <summary>Seconds that one frame advances the clock.</summary>
        public static float FrameTime = 1f / 30f;
        /// <summary>Set by Application.Quit.</summary>
        public static bool QuitRequested { get; internal set; }

        /// <summary>Runs one frame of the engine.</summary>
        public static void Step() { Step(FrameTime); }

        public static void Step(float deltaTime)
        {
            // The clock moves by the step given (1/30 s through Step()), not by measured real time
            // as in Unity. So WaitForSeconds, Invoke delays and timed destroys depend only on how
            // many steps are run.
            Time.Advance(deltaTime);
            RunOperations();
            // As in the engine, a behaviour added during another's Start gets its Start before this frame's Update.
            for (int pass = 0; pass < 16; pass++)
            {
                bool started = false;
                foreach (MonoBehaviour mb in s_Behaviours.ToArray())
                    if (Runs(mb) && !mb.m_Started) { mb.m_Started = true; CallMessage(mb, "Start"); started = true; }
                if (!started) break;
            }
            TriggerPass.Step();
            foreach (MonoBehaviour mb in s_Behaviours.ToArray())
                if (Runs(mb) && mb.m_Started) CallMessage(mb, "Update");
            RunInvokes();
            ResumeCoroutines(false);
            foreach (MonoBehaviour mb in s_Behaviours.ToArray())
                if (Runs(mb) && mb.m_Started) CallMessage(mb, "LateUpdate");
            ResumeCoroutines(true);
            RunDestroys();
        }

        /// <summary>
        /// Ends the play as the engine ends it (every object in the scene destroyed, with OnDisable and OnDestroy)
        /// and forgets every behaviour and coroutine, for a fresh start in one process.
        /// </summary>
        public static void Reset()
        {
            foreach (GameObject go in GameObject.AllLive())
                if (go && go.transform.parent == null) Object.DestroyImmediate(go);
            s_Behaviours.Clear(); s_Coroutines.Clear(); s_Destroys.Clear(); s_Invokes.Clear(); s_Operations.Clear();
            TriggerPass.Reset();
            GameObject.ForgetAll();
            QuitRequested = false;
            Time.ResetClock();
        }

        /// <summary>Called at the end: OnApplicationQuit on every live behaviour.</summary>
        public static void Quit()
        {
            foreach (MonoBehaviour mb in s_Behaviours.ToArray()) if (mb) CallMessage(mb, "OnApplicationQuit");
        }

        static bool Runs(MonoBehaviour mb) { return mb && mb.enabled && mb.gameObject.activeInHierarchy && !mb.gameObject.InAsset; }

        internal static void OnComponentAdded(Component c)
        {
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb == null) return;
            s_Behaviours.Add(mb);
            if (mb.gameObject.activeInHierarchy && !mb.gameObject.InAsset) Activate(mb);
        }

        /// <summary>Awake once, then OnEnable, as the object first becomes active.</summary>
        internal static void Activate(MonoBehaviour mb)
        {
            if (!mb.m_Awoken)
            {
                mb.m_Awoken = true;
                CallMessage(mb, "Awake");
                if (!mb) return;
            }
            if (mb.enabled) CallMessage(mb, "OnEnable");
        }

        internal static void Deactivate(MonoBehaviour mb)
        {
            if (mb.m_Awoken && mb.enabled) CallMessage(mb, "OnDisable");
            StopCoroutines(mb, r => true);
        }

        internal static void OnBehaviourDestroyed(MonoBehaviour mb, bool wasActive)
        {
            if (wasActive && mb.enabled && mb.m_Awoken) CallMessage(mb, "OnDisable");
            if (mb.m_Awoken) CallMessage(mb, "OnDestroy");
            StopCoroutines(mb, r => true);
            CancelInvoke(mb, null);
            s_Behaviours.Remove(mb);
        }

        internal static MethodInfo FindMethod(Type type, string name)
        {
            string key = type.AssemblyQualifiedName + ":" + name;
            MethodInfo m;
            if (s_Methods.TryGetValue(key, out m)) return m;
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (Type t = type; t != null && m == null && t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (MethodInfo mi in t.GetMethods(flags))
                    if (mi.Name == name && mi.GetParameters().Length <= 1) { m = mi; break; }
            s_Methods[key] = m;
            return m;
        }

        /// <summary>Calls an engine message (Awake, Start, Update, ...) if the behaviour has it; an exception is logged, as the engine does.</summary>
        internal static void CallMessage(MonoBehaviour mb, string name)
        {
            MethodInfo m = FindMethod(mb.GetType(), name);
            if (m == null || m.GetParameters().Length != 0) return;
            try
            {
                object result = m.Invoke(mb, null);
                IEnumerator routine = result as IEnumerator;
                if (routine != null) StartCoroutine(mb, routine, name);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException ?? e);
            }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            if (routine == null) return null;
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            Coroutine co = new Coroutine { Owner = owner, Routine = routine, MethodName = methodName };
            s_Coroutines.Add(co);
            Advance(co);
            return co;
        }

        internal static void StopCoroutines(MonoBehaviour owner, Predicate<Coroutine> which)
        {
            foreach (Coroutine co in s_Coroutines) if (co.Owner == (object)owner && which(co)) co.Stopped = true;
        }

        /// <summary>Moves a routine on to its next yield and records what it waits on.</summary>
        static void Advance(Coroutine co)
        {
            co.WaitingOn = null; co.AtEndOfFrame = false; co.WaitingOnOperation = null; co.ResumeAt = 0; co.RealTime = false;
            co.YieldFrame = Time.frameCount;
            bool more;
            try { more = co.Routine.MoveNext(); }
            catch (Exception e) { Debug.LogException(e); more = false; }
            if (!more || co.Stopped) { co.Done = true; return; }
            object y = co.Routine.Current;
            if (y is WaitForSeconds) co.ResumeAt = Time.time + ((WaitForSeconds)y).Seconds;
            else if (y is WaitForSecondsRealtime) { co.RealTime = true; co.ResumeAt = Time.unscaledTime + ((WaitForSecondsRealtime)y).Seconds; }
            else if (y is WaitForEndOfFrame) co.AtEndOfFrame = true;
            else if (y is Coroutine) co.WaitingOn = (Coroutine)y;
            else if (y is AsyncOperation) co.WaitingOnOperation = (AsyncOperation)y;
            else if (y is IEnumerator)
            {
                Coroutine child = new Coroutine { Owner = co.Owner, Routine = (IEnumerator)y, IsChild = true };
                s_Coroutines.Add(child);
                co.WaitingOn = child;
                Advance(child);
                if (child.Done) co.WaitingOn = null;
            }
        }

        static void ResumeCoroutines(bool endOfFrame)
        {
            foreach (Coroutine co in s_Coroutines.ToArray())
            {
                if (co.Done) continue;
                if (co.Stopped || !co.Owner || !co.Owner.gameObject.activeInHierarchy) { co.Done = true; continue; }
                if (co.AtEndOfFrame != endOfFrame) continue;
                if (!endOfFrame && co.YieldFrame == Time.frameCount) continue;
                if (co.WaitingOn != null && !co.WaitingOn.Done) continue;
                if (co.WaitingOnOperation != null && !co.WaitingOnOperation.isDone) continue;
                if (co.ResumeAt > 0 && (co.RealTime ? Time.unscaledTime : Time.time) < co.ResumeAt) continue;
                Advance(co);
            }
            s_Coroutines.RemoveAll(c => c.Done);
        }

        internal static void AddInvoke(MonoBehaviour mb, string method, float time, float repeat)
        {
            s_Invokes.Add(new InvokeEntry { Owner = mb, Method = method, At = Time.time + time, Repeat = repeat });
        }

        internal static void CancelInvoke(MonoBehaviour mb, string method)
        {
            s_Invokes.RemoveAll(e => e.Owner == (object)mb && (method == null || e.Method == method));
        }

        internal static bool IsInvoking(MonoBehaviour mb, string method)
        {
            return s_Invokes.Exists(e => e.Owner == (object)mb && (method == null || e.Method == method));
        }

        static void RunInvokes()
        {
            foreach (InvokeEntry e in s_Invokes.ToArray())
            {
                if (!s_Invokes.Contains(e) || Time.time < e.At) continue;
                if (!e.Owner) { s_Invokes.Remove(e); continue; }
                if (e.Repeat > 0) e.At += e.Repeat; else s_Invokes.Remove(e);
                if (Runs(e.Owner)) CallMessage(e.Owner, e.Method);
            }
        }

        /// <summary>An operation that loads over frames: at 0.9 after a frame, done on the next frame that its activation is allowed.</summary>
        internal static void FinishNextFrame(AsyncOperation op)
        {
            s_Operations.Add(op);
        }

        static void RunOperations()
        {
            foreach (AsyncOperation op in s_Operations.ToArray())
            {
                if (op.progress < 0.9f) { op.progress = 0.9f; if (op.Activate != null) continue; }
                if (!op.allowSceneActivation) continue;
                s_Operations.Remove(op);
                if (op.Activate != null) op.Activate();
                op.Finish();
            }
        }

        internal static void ScheduleDestroy(Object obj, float at)
        {
            s_Destroys.Add(new KeyValuePair<Object, float>(obj, at));
        }

        static void RunDestroys()
        {
            foreach (KeyValuePair<Object, float> d in s_Destroys.ToArray())
            {
                if (d.Value > Time.time) continue;
                s_Destroys.Remove(d);
                Object.DestroyNow(d.Key);
            }
        }
    }
}
