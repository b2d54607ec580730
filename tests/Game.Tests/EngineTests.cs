/*
 * Checks the frame loop that the game's scripts run on, in the order the engine calls them.
 * CallRecorder logs each engine callback and each coroutine step, prefixed with the frame it came
 * in, into one static list. The first test steps ten frames and compares that log with the full
 * expected sequence, including the game's AutoDestroySelf removing the object. The second test
 * drives the game's countdown through whole-second ticks. Both tests start by resetting FrameLoop,
 * because frame and time carry over between tests.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>The engine stand-in's frame loop, as the game's scripts meet it.</summary>
    [Collection("FrameLoop")]
    public class EngineTests
    {
        /// <summary>Records the engine's calls with the frame each came in.</summary>
        public class CallRecorder : MonoBehaviour
        {
            /// <summary>
            /// Static, so it is shared by every recorder and every test; each test clears it first.
            /// The FrameLoop collection keeps xUnit from running these tests in parallel.
            /// </summary>
            public static readonly List<string> Log = new List<string>();
            static void Add(string what) { Log.Add(Time.frameCount + ":" + what); }

            void Awake() { Add("Awake"); }
            void OnEnable() { Add("OnEnable"); }
            /// <summary>
            /// The coroutine starts inside Start, so its first step is logged in frame 1, right
            /// after Start.
            /// </summary>
            void Start() { Add("Start"); StartCoroutine(Routine()); }
            void Update() { Add("Update"); }
            void LateUpdate() { Add("LateUpdate"); }
            void OnDisable() { Add("OnDisable"); }
            void OnDestroy() { Add("OnDestroy"); }

            IEnumerator Routine()
            {
                Add("co");
                yield return null;
                Add("co after null");
                // Begun in frame 2, this wait is expected to end in frame 5, after frames 3 and 4
                // pass at 0.02 s each.
                yield return new WaitForSeconds(0.05f);
                Add("co after seconds");
                yield return new WaitForEndOfFrame();
                Add("co at end of frame");
                // Yielding an IEnumerator runs Nested as a nested coroutine; "co after nested"
                // comes only in the frame after Nested finishes.
                yield return Nested();
                Add("co after nested");
            }

            IEnumerator Nested()
            {
                Add("nested");
                yield return null;
                Add("nested after null");
            }
        }

        [Fact]
        public void ScriptsRunInTheEngineOrderAndTheGamesAutoDestroyEndsThemAtTheEndOfAFrame()
        {
            FrameLoop.Reset();
            CallRecorder.Log.Clear();
            GameObject go = new GameObject("effect");
            go.AddComponent<CallRecorder>();
            go.AddComponent<AutoDestroySelf>().second = 0.15f;

            // Ten frames of 0.02 s each.
            for (int i = 0; i < 10; i++) FrameLoop.Step(0.02f);

            string U(int f) { return f + ":Update," + f + ":LateUpdate"; }
            // In frames 2, 5, 6 and 7 the coroutine resumes between Update and LateUpdate; the
            // end-of-frame step comes after LateUpdate. AutoDestroySelf's 0.15 s ends the object
            // after frame 9's LateUpdate, with OnDisable before OnDestroy.
            Assert.Equal(string.Join(",",
                "0:Awake", "0:OnEnable",
                "1:Start", "1:co", U(1),
                "2:Update", "2:co after null", "2:LateUpdate",
                U(3), U(4),
                "5:Update", "5:co after seconds", "5:LateUpdate", "5:co at end of frame", "5:nested",
                "6:Update", "6:nested after null", "6:LateUpdate",
                "7:Update", "7:co after nested", "7:LateUpdate",
                U(8),
                U(9), "9:OnDisable", "9:OnDestroy"), string.Join(",", CallRecorder.Log));
            // Unity's == reports a destroyed object as null, so this confirms the destroy went
            // through.
            Assert.True(go == null);
        }

        [Fact]
        public void TheGamesCountdownTicksEachSecondByInvokeAndEndsOnce()
        {
            FrameLoop.Reset();
            List<int> ticks = new List<int>();
            List<float> ended = new List<float>();
            GroupSecretCD cd = new GameObject("cd").AddComponent<GroupSecretCD>();

            cd.ResetCDTime(2, ticks.Add, () => ended.Add(Time.time));
            // Twenty steps of 0.25 s make 5 s, well past the 2 s countdown.
            for (int i = 0; i < 20; i++) FrameLoop.Step(0.25f);

            // One tick per second from 2 down to 0, then a single end at time 3 even though more
            // frames follow.
            Assert.Equal(new[] { 2, 1, 0 }, ticks);
            Assert.Equal(new[] { 3f }, ended);
        }
    }
}
