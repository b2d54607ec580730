// 规则字段声明
public class VipGiftCfg
{
    /// <summary>
    /// No constructor or member assigns these fields; they can only be read through the getters
    /// below, with no conversion.
    /// </summary>
    private int oriCost;
    private int curCost;
    private string gift;
    private int vipLv;

    public VipGiftCfg()
    {
    }


    public int VipLv
    {
        get
        {
            return vipLv;
        }
    }
    public int OriCost
    {
        get
        {
            return oriCost;
        }
    }
    public int CurCost
    {
        get
        {
            return curCost;
        }
    }
    public string Gift
    {
        get
        {
            return gift;
        }
    }
}
