/// <summary>
/// 游戏进入时显示的通知栏类型 
/// </summary>
public enum MainMsgParseType
{
    GoodsId,
    HeroTemplateId
}
