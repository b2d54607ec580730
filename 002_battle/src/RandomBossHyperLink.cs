/*
 * Chat hyperlink for random boss battles. Encode passes the id through with no extra info. Decode
 * renders a red clickable link whose text is a localized button name. Clicking sends an
 * accept-battle request; once it succeeds, the chat window closes and the random boss main view
 * opens.
 */
using UnityEngine;
using GameFramework;

class RandomBossHyperLink : IHyperLink
{
    /// <summary>
    /// 解析链接文本
    /// </summary>
    /// <param name="id">物品ID</param>
    /// <param name="extraInfo">附加信息</param>
    public string Decode(string id, string extraInfo, out string name)
    {
        GameDebug.Log("收到的额外信息和id为： " + extraInfo + "....." + id);
        // The display name is the same localized text for every link; the id only goes into the
        // url.
        name = string.Format("[{0}]", ChineseCfgHelper.instance.GetString("RandomBossButton"));
        return string.Format("[url=id:{0};type:{1}&{2}][ff0000]{3}[-][/url]", id, (int)ChatService.eAttachItemType.RandomBoss, extraInfo, name);
    }

    /// <summary>
    /// 编码链接文本
    /// </summary>
    /// <param name="id">物品ID</param>
    public ExtraInfo Encode(string id)
    {
        // Value stays unset, so the send item carries only the id.
        ExtraInfo extraInfo = new ExtraInfo();
        extraInfo.Id = id;

        return extraInfo;
    }

    public void OnClickHandler(string id, string extraInfo)
    {
        // Clicks are ignored while ChatUtils reports this state.
        if(ChatUtils.IsInGcompPrepare4HyperLink())
            return;
        // Closing chat and showing the boss view happen in the callback, only after the accept
        // request returns.
        NetMsg_RandomBoss.SendAcceptBattle(id, () =>
        {
            UIManager.Instance.CloseView(ViewID.UIChat);
            RBMainLogic.Show();
        });
    }
}
