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
        /// <summary>The main view's head button opens the settings view (the avatars synced, its get-data request answered).</summary>
        static UIClientSettingWin OpenSettings(GameSession s)
        {
            s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.SettingSyn, DataSyn.eSynOpType.SynOp_Update,
                "{\"userID\":\"r-player1\",\"lastRenameTimeInMill\":0,\"ownHeadPic\":[{\"DataList\":[\"h1\"]},{\"DataList\":[\"h0\"]},{\"DataList\":[]}],\"ownHeadBox\":[{\"DataList\":[\"b1\"]}]}"));
            s.Steps(5);
            s.Reply(MsgDef.Command.PLAYER_SETTING_REQUEST, new PlayerSetting.MsgSettingResponse());
            AppFacade.Instance.SendMessageCommand("MainViewNewCommand", "OnClickBtnHead");
            s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UIClientSettingWin));
            return UIManager.Instance.GetView(ViewID.UIClientSettingWin) as UIClientSettingWin;
        }

        static GameObject FuncButton(UIClientSettingWin settings, string name)
        {
            return settings.transform.Find("offset/FuncGrid/" + name).gameObject;
        }

        /// <summary>The guide view's hand, once the guide shows its step: shown where the target is.</summary>
        static Transform GuideHandAt(GameSession s, GameObject target)
        {
            Func<Transform> hand = () => UIManager.Instance.GetView(ViewID.GuidanceView)?.transform.Find("shou");
            s.StepUntil(() => GuideView.GuidanceView.isGuiding() && hand() != null && hand().gameObject.activeInHierarchy
                && Vector3.Distance(hand().position, target.transform.position) < 0.01f && target.transform.localPosition != Vector3.zero);
            return hand();
        }

        // Job 3: step 101 starts as the settings view shows, the guide's hand points at the FAQ button; the touch on
        // the button is taken by the guide's overlay, which finds the button under it: the step ends there and then
        // (the guide leaves its guiding state on the click itself, before the FAQ view's showing could skip it), the
        // button's own click opens the FAQ view, and the next request carries the guide's progress to the server.
        [Fact]
        public void GuideStepEndsOnItsButtonsClickAndSavesItsProgress()
        {
            using (GameSession s = GameSession.InMainCity())
            {
                CONFIG_Guidance.Guidance guide = CONFIG_Guidance.Guidance.GetByKey(1);
                UIClientSettingWin settings = OpenSettings(s);
                GameObject faq = FuncButton(settings, "Questions");

                GuideHandAt(s, faq);
                Assert.Equal(101, guide.getCurrentAct().key);

                Assert.True(UICamera.Click(faq));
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

        // A weak guide does not block: a touch on another button (the system settings) is taken by the overlay, which
        // is not on the target, and passed on to the button under it, whose view opens; the step stays unfinished and
        // no progress goes to the server.
        [Fact]
        public void WeakGuidePassesATouchElsewhereOnAndItsStepStaysOpen()
        {
            using (GameSession s = GameSession.InMainCity())
            {
                CONFIG_Guidance.Guidance guide = CONFIG_Guidance.Guidance.GetByKey(1);
                UIClientSettingWin settings = OpenSettings(s);
                GuideHandAt(s, FuncButton(settings, "Questions"));

                Assert.True(UICamera.Click(FuncButton(settings, "BtnSystem")));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UISystemSettingWin));
                s.Steps(20);
                Assert.Equal(0, guide.progress);
                Assert.Equal(101, guide.getCurrentAct().key);
            }
        }
    }
}
