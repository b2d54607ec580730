//大类型
public enum ActivityMainType
{
    NONE = 0,
    COUNT_TYPE = 1,
    TIME_CARD = 2,
    /// <summary>
    /// Members from here on are numbered implicitly following TIME_CARD = 2, so inserting a value
    /// shifts every later number.
    /// </summary>
    RATE_TYPE,
    TIME_COUNT_TYPE,
    DAILY_TYPE,         //每日一
    VITALITY_TYPE,      //活跃型  消费体力点会增加进度的那种 eg:【限时活动---返还体力】
    EXCHANGE_TYPE,      //兑换型   eg:【限时活动--黑市兑换】
    RANK_TYPE,          //排行榜
    DAILY_DISCOUNT,     //每日折扣
    RED_ENVELOPE,       //红包
    DAILYRECHARGE,       //每日充值
    FORTUNE_CAT,        //招财猫
    LIMIT_HERO,         //限时神将（八神来袭）
    RETRIEVE_REWARD,    // 找回奖励
    GROWTHFUND_GIFT,            //成长基金礼包
    GROWTHFUND_REWARD,          //成长基金奖励
    CHARGE_REBATE,      // 充值返利
    SHENGONGBAO_TYPE,
    CHARGE_RANK,        //充值排行榜
};

//活动类型
public enum ActivityType
{
    NONE,
    /// <summary>
    /// Numbering starts at 1 so NONE stays 0; the later members follow in order, so reordering
    /// changes their values.
    /// </summary>
    COUNT_LOGIN = 1,        //登陆累计活动
    GOUNT_CONSUME,          //消费累计
    COUNT_COPY,             //普通本累计活动
    COUNT_ELITE_COPY,       //精英本累计
    COUNT_TOWER,            //试炼塔累计
    COUNT_GAMBLE,           //神秘商店抽取累计
    COUNT_RECHARGE,         //充值累计
    COUNT_GAMBEL_GOLD,       //金龙转珠
    TIME_CARD_ALL,          //终生卡
};

//活动状态
public enum ActivityStatus
{
    ConditionNotMatch,
    CanTake,
    Finish
};

/// <summary>
/// 活动的事件状态
/// </summary>
public enum ActivitySelectEvent
{
    Select,
}

public enum ActivityOnlineGiftEvent
{
    UpdateTime,
    CDEnd
}
