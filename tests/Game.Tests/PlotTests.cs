using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The plot animation editor's scene, started by its root class as the engine starts a scene
    /// (PlotAnimationSystemInit: the editor view and its test slider; the scene's PlotMain gives the
    /// managers and tables), and a story played in it from its plot table: an Animation step plays a
    /// timeline file through the scene's SceneCtrl, the timeline's end event ends the animation, and
    /// the plot goes on to its end.
    /// </summary>
    [Collection("Game")]
    public class PlotTests
    {
        const System.Reflection.BindingFlags StaticField = System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic;
        static readonly System.Reflection.FieldInfo PumpRoutine = typeof(MultiTasks.UIThreadEventMgr).GetField("cor", StaticField);
        static readonly System.Reflection.FieldInfo PumpOwner = typeof(MultiTasks.UIThreadEventMgr).GetField("initDelegate", StaticField);
        static readonly System.Reflection.FieldInfo PoolsInstance = typeof(GameFramework.Pools).GetField("_instance", StaticField);

        /// <summary>
        /// Runs the body in the editor's scene, started afresh (frame loop, UI pump, pools, the editor's
        /// cached panels), and ends the scene as a quit ends it, putting back what a start before it left.
        /// </summary>
        static void InEditorScene(System.Action<GameObject> body)
        {
            FrameLoop.Reset();
            object routine = PumpRoutine.GetValue(null), owner = PumpOwner.GetValue(null), pools = PoolsInstance.GetValue(null);
            PumpRoutine.SetValue(null, null);
            PoolsInstance.SetValue(null, System.Activator.CreateInstance(typeof(GameFramework.Pools), true));
            typeof(UIBaseUGUIManager).GetField("m_Instance", StaticField).SetValue(null, null);
            // The stories played, kept by the plot player for the process.
            foreach (string set in new[] { "finishedSet", "changedSet" })
                ((System.Collections.Generic.HashSet<string>)typeof(PlotPlayMgr).GetField(set, StaticField).GetValue(null)).Clear();
            try
            {
                body(Player.ScenePlayer.BuildScene("PlotAnimationSystemInit"));
            }
            finally
            {
                FrameLoop.Reset();
                // The editor's singletons (its timeline, play mode, cameras) end with the process.
                typeof(PlotAnimationManager).GetField("m_Instance", StaticField).SetValue(null, null);
                typeof(PlotAnimationCameraManager).GetField("m_Instance", StaticField).SetValue(null, null);
                typeof(UIBaseUGUIManager).GetField("m_Instance", StaticField).SetValue(null, null);
                PumpRoutine.SetValue(null, routine);
                PumpOwner.SetValue(null, owner);
                PoolsInstance.SetValue(null, pools);
            }
        }

        // PlotAnimationSystemInit: its scene opens the editor view and the hidden test slider with no
        // error of its own (the two lines logged are ShowUI's own trace of each panel's path); the story
        // animation_demo then plays from its table in stepId order: step 1 plays the timeline file (1 s: the
        // actor 1001 added at 0.2, the end event at the timeline's end, 1) while the story waits, the end event
        // ends the animation (its actor put away, the editor paused) and the plot goes on to step 2, EndPlot:
        // the story is recorded as finished.
        [Fact]
        public void TheAnimationEditorsSceneOpensAndAStoryPlaysItsTimelineToTheEnd()
        {
            int errors = Debug.ErrorCount;
            InEditorScene(root =>
            {
                FrameLoop.Step();
                UIViewPlotAnimation editor = UIBaseUGUIManager.Instance.GetUI("UIPlotAnimationEditor") as UIViewPlotAnimation;
                UISliderForTest slider = UIBaseUGUIManager.Instance.GetUI("UISliderForTest") as UISliderForTest;
                Assert.NotNull(editor);
                Assert.Same(slider, PlotAnimationManager.Instance.uiSliderForTest);
                Assert.False(slider.gameObject.activeSelf);

                Assert.True(PlotPlayMgr.instance.StartPlay("animation_demo"));
                PlotAnimationLoader loader = GameObject.Find("SceneCtrl").GetComponent<PlotAnimationLoader>();
                Assert.NotNull(loader);
                GameObject actor = null;
                bool waited = false;
                for (int i = 0; i < 600 && !PlotPlayMgr.instance.IsPlotComplete("animation_demo"); i++)
                {
                    FrameLoop.Step();
                    if (actor == null) actor = GameObject.Find("1001");
                    // While the actor stands the animation plays and the story waits on it (EndPlot, listed first, runs second).
                    waited |= actor != null && actor.activeSelf && PlotPlayMgr.instance.CurrentPlot == "animation_demo";
                }
                Assert.True(waited);
                Assert.True(PlotPlayMgr.instance.IsPlotComplete("animation_demo"));
                Assert.Null(PlotPlayMgr.instance.CurrentPlot);
                // The actor the timeline added stood where the event put it, and the animation's end put it away.
                Assert.NotNull(actor);
                Assert.Equal(new Vector3(1, 0, 2), actor.transform.position);
                Assert.False(actor.activeSelf);
                Assert.Equal(PlotEventAnchorState.Finished, PlotAnimationManager.Instance.timeLine.listPlotEventAnchor[1].anchorState);
                // The editor heard the end: paused, its button's label the play text again.
                Transform label = editor.transform.Find("ButtonStartAndPause/Text");
                Assert.Equal(CodeChineseHelper.instance.GetCfg("66").Text, label.GetComponent<UnityEngine.UI.Text>().text);
                Assert.Equal(errors + 2, Debug.ErrorCount);
            });
        }

        // Skip: the skip button that shows once the story's first step has run ends the story at once, in the
        // middle of its animation: the animation stops where it was (its end event never runs, its actor is put
        // away, the button hidden) and the story is recorded as finished.
        [Fact]
        public void TheSkipButtonEndsTheStoryAndItsAnimationAtOnce()
        {
            InEditorScene(root =>
            {
                FrameLoop.Step();
                Assert.True(PlotPlayMgr.instance.StartPlay("animation_demo"));
                GameObject actor = null;
                for (int i = 0; i < 600 && actor == null; i++)
                {
                    FrameLoop.Step();
                    actor = GameObject.Find("1001");
                }
                Assert.NotNull(actor);
                Assert.False(PlotPlayMgr.instance.IsPlotComplete("animation_demo"));
                GameObject skip = (GameObject)typeof(UIPlotSkipLogic).GetField("skipBtn", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(UIPlotSkipLogic.Instance);
                Assert.True(skip.activeInHierarchy);
                UICamera.Click(skip.transform.Find("SkipBtn").gameObject);
                Assert.True(PlotPlayMgr.instance.IsPlotComplete("animation_demo"));
                Assert.False(actor.activeSelf);
                Assert.False(skip.activeSelf);
                for (int i = 0; i < 60; i++) FrameLoop.Step();
                PlotEventAnchor end = PlotAnimationManager.Instance.timeLine.listPlotEventAnchor[1];
                Assert.Equal(PlotEventAnchorState.beforeRun, end.anchorState);
            });
        }

        // A played timeline (as the story's Animation step loads it into SceneCtrl's loader) with an actor added at 0.2
        // and a motion change on it at 0.4: the change starts the actor's motion, which its animator plays by itself,
        // and is done, its anchor finished.
        [Fact]
        public void AMotionChangeInAPlayedTimelineStartsTheMotionAndIsDone()
        {
            InEditorScene(root =>
            {
                FrameLoop.Step();
                PlotAnimationLoader loader = GameObject.Find("SceneCtrl").AddComponent<PlotAnimationLoader>();
                loader.Load("{ \"totalTime\": \"1\", \"anchors\": ["
                    + "{ \"progress\": \"0.2\", \"colorID\": \"1\", \"plotEvents\": [ { \"name\": \"hero\", \"id\": \"1\", \"plotEventType\": \"addActor\","
                    + " \"data\": { \"occupation\": \"0\", \"actorID\": \"1001\", \"pathActor\": \"\", \"pathController\": \"Assets/PlotEdit/hero.controller\","
                    + " \"posX\": \"0\", \"posY\": \"0\", \"posZ\": \"0\", \"rotationX\": \"0\", \"rotationY\": \"0\", \"rotationZ\": \"0\" } },"
                    + " { \"name\": \"camera\", \"id\": \"4\", \"plotEventType\": \"addActor\","
                    + " \"data\": { \"occupation\": \"0\", \"actorID\": \"1001\", \"pathActor\": \"\", \"pathController\": \"Assets/PlotEdit/hero.controller\","
                    + " \"posX\": \"0\", \"posY\": \"0\", \"posZ\": \"0\", \"rotationX\": \"0\", \"rotationY\": \"0\", \"rotationZ\": \"0\" } } ] },"
                    + "{ \"progress\": \"0.4\", \"colorID\": \"2\", \"plotEvents\": [ { \"name\": \"run\", \"id\": \"2\", \"plotEventType\": \"changeMotion\","
                    + " \"data\": { \"bindid\": \"1\", \"bindmotion\": \"run\", \"cycle\": \"0\" } } ] },"
                    + "{ \"progress\": \"0.6\", \"colorID\": \"3\", \"plotEvents\": [ { \"name\": \"look\", \"id\": \"3\", \"plotEventType\": \"changeCamera\","
                    + " \"data\": { \"isorigin\": \"0\", \"bindid\": \"4\" } } ] } ] }");
                for (int i = 0; i < 20; i++) FrameLoop.Step();
                Animator animator = PlotAnimationManager.Instance.GetPlotEventByID(1).GetEventTransform().GetComponentInChildren<Animator>();
                Assert.NotNull(animator.GetComponent<AnimationControl>());
                Assert.True(animator.GetCurrentAnimatorStateInfo(0).IsName("run"));
                Assert.Equal(PlotEventAnchorState.Finished, PlotAnimationManager.Instance.timeLine.listPlotEventAnchor[1].anchorState);
                // A camera change at 0.6 to a second actor added at 0.2 likewise leaves its Play to the animator and is done.
                Assert.Equal(PlotEventAnchorState.Finished, PlotAnimationManager.Instance.timeLine.listPlotEventAnchor[2].anchorState);
            });
        }
    }
}
