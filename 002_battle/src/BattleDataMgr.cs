/*
 * Prepares battle state before a battle scene loads. It asks the server for army data, writes
 * level settings into battle.BattleInfo.Instance, and fills BattleRoleControl's our-team and
 * enemy-team slots by wave index. The first RequestEnterBattle overload runs the whole path
 * itself: on success it calls SetBattleData, then SetBattleRoleData, then SetBattleMonsterData or
 * SetBattleEnemyData depending on battle type, and finally EnterBattle. The second overload hands
 * the raw response lists to its caller instead. The list overloads parse JSON strings into
 * ArmyInfo and give each list position its own wave, and the enemy setters also set TotalRound.
 */
using UnityEngine;
using BattleServer;
using GameFramework;
using battle;
using System.Collections.Generic;
using MsgDef;

public partial class BattleDataMgr
{
    /// <summary>
    /// Appended to the main role's user id to build the local-data key that SetBattleData reads for
    /// the effect setting.
    /// </summary>
    public const string GameFxstring = "GameFx";
    /// <summary>
    /// Created eagerly and shared; the list overloads route each wave through this instance.
    /// </summary>
    public static readonly BattleDataMgr Instance = new BattleDataMgr();

    /// <summary>
    /// SetBattleItem and ClearBattleData empty and refill this same list object and then assign it
    /// to BattleInfo.m_ItemList, so both refer to one list instance.
    /// </summary>
    private List<TagItemInfo> listTagItemInfo = new List<TagItemInfo>();

    /// <summary>
    /// 向服务器请求战斗数据
    /// </summary>
    public void RequestEnterBattle(CopyCfg copyCfg, GameFramework.GameSceneType sceneType, BattleServerPara para, System.Action successCallback = null)
    {
        BattleServerRequest req = new BattleServerRequest();
        req.requestType = EBattleServerRequestType.TYPE_NORMAL;
        req.copyType = copyCfg.levelType;
        req.paraForCopy = para;
        // On a failed result or a transport error, only a tip is shown and no battle state is
        // changed.
        RequestSender.SendMessage<BattleServerRequest, BattleServerResponse>(Command.BATTLE_SVR_REQ,
            req, (cmdId, seqId, responseMsg) =>
            {

                if (responseMsg.resultType != EBattleServerResultType.Success)
                {
                    UIMsgTips.ShowText("请求数据错误!");
                    return;
                }
                if (successCallback != null)
                {
                    // Runs before SetBattleData and the army setters, so the callback still sees
                    // the previous battle's BattleInfo values.
                    successCallback();
                }

                // A nonzero battleType from the response overrides copyCfg.battleType inside
                // SetBattleData.
                SetBattleData(copyCfg, responseMsg.battleType);
                // myArmyInfo is a list of JSON strings, so this resolves to the List<string>
                // overload and each entry becomes one wave of our team.
                SetBattleRoleData(responseMsg.myArmyInfo);
                // PVE_NORMAL_SERVER enemies are built as monsters, with no leader flag, magic or
                // fashion; every other battle type builds enemies with those values as in PVP.
                if ((BattleSceneType)responseMsg.battleType == BattleSceneType.PVE_NORMAL_SERVER)
                    SetBattleMonsterData(responseMsg.enemyArmyInfo);
                else
                    SetBattleEnemyData(responseMsg.enemyArmyInfo);

                // The scene load starts only after all battle data above has been set.
                EnterBattle(copyCfg.levelID, sceneType);
            },
            (cmdId, str) => { UIMsgTips.ShowText("请求数据错误!"); });
    }

