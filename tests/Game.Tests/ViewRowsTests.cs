using GameFramework;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// Views that had no prefabmap row (the log said "load prefab error, path is []") open from their buttons:
    /// the settings view's rename, head and head box buttons (the head box view with its table, setting/headboxcfg.csv).
    /// </summary>
    [Collection("Game")]
    public class ViewRowsTests
    {
        [Fact]
        public void SettingsButtonsOpenRenameHeadAndHeadBoxViews()
        {
            using (GameSession s = GameSession.InMainCity())
            {
                Transform settings = FrameworkJobTests.OpenSettings(s).transform;

                Assert.True(UICamera.Click(settings.Find("offset/BtnRename").gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UIRenameWin));

                // The head view lists the two heads the player owns (h1, h0).
                Assert.True(UICamera.Click(settings.Find("offset/BtnHead").gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UIChooseHeadWin));
                Assert.Equal(2, UIManager.Instance.GetView(ViewID.UIChooseHeadWin).transform.Find("offset/ScrollView/Grid").childCount);

                // The head box view shows the owned box (b1) unlocked and the other one (b2) locked.
                Assert.True(UICamera.Click(settings.Find("offset/BtnHeadBg").gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UIChooseHeadBoxWin));
                Transform boxes = UIManager.Instance.GetView(ViewID.UIChooseHeadBoxWin).transform.Find("offset/ScrollView/BoxTable");
                Assert.Equal("Default frame", boxes.Find("Unlock/Table").GetChild(0).Find("Name").GetComponent<UILabel>().text);
                Assert.Equal("Unlocked by events", boxes.Find("Lock/Table").GetChild(0).Find("Name").GetComponent<UILabel>().text);

                // The owned box's click asks to wear it; the server's reply names it, the head box view closes with its tip
                // and the settings' head shows the box, its sprite of the atlas the head box table names.
                s.Reply(MsgDef.Command.PLAYER_SETTING_REQUEST, new PlayerSetting.MsgSettingResponse { info = "b1" });
                Assert.True(UICamera.Click(boxes.Find("Unlock/Table").GetChild(0).gameObject));
                s.StepUntil(() => !UIManager.Instance.IsOnShowing(ViewID.UIChooseHeadBoxWin) && UIManager.Instance.IsOnShowing(ViewID.MsgTips));
                PlayerSetting.MsgSettingRequest sent = s.Request<PlayerSetting.MsgSettingRequest>(MsgDef.Command.PLAYER_SETTING_REQUEST);
                Assert.Equal(PlayerSetting.eSettingRequestType.CHANGE_HEADBOX, sent.requestType);
                Assert.Equal("b1", sent.content);
                Assert.Equal("Avatar frame changed", UIManager.Instance.GetView(ViewID.MsgTips).transform.Find("LblContent").GetComponent<UILabel>().text);
                UISprite box = settings.Find("offset/Head/Box").GetComponent<UISprite>();
                Assert.Equal("headbox_1", box.spriteName);
                Assert.Same(UIAtlasUtil.Create(CONFIG_setting.headBoxCfg.GetByKey("1").atlas), box.atlas);
            }
        }

        // A level-up (the server's base data sync: level 10 to 11) shows the level-up view, whose animation opens the
        // unlocked-functions popup (view 119) on the open-level unlock table's rows of level 11, one after another.
        [Fact]
        public void LevelUpShowsTheUnlockedFunctions()
        {
            using (GameSession s = GameSession.InMainCity())
            {
                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.RoleBaseData, DataSyn.eSynOpType.UPDATE,
                    "{\"id\":\"r-player1\",\"modeId\":1001,\"starLevel\":1,\"level\":11}"));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.RoleLevelUpgrade));
                UILabel level = UIManager.Instance.GetView(ViewID.RoleLevelUpgrade).transform.Find("offset/tween/level/after").GetComponent<UILabel>();
                s.StepUntil(() => level.text == "11");

                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UIOpenLevelUnlock));
                Transform items = UIManager.Instance.GetView(ViewID.UIOpenLevelUnlock).transform.Find("itemContent");
                s.StepUntil(() => items.childCount == 2 && items.GetChild(1).gameObject.activeSelf);
                Assert.Equal("Elite stages", items.GetChild(0).Find("des").GetComponent<UILabel>().text);
                Assert.Equal("Team battle", items.GetChild(1).Find("des").GetComponent<UILabel>().text);
            }
        }
    }
}
