/// <summary>
/// VIP event ids; UpdateVipLevel starts at 1, so no member is 0.
/// </summary>
public enum VipInfoEvent
{
    UpdateVipLevel = 1,     //更新VIP等级
}
