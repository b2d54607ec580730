/*
 * Handles item links. The id is parsed as an integer item config id, and each method returns null
 * or does nothing when no config matches. Encode fills only the id. A click opens the tips view
 * with fixed values: level 0, empty quality, star 1 and power 0.
 */
using ChatService;
using UnityEngine;

class ItemHyperLink : IHyperLink
{

    public string Decode(string id, string extraInfo, out string name)
    {
        name = string.Empty;
        int itemCfgId = 0;
        int.TryParse(id, out itemCfgId);
        BaseItemCfg itemInfo = ItemCfgHelper.instance.GetConfig(itemCfgId);
        if (itemInfo == null)
        {
            return null;
        }

        name = string.Format("[{0}]", itemInfo.name);
        return string.Format(HyperLinkConst.HyperLinkFormat, id, (int)eAttachItemType.Item, extraInfo, name);
    }

    public ExtraInfo Encode(string id)
    {
        int itemCfgId = 0;
        int.TryParse(id, out itemCfgId);
        BaseItemCfg itemInfo = ItemCfgHelper.instance.GetConfig(itemCfgId);

        if (itemInfo == null)
        {
            return null;
        }

        ExtraInfo info = new ExtraInfo();
        info.Id = id;
        return info;
    }

    public void OnClickHandler(string id, string extraInfo)
    {
        int itemCfgId = 0;
        int.TryParse(id, out itemCfgId);
        BaseItemCfg itemInfo = ItemCfgHelper.instance.GetConfig(itemCfgId);

        if (itemInfo == null)
        {
            return;
        }
        CommonTipsLogic.ShowHyperCommonTipsView(id, 0, string.Empty, 1, 0);
    }
}
