/*
 * Turns one gamble record, one gamble type and one lottery type into the values a gamble button
 * shows: whether the draw is free, the free count and label, the price, the currency icon, and
 * whether the player can pay. Each value is built lazily by a check method, and several of them
 * read each other through the public properties, e.g. isCanFree uses freeCount. Setting cdTime
 * writes the new timer into the record and calls init again to rebuild every lazy wrapper, so the
 * values are derived again from the updated data. When the timer reaches zero it also tells the
 * manager to refresh and notifies the server.
 */
using FP;
/// <summary>
/// 注意：GambleCfg可以是多个对应的
/// </summary>
public class UIGambleDataVo
{
    GambleService.GambleData data;
    GambleService.EGambleType gambleType;
    GambleService.ELotteryType lotteryType;

    private Lazy<bool> isCanFreeLazy;
    private Lazy<bool> isShowTimeLazy;
    private Lazy<bool> isEnoughMoneyLazy;


    private Lazy<int> freeCountLazy;
    private Lazy<int> moneyValueLazy;

    private Lazy<string> moneyIconLazy;
    private Lazy<string> moneyValueLabelLazy;
    private Lazy<string> freeLabelLazy;

    private Lazy<GambleCfg> gambleCfgLazy;
    private Lazy<GambleService.GambleData> gambleDataLazy;

    public UIGambleDataVo(GambleService.GambleData mData, GambleService.EGambleType mType, GambleService.ELotteryType mLotteryType)
    {
        init(mData, mType, mLotteryType);
    }

    /// <summary>
    /// Recreates every lazy wrapper. This is the only path by which values already read are derived
    /// again after data changes.
    /// </summary>
    private void init(GambleService.GambleData mData, GambleService.EGambleType mType, GambleService.ELotteryType mLotteryType)
    {
        data = mData;
        gambleType = mType;
        lotteryType = mLotteryType;

        gambleCfgLazy = Lazy.Create<GambleCfg>(checkGambleCfg);
        gambleDataLazy = Lazy.Create<GambleService.GambleData>(checkGambleData);

        moneyValueLabelLazy = Lazy.Create<string>(checkMoneyValueLabel);
        moneyIconLazy = Lazy.Create<string>(checkMoneyIcon);
        freeLabelLazy = Lazy.Create<string>(checkFreeLabel);

        moneyValueLazy = Lazy.Create<int>(() => { return checkMoneyValue(); });
        freeCountLazy = Lazy.Create<int>(() => { return checkFreeCount(); });

        isCanFreeLazy = Lazy.Create<bool>(() => { return checkIsFree(); });
        isShowTimeLazy = Lazy.Create<bool>(() => { return checkShowTime(); });
        isEnoughMoneyLazy = Lazy.Create<bool>(() => { return checkEnoughMoney(); });
    }

    public bool isCanFree { get { return this.isCanFreeLazy.Value; } }

    public bool isShowTime { get { return this.isShowTimeLazy.Value; } }


    public int freeCount { get { return freeCountLazy.Value; } }

    public string moneyValueLabel { get { return moneyValueLabelLazy.Value; } }

    public int moneyValue { get { return moneyValueLazy.Value; } }

    public string moneyIcon { get { return moneyIconLazy.Value; } }

    public bool isEnoughMoney { get { return isEnoughMoneyLazy.Value; } }

    public string freeLabel { get { return freeLabelLazy.Value; } }

    public GambleCfg gambleCfg { get { return gambleCfgLazy.Value; } }

    public GambleService.GambleData gambleData { get { return gambleDataLazy.Value; } }

    public int cdTime
    {
        get
        {
            switch (this.gambleType)
            {
                // Only primary and middle have timers; any other type reads 0.
                case GambleService.EGambleType.PRIMARY:
                    return data.primaryTime;
                case GambleService.EGambleType.MIDDLE:
                    return data.middleTime;
                default:
                    return 0;
            }
        }

        set
        {
            switch (this.gambleType)
            {
                case GambleService.EGambleType.PRIMARY:
                    data.primaryTime = value;
                    // Rebuilds the lazies so isCanFree, isShowTime and freeCount reflect the new
                    // timer.
                    init(data, gambleType, lotteryType);
                    break;
                case GambleService.EGambleType.MIDDLE:
                    data.middleTime = value;
                    init(data, gambleType, lotteryType);
                    break;
            }
            // Runs for every gamble type, including ones whose timer was not written above,
            // whenever the value set is zero or less.
            if (value <= 0)
            {
                UIGambleDataMgr.instance.FireUpdate();
                NetMsg_Gamble.NotifyServer();
            }
        }
    }

