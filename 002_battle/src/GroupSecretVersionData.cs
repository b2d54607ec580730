/*
 * Builds the JSON payload of cached data versions for the group secret sync request. The matched
 * enemy base's version goes under "enemyVersion", apart from "map". Defend record and member
 * versions are also included.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using LitJson;

class GroupSecretVersionData
{
    public static string getVersionAsJson()
    {
        UserGroupSecretBaseData myUserGroupSecretBaseData = UserGroupSecretBaseDataHolder.Instance.getUserGroupSecretBaseData();

        // 与对方队伍的信息没有实时性,故不需要刷新
        // 将对手的信息移除换要同步的列表
        string enemySecretId = myUserGroupSecretBaseData.MatchSecretId;   // 匹配的据点信息
        // Stays 0 when there is no matched base or no version is cached for it.
        int enemySecretBaseVersion = 0;

        Dictionary<string, int> version = SecretTeamInfoSynDataHolder.Instance.GetVersionMap();
        if (!String.IsNullOrEmpty(enemySecretId) && version.ContainsKey(enemySecretId) )
        {
            enemySecretBaseVersion = version[enemySecretId];
            // Removal acts on the dictionary GetVersionMap returned, which may be the holder's own
            // map.
            version.Remove(enemySecretId);      // 将对方的一对多的情况防守队伍
        }

        // 数据控制情况
        Hashtable dataVersion = new Hashtable();
        // 防守对应的防守队伍
        dataVersion.Add("map", version);
        // 1v1信息
        dataVersion.Add("enemyVersion", enemySecretBaseVersion);
        // 防守记录
        dataVersion.Add("defendRecordVersion", GroupSecretDefendRecordDataHolder.Instance.Version);

        // 工会成员数据
        version.Add("memberVersion", GroupMemberDataHolder.Instance.getVersion());
        // The member version was added to the same dictionary stored under "map", so it serializes
        // inside map. Add throws if "memberVersion" is already a key there.
        string jsonContent = JsonMapper.ToJson(dataVersion);
        return jsonContent;
    }
}
