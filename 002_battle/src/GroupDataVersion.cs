/*
 * Builds a JSON object that maps the base, member and apply group data to the versions their
 * holders report, serialising a Hashtable with LitJson.
 */
using System.Collections;
using System.Security.Cryptography;
using groupproto;

public class GroupDataVersion
{
    public static string getVersionAsJson()
    {
        Hashtable hash = new Hashtable();
        hash.Add("groupBaseData", GroupBaseDataHolder.Instance.GetVersion());
        hash.Add("groupMemberData", GroupMemberDataHolder.Instance.getVersion());
        hash.Add("applyMemberData", GroupApplyDataHolder.Instance.getVersion());

        string jsonStr = LitJson.JsonMapper.ToJson(hash);
        return jsonStr;
    }
}
