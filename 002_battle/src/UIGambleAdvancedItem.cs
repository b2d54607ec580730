/*
 * Back-card content for the advanced draw, with one button for the multi draw and one for the
 * multi-ten draw. UpdateItem fetches fresh value objects for both lottery types, then fills in
 * their prices, the hot-hero heads and two config texts. The click handlers read the value objects
 * cached by the last UpdateItem, so UpdateItem must have run before a click.
 */
using GameFramework;
using UnityEngine;

public class UIGambleAdvancedItem : IGambleItem
{
    private GameObject itemGo;        //整个item的详细情况
    private GambleCfg gambleCfg;        //对应的抽卡表的不同顶
    private UIGambleDataVo sixDataVo = null;
    private UIGambleDataVo tenDataVo = null;

    private GambleService.EGambleType gambleType;

    public UIGambleAdvancedItem(GameObject mGo, GambleService.EGambleType mGambleType)
    {
        itemGo = mGo;
        gambleType = mGambleType;
        gambleCfg = ICfgHelper<GambleCfgHelper, GambleCfg>.instance.getGambleCfg(gambleType);
        itemGo.GetEvtListener("BuyButtonSix").onClick = OnBuyClick;
        itemGo.GetEvtListener("BuyButtonTen").onClick = OnBuyTenClick;
    }
    public void UpdateItem()
    {
        if (itemGo == null)
            return;
        // The multi lottery type feeds the "Six" widgets and multi-ten feeds the "Ten" widgets.
        sixDataVo = UIGambleDataMgr.instance.GetGambleData(gambleType, GambleService.ELotteryType.lotteryTypeMulti);
        tenDataVo = UIGambleDataMgr.instance.GetGambleData(gambleType, GambleService.ELotteryType.lotteryTypeMultiTen);

        SetHotHero();

        itemGo.transform.Find("MoneyValueSix/MoneyType").GetComponent<UISprite>().spriteName = sixDataVo.moneyIcon;
        itemGo.transform.Find("MoneyValueSix").GetComponent<UILabel>().text = sixDataVo.moneyValueLabel;

        itemGo.transform.Find("MoneyValueTen/MoneyType").GetComponent<UISprite>().spriteName = tenDataVo.moneyIcon;
        itemGo.transform.Find("MoneyValueTen").GetComponent<UILabel>().text = tenDataVo.moneyValueLabel;

        var jinbiLabel = itemGo.transform.Find("Tips").GetComponent<UILabel>();
        jinbiLabel.text = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("1164").Text;

        var desLabel = itemGo.transform.Find("Label").GetComponent<UILabel>();
        desLabel.text =  ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("1165").Text;
    }

   

    private void SetHotHero()
    {
        var heroList = UIGambleDataMgr.instance.hotList;
        // Hero 0 fills the large HotSpotUI/Head, and hero i (i ≥ 1) fills HotSpotUI/Table/head{i}.
        // Example: three heroes fill Head, head1 and head2. This needs hotList to have been set
        // through UpdateHotPointList.
        for (int i = 0; i < heroList.Count; i++)
        {
            if(0 == i)
            {
                itemGo.FindCom("HotSpotUI/Head/Pic").LoadHeadIcon(UIGambleUtils.GetItemIcon(heroList[i]));
                UISprite box = itemGo.FindThenScript<UISprite>("HotSpotUI/Head/Box");
                if(box != null)
                {
                    box.spriteName = UIGambleUtils.GetItemQuality(heroList[i]);
                }
            }
            else
            {
                itemGo.FindCom("HotSpotUI/Table/head" + (i) + "/Pic").LoadHeadIcon(UIGambleUtils.GetItemIcon(heroList[i]));
                UISprite box = itemGo.FindThenScript<UISprite>("HotSpotUI/Table/head" + (i) + "/Box");
                if (box != null)
                {
                    box.spriteName = UIGambleUtils.GetItemQuality(heroList[i]);
                }
            }
        }
    }

    private void OnBuyClick(GameObject go)
    {
        if(!sixDataVo.isCanFree && GameUtil.checkEnoughByType(sixDataVo.gambleCfg.moneyType, sixDataVo.moneyValue))
        {
            return;
        }
        // Sends a multi draw tagged with the FishingLarge action; the ten-draw handler below sends
        // lotteryTypeMultiTen.
        UIGambleUtils.BuyGamble(gambleType, GambleService.ELotteryType.lotteryTypeMulti, null, eGambleAction.FishingLarge);
    }
    private void OnBuyTenClick(GameObject go)
    {

        if (!tenDataVo.isCanFree && GameUtil.checkEnoughByType(tenDataVo.gambleCfg.moneyType, tenDataVo.moneyValue))
        {
            return;
        }
        UIGambleUtils.BuyGamble(gambleType, GambleService.ELotteryType.lotteryTypeMultiTen, null, eGambleAction.FishingLarge);
    }

    /// <summary>
    /// This card has no per-second work; UIGamble's timer calls it along with the others.
    /// </summary>
    public void UpdatedEverySecond() { }
}
