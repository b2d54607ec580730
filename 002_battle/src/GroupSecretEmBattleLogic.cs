/*
 * Drives the lineup screen for attacking a defender in a group secret, through one reused
 * instance. ShowView initialises the base embattle logic with the copy's level type and records
 * the defender and the copy. The overrides treat heroes with no life left as dead, drop them from
 * the restored lineup and refuse to select them. Starting a battle checks each role's level
 * against HeroLvLimit and asks GroupSecretLogic to attack. On a non-null army reply it enters the
 * battle and closes the screen. Most steps first ask CSharpFunctionToLua whether a Lua version
 * exists; if one does, they pass it their arguments and skip the C# body.
 */
using GameFramework;
using groupSecret;
using System;
using System.Collections.Generic;

public class GroupSecretEmBattleLogic : EmbattleBaseLogic
{

    private CopyCfg copyCfg;

    private tagPlayerData playerData;

    private DefendUserInfoSynData defenderUser;

    /// <summary>
    /// Static instance shared by every ShowView call, so its fields keep their values from the
    /// previous show until they are overwritten.
    /// </summary>
    private static GroupSecretEmBattleLogic logic = new GroupSecretEmBattleLogic();
    #region 显示布阵界面
    /// <summary>
    /// 显示布阵界面
    /// </summary>
    /// <param name="copyCfg"></param>
    /// <param name="defenderUser"></param>
    public static void ShowView(CopyCfg copyCfg, DefendUserInfoSynData defenderUser)
    {
        if (CSharpFunctionToLua.Check("GroupSecretEmBattleLogic", "ShowView"))
        {
            CSharpFunctionToLua.CallLuaFunction("GroupSecretEmBattleLogic", "ShowView", new object[] { copyCfg, defenderUser });
            return;
        }
        // copyCfg is stored only after Init returns, so during Init the field still holds the
        // previous show's copy, or null on the first show.
        logic.Init(copyCfg.levelType);
        logic.defenderUser = defenderUser;
        logic.UpdateView(copyCfg);
    }

    #endregion

    #region 更新布阵界面
    /// <summary>
    /// 更新布阵界面
    /// </summary>
    /// <param name="copyCfg"></param>
    public void UpdateView(CopyCfg copyCfg)
    {
        if (CSharpFunctionToLua.Check("GroupSecretEmBattleLogic", "UpdateView"))
        {
            CSharpFunctionToLua.CallLuaFunction("GroupSecretEmBattleLogic", "UpdateView", new object[] { copyCfg });
            return;
        }
        this.copyCfg = copyCfg;
    }
    #endregion

    #region 初始化布阵数据
    /// <summary>
    /// 初始化布阵数据
    /// </summary>
    protected override void InitData()
    {
        if (CSharpFunctionToLua.Check("GroupSecretEmBattleLogic", "InitData"))
        {
            CSharpFunctionToLua.CallLuaFunction("GroupSecretEmBattleLogic", "InitData", new object[0]);
            return;
        }
        //处理重伤武将数据
        GroupSecretUtil.FilerHeroList(m_AllHeroListCopy);

        playerData = NSGameData.GameData.MainRole;

        m_EmbattleView.SetRivalTeamPanelActive(false);
        m_EmbattleView.SetSingleTeamPanelActive(true);
        SetEmbattleTipInfo();
        InitDefaultData();
    }

    private void SetEmbattleTipInfo()
    {
        GroupSecretBaseCfg cfg = GroupSecretBaseCfgHelper.instance.GetOnlyOneCfg();
        // The tip is the GroupSecretUtil.BattleLimit format string filled with HeroLvLimit.
        m_EmbattleView.SetEmbattleTipInfo(string.Format(GroupSecretUtil.BattleLimit, cfg.HeroLvLimit));
    }

    protected override bool IsShowHP()
    {
        return true;
    }
    #endregion

    #region 刷新布阵界面
    /// <summary>
    /// 刷新布阵界面
    /// </summary>
    protected override void UpdateRolePanel()
    {
        if (CSharpFunctionToLua.Check("GroupSecretEmBattleLogic", "UpdateRolePanel"))
        {
            CSharpFunctionToLua.CallLuaFunction("GroupSecretEmBattleLogic", "UpdateRolePanel", new object[0]);
            return;
        }
        // Remaining attributes keyed by role UUID. The player's own entry is passed when present
        // and null otherwise, while the hero list receives the whole map to look up each hero.
        Dictionary<string, CurAttrData> heroleftInfo = UserGroupSecretTeamDataHolder.Instance.GetAllHeroLeftInfo();

        m_EmbattleView.UpdateAllRolePanel(
            GetPlayerRoleInfo(playerData,
            m_CurrentEmbattlePos,
            heroleftInfo.ContainsKey(playerData.UUID)
            ? heroleftInfo[playerData.UUID]
            : null),
            GetEmbattleRoleInfoList(m_AllHeroListCopy,
            m_CurrentEmbattlePos,
            null,
            heroleftInfo));
    }
    #endregion

    #region 点击武将事件

