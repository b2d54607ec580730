/// <summary>
/// 商品上架和下架的状态
/// </summary>
public enum PrecisionMarketState
{
    
    Sell = 0,   //出售（上架）
}

/// <summary>
/// Item quality kinds. COMMON = 0 and the values after it follow in order.
/// </summary>
public enum QualityInfoType
{
    COMMON =0,  //一般品质
    CIRCLE,     //附带额外属性的品质
    MAGIC_LITTLE, //               法宝的特殊品质
}
