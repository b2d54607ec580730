/*
 * Fills one row of the worshipper list from a WorshipInfo: time, name and, when present, the
 * random reward's count, icon, quality frame and item tip. Clicking the name opens the player info
 * panel built from the row's data. If the row belongs to the main role, a tip is shown instead.
 */
using UnityEngine;
using GameFramework;
using WorshipService;

public static class UIWorshipMainItem
{

    public static void UpdateWorshipInfo(GameObject itemGo, WorshipInfo mWorshipInfo)
    {
        // Each call replaces the name label's click handler with one bound to this info.
        var worshipInfo = mWorshipInfo;
        GoEventHelper.GetEvtListener(itemGo.transform.Find("nameLabel").gameObject).onClick = go =>
        {
            //如果ID是自己，则不显示详情
            if (worshipInfo.userId == NSGameData.GameData.MainRole.UUID)
            {
                UIMsgTips.Show(CodeChineseHelper.instance.GetCfg("1078").Text);
                return;
            }
            ChatRoleInfoData data = new ChatRoleInfoData();
            data.userId = worshipInfo.userId;
            data.userName = worshipInfo.userName;
            data.level = worshipInfo.level;
            // Group, head image and head box are not taken from WorshipInfo; they are sent empty
            // or as a fixed group name.
            data.groupId = string.Empty;
            data.groupName = "无";
            data.headImage = string.Empty;
            data.headbox = string.Empty;
            data.careerType = worshipInfo.career;
            data.vipLv = worshipInfo.vip;
            data.fashionUsage = worshipInfo.fashionUsage;
            data.sex = worshipInfo.sex;
            data.power = worshipInfo.fightingAll;
            // Handed to the info panel; when it runs, the worship view is closed.
            data.switchAction = () =>
            {
                UIWorshipView.Close();
            };
            ChatRoleInfoLogic.ShowChatRoleInfoView(data, false);
        };
        itemGo.transform.Find("timeLabel").GetComponent<UILabel>().text = worshipInfo.time;
        itemGo.transform.Find("nameLabel").GetComponent<UILabel>().text = worshipInfo.userName;
        // Rows without a random reward set only time and name, and the Head section is left
        // untouched.
        if (mWorshipInfo.randomRward == null)
            return;
        itemGo.transform.Find("Head/numLabel").GetComponent<UILabel>().text = mWorshipInfo.randomRward.count.ToString();
        var cfg = ItemCfgHelper.instance.GetConfig(mWorshipInfo.randomRward.itemId);
        // An unknown item id still shows the count, but sets no icon, quality frame or tip.
        if (cfg == null)
            return;
        var iconGo = itemGo.transform.Find("Head/icon").gameObject;
        GameUtil.SetAtlas(iconGo, cfg.icon);

        itemGo.transform.Find("Head/qualityPane").GetComponent<UISprite>().spriteName = SpriteUtil.GetGoodsQuality(cfg.quality);
        UIItemTipsMgr.instance.AddItemTip(itemGo, new ItemTipsData(mWorshipInfo.randomRward.itemId.ToString()));
    }
}
