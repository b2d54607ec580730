/*
 * Loads the soul exchange rate config and caches each row's rate keyed by target soul item id, so
 * GetExchangeRate is a dictionary lookup. ExchangeRate is the row type that InitCache reads.
 */
using System.Collections.Generic;

public partial class ExchangeRateHelper : ICfgHelper<ExchangeRateHelper, ExchangeRate>
{
    private Dictionary<int, int> cacheDict = new Dictionary<int, int>();

    public override void ReLoad()
    {
        this.LoadByPath(ConfigMgr.instance.m_CommonSoulExchangeRateCfg);
        // The cache is filled after loading, so lookups use the rows just read from the config
        // path.
        InitCache();
    }

    private void InitCache()
    {
        List<ExchangeRate> cfgList = GetAllCfg();
        for (int i = 0; i < cfgList.Count; i++)
        {
            ExchangeRate cfg = cfgList[i];
            cacheDict.AddOrSetKV(cfg.TargetSoulItemId, cfg.ExchangeRate1);
        }
    }

    public int GetExchangeRate(int soulStoneId)
    {
        if (cacheDict.ContainsKey(soulStoneId))
        {
            return cacheDict[soulStoneId];
        }
        // 0 means no rate is configured; CommonSoulLogic treats 0 as no exchange possible.
        return 0;
    }
   
}

public partial class ExchangeRate
{
    private int targetSoulItemId;
    private int exchangeRate;

    public int TargetSoulItemId
    {
        get { return targetSoulItemId; }
    }

    public int ExchangeRate1
    {
        get { return exchangeRate; }
    }
}