    /// <summary>
    /// 是否免费
    /// </summary>
    /// <returns></returns>
    private bool checkIsFree()
    {
        //只有初级烧烤可以免费
        if (GambleService.ELotteryType.ONE != lotteryType)
            return false;
        switch (this.gambleType)
        {
            case GambleService.EGambleType.PRIMARY:
                // Primary is free only when daily free draws remain and its timer has run out;
                // e.g. 3 draws left with a timer of 120 is not free yet.
                if (freeCount > 0 && data.primaryTime <= 0)
                {
                    return true;
                }
                break;
            case GambleService.EGambleType.MIDDLE:
                //中级免费无数量
                if (data.middleTime <= 0)
                {
                    return true;
                }
                break;
        }
        return false;
    }

    /// <summary>
    /// 显示倒计时
    /// </summary>
    /// <returns></returns>
    private bool checkShowTime()
    {
        switch (this.gambleType)
        {
            case GambleService.EGambleType.PRIMARY:
                //初级是免费次数 中级是CD
                return (freeCount > 0 && data.primaryTime > 0);
            case GambleService.EGambleType.MIDDLE:
                return data.middleTime > 0;
            default:
                return false;
        }
    }

    private int checkFreeCount()
    {
        switch (this.gambleType)
        {
            case GambleService.EGambleType.PRIMARY:
                // Example: dayFreeCount 5 with primaryCount 2 gives 3 free draws left.
                return gambleCfg.dayFreeCount - data.primaryCount;
            case GambleService.EGambleType.MIDDLE:
                // Middle has no daily quota, so its count is 1 once the timer has run out and 0
                // otherwise.
                return (data.middleTime <= 0) ? 1 : 0;
            default:
                return 0;
        }
    }

    private string checkMoneyValueLabel()
    {
        switch (this.lotteryType)
        {
            //初级免费显示
            case GambleService.ELotteryType.ONE:
                // A free single draw shows the config text instead of a price.
                if (isCanFree)
                {
                    return ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("291").Text;
                }
                return moneyValue.ToString();
            case GambleService.ELotteryType.SIX:
                //中级付费显示
                return moneyValue.ToString();
            case GambleService.ELotteryType.TEN:
                //终极付费显示
                return moneyValue.ToString();
            default:
                return string.Empty;
        }
    }

    private int checkMoneyValue()
    {
        switch (this.lotteryType)
        {
            case GambleService.ELotteryType.ONE:
                return gambleCfg.moneyNum;
            case GambleService.ELotteryType.SIX:
                //中级付费显示
                return gambleCfg.moneyNum;
            case GambleService.ELotteryType.TEN:
                //终极付费显示
                {
                    // The ten-draw price is ten single prices times 0.9, and the cast to int drops
                    // any fraction.
                    float preValue = gambleCfg.moneyNum * 10 * 0.9f;
                    return (int)preValue;
                }
            default:
                return 0;
        }
    }

    private string checkMoneyIcon()
    {
        // The icon is chosen from the config's money type, and the price is checked against that
        // same type below.
        return SpriteUtil.GetSpecialItemImage((int)gambleCfg.moneyType);
    }

    private bool checkEnoughMoney()
    {
        // Compares the current price, free or not, with the player's balance of that currency.
        return ItemUtils.IsEnoughMoney(gambleCfg.moneyType, moneyValue);
    }

    private string checkFreeLabel()
    {
        switch (this.lotteryType)
        {
            case GambleService.ELotteryType.ONE:
                if (freeCount > 0)
                {
                    // Builds the config prefix plus "remaining/daily", e.g. 3 left of 5 gives the
                    // prefix followed by 3/5.
                    return ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("465").Text + freeCount + "/" + gambleCfg.dayFreeCount;
                }
                else
                {
                    return ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("466").Text;
                }
            default:
                return string.Empty;
        }
    }

    private GambleCfg checkGambleCfg()
    {
        // The config is looked up by gamble type alone, so all lottery types of one gamble type
        // share its moneyNum, moneyType and dayFreeCount.
        return ICfgHelper<GambleCfgHelper, GambleCfg>.instance.getGambleCfg(this.gambleType);
    }

    private GambleService.GambleData checkGambleData()
    {
        return this.data;
    }
}
