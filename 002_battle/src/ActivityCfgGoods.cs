/// <summary>
/// Holds an immutable pair of a goods id and a count. Both values are set once by the constructor
/// and read back through getter-only properties.
/// </summary>
public class ActivityCfgGoods
{
    /// <summary>
    /// 物品id
    /// </summary>
    private int goodsId;

    /// <summary>
    /// 物品数量
    /// </summary>
    private int goodsCount;

    public ActivityCfgGoods(int goodsId, int goodsCount)
    {
        this.goodsId = goodsId;
        this.goodsCount = goodsCount;
    }

    public int GoodsId
    {
        get { return goodsId; }
    }

    public int GoodsCount
    {
        get { return goodsCount; }
    }
}