    public override void TouchHeroCallback(tagRoleData roleData)
    {
        if (CSharpFunctionToLua.Check("GroupSecretEmBattleLogic", "TouchHeroCallback"))
        {
            CSharpFunctionToLua.CallLuaFunction("GroupSecretEmBattleLogic", "TouchHeroCallback", new object[] { roleData });
            return;
        }
        if (IsDeath(roleData))
        {
            UIMsgTips.Show(CommonConst.EMBATTLE_TIPS_DEAD_HERO);
            return;
        }
        base.TouchHeroCallback(roleData);
    }

    protected override bool IsDeath(tagRoleData roleData)
    {
        // A role counts as dead only when it has a left-info entry with CurLife at or below 0; a
        // role with no entry is treated as alive.
        CurAttrData attr = UserGroupSecretTeamDataHolder.Instance.GetHeroLeftInfo(roleData.UUID);
        if (attr != null && attr.CurLife <= 0)
            return true;

        return false;
    }

    #endregion

    #region 开始战斗事件

    public override void BeginBattleCallback()
    {
        if (CSharpFunctionToLua.Check("GroupSecretEmBattleLogic", "BeginBattleCallback"))
        {
            CSharpFunctionToLua.CallLuaFunction("GroupSecretEmBattleLogic", "BeginBattleCallback", new object[0]);
            return;
        }
        // The predicate given to DefaultBeginBattleCallback admits a role only at or above
        // HeroLvLimit and re-reads the config for each role: with a limit of 30, level 30 passes
        // and level 29 fails. RequestCopyBattle is passed as the step that starts the fight.
        DefaultBeginBattleCallback(copyCfg.levelID, RequestCopyBattle, (role) =>
        {
            int limitLv = GroupSecretBaseCfgHelper.instance.GetOnlyOneCfg().HeroLvLimit;
            return role.Level >= limitLv;
        });
    }
    #endregion

    #region 初始化布阵界面
    protected override void InitEmbattlePostionScene()
    {
        if (CSharpFunctionToLua.Check("GroupSecretEmBattleLogic", "InitEmbattlePostionScene"))
        {
            CSharpFunctionToLua.CallLuaFunction("GroupSecretEmBattleLogic", "InitEmbattlePostionScene", new object[0]);
            return;
        }
        base.m_SelectList.Clear();
        // The saved formation replaces the list. A null result becomes an empty list, and an empty
        // list gets the main role, so the lineup holds at least the main role before dead heroes
        // are removed.
        base.m_SelectList = this.RevertBattleFormation();
        if (base.m_SelectList == null)
        {
            base.m_SelectList = new List<tagRoleData>();
        }
        if (base.m_SelectList.Count == 0)
        {
            base.m_SelectList.Add(NSGameData.GameData.MainRole);
        }
        // Dead heroes are collected first and removed afterwards, because removing from
        // m_SelectList inside the index loop would shift later entries and skip some. The main
        // role is filtered out too if it has no life left.
        List<tagRoleData> list = new List<tagRoleData>();
        int i = 0;
        int count = base.m_SelectList.Count;
        while (i < count)
        {
            tagRoleData hero = base.m_SelectList[i];
            if (this.IsDeath(hero))
            {
                list.Add(hero);
            }
            i++;
        }
        if (list.Count > 0)
        {
            for (int j = 0; j < list.Count; j++)
            {
                base.m_SelectList.Remove(list[j]);
            }
        }
        this.SetTotalFight(base.m_SelectList);
        this.UpdateStanceAndFetter(base.m_SelectList, null);
    }
    #endregion

    #region 请求副本战斗

    private void RequestCopyBattle()
    {

        // Reply handler for the attack request. A null ArmyInfo shows an error tip and stops.
        // Otherwise it builds battle parameters from the copy level, the current position key and
        // the defender's index as text, then asks BattleDataMgr to enter battle.
        Action<ArmyInfo> action = (ArmyInfo armyInfo) =>
        {
            if (armyInfo == null)
            {
                UIMsgTips.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("609").Text);
                return;
            }
            BattleDataMgr.Instance.SetBattleItem(null);
            BattleServer.BattleServerPara battleServerPara = new BattleServer.BattleServerPara();
            battleServerPara.copyId = copyCfg.levelID;
            battleServerPara.posTypeKey = base.GetPositionKey();
            battleServerPara.optPara = defenderUser.Index.ToString();
            // Once the battle is entered, the team view is hidden, ToBattle is set on the view
            // data and this screen closes.
            BattleDataMgr.Instance.RequestEnterBattle(copyCfg, GameSceneType.MainCity, battleServerPara, delegate
            {
                GroupSecretTeamLogic.Instance.HideView();
                GroupSecretViewDataMgr.Instance.ToBattle = true;
                base.Close();
            });
        };
        // The defender index is cast to GroupSecretIndex, and the lineup sent is m_SelectList as
        // it stands when the battle is started.
        GroupSecretLogic.Instance.RequestAttackEnemy((GroupSecretIndex)defenderUser.Index, base.m_SelectList, action);
    }
    #endregion

}
