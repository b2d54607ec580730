using UnityEngine;

/// <summary>
/// 随机小馆配置表内容
/// </summary>
public class GambleCfg
{
    /// <summary>
    /// id
    /// </summary>
    public int id;
    /// <summary>
    /// 货币类型
    /// </summary>
    public eSpecialItemId moneyType;
    /// <summary>
    /// 货币数量
    /// </summary>
    public int moneyNum;
    /// <summary>
    /// 开奖概率
    /// </summary>
    public string probability;
    /// <summary>
    /// 首次免费次数
    /// </summary>
    public int freeFirst;
    /// <summary>
    /// 首次单次次数
    /// </summary>
    public int firstCount;
    /// <summary>
    /// 首次十次次数
    /// </summary>
    public int firstTenCount;
    /// <summary>
    /// 十次次数
    /// </summary>
    public int tenCount;
    /// <summary>
    /// 装备出场概率
    /// </summary>
    public string appearFactor;
    /// <summary>
    /// 刷新时间
    /// </summary>
    public int refreshTime;
    /// <summary>
    /// 每日免费次数
    /// </summary>
    public int dayFreeCount;
    /// <summary>
    /// 砸装备对应道具ID
    /// </summary>
    public int rewardItem;

    /// <summary>
    /// 蜂巢品质前景色
    /// </summary>
    public string frontBgColor;
    /// <summary>
    /// Filled from frontBgColor when GambleCfgHelper is constructed, so the string is parsed once
    /// instead of on every read.
    /// </summary>
    public Color parsedFrontBgColor;
    /// <summary>
    /// 蜂巢品质背景色
    /// </summary>
    public string backBgColor;
    /// <summary>
    /// Filled from backBgColor at the same time as parsedFrontBgColor.
    /// </summary>
    public Color parsedBackBgColor;
}

/// <summary>
/// 随机小馆配置表，key == GambleService.GambleType
/// </summary>
public class GambleCfgHelper : ICfgHelper<GambleCfgHelper, GambleCfg>
{
    public GambleCfgHelper()
	{
		// The colours can only be parsed after this call has filled cfgDictionary.
		LoadByPath(ConfigMgr.instance.m_GambleCfg, null);

        foreach (GambleCfg cfg in cfgDictionary.Values)
        {
            // Every row is parsed here, so later readers can use the Color fields directly.
            cfg.parsedFrontBgColor = ColorUtils.RGBStrColor(cfg.frontBgColor);
            cfg.parsedBackBgColor = ColorUtils.RGBStrColor(cfg.backBgColor);
        }
    }

    public GambleCfg getGambleCfg(GambleService.EGambleType mGambleType)
    {
        // Keys are the numeric value of the gamble type written as a string. For example, an enum
        // value of 2 is looked up as "2".
        return GetCfg(((int)mGambleType).ToString());
    }
}
