/*
 * Chat hyperlink for team battle invites. Encode passes the id through and Decode renders a red
 * link labelled with a configured text. Clicking sends an invite message that uses the full id and
 * its part before the first '_'.
 */
using UnityEngine;

class TeamBattleHyPerLink : IHyperLink
{
    /// <summary>
    /// 解析链接文本
    /// </summary>
    /// <param name="id">物品ID</param>
    /// <param name="extraInfo">附加信息</param>
    public string Decode(string id, string extraInfo, out string name)
    {
        GameDebug.Log("收到的额外信息和id为： " + extraInfo + "....." + id);
        // The label comes from the code text config rather than from the id.
        name = string.Format("[{0}]", ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("389").Text);
        return string.Format("[url=id:{0};type:{1}&{2}][ff0000]{3}[-][/url]", id, (int)ChatService.eAttachItemType.TeamBattleReport, extraInfo, name);
    }

    /// <summary>
    /// 编码链接文本
    /// </summary>
    /// <param name="id">物品ID</param>
    public ExtraInfo Encode(string id)
    {
        // Only the id is sent; the extra info is left unset.
        ExtraInfo extraInfo = new ExtraInfo();
        extraInfo.Id = id;

        return extraInfo;
    }

    public void OnClickHandler(string id, string extraInfo)
    {
        if (ChatUtils.IsInGcompPrepare4HyperLink())
            return;
        // The id holds '_'-separated parts, and the first is sent separately. Example: "abc_7"
        // sends "abc_7" and "abc"; an id without '_' sends itself twice.
        string[] args = id.Split('_');
        NetMsg_TeamBatlle.SendInviteMsg(id, args[0]);
    }
}
