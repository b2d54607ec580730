/*
 * Holds the group-secret config rows and the singleton helpers that load and look them up.
 * GroupSecretBaseCfg exposes one row of settings. Its cost and add methods pass a stored string
 * plus a count to GroupSecretUtil.MatchOneItem, and CanBuyKey counts the comma-separated entries
 * in buyKeyPrice. Four helpers reload from ConfigMgr paths and then find rows by key or by a type
 * field. The base and main-view settings are read from the row keyed "1".
 */
using System.Collections.Generic;

/// <summary>
/// One settings row. No code here assigns the private fields; the getters return them, apart from
/// BuyKeyLimit, TipsUnFull and TipsFull.
/// </summary>
public class GroupSecretBaseCfg
{
    private int getKeyLimit;
    private int maxKeyLimit;
    private string matchPrice;
    private string tipsUnFull;
    private string tipsFull;
    private int buyKeyLimit;
    private int keyRecoverTime;
    private int keyRecoveryLimit;
    private int maxSecretNum;
    private string buyKeyPrice;
    private string buyKeyAdd;
    private int matchNonBattleTime;
    private int heroLvLimit;
    public int HeroLvLimit
    {
        get
        {
            return heroLvLimit;
        }
    }

    public int MatchNonBattleTime
    {
        get
        {
            return matchNonBattleTime;
        }
    }

    public int KeyRecoveryLimit
    {
        get
        {
            return keyRecoveryLimit;
        }
    }

    public string BuyKeyAdd
    {
        get
        {
            return buyKeyAdd;
        }
    }

    public string BuyKeyPrice
    {
        get
        {
            return buyKeyPrice;
        }
    }

    public int MaxSecretNum
    {
        get
        {
            return maxSecretNum;
        }
    }

    /// <summary>
    /// Returns the constant 12 rather than the buyKeyLimit field.
    /// </summary>
    public int BuyKeyLimit
    {
        get
        {
            return 12;
        }
    }

    /// <summary>
    /// Both tip texts come from the CodeChinese config by fixed keys, not from the tipsUnFull or
    /// tipsFull fields, so they follow that table's text.
    /// </summary>
    public string TipsUnFull
    {
        get
        {
            return ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("611").Text;
        }
    }

    public string TipsFull
    {
        get
        {
            return ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("612").Text;
        }
    }

    public int GetKeyLimit
    {
        get
        {
            return getKeyLimit;
        }
    }

    public int MaxKeyLimit
    {
        get
        {
            return maxKeyLimit;
        }
    }

    public string MatchPrice
    {
        get
        {
            return matchPrice;
        }
    }

    /// <summary>
    /// 根据匹配次数计算花费
    /// </summary>
    /// <param name="count">当前第几次匹配</param>
    /// <returns></returns>
    public int CalMatchPriceByCount(int count)
    {
        return GroupSecretUtil.MatchOneItem(matchPrice, count);
       
    }

    /// <summary>
    /// Works like CalMatchPriceByCount but uses buyKeyPrice; GroupSecretUtil.MatchOneItem decides
    /// how count picks the entry.
    /// </summary>
    public int CalBuyKeyCost(int count)
    {
        return GroupSecretUtil.MatchOneItem(buyKeyPrice, count);

    }

    public int CalBuyKeyAdd(int count)
    {
        return GroupSecretUtil.MatchOneItem(buyKeyAdd, count);
    }

    /// <summary>
    /// 当前是否可以买次数
    /// </summary>
    /// <param name="count"></param>
    /// <returns></returns>
    public bool CanBuyKey(int count)
    {
        // Buying is allowed while count is at most the number of comma-separated price entries:
        // with "10,20,30", counts 1 to 3 return true and 4 returns false. buyKeyPrice must be
        // non-null for Split to run.
        string[] tmp = buyKeyPrice.Split(',');
        if (count > tmp.Length)
        {
            return false;
        }
        return true;
    }
}
/// <summary>
/// A row with only an id and a duration; nothing here sets either field.
/// </summary>
public class GroupSecretCfg
{
    private string id;
    private long duration;
    public string Id
    {
        get
        {
            return id;
        }
    }

