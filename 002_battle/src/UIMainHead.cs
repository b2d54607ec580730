/*
 * Binds the main screen's player header widgets once in the constructor: name, level, VIP, head
 * picture, frame, ornament sprite, exp bar and combat-power label. The constructor also wires two
 * clicks: the head sends a settings GET_DATA request, and the bg area opens the fight-up view.
 * RefreshHead later copies the current main role's values into those widgets, so it has to be
 * called again whenever they should reflect new role data.
 */
using MultiTasks;
using UnityEngine;

/// <summary>
/// 主界面上 头像部分
/// </summary>
public class UIMainHead
{
    private UILabel m_Name;
    private UILabel m_Level;
    private UILabel m_VipLevel;
    private UIButton m_Head;
    private UISprite m_LittleThing;
    private UISprite m_HeadBox;
    private UISlider slider;
    private UILabel fightLabel;

    /// <summary>
    /// 构造函数
    /// </summary>
    public UIMainHead(GameObject headGo)
    {
        m_Name = headGo.transform.Find("name").gameObject.GetComponent<UILabel>();
        m_Level = headGo.transform.Find("LevelPanel/level").gameObject.GetComponent<UILabel>();
        m_VipLevel = headGo.transform.Find("vipLevel").gameObject.GetComponent<UILabel>();
        m_Head = headGo.transform.Find(@"BtnHead/Head_Cut/HeadPic").gameObject.GetComponent<UIButton>();
        m_LittleThing = headGo.transform.Find(@"BtnHead/LittleThing").gameObject.GetComponent<UISprite>();
        m_HeadBox = headGo.transform.Find(@"BtnHead/HeadBox").gameObject.GetComponent<UISprite>();
        slider = headGo.transform.Find("Progress Bar").gameObject.GetComponent<UISlider>();
        fightLabel = headGo.FindThenScript<UILabel>(@"bg/Label");
        // Resolves the same path as m_Head a second time. The click is wired only when that lookup
        // yields a button.
        var headBtn = headGo.FindThenScript<UIButton>(@"BtnHead/Head_Cut/HeadPic");
        if (headBtn)
        {
            headBtn.SetClickEvent(() =>
            {
                ///请求自己的信息
                NetMsg_Setting.SendMsgSettingRequest(PlayerSetting.eSettingRequestType.GET_DATA, "获取信息");
            });
        }

        var fightGo = headGo.FindCom(@"bg");
        fightGo.SetOnClick( a =>
        {
            FightUpDataMgr.UIFightUpMainViewLogic.Show();
        });
    }

    /// <summary>
    /// 显示头像
    /// </summary>
    public void RefreshHead()
    {
        var role = NSGameData.GameData.MainRole;
        var headBoxCfg = HeadBoxCfgHelper.GetHeadBoxByImageId(role.HeadFrame);
        // The ornament is shown only when a frame config exists and has a non-empty littleThing;
        // otherwise it is hidden.
        if (headBoxCfg != null && !string.IsNullOrEmpty(headBoxCfg.littleThing))
        {
            m_LittleThing.gameObject.SetActive(true);
            m_LittleThing.spriteName = headBoxCfg.littleThing;
        }
        else
        {
            m_LittleThing.gameObject.SetActive(false);
        }

        var headCfg = HeadCfgHelper.GetHeadCfgByImageId(role.HeadImage);
        if (headCfg != null)
        {
            // The asset name is spriteName with ".png" appended. Without a head config, the
            // previous texture stays in place.
            var tex = AssetManager.Instance.LoadRes(headCfg.spriteName + ".png", typeof(Texture2D), false) as Texture2D;
            var uitexture = m_Head.gameObject.GetComponent<UITexture>();
            uitexture.mainTexture = tex;
        }

        m_Name.text = role.Name;
        m_Level.text = role.Level.ToString();
        m_VipLevel.text = role.Vip.ToString();
        // An empty HeadFrame leaves the frame sprite as it was.
        if (!StringUtils.isEmpty(role.HeadFrame))
        {
            m_HeadBox.SetHeadFrameImage(role.HeadFrame);
        }
        // Float division, so for example CurExp 50 and UpgradeExp 200 give 0.25. An UpgradeExp of
        // 0 yields Infinity or NaN rather than throwing.
        slider.value = (float)role.CurExp / (float)role.UpgradeExp;
        // 显示战斗力
        UserTmpGameData tmpGameData = UserTmpGameDataHolder.Instance.get();
        // With no temp game data, the combat-power label keeps its previous text.
        if (tmpGameData != null)
        {
            fightLabel.text = UserTmpGameDataHolder.Instance.get().FightingAll.ToString();
        }
    }

}