    /// <summary>
    /// 向服务器请求战斗数据
    /// </summary>
    public void RequestEnterBattle(CopyCfg copyCfg, BattleServerPara para, System.Action<int, List<string>, List<string>> successCallback)
    {
        BattleServerRequest req = new BattleServerRequest();
        req.requestType = EBattleServerRequestType.TYPE_NORMAL;
        req.copyType = copyCfg.levelType;
        req.paraForCopy = para;
        RequestSender.SendMessage<BattleServerRequest, BattleServerResponse>(Command.BATTLE_SVR_REQ,
            req, (cmdId, seqId, responseMsg) =>
            {
                if (responseMsg.resultType != EBattleServerResultType.Success)
                {
                    UIMsgTips.ShowText("请求数据错误!");
                    return;
                }
                // Data setting is left to the caller; the armies are passed on still as JSON
                // strings, which the List<string> overloads can parse.
                successCallback((int)responseMsg.battleType, responseMsg.myArmyInfo, responseMsg.enemyArmyInfo);
            },
            (cmdId, str) => { UIMsgTips.ShowText("请求数据错误!"); });
    }

    /// <summary>
    /// 获取战斗时的掉落物品
    /// </summary>
    public List<TagItemInfo> GetBattleItem()
    {
        return listTagItemInfo;
    }

    /// <summary>
    /// 设置战斗时的掉落物品
    /// </summary>
    public void SetBattleItem(List<string> list)
    {
        // Cleared first so drops from an earlier battle never carry over; null or empty input
        // leaves an empty list.
        listTagItemInfo.Clear();
        if (list != null && list.Count > 0)
        {
            foreach (string info in list)
            {
                TagItemInfo iteminfo;
                iteminfo = CopyUtil.DepartStringToItemInfo(info);
                // Strings that CopyUtil cannot turn into an item come back null and are skipped
                // without notice.
                if (iteminfo != null)
                {
                    listTagItemInfo.Add(iteminfo);
                }
            }
        }
        battle.BattleInfo.Instance.m_ItemList = listTagItemInfo;
    }

    public void EnterBattle(int levelId, GameSceneType sceneType = GameSceneType.MainCity)
    {
        // Saves the current views for the scene type being left and stops background music before
        // the battle scene loads.
        GameFramework.UIManager.Instance.SaveCurrentShowViews(sceneType);
        GameFramework.SoundManager.Instance.StopBgSound();
        CopyCfg cfg = CopyCfgHelper.Instance.GetCopyCfg(levelId);
		// The preloader is reset here, and its Load method is then passed below as the scene's
		// loading event.
		BattleObjectPreLoader.InitPreLoader();
		InterLayer.LoadSceneLogic.Show(cfg.battleSceneID, true, null, null, new InterLayer.SceneLoadingEvent(BattleObjectPreLoader.Load));
    }
    