    public long Duration
    {
        get
        {
            return duration;
        }
    }
}

public class GroupSecretCfgHelper : ICfgHelper<GroupSecretCfgHelper, GroupSecretCfg>
    {
        public void ReLoad()
        {
        }

        

        public List<GroupSecretCfg> GetAllGroupSecretCfg()
        {
            return GetAllCfg();
        }
    }

public class GroupSecretViewTypeCfgHelper : ICfgHelper<GroupSecretViewTypeCfgHelper, GroupSecretViewTypeCfg>
    {

        public override void ReLoad()
        {
            LoadByPath(ConfigMgr.instance.m_GroupSecretViewTypeCfg, null);
        }
        /// <summary>
        /// 匹配系统
        /// </summary>
        /// <param name="typeIndex"></param>
        /// <returns></returns>
        public GroupSecretViewTypeCfg GetCfgMatchType(int typeIndex)
        {
            // Linear scan that returns the first row whose ViewType equals typeIndex. On no match
            // it returns a new default row, so callers always get a non-null value and can't
            // detect a miss by checking for null.
            List<GroupSecretViewTypeCfg> cfgs = GetAllCfg();
            for (int i = 0; i < cfgs.Count; i++)
            {
                if (cfgs[i].ViewType==typeIndex)
                {
                    return cfgs[i];
                }
            }
            return new GroupSecretViewTypeCfg();
        }
    }
public class GroupSecretResourceCfgHelper : ICfgHelper<GroupSecretResourceCfgHelper, GroupSecretResourceCfg>
    {

        public override void ReLoad()
        {
            LoadByPath(ConfigMgr.instance.m_GroupSecretResourceCfg, null);
        }
        /// <summary>
        /// 匹配系统
        /// </summary>
        /// <param name="typeIndex"></param>
        /// <returns></returns>
        public GroupSecretResourceCfg GetCfgMatchType(int typeIndex)
        {
            // Same first-match scan as the view-type helper, but keyed on ResType, with a new
            // default row on a miss.
            List<GroupSecretResourceCfg> cfgs = GetAllCfg();
            for (int i = 0; i < cfgs.Count; i++)
            {
                if (cfgs[i].ResType == typeIndex)
                {
                    return cfgs[i];
                }
            }
            return new GroupSecretResourceCfg();
        }

        public GroupSecretResourceCfg GetCfgCatchException(string key)
        {
            // When the key is missing this logs the key and returns null; nothing is caught here,
            // so callers still have to null-check the result.
            GroupSecretResourceCfg cfg= GetCfg(key);
            if (cfg==null)
            {
                GameDebug.LogError(string.Format("get cfg error, key:{0}",key));
            }
            return cfg;
        }
    }
public class GroupSecretBaseCfgHelper : ICfgHelper<GroupSecretBaseCfgHelper, GroupSecretBaseCfg>
    {

        public override void ReLoad()
        {
            LoadByPath(ConfigMgr.instance.m_GroupSecretBaseCfg, null);

        }

        /// <summary>
        /// The settings table is read as a single row with key "1", and any other rows are ignored.
        /// The embattle screens fetch it again each time they need a value.
        /// </summary>
        public GroupSecretBaseCfg GetOnlyOneCfg()
        {
            return GetCfg("1");
        }
    }
public class GroupSecretMainViewCfgHelper : ICfgHelper<GroupSecretMainViewCfgHelper, GroupSecretMainViewCfg>
    {

        public override void ReLoad()
        {
            LoadByPath(ConfigMgr.instance.m_GroupSecretMainViewCfg, null);

        }

        public GroupSecretMainViewCfg GetOnlyOneCfg()
        {
            return GetCfg("1");
        }
    }
