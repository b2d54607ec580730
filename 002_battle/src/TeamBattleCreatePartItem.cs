/*
 * Renders one selectable row of the create-team list. For a difficulty id, the row shows the boss
 * name and the remaining challenge count, and it shows a tick mark when that id is the current
 * selection. ShowItem runs on every redraw. The row's button sends its stored id to the create
 * logic, which fires the next redraw.
 */
using UnityEngine;
using Table;

public class TeamBattleCreatePartItem:MonoBehaviour
{
    UILabel m_TargetName;
    UILabel m_ChallengTimes;

    GameObject m_Hook;
    GameObject m_HookBtn;
    string  m_CurHardID;

    void Awake()
    {
        m_TargetName = gameObject.FindThenScript<UILabel>("TargetName");
        m_ChallengTimes = gameObject.FindThenScript<UILabel>("Time");
        m_Hook = gameObject.FindCom("BtnSelect/gou");
        m_HookBtn = gameObject.FindCom("BtnSelect");

        // The handler reads m_CurHardID when clicked, so it always uses the id from the latest
        // ShowItem call.
        UIEventListener.Get(m_HookBtn).onClick = (GameObject a) => { this.ClickHookBtn(); };
    }

    void ClickHookBtn()
    {
        TeamBattleCreateLogic.Instance().SetSelectHard(m_CurHardID);
    }

    public void ShowItem(string hardId ,string selectId)
    {
        m_CurHardID = hardId;

        //家族等级未达到不能创建队伍  取得对应队伍的限制等级
        int limitLevel = 0;
        var teamCfg = ICfgHelper<TeamBattleTeamCfgHelper, TeamBattleTeamCfg>.instance.GetCfg(hardId);
        if (teamCfg != null)
        {
            // With no team config the limit stays 0, so every player level passes the check below.
            limitLevel = teamCfg.LimitLevel;
        }
        //对应的挑战次数
        int times = UserTeamBattleDataHolder.Instance.GetLeftChallengeTime(m_CurHardID);

        //对应boss名
        string monsterId = UserTeamBattleDataHolder.Instance.get().EnimyMap[hardId];
        // The boss is found by model id, taken from the enemy map entry for this difficulty. A
        // missing key in EnimyMap throws before any text is set.
        var roleCfg = ICfgHelper<RoleCfgHelper, CONFIG_role.RoleCfg>.instance.GetByModelId(monsterId);

        //显示当前cell表示的信息
        if (NSGameData.GameData.MainRole.Level < limitLevel)
        {
            // The bracketed hex prefix is an NGUI colour tag. Below the limit (for example level
            // 25 against LimitLevel 30), the row shows zero times and a tinted name instead of the
            // real count.
            m_ChallengTimes.text = "[E80100]Times: 0";
            m_TargetName.text = "[E80100]" + roleCfg.name;
        }
        else
        {         
            m_ChallengTimes.text = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("977").Text + times;
            m_TargetName.text = roleCfg.name;
        }

        // Only the row whose id equals the selection shows the tick, so every row must be redrawn
        // when the selection changes.
        m_Hook.SetActive(selectId == m_CurHardID);

    }
}