    /// <summary>
    /// 战斗数据配置
    /// </summary>
    public void SetBattleData(CopyCfg copyCfg, int battleType = 0)
    {
        TagCopyLevelRecord record = CopyDataMgr.Instance.GetCopyLevelRecordByLevelID(copyCfg.levelID);
        // A level with no stars yet (passStar <= 0) gets its storyLevel as plot description; a
        // cleared level gets "0,0". haveCleared uses the same test.
        battle.BattleInfo.Instance.PlotDesc = record.passStar <= 0 ? copyCfg.storyLevel : "0,0";
        // Defaults to 1 when nothing is stored locally; only a stored 0 switches LowSetting on.
        int gameFX = LocalDataMgr.GetInt(NSGameData.GameData.MainRole.UserId + GameFxstring, 1);
        battle.BattleInfo.Instance.LowSetting = gameFX != 0 ? false : true;
        // Example: battleType 0 falls back to copyCfg.battleType, while a response value such as 5
        // is used as it is.
        battle.BattleInfo.Instance.SceneType = (BattleSceneType)(battleType != 0 ? battleType : copyCfg.battleType);
        battle.BattleInfo.Instance.MapID = copyCfg.mapID;
        battle.BattleInfo.Instance.CopyID = copyCfg.levelID;
        battle.BattleInfo.Instance.LevelType = copyCfg.levelType;
        battle.BattleInfo.Instance.haveCleared = record.passStar <= 0 ? false : true;
        // The mode is chosen from LevelType, not SceneType; the nine PVP level types map to PVP,
        // and any type not listed, the guide level included, maps to PVE.
        switch (battle.BattleInfo.Instance.LevelType)
        {
            case (int)CopyLevelType.COPYLEVEL_PVP:
            case (int)CopyLevelType.COPYLEVEL_PVP_PASTLIVE:
            case (int)CopyLevelType.COPYLEVEL_DREAM_PVP:
            case (int)CopyLevelType.COPYLEVEL_ARMY_TRIAL_PVP:
            case (int)CopyLevelType.COPYLEVEL_ESCORT_PVP:
            case (int)CopyLevelType.COPYLEVEL_PEAK_PVP:
            case (int)CopyLevelType.COPYLEVEL_ESCORT_PVP_AUTO:
            case (int)CopyLevelType.COPYLEVEL_PEAK_ARENA_PVP:
            case (int)CopyLevelType.COPYLEVEL_ESCORT_PVP_DOUBLE:
                battle.BattleInfo.Instance.battleMode = eBattleMode.PVP;
                break;
            case (int)CopyLevelType.COPYLEVEL_PVE_MAGIC_PREVIEW:
                battle.BattleInfo.Instance.battleMode = eBattleMode.PVE_MAGIC_PREVIEW;
                break;
            case 7://CopyLevelType.COPYLEVEL_TOWER为了与服务器定义分开
                battle.BattleInfo.Instance.battleMode = eBattleMode.TOWER;
                break;
            case 3://CopyLevelType.COPYLEVEL_MONTHCARD福利
                battle.BattleInfo.Instance.battleMode = eBattleMode.FORTUNE;
                break;
            case 8://CopyLevelType.COPYLEVELTYPE_LEAGUE_ESCORT3V3
            case 102://CopyLevelType.COPYLEVELTYPE_CONSORTIA_ESCORT3V3JJC
                battle.BattleInfo.Instance.battleMode = eBattleMode.THREE_TEAM_PK;
                break;
            case (int)CopyLevelType.COPYLEVEL_PVE_GUIDE:
                battle.BattleInfo.Instance.battleMode = eBattleMode.PVE;
                break;
            default:
                battle.BattleInfo.Instance.battleMode = eBattleMode.PVE;
                break;
        }

        // Reset for every new battle so the result screen is shown unless a caller turns it off
        // after this.
        battle.BattleInfo.Instance.NoNeedShowBattleResult = false;
    }
    /// <summary>
    /// 设置我方角色数据
    /// </summary>
    public void SetBattleRoleData(List<tagRoleData> roleList, ArmyMagic magic = null)
    {
        // A null list logs an error and leaves the existing our-team data as it is.
        if (roleList == null)
        {
            Debug.LogError("[设置我方战斗角色数据不能为空！]");
            return;
        }

        ArmyInfo info = roleList.buildArmy();
        // A non-null magic argument replaces the magic that buildArmy produced; null keeps the
        // built value.
        info.ArmyMagic = magic == null ? info.ArmyMagic : magic;
        SetBattleRoleData(info);
    }
    /// <summary>
    /// 设置我方角色数据
    /// </summary>
    public void SetBattleRoleData(ArmyInfo armyInfo)
    {
        // A single army always fills wave 0.
        SetBattleRoleData(0, armyInfo);
    }
    
    /// <summary>
    /// 设置我方角色数据(敌人是怪物)
    /// </summary>
    public void SetBattleRoleData(List<ArmyInfo> armyInfos)
    {
        // An empty list returns without clearing any wave, and our-team setters never change
        // TotalRound.
        if (armyInfos.Count <= 0) return;
        for (int i = 0; i < armyInfos.Count; i++)
        {
            // List position i becomes wave i; for example, three armies fill waves 0, 1 and 2.
            Instance.SetBattleRoleData(i, armyInfos[i]);
        }
    }

    /// <summary>
    /// 设置我方角色数据(敌人是怪物)
    /// </summary>
    public void SetBattleRoleData(List<string> armyInfos)
    {
        List<ArmyInfo> armyList = new List<ArmyInfo>();
        for (int i = 0; i < armyInfos.Count;i++)
        {
            // Order is kept while parsing, so each string's position is its wave index.
            ArmyInfo info =  ArmyInfo.fromJson(armyInfos[i]);
            armyList.Add(info);
        }
        SetBattleRoleData(armyList);
    }

