/*
 * Builds a new group-secret team lineup, through one reused instance. Setup starts from the main
 * role alone and blocks heroes that are already defending. Confirming either searches with the
 * lineup or joins an invited secret, depending on teamType, and then closes the screen. When the
 * lineup is short of GroupSecretUtil.GetLessHeroCount() heroes, a yes/no box asks first, and only
 * its right button goes ahead.
 */
using GameFramework;
using System;
using System.Collections.Generic;

public class GroupSecretEmCreateTeam : EmbattleBaseLogic
{
    private CopyCfg copyCfg;

    private tagPlayerData playerData;

    private List<string> defendHeroIdList;

    private GroupSecretTeamType teamType;

    private static GroupSecretEmCreateTeam logic = new GroupSecretEmCreateTeam();
    public static void ShowView()
    {
        // This overload leaves teamType as the last call set it, because the instance is static.
        logic.Init(-1);
        UIMsgTips.Show(GroupSecretUtil.ChooseSecretFinish);//选择机密结束，进入布阵界面
    }

    public static void ShowView(GroupSecretTeamType teamType) {
        logic.Init(-1);
        // teamType is assigned after Init returns; only OKBattleCallback reads it.
        logic.teamType = teamType;
        UIMsgTips.Show(GroupSecretUtil.ChooseSecretFinish);//选择机密结束，进入布阵界面
    }

    protected override void InitData()
    {
        // Heroes in this list show as busy and can't be picked.
        defendHeroIdList = UserGroupSecretTeamDataHolder.Instance.GetTeamData().DefendHeroListNoUserID();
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
        Action CreateTeam = delegate {
            // Any teamType other than MyTeam or Invite sends no request but still closes the
            // screen.
            if ((GroupSecretTeamType.MyTeam) == teamType)
            {
                GroupSecretResLogic.Instance.Search(m_SelectList);
            } else if (GroupSecretTeamType.Invite == teamType) {
                GroupSecretAcceptInviteLogic.Instance.JoinSecret(m_SelectList);
            }
            logic.Close();
            UIManager.Instance.CloseView(logic.m_EmbattleView);
        };

        
        // The prompt applies only when fewer than 5 roles are selected. If GetLessHeroCount()
        // returned 3, a 2-role lineup gives 1 and shows the box, while 3 roles give 0 and go
        // straight on. tipsMessage serves only as a flag; the box always shows the LessThan5Heroes
        // text.
        if (logic.m_SelectList.Count < 5)
        {
            string tipsMessage = string.Empty;

            int lessHeroCount = GroupSecretUtil.GetLessHeroCount() - logic.m_SelectList.Count;
            if (lessHeroCount > 0)
            {
                tipsMessage = GroupSecretEmBattleHelper.LessThan5Heroes;
            }

            if (tipsMessage != string.Empty)
            {
                UIMsgBox box = UIMsgBox.Show(GroupSecretEmBattleHelper.LessThan5Heroes, CommonConst.TIPS_PROMPT, eMsgBoxType.MB_YESNO, null);
                // Only the right button runs CreateTeam; nothing else on this path sends the team
                // or closes the screen.
                box.SetRightBtnClickedDelegate(delegate {
                    CreateTeam();
                });
                return;
            }
        }
        CreateTeam();
    }

    protected override void InitEmbattlePostionScene()
    {
        // A new team starts with just the main role.
        m_SelectList.Clear();
        m_SelectList.Add(NSGameData.GameData.MainRole);
        SetTotalFight(m_SelectList);
        UpdateStanceAndFetter(m_SelectList);
    }
}
