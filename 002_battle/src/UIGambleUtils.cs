/*
 * Static helpers for the gamble screens. Enum-to-string maps give UI key parts. The item helpers
 * read the role config for ids containing an underscore and the item config for all other ids.
 * GetRewardTips formats a purchase message from config texts. BuyGamble sends the draw request. On
 * a reply it runs the clear actions and plays the city animation, then shows each hero reward in
 * turn, waiting for each hero scene to close, before opening the reward list view.
 */
using System;
using System.Collections.Generic;
using Privilege;
using UnityEngine;
using GameFramework;

public static class UIGambleUtils
{


    /// <summary>
    /// Extension method; any type not listed maps to null.
    /// </summary>
    public static string getUIStrID(this GambleService.EGambleType etype)
    {
        switch (etype)
        {
            case GambleService.EGambleType.ADVANCED:
                return "Advanced";
            case GambleService.EGambleType.MIDDLE:
                return "Middle";
            case GambleService.EGambleType.PRIMARY:
                return "Primary";

            default:
                return null;
        }
    }


    public static string GetUIStrID(this UIGambleFrontCard.UIResStr resNm)
    {
        switch (resNm)
        {
            case UIGambleFrontCard.UIResStr.JinBiTiao:
                return "JinBi";
            case UIGambleFrontCard.UIResStr.MoneySprite:
              return  "MoneyType";
            case UIGambleFrontCard.UIResStr.HongDian:
                return "HongDian";

            default:
                return null;
        }

    }

    /// <summary>
    /// Message shown when a request fails to send; read from config once, when the class is first
    /// initialised.
    /// </summary>
    public static    string  failedMsg=ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("83").Text;
     /// <summary>
     /// Set back to false on a send failure and after every response.
     /// </summary>
     static bool IsSendReq = false;

    /// <summary>
    /// The result depends only on whether the FirstRecruitShow privilege is enabled.
    /// </summary>
    public static bool GetIsOpenAdvanced()
    {
        var playerData = NSGameData.GameData.MainRole;
        var gAdvanced = ICfgHelper<GambleCfgHelper, GambleCfg>.instance.getGambleCfg(GambleService.EGambleType.ADVANCED);
        string[] tempAdvanced = gAdvanced.appearFactor.Split(new string[] { ",", }, StringSplitOptions.RemoveEmptyEntries);
          if(PrivilegeDataMgr.CheckIsEnable( GeneralPrivilegeNames.FirstRecruitShow))
        {

            return true;
        }
        return false;

    }
    /// <summary>
    /// Reads appearFactor as "level,vip" and returns true when the player meets both. For example,
    /// "30,2" with level 35 and VIP 2 gives true. int.Parse throws if a field is not numeric, and
    /// the index throws if fewer than two fields exist.
    /// </summary>
    public static bool GetIsOpenAdvanced(GambleCfg cfg)
    {
        var playerData = NSGameData.GameData.MainRole;

        string[] tempAdvanced = cfg.appearFactor.Split(new string[] { ",", }, StringSplitOptions.RemoveEmptyEntries);
        if ((playerData.Level >= int.Parse(tempAdvanced[0]) && playerData.Vip >= int.Parse(tempAdvanced[1])))
        {

            return true;
        }
        return false;

    }
    /// <summary>
    /// Hero ids use the role config's battle icon; any other id must parse as an int for the item
    /// config. A missing config gives an empty string.
    /// </summary>
    public static string GetItemIcon(string itemId)
    {
        if (IsHero(itemId))
        {
            var cfg = ICfgHelper<RoleCfgHelper, CONFIG_role.RoleCfg>.instance.GetCfg(itemId);
            if (cfg == null)
                return string.Empty;

            return cfg.battleIcon;
        }
        var itemCfg = ItemCfgHelper.instance.GetConfig((int.Parse(itemId)));

        if (itemCfg == null)
            return string.Empty;

        return itemCfg.icon;
    }
    /// <summary>
    /// Splits heroes from items the same way as GetItemIcon, then maps the quality to a sprite name
    /// through SpriteUtil.
    /// </summary>
    public static string GetItemQuality(string itemId)
    {
        if (IsHero(itemId))
        {
            var cfg = ICfgHelper<RoleCfgHelper, CONFIG_role.RoleCfg>.instance.GetCfg(itemId);
            if (cfg == null)
                return string.Empty;

            return SpriteUtil.GetHeroQuality(cfg.qualityId);
        }
        var itemCfg = ItemCfgHelper.instance.GetConfig((int.Parse(itemId)));

         

        if (itemCfg == null)
            return string.Empty;

        return SpriteUtil.GetGoodsQuality(itemCfg.quality);
    }

