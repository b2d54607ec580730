/// <summary>
/// 主消息事件
/// </summary>
public enum NetMsg_RandomBossEvent
{
    CheckRandomBossBtnState,    //检测入口按钮状态
}
