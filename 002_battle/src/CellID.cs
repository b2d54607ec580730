/// <summary>
/// A single static value, so every caller reads and changes the same counter.
/// </summary>
public class CellID
{
    /// <summary>
    /// 界面打开关闭的唯一性ID
    /// </summary>
    public static long cellID = 0;
}
