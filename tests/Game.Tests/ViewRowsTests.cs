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
    }
}
