/*
 * Handles the chat link for a group secret invitation. Decode builds url markup whose visible name
 * is a bracketed config text. Encode returns info carrying only the id, and only when data for
 * that secret exists. A click reads the creation time from the extra info and requests to join.
 */
using ChatService;
using UnityEngine;

class GroupSecretHyperLink : IHyperLink
{
    private const string cfgIdKey = "0";
    private const string timeKey = "1";

    public string Decode(string id, string extraInfo, out string name)
    {
        name = string.Format("[{0}]", CodeChineseHelper.instance.GetCfg("388").Text);
        return string.Format(HyperLinkConst.HyperLinkFormat, id, (int)eAttachItemType.eAttachItem_GroupSecret, extraInfo, name);
    }

    public ExtraInfo Encode(string id)
    {
        SecretBaseInfoSynData secretInfoData = SecretBaseInfoSynDataHolder.Instance.GetSecretBaseInfoData(id);
        if (secretInfoData == null)
        {
            return null;
        }

        ExtraInfo info = new ExtraInfo();
        info.Id = id;
        return info;
    }

    public void OnClickHandler(string id, string extraInfo)
    {
        if (ChatUtils.IsInGcompPrepare4HyperLink())
        {
            return;
        }

        string strTimeValue = string.Empty;
        // extraInfo is a list of key:value pairs joined by ';'. Only key "1" is read; a missing or
        // unparsable value leaves createTime at 0.
        string[] valueArr = extraInfo.Split(new[] { ';' });
        foreach (string value in valueArr)
        {
            string[] keyvalue = value.Split(new[] { ':' });
            if (keyvalue[0].Equals(timeKey))
            {
                strTimeValue = keyvalue[1];
            }
        }

        long createTime = 0;
        long.TryParse(strTimeValue, out createTime);

        GroupSecretAcceptInviteLogic.Instance.RequestJoinSecret(id, createTime);
    }
}
