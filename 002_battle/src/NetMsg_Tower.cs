/*
 * Drives the tower-climb feature over MsgDef.Command.TOWER. Each sender builds a MsgTowerRequest
 * whose towerType names the action. Its reply delegate stores towerData in TowerMgr and refreshes
 * the tower view or fight panel. Init also registers OnMsgTowerData for the same command, which
 * repeats that handling, switched on towerType, for responses delivered through MessageMonitor.
 * Fight results combine hero changes from TowerMgr with the battle's main players, and their reply
 * can cache the next enemy army in advance. Award and sweep replies become TagItemInfo lists for
 * the reward view.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using CONFIG_RewardInfoCfg;
using NSGameData;
using TowerService;
using UnityEngine;

/// <summary>
/// 爬塔协议类
/// </summary>
public class NetMsg_Tower
{
    /// <summary>
    /// 爬塔 各种协议的请求在这个方法中
    /// </summary>
    public static void Init()
    {
        // After this call, responses delivered through MessageMonitor for the tower command go to
        // OnMsgTowerData, as well as to the per-request success delegates.
        MessageMonitor.AddMessageEvent((int)MsgDef.Command.TOWER, OnMsgTowerData);
    }

    /// <summary>
    /// 获取爬塔面板
    /// </summary>
    public static void SendMsgGetTowerPanel()
    {
        // The panel request carries only towerType; the reply is expected to hold the full
        // towerData.
        MsgTowerRequest RequestMsg = new MsgTowerRequest();
        RequestMsg.towerType = eTowerType.TOTOER_PANNEL;
        Action<int, int, MsgTowerResponse> onSuccess = delegate (int cmd, int seqID, MsgTowerResponse arg3)
        {
            GameDebug.LogWithFormat(GameDebug.Color.red, "TaskFinish request success,cmd={0},seqID={1},response={2}", cmd, seqID, arg3);
            // A null reply is ignored. A reply without towerData shows a configured error, and the
            // view is not opened.
            if (arg3 != null)
            {
                if (arg3.towerData != null)
                {
                    // The data is stored in TowerMgr before the view opens with the same
                    // towerData.
                    TowerMgr.instance.SetTowerData(arg3.towerData);
                    TowerViewLogic.Show(arg3.towerData);
                }
                else
                {
                    GameUtil.ShowError(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("130").Text);
                }
            }
        };

        RequestSender.SendMessage(MsgDef.Command.TOWER, RequestMsg, onSuccess, null);
    }
    /// <summary>
    /// 获取爬塔敌方信息，打开爬塔战斗面板界面
    /// </summary>
    public static void requreTowerId(int towerId)
    {
        // Asks for the enemy army of towerId; the reply's towerID, not the argument, is used to
        // open the panel.
        MsgTowerRequest RequestMsg = new MsgTowerRequest();
        RequestMsg.towerType = eTowerType.TAG_ENEMY;
        RequestMsg.towerID = towerId;
        Action<int, int, MsgTowerResponse> onSuccess = delegate (int cmd, int seqID, MsgTowerResponse arg3)
        {
            GameDebug.LogWithFormat(GameDebug.Color.red, "TaskFinish request success,cmd={0},seqID={1},response={2}", cmd, seqID, arg3);
            // Only a reply with non-empty armyInfo JSON opens the fight panel; any other reply
            // does nothing.
            if (arg3 != null && !string.IsNullOrEmpty(arg3.armyInfo))
            {
                int towerid = arg3.towerID;
                ArmyInfo TowerEnemyArmyInfo = ArmyInfo.fromJson(arg3.armyInfo);
                // The army passed to UITowerFightPanel is the one addTagEnenmyData returns, not
                // the freshly parsed one.
                ArmyInfo EnemyArmyInfo = TowerMgr.instance.addTagEnenmyData(towerid, TowerEnemyArmyInfo);
                UITowerFightPanel.Show(EnemyArmyInfo, towerid);
            }

        };
        RequestSender.SendMessage(MsgDef.Command.TOWER, RequestMsg, onSuccess, null);

    }


    /// <summary>
    /// 向服务器发送爬塔战斗结果
    /// <param name="succss">战斗胜利结果</param>
    /// <param name="hurtList">当前队列的伤害值</param>
    /// </summary>
    public static void SendTowerEndFight(towerSucess succss, IEnumerable<HurtValue> hurtList)
    {

        // Builds the fight result from TowerMgr state and the live battle, so call it before the
        // battle players are torn down.
        MsgTowerRequest RequestMsg = new MsgTowerRequest();
        RequestMsg.towerType = eTowerType.FIGHT_OVER;

        TagTowerData towerinfo = new TagTowerData();
        towerinfo.userId = GameData.MainRole.UserId;
        // The tower reported is TowerMgr's selected tower, not one passed in.
        towerinfo.currTowerID = TowerMgr.instance.selectTowerId;

        // Hero changes for the own side come from TowerMgr using the same hurtList that is later
        // used for the enemy side.
        List<TagTowerHeroChange> heroClientPosMap = TowerMgr.instance.getPlayerHeroChange(hurtList);
        towerinfo.heroChageMap.AddRange(heroClientPosMap);
        var selfMainRole = battle.PlayerMgr.Instance.GetMainPlayWithCamp(BattleCommon.ePlayerCamp.FIRST);
        // If the own main role is gone from the battle, its magic percent comes from TowerMgr's
        // stored value for a dead main role.
        if (null == selfMainRole)
        {
			towerinfo.magicPercent = TowerMgr.instance.GetMainRoleDieMagicPer();
        }
        else
        {
            towerinfo.magicPercent = selfMainRole.fightForceControl.Data.MagicPercent;
        }
        RequestMsg.towerData = towerinfo;

        ArmyInfo enemyinfo = TowerMgr.instance.getCurrEnemyData();
        // The enemy changes are keyed by the current enemy's role id and filtered to the second
        // camp; enemyinfo must be set, since it is dereferenced directly.
        List<TagTowerHeroChange> enemyHeroClientPosMap = TowerMgr.instance.getEnemyHeroChange(enemyinfo.Player.RoleBaseInfo.Id, hurtList, BattleCommon.ePlayerCamp.SECOND);

        RequestMsg.enemyHeroChangeList.AddRange(enemyHeroClientPosMap);
        //胜利方 
        RequestMsg.win = (int)succss;
        // A missing enemy main role reports a magic percent of 0, while the own side falls back to
        // a stored value.
        var enemyMainRole = battle.PlayerMgr.Instance.GetMainPlayWithCamp(BattleCommon.ePlayerCamp.SECOND);
        if (null == enemyMainRole)
        {
            RequestMsg.magicPercent = 0;
        }
        else
        {
            RequestMsg.magicPercent = enemyMainRole.fightForceControl.Data.MagicPercent;
        }
        Action<int, int, MsgTowerResponse> onSuccess = delegate (int cmd, int seqID, MsgTowerResponse arg3)
        {
            GameDebug.LogWithFormat(GameDebug.Color.red, "TaskFinish request success,cmd={0},seqID={1},response={2}", cmd, seqID, arg3);
            if (arg3 != null)
            {
                // towerData is stored even when it is null; the view is not reopened here.
                TowerMgr.instance.SetTowerData(arg3.towerData);
                // A reply without towerData only shows SetTowerData's error. When enemys
                // is present, the next enemy's army is cached for enemyTowerID ahead of time.
                if (arg3.towerData != null && arg3.towerData.enemys != null)
                {
                    // need generate enemy data

                    string enemyArmyInfoJson = arg3.towerData.enemyArmyInfo;
                    // The cached army is keyed by enemyTowerID, so a later fight can find it ahead
                    // of time.
                    ArmyInfo TowerEnemyArmyInfo = ArmyInfo.fromJson(enemyArmyInfoJson);
                    ArmyInfo EnemyArmyInfo = TowerMgr.instance.addTagEnenmyData(arg3.towerData.enemyTowerID, TowerEnemyArmyInfo);
                }
            }

        };
        RequestSender.SendMessage(MsgDef.Command.TOWER, RequestMsg, onSuccess, null);

    }

    /// <summary>
    /// 领取爬塔奖励
    /// </summary>
	public static void requirestAward(int TowerId)
    {
        // Claims the award of TowerId; the reply carries the award list as a comma-separated
        // string.
        MsgTowerRequest RequestMsg = new MsgTowerRequest();
        RequestMsg.towerType = eTowerType.GET_AWARD;
        RequestMsg.towerID = TowerId;

        Action<int, int, MsgTowerResponse> onSuccess = delegate (int cmd, int seqID, MsgTowerResponse arg3)
        {
            GameDebug.LogWithFormat(GameDebug.Color.red, "TaskFinish request success,cmd={0},seqID={1},response={2}", cmd, seqID, arg3);
            if (arg3 != null)
            {

                // This delegate does not check towerResultType before storing data and showing the
                // view, unlike the pushed GET_AWARD case.
                TowerMgr.instance.SetTowerData(arg3.towerData);
                //{Condtion}_{Context}，,无奖励:0,数量:n
                string awardListStr = arg3.awardListStr;
                var lastTowerId = arg3.towerID;
                TowerViewLogic.Show(arg3.towerData);

                // An empty award string returns here, before the coin refresh and the reward view.
                if (string.IsNullOrEmpty(awardListStr))
                {
                    return;
                }
                var awardList = new List<TagItemInfo>();
                // Each piece is expected as id_count with integer parts. For "101_5,102_0" the
                // list gets item 101 with count 5, and 102 is skipped because its count is not
                // positive.
                string[] awardArray = awardListStr.Split(',');
                foreach (string awardId in awardArray)
                {
                    string[] idAndNum = awardId.Split('_');
                    TagItemInfo _TagItemInfo = new TagItemInfo();
                    _TagItemInfo.itemID = int.Parse(idAndNum[0]);
                    if (int.Parse(idAndNum[1]) <= 0)
                    {
                        continue;
                    }
                    _TagItemInfo.itemNum = int.Parse(idAndNum[1]);
                    awardList.Add(_TagItemInfo);
                }
				// The coin display is refreshed before the reward view opens, and only when the
				// award string was non-empty.
				TowerViewLogic.refreshTowerCoin();
				ShowRewardLogic.ShowRewardView(RewardInfoCfg.RewardID.Tower, awardList);
            }
            else
            {
                // A null reply shows a configured message box instead.
                UIMsgBox.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("131").Text);
            }
        };

        RequestSender.SendMessage(MsgDef.Command.TOWER, RequestMsg, onSuccess, null);
    }
    /// <summary>
    /// 重置爬塔
    /// </summary>
    public static void resetTower()
    {
        MsgTowerRequest RequestMsg = new MsgTowerRequest();
        RequestMsg.towerType = eTowerType.RESEAT_TOWER;

        Action<int, int, MsgTowerResponse> onSuccess = delegate (int cmd, int seqID, MsgTowerResponse arg3)
        {
            GameDebug.LogWithFormat(GameDebug.Color.red, "TaskFinish request success,cmd={0},seqID={1},response={2}", cmd, seqID, arg3);
            if (arg3 != null)
            {
                // TowerMgr is reset before the new data is stored, so nothing from the earlier
                // climb remains.
                if (arg3.towerResultType == eTowerResultType.SUCCESS)
                {
                    TowerMgr.instance.reset();
                    TowerMgr.instance.SetTowerData(arg3.towerData);
                    TowerViewLogic.Show(arg3.towerData);
                }
                // The tip text is shown on success and on failure alike, whenever the server sends
                // one.
                if (!string.IsNullOrEmpty(arg3.tipMsg))
                {
                    UIMsgTips.ShowText(arg3.tipMsg);
                }
            }
        };


        RequestSender.SendMessage(MsgDef.Command.TOWER, RequestMsg, onSuccess, null);
    }

    /// <summary>
    /// 爬塔请求数据 返回的处理
    /// </summary>
    /// <param name="nMsgId"></param>
    /// <param name="MsgData"></param>
    public static void OnMsgTowerData(int nMsgId, byte[] MsgData)
    {
        // Every pushed tower response is deserialized and dispatched on its own towerType;
        // BASE_INFO and unknown types do nothing.
        MsgTowerResponse response = ProtobufHelper.DeSerialize<MsgTowerResponse>(MsgData);
        switch (response.towerType)
        {
            case eTowerType.TOTOER_PANNEL:
                {
                    // Same handling as the panel request's reply delegate.
                    if (response.towerData != null)
                    {
                        TowerMgr.instance.SetTowerData(response.towerData);
                        TowerViewLogic.Show(response.towerData);
                    }
                    else
                    {
                        GameUtil.ShowError(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("130").Text);
                    }
                }
                break;
            case eTowerType.BASE_INFO:
                {

                }
                break;
            case eTowerType.TAG_ENEMY:
                {

                    // Same as requreTowerId's delegate: nothing happens without armyInfo JSON.
                    if (!string.IsNullOrEmpty(response.armyInfo))
                    {
                        var towerId = response.towerID;
                        ArmyInfo TowerEnemyArmyInfo = ArmyInfo.fromJson(response.armyInfo);
                        ArmyInfo EnemyArmyInfo = TowerMgr.instance.addTagEnenmyData(towerId, TowerEnemyArmyInfo);
                        UITowerFightPanel.Show(EnemyArmyInfo, towerId);
                    }
                }
                break;
            case eTowerType.GET_AWARD:
                {
                    // Unlike the request delegate, this checks for SUCCESS and shows configured
                    // message text when the check fails.
                    if (response.towerResultType == eTowerResultType.SUCCESS)
                    {
                        TowerMgr.instance.SetTowerData(response.towerData);
                        //{Condtion}_{Context}，,无奖励:0,数量:n
                        string awardListStr = response.awardListStr;
                        var lastTowerId = response.towerID;
                        TowerViewLogic.Show(response.towerData);

                        // This return leaves OnMsgTowerData entirely, which has the same effect as
                        // break, since nothing follows the switch.
                        if (string.IsNullOrEmpty(awardListStr))
                        {
                            return;
                        }
                        var awardList = new List<TagItemInfo>();
                        string[] awardArray = awardListStr.Split(',');
                        foreach (string awardId in awardArray)
                        {
                            // Parses the same id_count format as requirestAward, so any change to
                            // that format must be made in both places.
                            string[] idAndNum = awardId.Split('_');
                            TagItemInfo _TagItemInfo = new TagItemInfo();
                            _TagItemInfo.itemID = int.Parse(idAndNum[0]);
                            if (int.Parse(idAndNum[1]) <= 0)
                            {
                                continue;
                            }
                            _TagItemInfo.itemNum = int.Parse(idAndNum[1]);
                            awardList.Add(_TagItemInfo);
                        }
				        TowerViewLogic.refreshTowerCoin();
                        ShowRewardLogic.ShowRewardView(RewardInfoCfg.RewardID.Tower, awardList);
                    }
                    else
                    {
                        UIMsgBox.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("131").Text);
                    }
                }
                break;
            case eTowerType.RESEAT_TOWER:
                {
                    // A failed reset shows configured text here, while resetTower's delegate shows
                    // the server's tipMsg.
                    if (response.towerResultType == eTowerResultType.SUCCESS)
                    {
                        TowerMgr.instance.reset();
                        TowerMgr.instance.SetTowerData(response.towerData);
                        TowerViewLogic.Show(response.towerData);
                    }
                    else
                    {
                        UIMsgBox.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("132").Text);
                    }
                }
                break;
            case eTowerType.FIGHT_OVER:
                {
                    // Same steps as SendTowerEndFight's reply: store the data, then cache the next
                    // enemy army when enemys is present.
                    TowerMgr.instance.SetTowerData(response.towerData);
                    if (response.towerData != null && response.towerData.enemys != null)
                    {
                        // need generate enemy data

                        string enemyArmyInfoJson = response.towerData.enemyArmyInfo;
                        ArmyInfo TowerEnemyArmyInfo = ArmyInfo.fromJson(enemyArmyInfoJson);
                        ArmyInfo EnemyArmyInfo = TowerMgr.instance.addTagEnenmyData(response.towerData.enemyTowerID, TowerEnemyArmyInfo);
                    }
                }
                break;
            default:
                break;

        }
    }


	// 扫荡协议
	public static void SendTowerSweepReqMsg()
	{
		// The sweep request carries only its type; the server decides what gets swept.
		MsgTowerRequest RequestMsg = new MsgTowerRequest();
		RequestMsg.towerType = eTowerType.TOWER_SWEEP_REQ;
		
		Action<int, int, MsgTowerResponse> onSuccess = delegate (int cmd, int seqID, MsgTowerResponse rsp)
        {
			// NO_TIMES stops everything: only the server tip, if any, is shown, and neither data
			// nor rewards are touched.
			if(rsp.towerResultType == eTowerResultType.NO_TIMES)
			{
				string tipMsg = rsp.tipMsg;
				if(!string.IsNullOrEmpty(tipMsg))
				{
					UIMsgTips.ShowText(tipMsg);
				}
				return;
			}
			
			// 刷新当前楼层，通关信息，更新塔币，更新打开过 领过的 列表
			TagTowerData towerData = rsp.towerData;
			// Tower data is refreshed independently of rewards, so a sweep without rewards still
			// updates the view.
			if(towerData != null)
			{
				TowerMgr.instance.SetTowerData(towerData);
            	TowerViewLogic.Show(towerData);
			}
			
			// 展示奖励
			TowerSweepRspMsg sweepRsp = rsp.sweepRspMsg;
			if(sweepRsp == null)
				return;
            
            List<RewardInfoMsg> rewardInfoList = sweepRsp.rewardInfoList;
            // With no sweep message or an empty reward list it returns before the coin refresh, so
            // the coin display updates only when there are rewards.
            if(rewardInfoList == null || rewardInfoList.Count <= 0)
                return;
            
            int len = rewardInfoList.Count;
            // Reward type maps to itemID and count to itemNum one for one. Two reward entries give
            // a two-item list, with no filtering of counts.
            List<TagItemInfo> awardList = new List<TagItemInfo>(len);
            for(int i = 0; i < len; i++)
            {
                var rewardInfoMsg = rewardInfoList[i];
                var item = new TagItemInfo();
                item.itemID = rewardInfoMsg.type;
                item.itemNum = rewardInfoMsg.count;
                
                awardList.Add(item);
            }
			TowerViewLogic.refreshTowerCoin();
			// Uses the common reward id, where award claiming uses the tower reward id.
			ShowRewardLogic.ShowRewardView(RewardInfoCfg.RewardID.Common, awardList);
		};
		RequestSender.SendMessage(MsgDef.Command.TOWER, RequestMsg, onSuccess, null);
	}
}