    /// <summary>
    /// 设置我方角色数据
    /// </summary>
    /// <param name="index">第几波角色数据</param>
    private void SetBattleRoleData(int index, ArmyInfo armyInfo)
    {
        // A null army returns before the clear, so any older data in that wave stays in place.
        if (armyInfo == null)
            return;

        // Clearing the wave first keeps a repeated call for the same index from adding the roles
        // twice.
        BattleRoleControl.Instance.ClearOurTeamRoleDataWithIndex(index);

        if (armyInfo.Player != null)
        {
            // The leader gets the true flag plus the army's magic and fashion; heroes below share
            // the magic but receive a null fashion.
            BattleRoleData battleLeaderInfo = new BattleRoleData(armyInfo.Player, 
				true, 
				armyInfo.ArmyMagic, 
				armyInfo.ArmyFashion);

            BattleRoleControl.Instance.AddRoleDataToOurTeam(index, battleLeaderInfo);

        }
        for (int i = 0; i < armyInfo.HeroList.Count; i++)
        {
            ArmyHero heroInfo = armyInfo.HeroList[i];
            BattleRoleData battleData = new BattleRoleData(heroInfo,
				false, 
				armyInfo.ArmyMagic, 
				(ArmyFashion)null);
            BattleRoleControl.Instance.AddRoleDataToOurTeam(index, battleData);

        }
    }

    /// <summary>
    /// 设置地方（PVP）角色数据
    /// </summary>
    /// <param name="index">第几波角色数据</param>
    private void SetBattleEnemyData(int index, ArmyInfo armyInfo)
    {
        // Same shape as the our-team setter, but it writes to the enemy team.
        if (armyInfo == null)
            return;

        BattleRoleControl.Instance.ClearEnemyTeamRoleDataWithIndex(index);

        if (armyInfo.Player != null)
        {
            BattleRoleData battleLeaderInfo = new BattleRoleData(armyInfo.Player,
				true, 
				armyInfo.ArmyMagic, 
				armyInfo.ArmyFashion);
            BattleRoleControl.Instance.AddRoleDataToEnemyTeam(index, battleLeaderInfo);
        }
        for (int i = 0; i < armyInfo.HeroList.Count; i++)
        {
            ArmyHero heroInfo = armyInfo.HeroList[i];
            BattleRoleData battleData = new BattleRoleData(heroInfo, 
				false, 
				armyInfo.ArmyMagic, 
				(ArmyFashion)null);
            BattleRoleControl.Instance.AddRoleDataToEnemyTeam(index, battleData);

        }
    }

    /// <summary>
    /// 设置地方（PVE）角色数据
    /// </summary>
    /// <param name="index">第几波角色数据</param>
    private void SetBattleMonsterData(int index, ArmyInfo armyInfo)
    {
        // Monster entries use the one-argument constructors, so no leader flag, magic or fashion
        // is passed.
        if (armyInfo == null)
            return;

        BattleRoleControl.Instance.ClearEnemyTeamRoleDataWithIndex(index);

        if (armyInfo.Player != null)
        {
            BattleRoleData battleLeaderInfo = new BattleRoleData(armyInfo.Player);
            BattleRoleControl.Instance.AddRoleDataToEnemyTeam(index, battleLeaderInfo);
        }
        for (int i = 0; i < armyInfo.HeroList.Count; i++)
        {
            ArmyHero heroInfo = armyInfo.HeroList[i];
            BattleRoleData battleData = new BattleRoleData(heroInfo);
            BattleRoleControl.Instance.AddRoleDataToEnemyTeam(index, battleData);

        }
    }

    /// <summary>
    /// 设置敌方角色数据【PVP】
    /// </summary>
    public void SetBattleEnemyData(ArmyInfo armyInfo)
    {
        // A single enemy army means one round, in wave 0.
        battle.BattleInfo.Instance.TotalRound = 1;
        SetBattleEnemyData(0, armyInfo);
    }