    /// <summary>
    /// The presence of an underscore alone decides hero versus item.
    /// </summary>
    static bool IsHero(string itemId)
    {
        return itemId.IndexOf("_") != -1;
    }
    /// <summary>
    /// Fills {0} of the template with the gamble type text and {1} with the draw count plus unit,
    /// such as "10" followed by the unit. An unlisted gamble type leaves {0} empty.
    /// </summary>
    public static string GetRewardTips(GambleService.EGambleType mGambleType, GambleService.ELotteryType mLotteryType)
    {
        string gambleTypeTips = string.Empty;
        string normalKey = CONFIG_chineseString.ChineseString.GetWithDefault("Gamble_Buy_Success_Template", ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("459").Text);
        switch (mGambleType)
        {
            case GambleService.EGambleType.PRIMARY:
                gambleTypeTips = CONFIG_chineseString.ChineseString.GetWithDefault("Gamble_PRIMARY", ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("460").Text);
                break;
            case GambleService.EGambleType.MIDDLE:
                gambleTypeTips = CONFIG_chineseString.ChineseString.GetWithDefault("Gamble_MIDDLE", ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("461").Text);
                break;
            case GambleService.EGambleType.ADVANCED:
                gambleTypeTips = CONFIG_chineseString.ChineseString.GetWithDefault("Gamble_ADVANCED", ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("462").Text);
                break;

        }
        string rewardTips = string.Format(normalKey, gambleTypeTips, GetLottery(mLotteryType));
        return rewardTips;
    }

    /// <summary>
    /// Prefixes the unit name with the draw count; unlisted types give an empty string.
    /// </summary>
    private static string GetLottery(GambleService.ELotteryType mLotteryType)
    {
        string lottery = CONFIG_chineseString.ChineseString.GetWithDefault("Gamble_Unit_Name", ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("463").Text);
        switch (mLotteryType)
        {
            case GambleService.ELotteryType.ONE:
                return "1" + lottery;
            case GambleService.ELotteryType.SIX:
                return "6" + lottery;
            case GambleService.ELotteryType.TEN:
                return "10" + lottery;

        }
        return string.Empty;
    }

    static Action cancel = null;
    /// <summary>
    /// Sends the gamble request on the MysteryShopBuy command. The reward views start only after
    /// the response arrives and the city animation has finished.
    /// </summary>
    public static void BuyGamble(
        GambleService.EGambleType gambleType, GambleService.ELotteryType lotteryType, Action clear, eGambleAction gambleAction)
    {
        RoleMgr.UpdateModeIdList();
        // Hides the reward view and the cards; the caller's clear callback is appended so both
        // run.
        var clearAction = (Action)(() =>
        {
            UIGambleReward.Hide();
            UIGamble.HideCards();
        });
        if (clear != null) clearAction += clear;
        var msg = new GambleService.GambleRequest();
        msg.requestType = GambleService.EGambleRequestType.GAMBLE;
        msg.gambleType = gambleType;
        msg.lotteryType = lotteryType;

        Action<int, int, GambleService.GambleResponse> responseDelegate = null;
        Action<int, string> onSendReqFailed = (arg1, arg2) => { UIMsgTips.Show(failedMsg); IsSendReq = false; };

      responseDelegate = (arg1, arg2, msgRecv) =>
       {
           // A null response skips everything except resetting IsSendReq.
           if (msgRecv != null)
           {
               if (clearAction != null)
               {
                   clearAction();
               }
               GambleCity.instance.PlayAnimation(gambleAction, () =>
               {
                   //检测英雄数据添加订阅
                   var rewardList = msgRecv.itemList;
                   int defCount = rewardList.Count;
                   var heroDataList = new List<GambleService.GambleRewardData>(defCount);
                   for (int i = 0; i < defCount; i++)
                   {
                       var data = rewardList[i];
                       var itemId = data.itemId;
                       // Each non-numeric id counts as a hero and gets its own gain scene before
                       // the list appears.
                       if (!GameUtil.isNumberic(itemId))
                       {
                           heroDataList.Add(data);
                       }
                   }
                   var heroCount = heroDataList.Count;
                   if (heroCount > 0)
                   {
                       UIGainHeroScene hscene = default(UIGainHeroScene);
                       FRP.IEventStream<object> closedEvt = default(FRP.IEventStream<object>);
                       Action cancelLast = null;
                       int index = 0;
                       Action showHeroAct = null;
                       // Each call shows the hero at index, subscribes to that scene's close event
                       // and leaves the loop. On close, index advances, the subscription is
                       // dropped and the next call is queued. With 2 heroes: show 0, close, show
                       // 1, close, index becomes 2, and the reward list opens.
                       showHeroAct = () =>
                       {
                           while (index < heroCount)
                           {
                               var gainData = heroDataList[index];
                               hscene = UIGainHeroScene.Show(gainData.itemId, null);
                               // Only the last hero scene gets CloseToCheckPopupList set to true.
                               hscene.CloseToCheckPopupList = ( index == heroCount -1);

                               closedEvt = hscene.OnCloseEvt;
                               cancelLast = closedEvt.Subscribe((param1, isClose) =>
                               {
                                   index++;
                                   cancelLast = cancelLast.DoOnceNull();
                                   MultiTasks.AsynUITask.Run(showHeroAct);
                               });
                               break;
                           }
                           if (index >= heroCount)
                           {
                               UIGambleReward.Show(rewardList, msgRecv.request.gambleType, msgRecv.request.lotteryType);
                           }
                       };
                       MultiTasks.AsynUITask.Run(showHeroAct);
                   }
                   else
                   {
                       UIGambleReward.Show(rewardList, msgRecv.request.gambleType, msgRecv.request.lotteryType);
                   }
               });
           }
           IsSendReq = false;
       }
    ;
       BaseTask task = RequestSender.SendMessage<GambleService.GambleRequest, GambleService.GambleResponse>(MsgDef.Command.MysteryShopBuy, msg,
                                      responseDelegate, onSendReqFailed);
       task.SenderSeqPopupEvent = UISeqPopupExecuteEvent.Wait;
    }
}
