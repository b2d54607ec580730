/*
 * Keeps one shared instance that records a group-copy battle's monsters, level id and hero ids,
 * then reports the battle outcome to the server. SetBattleHelper must run first: it stores the
 * monster list and sums HP before the fight. HandleBattleGroupSecretResult then applies each NPC's
 * reported HP and MP, sums the HP left after the fight, and sends the serialized monster list with
 * the hero ids. The response callback shows the result and any dropped items, or an error box.
 */
using System;
using System.Collections.Generic;
using GameFramework;
using GroupCopyBattle;
using NSGameData;

public class GroupCopyBattleHelper
{
    /// <summary>
    /// Set by initData; processBattleResult reads it, so it is null until SetBattleHelper has been
    /// called.
    /// </summary>
    private List<GroupCopyMonsterSynStruct> m_Data;
    private List<string> heroList;
    private string levelID;

    private float beforeHp;  //战斗前怪物总血量
    private float totalHp;   //怪物总血量
    private float currentHp; //战斗后总血量

    private GroupCopyBattleHelper()
    {
        
    }

    private static GroupCopyBattleHelper instance = new GroupCopyBattleHelper();
    /// <summary>
    /// All callers share this one instance, so a new call replaces the data from any earlier
    /// battle.
    /// </summary>
    public static void SetBattleHelper(List<GroupCopyMonsterSynStruct> monsterData, string id, List<string> heros)
    {
        instance.initData(monsterData, id,heros);
    }

    private void initData(List<GroupCopyMonsterSynStruct> monsterData, string id, List<string> heros)
    {
	    m_Data = monsterData;
        beforeHp = 0;
        totalHp = 0;
        // Example: monsters with CurHP 300 and 200 and TotalHP 500 each give beforeHp 500 and
        // totalHp 1000.
        foreach(var monster in monsterData)
        {
            beforeHp += monster.CurHP;
            totalHp += monster.TotalHP;
        }

        levelID = id;
        heroList = heros;
    }


    public static void HandleBattleGroupSecretResult(bool isWin, int remainTime, IEnumerable<HurtValue> hurtData)
    {
        instance.processBattleResult(hurtData);
    }

    private void processBattleResult(IEnumerable<HurtValue> hurtData)
    {
        //先把怪物的血量，魔法值更新

        currentHp = 0;

        // Only NPC-camp entries count, so currentHp ends as the HP left across all monsters after
        // the fight.
        foreach (var item in hurtData)
        {
            if (item.m_Camp == BattleCommon.ePlayerCamp.NPC)
            {
                //begin 更新怪物的血量，魔法值
				currentHp += item.Hp;
				decreaseMonsterHp(item);
                //end

            }

        }

		//发送战斗结果通知 
		SendBattleResultMsg();
    }

    private void SendBattleResultMsg()
    {
        var reqMsg = NetMsg_GroupCopyBattle.getBattleReqMsg(RequestType.SetResult);
        reqMsg.level = levelID;

        GroupCopyMonsterData monsterData = new GroupCopyMonsterData();
        HeroList heroData = new HeroList();
        monsterData.monsterData.AddRange(transformMonsterData());
        heroData.id.AddRange(heroList);

        reqMsg.mData = monsterData;
        reqMsg.heros = heroData;

        // The callback reads beforeHp, currentHp, totalHp and levelID from the instance when the
        // response arrives, so a SetBattleHelper call made before that would change what is shown.
        Action<GroupCopyBattle.GroupCopyBattleComRspMsg> callback = (rspMsg) =>
        {
            if (rspMsg.isSuccess)
            {
                CopyRewardInfo rewardInfo = rspMsg.dropInfo;
                GroupCopyExBattleLogic.show(rewardInfo,beforeHp,currentHp,totalHp,levelID);

                // The found-item view opens only when the drop list is non-null and has at least
                // one entry.
                if((rewardInfo.drop != null) && (rewardInfo.drop.Count > 0))
                {
                    GroupCopyFoundItemLogic.ShowFindItemView(rewardInfo.drop);
                }

            }
            else
            {
                UIMsgBox.Show(rspMsg.tipMsg, "!@#$%^&*()", eMsgBoxType.MB_OK, null, null);
            };

        };
        NetMsg_GroupCopyBattle.SendAndReturn(reqMsg, callback);
    }


    private List<string> transformMonsterData()
    {
        List<string> result = new List<string>();
        foreach (GroupCopyMonsterSynStruct synStruct in m_Data)
        {
            // Each monster becomes one JSON string, in the same order as m_Data.
            result.Add(DataSynHelper.ToJson(synStruct));
        }
        return result;
    }

    private void decreaseMonsterHp(HurtValue hurt)
    {
        // Stops at the first monster whose Id equals roleId; a hurt entry with no match changes
        // nothing.
        for (int i = 0; i < m_Data.Count; i++)
        {
            GroupCopyMonsterSynStruct mData = m_Data[i];
            if (mData.Id == hurt.roleId)
            {
                // The casts truncate toward zero, so a reported Hp of 12.9 is stored as 12.
                mData.CurHP = (int)hurt.Hp;
                mData.CurMP = (int)hurt.Sp;
                break;
            }
        }
    }

}
