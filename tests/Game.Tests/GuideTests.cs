using System;
using GameFramework;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The guide in the running game: GuidanceMgr started from MainScene, the guide table's weak guide 1 (step 101:
    /// the settings view's FAQ button, open at level 5 with the settings view showing, skipped once the FAQ view
    /// shows; step 102: the FAQ view's hero tab). The guide view lays its full-screen overlay over the views and
    /// points its hand at the target; a touch reaches the overlay, which finishes the step when the touch is on the
    /// target and passes it on to what lies under it otherwise.
    /// </summary>
    [Collection("Game")]
    public class GuideTests
    {
        internal static GameObject FuncButton(UIClientSettingWin settings, string name)
        {
            return settings.transform.Find("offset/FuncGrid/" + name).gameObject;
        }

        /// <summary>The guide view's hand, once the guide shows its step: shown where the target is.</summary>
        internal static Transform GuideHandAt(GameSession s, GameObject target)
        {
            Func<Transform> hand = () => UIManager.Instance.GetView(ViewID.GuidanceView)?.transform.Find("shou");
            s.StepUntil(() => GuideView.GuidanceView.isGuiding() && hand() != null && hand().gameObject.activeInHierarchy
                && Vector3.Distance(hand().position, target.transform.position) < 0.01f && target.transform.localPosition != Vector3.zero);
            return hand();
        }

        /// <summary>Where the object is on the screen (the UI camera's view of it).</summary>
        internal static Vector3 OnScreen(GameObject go)
        {
            return UICamera.mainCamera.WorldToScreenPoint(go.transform.position);
        }

        /// <summary>The guide view's full-screen overlay, the widget that takes every touch while the guide shows.</summary>
        internal static GameObject Overlay()
        {
            return UIManager.Instance.GetView(ViewID.GuidanceView).GetComponentInChildren<UIStretch>().gameObject;
        }

        // Step 101 starts as the settings view shows and the guide's hand points at the FAQ button. A touch on
        // the button lands on the guide's overlay, which finds the button under it: the guide leaves its guiding state
        // on the touch itself and passes the click on to the button, whose FAQ view ends the step (once: its click
        // does not advance the guide a second time); step 102 follows and the next request carries the progress.
        [Fact]
        public void GuideStepEndsOnItsButtonsClickAndSavesItsProgress()
        {
            using (GameSession s = GameSession.InMainCity())
            {
                CONFIG_Guidance.Guidance guide = CONFIG_Guidance.Guidance.GetByKey(1);
                UIClientSettingWin settings = FrameworkJobTests.OpenSettings(s);
                GameObject faq = FuncButton(settings, "Questions");

                GuideHandAt(s, faq);
                Assert.Equal(101, guide.getCurrentAct().key);

                Assert.Same(Overlay(), UICamera.Tap(OnScreen(faq)));
                Assert.False(GuideView.GuidanceView.isGuiding());
                Assert.Equal(1, guide.progress);
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UI_FAQ));
                Assert.Equal(102, guide.getCurrentAct().key);

                request.RequestHeader header = null;
                s.Socket.SetReply(MsgDef.Command.PLAYER_SETTING_REQUEST, req => { header = req.header; return new PlayerSetting.MsgSettingResponse(); });
                AppFacade.Instance.SendMessageCommand("MainViewNewCommand", "OnClickBtnHead");
                s.StepUntil(() => header != null);
                GuidanceService.GuidanceProgress saved = Assert.Single(header.clientGenerated.guideProg);
                Assert.Equal(1, saved.GuideID);
                Assert.Equal(1, saved.Progress);
            }
        }

        // A weak guide does not block: a touch on another button (the system settings) lands on the overlay, away from
        // the target, and is passed on to the button under it, whose view opens; the step stays unfinished.
        [Fact]
        public void WeakGuidePassesATouchElsewhereOnAndItsStepStaysOpen()
        {
            using (GameSession s = GameSession.InMainCity())
            {
                CONFIG_Guidance.Guidance guide = CONFIG_Guidance.Guidance.GetByKey(1);
                UIClientSettingWin settings = FrameworkJobTests.OpenSettings(s);
                GuideHandAt(s, FuncButton(settings, "Questions"));

                Assert.Same(Overlay(), UICamera.Tap(OnScreen(FuncButton(settings, "BtnSystem"))));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UISystemSettingWin));
                s.Steps(20);
                Assert.Equal(0, guide.progress);
                Assert.Equal(101, guide.getCurrentAct().key);
            }
        }
    }
}