    /// <summary>
    /// 设置敌方角色数据【PVE】
    /// </summary>
    public void SetBattleMonsterData(ArmyInfo armyInfo)
    {
        battle.BattleInfo.Instance.TotalRound = 1;
        SetBattleMonsterData(0, armyInfo);
    }

    /// <summary>
    /// 设置敌方角色数据【PVE】(敌人是怪物)
    /// </summary>
    public void SetBattleMonsterData(List<ArmyInfo> armyInfos)
    {
        if (armyInfos.Count <= 0) return;
        // Round count equals list length; for example, 3 armies give TotalRound 3 with waves 0 to
        // 2.
        battle.BattleInfo.Instance.TotalRound = armyInfos.Count;
        for (int i = 0; i < armyInfos.Count; i++)
        {
            Instance.SetBattleMonsterData(i, armyInfos[i]);
        }

    }
    /// <summary>
    /// 设置敌方角色数据【PVE】(敌人是怪物)
    /// </summary>
    public void SetBattleMonsterData(List<string> armyInfos)
    {
        List<ArmyInfo> armyList = new List<ArmyInfo>();
        for (int i = 0; i < armyInfos.Count; i++)
        {
            ArmyInfo info = ArmyInfo.fromJson(armyInfos[i]);
            armyList.Add(info);
        }
        SetBattleMonsterData(armyList);

    }
    /// <summary>
    /// 设置敌方角色数据【PVP（每轮随机战斗数据）】
    /// </summary>
    public void SetBattleEnemyData(List<ArmyInfo> armyInfos)
    {
        // An empty list returns before TotalRound is touched, so the previous round count remains.
        if (armyInfos.Count <= 0) return;
        battle.BattleInfo.Instance.TotalRound = armyInfos.Count;
        for (int i = 0; i < armyInfos.Count; i++)
        {
            SetBattleEnemyData(i, armyInfos[i]);
        }
    }
    /// <summary>
    /// 设置敌方角色数据
    /// </summary>
    public void SetBattleEnemyData(List<string> armyInfos)
    {
        List<ArmyInfo> armyList = new List<ArmyInfo>();
        for (int i = 0; i < armyInfos.Count; i++)
        {
            ArmyInfo info = ArmyInfo.fromJson(armyInfos[i]);
            armyList.Add(info);
        }
        SetBattleEnemyData(armyList);
    }

    public void SetPeakArenaBattleViewData(IPeakBattleTopBarInfo info)
    {
        battle.PeakArenaBattleLogic.SetBatteViewData(info);
    }

    public void SetTeamBattleBattleViewData(TeamBattleBattleViewData data)
    {
        battle.TeamBattleFightLogic.SetBatteViewData(data);
    }

    /// <summary>
    /// 清除战斗数据
    /// </summary>
    public void ClearBattleData()
    {
        // Empties the shared drop list and assigns it to BattleInfo again.
        listTagItemInfo.Clear();
        battle.BattleInfo.Instance.m_ItemList = GetBattleItem();
    }

    public void SetESpecialItemInfo(string eSpecialItem)
    {
        ESpecialItemInfo specialData = new ESpecialItemInfo(); //特殊道具信息
        // A null or empty string leaves a default-constructed ESpecialItemInfo; any other string
        // is parsed by DataSynHelper.ToNoOptObj.
        if (eSpecialItem != string.Empty && eSpecialItem != null)
        {
            specialData = DataSynHelper.ToNoOptObj<ESpecialItemInfo>(eSpecialItem);
        }
        battle.BattleInfo.Instance.eSpecialInfo = specialData;

    }

    public ESpecialItemInfo GetESpecialItemInfo()
    {
        return battle.BattleInfo.Instance.eSpecialInfo;
    }

    public void ClearESpecialItemInfo()
    {
        // Replaced with a fresh object rather than null, so GetESpecialItemInfo returns an empty
        // instance after clearing.
        battle.BattleInfo.Instance.eSpecialInfo = new ESpecialItemInfo();
    }

}
