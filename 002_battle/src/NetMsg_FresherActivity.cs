/*
 * Registers the new-player activity sync and sends the claim request for an activity config id.
 * SendReceive snapshots the claimable reward list before sending. A result of 1 runs
 * ReceiveSucceed and refreshes the activity view; any other result shows resultValue as a tip.
 * ReceiveSucceed builds the reward list from the snapshot for final-type activities, or else from
 * the config's reward string, and always shows the reward view.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using DataSyn;

public class NetMsg_FresherActivity
{
    public static void Init()
    {
        NetMsg_Data_Syn.AddDataSyn(eSynType.SYNC_NEW_PALYER_ACTIVITY, NSGameData.GameData.Instance.FresherActivitySynAction);
    }

    public static void SendReceive(int id)
    {
        FrshActDataMgr.FrshActFinalReward frshActFinalReward = FrshActDataMgr.frshActFinalReward;
        // Taken before sending so that the final-reward view shows what was claimable when the
        // request was made.
        var itemInfos = frshActFinalReward.curCanRewardList;//先存下当前要领取物品的信息

        FrshAct.FrshActRequest request = new FrshAct.FrshActRequest();
        request.cfgId = id;
        RequestSender.SendMessage<FrshAct.FrshActRequest, FrshAct.FrshActResponse>(MsgDef.Command.MSG_FRSH_ACT_REQUEST
                                                , request
                                                , (int cmdId, int seqId, FrshAct.FrshActResponse msgRecv) =>
                                                {                                                    
                                                    if(msgRecv.result == 1)
                                                    {
                                                        ReceiveSucceed(id, itemInfos);
                                                        FrshActLoigc.Instance().RefreshView();//自动刷新
                                                    }
                                                    else
                                                    {
                                                        UIMsgTips.Show(msgRecv.resultValue);
                                                    }
                                                });
    }

    static void ReceiveSucceed(int id, FrshActDataMgr.RewardItemInfo[] ary)
    {
        FrshActCfg cfg = ICfgHelper<FrshActCfgHelper, FrshActCfg>.instance.GetCfg(id);
        List<TagItemInfo> openTreasureRewardIDList = new List<TagItemInfo>();
		
		// Final-type activities use the snapshot, which may be null, giving an empty reward list.
		if ((int)eActivityType.A_Final == cfg.activityType)
        {
			if(ary != null)
			{
				foreach(var info in ary)
				{
					TagItemInfo akRwdData = new TagItemInfo();
					akRwdData.itemID = info._itemModelId;
					akRwdData.itemNum = info._itemCount;
					openTreasureRewardIDList.Add(akRwdData);
				}
			}
			
            FrshActLoigc.Instance().RefreshView();
        }
        else
        {
            // Entries are separated by ';', each holding "itemId:count". For example,
            // "1001:5;1002:2;" gives two items, and the empty entry after the trailing ';' is
            // skipped.
            string[] rewards = cfg.reward.Split(new char[] { ';' });
            foreach (string reward in rewards)
            {
                if (reward.Equals(string.Empty))
                    continue;


                string[] temp = reward.Split(new char[] { ':' });
                TagItemInfo akRwdData = new TagItemInfo();
                akRwdData.itemID = int.Parse(temp[0]);
                akRwdData.itemNum = int.Parse(temp[1]);
                openTreasureRewardIDList.Add(akRwdData);
            }
        }

        ShowRewardLogic.ShowRewardView(CONFIG_RewardInfoCfg.RewardInfoCfg.RewardID.FresherActivity, openTreasureRewardIDList, null, null, null);
    }
}
