/*
 * Chat hyperlink handler for magic attachments. Encode runs when sending: it resolves a database
 * id to the item's config id and packs the magic level into "0:<level>". Decode turns a received
 * id and extra info into red clickable url markup plus a bracketed display name. OnClickHandler
 * parses the level back out of the extra info and opens the common tips view for that item.
 */
using GameFramework;
using NSGameData;
using System;
using System.Text;
using UnityEngine;

/// <summary>
/// Registered through HyperLinkFactory for the Magic attachment type; InputHandler calls Encode,
/// and the chat display side calls Decode and OnClickHandler.
/// </summary>
class MagicHyperLink : IHyperLink
{
    /// <summary>
    /// Key under which the level is stored in the "key:value" pairs of the extra info.
    /// </summary>
    private const string levelKey = "0";

    /// <summary>
    /// 解析链接文本
    /// </summary>
    /// <param name="id">物品ID</param>
    /// <param name="extraInfo">附加信息</param>
    public string Decode(string id, string extraInfo, out string name)
    {
        name = string.Empty;
        int itemId = 0;
        // A non-numeric id parses to 0, and then the config lookup decides the outcome.
        int.TryParse(id, out itemId);
        BaseItemCfg cfg = ItemCfgHelper.instance.GetConfig(itemId);
        if (cfg == null)
        {
            return null;
        }
        name = string.Format("[{0}]", cfg.name);
        // NGUI-style markup: the url carries id, type and the raw extra info after '&', and
        // [ff0000] ... [-] colours the name red.
        return string.Format("[url=id:{0};type:{1}&{2}][ff0000]{3}[-][/url]", id, (int)ChatService.eAttachItemType.Magic, extraInfo, name);
    }

    /// <summary>
    /// 编码链接文本
    /// </summary>
    /// <param name="id">物品ID</param>
    public ExtraInfo Encode(string id)
    {
        // The id is a database id, not a config id; the item is looked up in the player's items
        // first.
        tagItemData itemData = GameData.Instance.GetItemDataByDbId(id);

        if (itemData == null)
        {
            // Fallback for the main role's own magic, which is not found by the database lookup;
            // any other unknown id gives null and the attachment is skipped.
            tagItemData magicData = GameData.MainRole.GetMagic();
            if (!magicData.id.Equals(id))
            {
                return null;
            }
            itemData = magicData;
        }
        
        int itemId = itemData.modelId;
        BaseItemCfg cfg = ItemCfgHelper.instance.GetConfig(itemId);
        if (cfg == null)
        {
            return null;
        }
        int levelValue = 0;
        // A missing or non-numeric level attribute parses to 0. Example: level "4" gives Value
        // "0:4".
        string levelText = itemData.getExtendAttr(ItemBag.EItemAttributeType.Magic_Level);
        int.TryParse(levelText, out levelValue);
        StringBuilder info = new StringBuilder();
        info.Append(levelKey).Append(':').Append(levelValue);

        ExtraInfo extraInfo = new ExtraInfo();
        // The sent Id is the config (model) id, which is what Decode and OnClickHandler look up on
        // the receiving side.
        extraInfo.Id = itemId.ToString();
        extraInfo.Value = info.ToString();

        return extraInfo;
    }

    public void OnClickHandler(string id, string extraInfo)
    {
        if (string.IsNullOrEmpty(extraInfo))
        {
            return;
        }

        int itemId = 0;
        int.TryParse(id, out itemId);
        BaseItemCfg cfg = ItemCfgHelper.instance.GetConfig(itemId);
        if (cfg == null)
        {
            return;
        }

        int level = 0;

        // Extra info is a list of "key:value" pairs separated by ';'. Only the pair whose key is
        // levelKey is read.
        string[] info = extraInfo.Split(';');
        foreach (string item in info)
        {
            string[] valueInfo = item.Split(':');
            if (valueInfo[0].Equals(levelKey))
            {
                int parsedLevel = 0;
                int.TryParse(valueInfo[1], out parsedLevel);
                // A level of zero or below, including an unparsable value, aborts without showing
                // tips.
                if (parsedLevel <= 0)
                {
                    return;
                }
                level = parsedLevel;
            }
        }

        CommonTipsLogic.ShowHyperCommonTipsView(id, level);
    }
}
