using GameFramework;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// A screen whose prefab the project does not hold opens as the game opens it: the trial tip's own
    /// Show goes through UIManager, which finds the prefab path in PrefabMap, loads a blank prefab through
    /// AssetManager and adds the screen's view, whose code binds and fills the blank controls; its close
    /// button, clicked, closes it.
    /// </summary>
    public class ViewTests
    {
        [Fact]
        public void TrialTipOpensFromMissingPrefabAndItsCloseButtonClosesIt()
        {
            FrameLoop.Reset();
            if (!AssetManager.Instance)
            {
                AppFacade.Instance.AddManager<AssetManager>("AssetManager");
            }
            if (!UIManager.Instance)
            {
                AppFacade.Instance.AddManager<UIManager>("ViewManager");
            }

            UIPEVTrialTipView view = UIPEVTrialTipView.Show();
            FrameLoop.Step();

            Assert.NotNull(view);
            Assert.True(UIManager.Instance.IsOnShowing(ViewID.UIPVETrialTipView));
            Assert.Equal(UIViewType.PopUp, view.ViewType);
            Assert.Same(UIManager.Instance.GetTargetRoot(UIViewType.PopUp), view.transform.parent);
            // OnBindViewElements filled the reward list with nine hidden icons.
            Transform container = view.transform.Find("Bg/Scroll View/Container");
            Assert.Equal(9, container.childCount);
            Assert.False(container.GetChild(0).gameObject.activeSelf);

            // UpdateView writes the stage's time text and title into the labels it bound; the stage drops
            // nothing, so one slot shows without an item.
            CopyTrialService.TrialData data = new CopyTrialService.TrialData();
            data.infoId = 7;
            view.UpdateView(data);
            Assert.Equal("Open all day", view.transform.Find("Bg/Label").GetComponent<UILabel>().text);
            Assert.Equal("trial_title", view.transform.Find("Bg/Title").GetComponent<UISprite>().spriteName);
            Assert.True(container.GetChild(0).gameObject.activeSelf);
            Assert.False(container.GetChild(1).gameObject.activeSelf);

            Assert.True(UICamera.Click(view.transform.Find("BtnClose").gameObject));

            Assert.False(UIManager.Instance.IsOnShowing(ViewID.UIPVETrialTipView));
        }
    }

    /// <summary>
    /// Closing views in the running game, from the main city: a pop-up closes on a tap beside it, on the mask that
    /// the UI code builds for it (UIUtility.AddColliderBgToTarget); a screen that hid the others brings the main view
    /// back when it closes, though a pop-up is still up.
    /// </summary>
    [Collection("Game")]
    public class ViewGameTests
    {
        /// <summary>A touch in the screen's corner, beside a pop-up, where only a view's mask lies: what it landed on.</summary>
        static string TapBeside()
        {
            GameObject hit = UICamera.Tap(new Vector3(5, 5, 0));
            return hit != null ? hit.name : null;
        }

        static Transform MainViewButton(string name)
        {
            return ModesTests.FindIn(UIManager.Instance.GetView(ViewID.UI_MainViewNew).transform, name);
        }

        /// <summary>
        /// The main city on a role of its own, one whose unlocks this device has not announced yet: the login's unlock
        /// tip shows, plays its effect and closes itself.
        /// </summary>
        static GameSession InMainCityAfterTheUnlockTip(string account)
        {
            GameSession s = GameSession.InMainCity(account);
            s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.FunctionUnlockTip));
            s.StepUntil(() => !UIManager.Instance.IsOnShowing(ViewID.FunctionUnlockTip));
            return s;
        }

        /// <summary>Runs until the pop-up shows over the views, with no guide's overlay over it (the guide shows a while on the login and a level-up).</summary>
        static void StepUntilShownAlone(GameSession s, ViewID popUp)
        {
            s.StepUntil(() => UIManager.Instance.IsOnShowing(popUp) && !UIManager.Instance.IsOnShowing(ViewID.GuidanceView));
        }

        // After a level-up, the unlock pop-up the level-up view opens and then the level-up view itself (its OK button
        // has no click of its own), the unlock tip from the main view's unlock button and the tips of a signed day of the
        // sign-in view each close on a tap beside them: the tap lands on the top pop-up's mask, named after the pop-up
        // once its click is bound, and the view under it stays.
        [Fact]
        public void ATapBesideAPopUpClosesIt()
        {
            using (GameSession s = InMainCityAfterTheUnlockTip("popups"))
            {
                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.RoleBaseData, DataSyn.eSynOpType.UPDATE,
                    "{\"id\":\"r-popups\",\"modeId\":1001,\"starLevel\":1,\"level\":11}"));
                StepUntilShownAlone(s, ViewID.UIOpenLevelUnlock);
                Assert.Equal("UIOpenLevelUnlock", TapBeside());
                s.StepUntil(() => !UIManager.Instance.IsOnShowing(ViewID.UIOpenLevelUnlock));
                Assert.Equal("RoleLevelUpgrade", TapBeside());
                s.StepUntil(() => !UIManager.Instance.IsOnShowing(ViewID.RoleLevelUpgrade));

                Assert.True(UICamera.Click(MainViewButton("Btn_Unlock").gameObject));
                StepUntilShownAlone(s, ViewID.FunctionUnlockTip);
                Assert.Equal("FunctionUnlockTip", TapBeside());
                s.StepUntil(() => !UIManager.Instance.IsOnShowing(ViewID.FunctionUnlockTip));

                SignService.MsgSignResponse month = new SignService.MsgSignResponse();
                month.resultype = SignService.EResultType.ERT_SIGN_FINISH;
                month.year = 2023;
                month.month = 11;
                month.tagSignData.Add("2023_11_1,0,0");
                s.Reply(MsgDef.Command.PLAYER_SIGN, month);
                Assert.True(UICamera.Click(MainViewButton("BtnSign").gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UISign));
                Assert.True(UICamera.Click(UIManager.Instance.GetView(ViewID.UISign).transform.Find("offset/ScrollView/Grid").GetChild(0).gameObject));
                StepUntilShownAlone(s, ViewID.UI_Common_Tips);
                Assert.Equal("UI_Common_Tips", TapBeside());
                s.StepUntil(() => !UIManager.Instance.IsOnShowing(ViewID.UI_Common_Tips));
                Assert.True(UIManager.Instance.IsOnShowing(ViewID.UISign));
            }
        }

        // The copy map, opened from the main view while the unlock tip is up, hides the main view; the chapter's silk bag
        // view opens over the map and closes. The map's Back then brings the main view back with its buttons, the tip
        // still over it: the tip, a pop-up, was taken for the view left when the silk bag closed, so nothing came back.
        [Fact]
        public void TheCopyMapsBackReturnsToTheMainViewWhileAPopUpIsUp()
        {
            using (GameSession s = InMainCityAfterTheUnlockTip("copymap"))
            {
                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.TYPE_SYNDATA_COPY_LEVEL, DataSyn.eSynOpType.OP_RELOAD,
                    "{\"levelId\":10101,\"passStar\":3}", "{\"levelId\":10102,\"passStar\":3}"));
                s.StepUntil(() => CopyDataMgr.Instance.IsFinishMap(101));
                Assert.True(UICamera.Click(MainViewButton("Btn_Unlock").gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.FunctionUnlockTip));

                Assert.True(UICamera.Click(MainViewButton("BtnBattle").gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.MainCopyView) && !UIManager.Instance.IsOnShowing(ViewID.UI_MainViewNew));
                Transform map = UIManager.Instance.GetView(ViewID.MainCopyView).transform;
                Assert.True(UICamera.Click(map.Find("SilkBagbg/111/BtnSilkBag").gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UI_CopyChapterReward));
                Assert.True(UICamera.Click(UIManager.Instance.GetView(ViewID.UI_CopyChapterReward).transform.Find("offset/BtnClose").gameObject));
                s.StepUntil(() => !UIManager.Instance.IsOnShowing(ViewID.UI_CopyChapterReward));

                Assert.True(UICamera.Click(map.Find("BackPanel/BackBtn").gameObject));
                s.StepUntil(() => !UIManager.Instance.IsOnShowing(ViewID.MainCopyView));
                Assert.True(UIManager.Instance.IsOnShowing(ViewID.UI_MainViewNew));
                Assert.True(MainViewButton("BtnBattle").gameObject.activeInHierarchy);
                Assert.True(UIManager.Instance.IsOnShowing(ViewID.FunctionUnlockTip));
            }
        }
    }
}
