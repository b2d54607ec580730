/// <summary>
/// 主消息事件
/// </summary>
public enum SpriteAttachToViewEvent
{
    /// <summary>
    /// Messages from the random hero logic to the view.
    /// </summary>
    ToSpecifyHero,          //打开随机武将界面切换请求
    UpdateMainView,         //刷新随机武将面板
    UpdateFullView,         //刷新随机武将满战栏界面
    UpdateUpgradeView,      //刷新随机武将升级界面
    ShowUpgradeEffect,      //显示升级特效界面
    AddOrMinusGoods
}

/// <summary>
/// 主消息事件
/// </summary>
public enum SpriteAttachToLogicEvent
{
    /// <summary>
    /// Input messages from the random hero view to the logic.
    /// </summary>
    SelectSpriteAttachItem,   //选择随机武将
    SelectHero,               //选择武将
    AddOne,                   //UI加1
    MinusOne,                 //UI减一
    ServerSynData,            //同步各项数据
    SendUnlock,       //发送解锁
}
