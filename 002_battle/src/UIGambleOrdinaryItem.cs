/*
 * Drives one prefab entry of the draw screen for a single gamble type. The constructor hooks up
 * the single-draw and ten-draw buttons. UpdateItem reloads both draw records from UIGambleDataMgr
 * and writes the cost, the free state and the hot point into the prefab. UpdatedEverySecond,
 * called from outside once a second, ticks the single draw's cdTime down and redraws the
 * countdown. setFreeTime and UpdateItem each call the other only for opposite values of
 * isShowTime, so a countdown that stops showing leads to one full refresh.
 */
using UnityEngine;
using GameFramework;

/// <summary>
/// 猎魂普通项
/// </summary>
public class UIGambleOrdinaryItem : IGambleItem
{
    //prefab实例
    private GameObject itemGo;

    //抽奖类型
    private GambleService.EGambleType gambleType;

    //单抽的vo
    private UIGambleDataVo onceDataVo;

    //十连抽的vo
    private UIGambleDataVo tenDataVo;

    /// <summary>
    /// 构造方法
    /// </summary>
    /// <param name="mGo"></param>
    public UIGambleOrdinaryItem(GameObject mGo, GambleService.EGambleType mGambleType)
    {
        this.itemGo = mGo;
        this.gambleType = mGambleType;

        //注册按钮事件
        var onceBtnGo = itemGo.GetEvtListener("BuyButtonOne");
        onceBtnGo.onClick = OnOnceClick;

        var tenBtnGo = itemGo.GetEvtListener("BuyButtonTen");
        tenBtnGo.onClick = OnTenClick;
    }

    /// <summary>
    /// 更新Item
    /// </summary>
    public void UpdateItem()
    {
        if(itemGo == null)
        {
            return;
        }

        //这个抽法从数据层重读下数据
        onceDataVo = UIGambleDataMgr.instance.GetGambleData(this.gambleType, GambleService.ELotteryType.ONE);
        tenDataVo = UIGambleDataMgr.instance.GetGambleData(this.gambleType, GambleService.ELotteryType.TEN);

        // isShowTime decides between the countdown label and the free-text label, so only one of
        // FreeTimeLabel and FreeLabel is visible at a time.
        if (onceDataVo.isShowTime)
        {
            //先判断下CD是不是小于0.有的话显示time
            itemGo.FindCom("FreeTimeLabel").SetVisible(true);
            itemGo.FindCom("FreeLabel").SetVisible(false);

            //设置CD
            setFreeTime();
        }
        else
        {
            //否则看下是不是显示免费
            itemGo.FindCom("FreeTimeLabel").SetVisible(false);
            itemGo.FindCom("FreeLabel").SetVisible(true);
            itemGo.FindThenScript<UILabel>("FreeLabel").text = onceDataVo.freeLabel;
        }

        //刷新钱
        itemGo.FindThenScript<UISprite>("MoneyValueOne/MoneyType").spriteName = onceDataVo.moneyIcon;
        itemGo.FindThenScript<UILabel>("MoneyValueOne").text = onceDataVo.moneyValueLabel;

        itemGo.FindThenScript<UISprite>("MoneyValueTen/MoneyType").spriteName = tenDataVo.moneyIcon;
        itemGo.FindThenScript<UILabel>("MoneyValueTen").text = tenDataVo.moneyValueLabel;

        //刷新右上角可免费抽取专用(这个原来放面板层刷新，现在考虑下放到item层刷新
        if (onceDataVo.isCanFree)
        {
            itemGo.FindCom("BuyButtonOne/HotPoint").SetActive(true);
        }
        else
        {
            itemGo.FindCom("BuyButtonOne/HotPoint").SetActive(false);
        }
    }

    /// <summary>
    /// 每秒刷新方法
    /// </summary>
    public void UpdatedEverySecond()
    {
        // A cdTime below zero stops the ticking entirely. At zero the label is still redrawn each
        // second but no longer decremented: for cdTime 3 the label shows 3, 2, 1, 0 over four
        // calls and then keeps showing 0.
        if (itemGo != null && onceDataVo != null && onceDataVo.cdTime >= 0)
        {
            //刷新时间
            setFreeTime();

            //倒数
            if (onceDataVo.cdTime > 0)
            {
                onceDataVo.cdTime -= 1;
            }
        }
    }

    private void setFreeTime()
    {
        if (onceDataVo.isShowTime)
        {
            itemGo.FindThenScript<UILabel>("FreeTimeLabel/FreeTimeValue").text = TimeUtil.GetCDTime(onceDataVo.cdTime,eCDTime.Format);
        }
        else
        {
            // The countdown no longer applies, so the whole entry is rebuilt from freshly read
            // data.
            UpdateItem();
        }
    }

    //这是通用方法，又要注册，又要触发
    private void OnOnceClick(GameObject go)
    {
        //如果钱不够就不往下走了
        if (!onceDataVo.isCanFree
             && GameUtil.checkEnoughByType(onceDataVo.gambleCfg.moneyType, onceDataVo.moneyValue)
            )
        {
            return;
        }
        // Buys one draw of this item's gamble type, tagged FishingSmall.
        UIGambleUtils.BuyGamble(gambleType,GambleService.ELotteryType.ONE,null, eGambleAction.FishingSmall);
    }

    private void OnTenClick(GameObject go)
    {
        //如果钱不够就不往下走了
        if (!tenDataVo.isCanFree
             && GameUtil.checkEnoughByType(tenDataVo.gambleCfg.moneyType, tenDataVo.moneyValue)
        )
        {
            return;
        }
        // Same flow as the single draw, but with the ten-draw record, ELotteryType.TEN and
        // FishingLarge.
        UIGambleUtils.BuyGamble(gambleType,GambleService.ELotteryType.TEN,null, eGambleAction.FishingLarge);
    }
}
