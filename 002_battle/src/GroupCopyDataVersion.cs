/*
 * Builds a JSON object that maps five fixed names to the current sync versions of the level, map,
 * reward-log, drop-apply and server damage-rank holders, such as {"groupCopyLevelData":3,...},
 * reading each holder's singleton at call time.
 */
using System.Collections;

using LitJson;


    public class GroupCopyDataVersion
    {
        public static string getVersionAsJson()
        {
            Hashtable root = new Hashtable();
            root.Add("groupCopyLevelData", GroupCopyLevelRecordHolder.Instance.getVersion());
            root.Add("groupCopyMapData", GroupCopyMapRecordHolder.Instance.getVersion());
            root.Add("groupCopyRewardData", GroupCopyDistRewardLogHolder.Instance.getVersion());
            root.Add("groupCopyDropApplyData", DropAndApplyRecordHolder.Instance.getVersion());
            root.Add("serverCopyDamageRankData", ServerCopyDamageRecordHolder.Instance.getVersion());
            

            string rootJson = JsonMapper.ToJson(root);

            return rootJson;
        }
    }
