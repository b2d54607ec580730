public interface IGambleItem
{
    /// <summary>
    /// 直接强制刷新neeItem
    /// </summary>
    void UpdateItem();

    /// <summary>
    /// 隔xx秒刷新,有些有倒计时的
    /// </summary>
    void UpdatedEverySecond();
}
