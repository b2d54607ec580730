/*
 * Gives one entry of the team-battle join screen's target selection list. Each entry holds a hard
 * ID, where "-1" stands for the unrestricted choice, and shows either a fixed config text or the
 * name of that ID's monster. The tick is shown when the ID matches the current selection. Clicking
 * the entry asks the server for the matching team list and hands the result to
 * TeamBattleJoinLogic.
 */
using NSGameData;
using System.Collections.Generic;
using teamBattle;
using UnityEngine;
using Table;

public class TeamBattleJoinPartSelect : MonoBehaviour
{
    private UILabel m_TargetName;
    private GameObject m_Hook;
    private string m_CurHardID;
		
		public TeamBattleJoinPartSelect()
		{
		}

		
    private void Awake()
    {
      m_TargetName = gameObject.FindThenScript<UILabel>("name");
        m_Hook = gameObject.FindCom("gou");
        // The whole entry object is the click target, so ShowItem must have run first to set
        // m_CurHardID before a click is meaningful.
        UIEventListener.Get(gameObject).onClick = (a) => { ClickTargetEvent(); };
    }
    private void ClickTargetEvent()
    {
      TeamBattleReqMsg msg = new TeamBattleReqMsg();
        msg.reqType = TBRequestType.TB_QUEST_TEAM_LIST;
        // The "-1" sentinel is sent as a null hardID, so the request carries no hard filter; any
        // other ID is sent as is.
        msg.hardID = m_CurHardID != (-1).ToString() ? m_CurHardID : null;
      NetMsg_TeamBatlle.SendRequestJoinTeamList(msg, delegate (List<TeamItem> teams)
        {
          // The selected ID is stored before the list is updated, so the join logic already knows
          // the new selection when it handles the teams.
          TeamBattleJoinLogic.Instance().SetSelectHardID(m_CurHardID);
            TeamBattleJoinLogic.Instance().UpdateTeamList(teams);
        });
    }
    public void ShowItem(string hardId, string selectId)
    {
      m_CurHardID = hardId;
        // Plain string equality, so "-1" matches only when selectId is also "-1".
        m_Hook.SetActive(m_CurHardID == selectId);
        if (m_CurHardID == (-1).ToString())
        {
          m_TargetName.text = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("982").Text;
        }
        else
        {
          int limitLev = 0;
            TeamBattleTeamCfg teamCfg = ICfgHelper<TeamBattleTeamCfgHelper, TeamBattleTeamCfg>.instance.GetCfg(hardId);
            if (null != teamCfg)
            {
              limitLev = teamCfg.LimitLevel;
            }
            Dictionary<string, string> hardAndMonster = UserTeamBattleDataHolder.Instance.get().EnimyMap;
            // The indexer throws KeyNotFoundException if hardId is not a key of EnimyMap.
            string modeId = hardAndMonster[hardId];
            var monsterCfg = ICfgHelper<RoleCfgHelper, CONFIG_role.RoleCfg>.instance.GetByModelId(modeId);
            // LimitLevel stays 0 when no team config exists for hardId, so any level passes. Below
            // the limit, the name gets an NGUI colour tag prefix.
            if (GameData.MainRole.Level < limitLev)
            {
              m_TargetName.text = "[E80100]" + monsterCfg.name;
            }
            else
            {
              m_TargetName.text = monsterCfg.name;
            }
        }
    }
}
