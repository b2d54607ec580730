
/// <summary>
/// 匹配系数配置项（对应配置文档MatchFactor）
/// </summary>
public class GCompMatchFactorCfg
{
    /// <summary>
    /// 最大分差
    /// </summary>
    private int lvExtend;

    /// <summary>
    /// 等级分差系数
    /// </summary>
    private float lvFactor;

    /// <summary>
    /// 等时间分差系数
    /// </summary>
    private float timeFactor;

    /// <summary>
    /// 已匹配分差系数
    /// </summary>
    private float alreadyMatchFactor;
}
