/*
 * Fills one team row on the join page with the stage's target, its level limit and up to three
 * member heads. ShowItem stores the team and draws it. The join button sends that team's stage and
 * team ids to TeamBattleJoinLogic.ClickJoinTeam. Awake must run before ShowItem, because it finds
 * the labels and head slots.
 */
using System.Collections.Generic;
using UnityEngine;
using Table;

/// <summary>
/// 组队战斗 加入页队伍格子
/// </summary>
public class TeamBattleJoinPartItem : MonoBehaviour
{
    private UILabel m_TargetName;
    private UILabel m_TargeLevel;
    private GameObject m_JoinBtn;
    private teamBattle.TeamItem m_CurTeamData;

    /// <summary>
    /// Exactly three head slots are added in Awake; members past the third are not shown.
    /// </summary>
    List<GameObject> m_HeroList = new List<GameObject>();

    private void Awake()
    {
        m_TargetName = this.gameObject.FindThenScript<UILabel>("TargetName");
        m_TargeLevel = this.gameObject.FindThenScript<UILabel>("TargetLevel");
        m_JoinBtn = this.gameObject.FindCom("BtnJoin");

        m_HeroList.Add(this.gameObject.FindCom("HeadList/Head0"));
        m_HeroList.Add(this.gameObject.FindCom("HeadList/Head1"));
        m_HeroList.Add(this.gameObject.FindCom("HeadList/Head2"));

        UIEventListener.Get(m_JoinBtn).onClick = delegate(GameObject a)
        {
            ClickJoinEvent();
        };
    }

    private void ClickJoinEvent()
    {
        TeamBattleJoinLogic.Instance().ClickJoinTeam(m_CurTeamData.hardID, m_CurTeamData.teamID);
    }

    public void ShowItem(teamBattle.TeamItem team)
    {
        m_CurTeamData = team;
        ShowTargetView();

        // Slots without a member are cleared. Example: a team of two fills Head0 and Head1 and
        // blanks Head2.
        for (int i = 0; i < m_HeroList.Count; i++)
        {
            if (i < team.members.Count)
            {
                ShowHeroView(m_HeroList[i], team.members[i]);
            }
            else
            {
                ShowHeroView(m_HeroList[i], null);
            }
        }
    }


    private void ShowTargetView()
    {
        string roleId = UserTeamBattleDataHolder.Instance.get().EnimyMap[m_CurTeamData.hardID];
        TeamBattleTeamCfg cfg = TeamBattleTeamCfgHelper.instance.GetCfg(m_CurTeamData.hardID);
        CONFIG_role.RoleCfg roleCfg = RoleCfgHelper.instance.GetByModelId(roleId);
        m_TargetName.text = roleCfg.name;
        // The text of config entry 202 is put in front of the team's limit level to form the
        // label.
        m_TargeLevel.text = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("202").Text + cfg.LimitLevel;
    }

    private void ShowHeroView(GameObject root, teamBattle.TBMember heroInfo)
    {
        // An empty slot hides the player info, shows the blank frame and clears the icon.
        if (null == heroInfo)
        {
            root.FindCom("PlayerInfo").SetActive(false);
            root.FindThenScript<UISprite>("Frame").spriteName = "bg_head_Baise";
            root.FindThenScript<UITexture>("Icon").mainTexture = null;
        }
        else
        {
            root.FindCom("PlayerInfo").SetActive(true);
            CONFIG_setting.headCfg headCfg = HeadCfgHelper.GetHeadCfgByImageId(heroInfo.playerHeadImage);
            // The head texture is loaded by the head config's sprite name plus ".png".
            Texture2D iconTexture = AssetManager.Instance.LoadRes(headCfg.spriteName + ".png", typeof(Texture2D), false) as Texture2D;
            root.FindThenScript<UITexture>("Icon").mainTexture = iconTexture;

            // Frame quality, job icon and level all come from the member's first hero only.
            string quility = SpriteUtil.GetHeroQuality(heroInfo.heros[0].qualityId);
            root.FindThenScript<UISprite>("Frame").spriteName = quility;
            var heroCfg = ICfgHelper<RoleCfgHelper, CONFIG_role.RoleCfg>.instance.GetByTemplateID(heroInfo.heros[0].modeId.ToString());
            string heroJob = HeroMgr.GetHeroJobSpriteName(heroCfg.modelId.ToString());

            root.FindThenScript<UISprite>("PlayerInfo/Sign").spriteName = heroJob;
            root.FindThenScript<UILabel>("PlayerInfo/Name").text = heroInfo.userName;
            root.FindThenScript<UILabel>("PlayerInfo/Level").text = "Lv." + heroInfo.heros[0].level;
        }
    }
}
