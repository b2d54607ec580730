/*
 * Stores and restores battle formations as lists of hero UUID and slot pairs, keyed by position
 * type and a string key. Revert rebuilds role data from GameData's saved entry, Save sends the
 * list to the server only when PassSaveCheck finds a difference, and the helpers pick free slots
 * and build formation keys.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GameFramework;
using NSGameData;
using BattleCommon;
using battle;

public class EmbattleFormationLogic
{
    public const int INDEX_MAX = 5;
    public const string INDEX_NAME = "index";

    public static List<tagRoleData> Revert(eBattlePositionType posType, string posKey, string playerUUID)
    {
        EmbattlePositionInfo positionInfo = GameData.Instance.GetEmbattlePositionInfo((int)posType, posKey);
        List<tagRoleData> dataList = new List<tagRoleData>();
        // With no saved entry, or an empty one, the formation holds only the main role.
        if (positionInfo == null || positionInfo.PosList == null || positionInfo.PosList.Count == 0)
        {
            tagRoleData playerData = GameData.MainRole;

            dataList.Add(playerData);
            return dataList;
        }
        for (int i = 0; i < positionInfo.PosList.Count; ++i)
        {
            EmbattleHeroPosition pos = positionInfo.PosList[i];
            tagRoleData roleData = GameData.Instance.GetRoleDataByUUID(pos.HeroId);
            // Saved heroes that no longer resolve are logged and left out, so the list can be
            // shorter than what was saved.
            if (roleData == null)
            {
                GameDebug.LogError("heroId not found: " + pos.HeroId);
                continue;
            }
            roleData.Position = pos.Pos;
            dataList.Add(roleData);
        }
        return dataList;
    }

    public static void Save(List<tagRoleData> roleDataList, eBattlePositionType posType, string posKey,
        Action<int, int, BattleCommonRspMsg> successCallback = null, Action<int, string> failCallback = null)
    {
        // An unchanged formation sends no request and calls failCallback with 0 and an empty
        // string.
        if (!PassSaveCheck(roleDataList, posType, posKey))
        {
            if (failCallback != null)
            {
                failCallback(0, string.Empty);
            }
            return;
        }
        BattleCommonReqMsg reqData = new BattleCommonReqMsg();
        reqData.reqType = RequestType.SavePositionType;
        reqData.recordkey = posKey;
        reqData.positionType = posType;
        for (int i = 0; i < roleDataList.Count; ++i)
        {
            BattleHeroPosition pos = new BattleHeroPosition();
            pos.heroId = roleDataList[i].UUID;
            pos.pos = roleDataList[i].Position;
            reqData.battleHeroPosition.Add(pos);
        }
        RequestSender.SendMessage<BattleCommonReqMsg, BattleCommonRspMsg>(MsgDef.Command.BATTLE_COMMON_REQ_CMD,
            reqData, successCallback, failCallback, false);
    }

    /// <summary>
    /// 符合时return true;
    /// </summary>
    public static bool PassSaveCheck(List<tagRoleData> roleDataList, eBattlePositionType posType, string posKey)
    {
        EmbattlePositionInfo haveSavedList = GameData.Instance.GetEmbattlePositionInfo((int)posType, posKey);
        if (haveSavedList == null)
        {
            return true;
        }
        else
        {
            // A different count counts as a change; otherwise each hero must be in the saved list
            // at the same slot, so moving one hero from 2 to 3 returns true.
            if (haveSavedList.PosList.Count != roleDataList.Count)
            {
                return true;
            }
            for (int i = 0; i < roleDataList.Count; ++i)
            {
                tagRoleData item = roleDataList[i];
                int pos = haveSavedList.GetHeroPosition(item.UUID);
                if (pos == -1)
                {
                    return true;
                }else if(pos != item.Position)
                {
                    return true;
                }
            }
        }
        return false;
    }

    public static int GetNextPositionIndex(List<tagRoleData> roleDataList)
    {
        List<int> indexs = new List<int>();
        for (int i = 0; i < roleDataList.Count; ++i)
        {
            tagRoleData roleData = roleDataList[i];
            indexs.Add(roleData.Position);

        }
        return GetNextPositionIndex(indexs);
    }

    public static int GetNextPositionIndex(List<int> indexs)
    {
        // Searches slots 1 to INDEX_MAX minus 1 and skips 0; with {0, 1, 3} taken it returns 2,
        // and when 1 to 4 are all taken it falls back to 1.
        for (int i = 1; i < INDEX_MAX; ++i)
        {
            if (!indexs.Contains(i))
            {
                return i;
            }
        }
        return 1;
    }

    public static string GetBattleFormationKey(string uuid, string formationName, int copyType)
    {
        string str = string.Empty;
        // A copy type above 0 is added to the key: "u", "n" and 3 give "u_n_3", while 0 or -1
        // gives "u_n".
        if (copyType > 0)
        {
            str = string.Format("{0}_{1}_{2}", uuid, formationName, copyType);
        }
        else
        {
            str = string.Format("{0}_{1}", uuid, formationName);
        }
        return str;
    }
}
