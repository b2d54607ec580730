/*
 * Edits the defending lineup of one existing group secret, through one reused instance. ShowView
 * records the secret id and defender, then initialises the base embattle logic. Setup preloads the
 * main role and the defender's heroes in their saved slots, and marks listed heroes as busy and
 * unselectable. Confirming sends the new lineup through GroupSecretLogic.ChangeTeamInfo, refreshes
 * both secret logics when the reply arrives, and closes the screen at once.
 */
using GameFramework;
using System.Collections.Generic;

public class GroupSecretEmChangeTeam : EmbattleBaseLogic
{
    private CopyCfg copyCfg;

    private tagPlayerData playerData;

    private List<string> defendHeroIdList;

    /// <summary>
    /// 修改防守队伍的机密id
    /// </summary>
    private string secretId;

    private DefendUserInfoSynData defendUser;

    private static GroupSecretEmChangeTeam logic = new GroupSecretEmChangeTeam();

    public static void ShowView(string secretId, DefendUserInfoSynData defenderUser)
    {
        // Both fields are set before Init(-1); InitData and InitEmbattlePostionScene below read
        // defendUser.
        logic.secretId = secretId;
        logic.defendUser = defenderUser;

        logic.Init(-1);
    }

    protected override void InitData()
    {
        // Ids of the heroes blocked on this screen, taken from the team data and given this
        // defender's own hero ids.
        defendHeroIdList = UserGroupSecretTeamDataHolder.Instance.GetTeamData().DefendHeroListNoCurSecret(defendUser.TeamInfo.GetAllDefendHeroIds());
        GroupSecretUtil.FilerHeroList(m_AllHeroListCopy);
        playerData = NSGameData.GameData.MainRole;
        m_EmbattleView.SetRivalTeamPanelActive(false);
        m_EmbattleView.SetSingleTeamPanelActive(true);
        m_EmbattleView.ActiveOkBtn(OKBattleCallback);
        SetEmbattleTipInfo();
        InitDefaultData();
    }

    private void SetEmbattleTipInfo()
    {
        GroupSecretBaseCfg cfg = GroupSecretBaseCfgHelper.instance.GetOnlyOneCfg();
        m_EmbattleView.SetEmbattleTipInfo(string.Format(GroupSecretUtil.ResHeroLimit, cfg.HeroLvLimit));
    }

    protected override bool IsSearching(tagRoleData roleData)
    {
        // Non-player roles in the blocked list are shown as busy; the main role is never marked
        // busy by this check.
        if (roleData.PlayType != ePlayerType.ePlayerType_Player && defendHeroIdList.Contains(roleData.UUID))
            return true;

        return false;
    }

    protected override void UpdateRolePanel()
    {
        m_EmbattleView.UpdateAllRolePanel(GetPlayerRoleInfo(playerData, m_CurrentEmbattlePos, null),
            GetEmbattleRoleInfoList(m_AllHeroListCopy, m_CurrentEmbattlePos));
    }

    public override void TouchHeroCallback(tagRoleData roleData)
    {
        if (defendHeroIdList.Contains(roleData.UUID))
        {
            UIMsgTips.Show(ChineseCfgHelper.instance.GetString("GroupSecretInDefend"));
            return;
        }
        base.TouchHeroCallback(roleData);
    }

    public void OKBattleCallback()
    {
        // The success tip and the close happen right away without waiting for ChangeTeamInfo's
        // reply; only the FireData refreshes wait for it.
        UIMsgTips.Show("修改队伍信息成功");

        GroupSecretLogic.Instance.ChangeTeamInfo(this.secretId, m_SelectList, delegate
        {
            GroupSecretLogic.Instance.FireData();
            GroupSecretTeamLogic.Instance.FireData();
        });
        logic.Close();
        UIManager.Instance.CloseView(logic.m_EmbattleView);
    }

    protected override void InitEmbattlePostionScene()
    {
        m_SelectList.Clear();
        m_SelectList.Add(NSGameData.GameData.MainRole);

        for (int i = 0; i < m_AllHeroListCopy.Count; i++)
        {
            // The lineup is the main role plus every hero whose UUID is among the defender's hero
            // ids.
            if (defendUser.TeamInfo.GetAllDefendHeroIds().Contains(m_AllHeroListCopy[i].UUID))
            {
                m_SelectList.Add(m_AllHeroListCopy[i]);
            }
        }
        //把修改的机密武将位置纠正
        Dictionary<string, int> heroPosition = defendUser.TeamInfo.GetHeroPosition();
        List<int> posList = new List<int>();
        List<tagRoleData> needPosSetRole = new List<tagRoleData>();
        // Heroes with a saved slot take it and reserve it in posList. All others except the main
        // role wait for a free slot.
        for (int i = 0, count = m_SelectList.Count; i < count; i++)
        {
            tagRoleData heroData = m_SelectList[i];
            if (heroPosition == null || !heroPosition.ContainsKey(heroData.UUID))
            {
                if (!NSGameData.GameData.MainRole.UUID.Equals(heroData.UUID))
                {
                    needPosSetRole.Add(heroData);
                }
                continue;
            }
            int pos = heroPosition[heroData.UUID];
            heroData.Position = pos;
            posList.Add(pos);
        }
        if (needPosSetRole.Count > 0)
        {
            // Each unplaced hero takes the lowest free slot from 1 to 4: with slots 2 and 3 saved,
            // the first gets 1 and the next gets 4. When all four are taken, the hero keeps its
            // current Position.
            foreach (tagRoleData heroData in needPosSetRole)
            {
                for (int i = 1; i < 5; i++)
                {
                    if (!posList.Contains(i))
                    {
                        heroData.Position = i;
                        posList.Add(i);
                        break;
                    }
                }
            }
        }
        SetTotalFight(m_SelectList);
        UpdateStanceAndFetter(m_SelectList);
    }
}
