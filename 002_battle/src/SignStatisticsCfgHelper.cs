using ConfigHelper;
using CONFIG_sign;

//累积签到统计配置helper
public class SignStatisticsCfgHelper
{
    /// <summary>
    /// 通过配置ID得到相应配置
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public static signStatistics GetSignStatisticsCfgById(string id)
    {
        // Returns null when the key is absent.
        return signStatistics.GetByKey(id);
    }
}
