/*
 * A lazily created singleton gathers store, commodity and lottery settings into maps and answers
 * lookups from them. The constructor runs ReLoad, which does several things. It reads the store
 * and commodity tables from ConfigMgr.instance keyed by "id". From the reward pool rows it builds
 * the preview list and the reward map. From the draw rows it takes single and ten-draw prices and
 * the guarantee count. Store lookups scan the map linearly and commodity lookups use the hash. A
 * missing entry shows an error and returns null.
 */
using System.Collections;
using System.Collections.Generic;


public class StoreHelper 
{
	/// <summary>
	/// Holds the first nonzero guaranteeeTime met while ReLoad walks the draw rows.
	/// </summary>
	private int guaranteeeTime;
	private static StoreHelper m_instance;
	private StoreHelper()
	{
		ReLoad ();
	}
	/// <summary>
	/// The first get builds the instance, which runs ReLoad and so reads every table used here.
	/// </summary>
	public static StoreHelper instance
	{
		get
		{
			if (m_instance == null)
				m_instance = new StoreHelper ();
			return m_instance;
		}
	}

    public int GuaranteeeTime
    {
        get { return guaranteeeTime; }
        set { guaranteeeTime = value; }
    }

	/// <summary>
	/// ReLoad replaces m_StoreMap outright, while m_CommodityMap is cleared and refilled in place.
	/// </summary>
	private Hashtable m_StoreMap = new Hashtable();
	private Hashtable m_CommodityMap = new Hashtable();
	/// <summary>
	/// Neither previewList nor rewardMap is cleared by ReLoad. Repeated reloads only add ids not
	/// yet present, and for each id the first row seen wins.
	/// </summary>
	private List<int> previewList = new List<int>();
	private Dictionary<int,CONFIG_store.WakenLotteryRewardPoolCfg> rewardMap = new Dictionary<int, CONFIG_store.WakenLotteryRewardPoolCfg> ();
	private int firstOneDrawConsume = 0;
	private int firstTenDrawConsume = 0;
    private int firstDrawConsumeType = 0;
	private int secondOneDrawConsume = 0;
	private int secondTenDrawConsume = 0;
    private int secondDrawConsumeType = 0;
    public Dictionary<int, CONFIG_store.WakenLotteryRewardPoolCfg> RewardMap
    {
        get { return rewardMap; }
        set { rewardMap = value; }
    }

    public int FirstOneDrawConsume 
    {
        get { return firstOneDrawConsume; }
        set { firstOneDrawConsume = value; }
    }
	public int FirstTenDrawConsume
    {
        get { return firstTenDrawConsume; }
        set { firstTenDrawConsume = value; }
    }
    public int FirstDrawConsumeType
    {
        get { return firstDrawConsumeType; }
        set { firstDrawConsumeType = value; }
    }
	public int SecondOneDrawConsume
    {
        get { return secondOneDrawConsume; }
        set { secondOneDrawConsume = value; }
    }
	public int SecondTenDrawConsume
    {
        get { return secondTenDrawConsume; }
        set { secondTenDrawConsume = value; }
    }
    public int SecondDrawConsumeType
    {
        get { return secondDrawConsumeType; }
        set { secondDrawConsumeType = value; }
    }
	public void ReLoad()
	{
		Hashtable storeMap = CfgCsvHelper.loadHashtable<int, StoreCfg>(ConfigMgr.instance.m_StoreCfg, "id");
		m_StoreMap = storeMap;

		Hashtable commodityMap = CfgCsvHelper.loadHashtable<int, CommodityCfg>(ConfigMgr.instance.m_CommodityCfg, "id");
		m_CommodityMap.Clear();
		// A repeated commodity id is skipped, so the first one enumerated is kept.
		foreach (CommodityCfg cfg in commodityMap.Values) 
		{          
            if (m_CommodityMap.ContainsKey(cfg.id))
                continue;
            m_CommodityMap.Add(cfg.id, cfg);
		}
        foreach (CONFIG_store.WakenLotteryRewardPoolCfg cfg in CONFIG_store.WakenLotteryRewardPoolCfg.Values())
        {
            int rewardItemId = cfg.rewardItemId;
            if (cfg.isPreview == 1 && !previewList.Contains(rewardItemId))
                previewList.Add(rewardItemId);
            if (cfg.isShow == 1 && !rewardMap.ContainsKey(rewardItemId))
                rewardMap.Add(rewardItemId,cfg);
        }
        // Each consume string is "type:amount": for example "3:100" gives type 3 and amount 100. A
        // string without ':' or with non-numeric parts throws out of ReLoad, and so out of the
        // constructor.
        foreach (CONFIG_store.WakenLotteryDrawCfg cfg in CONFIG_store.WakenLotteryDrawCfg.Values())
        {
            // The == 0 guard keeps the first type 1 row. A row whose price is 0, though, lets a
            // later row overwrite the values.
            if (cfg.lotteryDrawType == 1 && firstOneDrawConsume == 0)
            {
                string consume = cfg.firstConsume;
                string[] confllct = consume.Split(':');
                firstOneDrawConsume = int.Parse(confllct[1]);
                firstDrawConsumeType = int.Parse(confllct[0]);
                string consume2 = cfg.secondConsume;
                string[] confllct2 = consume2.Split(':');
                secondOneDrawConsume = int.Parse(confllct2[1]);
                secondDrawConsumeType = int.Parse(confllct2[0]);
            }
            // Type 2 rows write the same FirstDrawConsumeType and SecondDrawConsumeType fields as
            // type 1 rows, so whichever row is processed last sets the types.
            if (cfg.lotteryDrawType == 2 && firstTenDrawConsume == 0)
            {
                string consume = cfg.firstConsume;
                string[] confllct = consume.Split(':');
                firstTenDrawConsume = int.Parse(confllct[1]);
                firstDrawConsumeType = int.Parse(confllct[0]);
                string consume2 = cfg.secondConsume;
                string[] confllct2 = consume2.Split(':');
                secondTenDrawConsume = int.Parse(confllct2[1]);
                secondDrawConsumeType = int.Parse(confllct2[0]);
            }
            // A row with guaranteeeTime 0 leaves the field at 0, so the next row gets to set it.
            if (guaranteeeTime == 0)
                guaranteeeTime = cfg.guaranteeeTime;
            
        }

	}

	/// <summary>
	/// Returns the first store whose type matches. Hashtable enumeration order is unspecified, so
	/// if several stores share a type, which one comes back is not fixed.
	/// </summary>
	public StoreCfg GetStoreCfg(eStoreType type)
	{
        foreach (DictionaryEntry value in m_StoreMap)
		{
            StoreCfg cfg = (StoreCfg)value.Value;
            if (cfg.type == (int)type)
            {
                return cfg;
            }
		}

        GameUtil.ShowError("配置表错误：表中没有类型为" + (int)type + "的商店");
		return null;
	}

    public StoreCfg GetStoreCfg(int id)
    {
        foreach (DictionaryEntry value in m_StoreMap)
        {
            StoreCfg cfg = (StoreCfg)value.Value;
            if (cfg.id == id)
            {
                return cfg;
            }
        }

        GameUtil.ShowError("配置表错误：表中没有id为" + id + "的商店");
        return null;
    }

	/// <summary>
	/// Returns an empty list when no commodity belongs to storeId. The ids follow hashtable
	/// enumeration order, not id order.
	/// </summary>
	public List<int> GetCommdityId( int storeId )
	{
		List<int> list = new List<int>();
		foreach (DictionaryEntry value in m_CommodityMap)
		{
			CommodityCfg cfg = (CommodityCfg)value.Value;
			if( cfg.storeId == storeId)
			{
				list.Add (cfg.id);
			}
		}
		return list;
	}

	public CommodityCfg GetCommodityCfg(int id)
	{
		// The Hashtable indexer returns null for a missing key, which leads to the error message
		// and a null result.
		CommodityCfg cfg = (CommodityCfg)m_CommodityMap[id];
		if(cfg == null)
		{
			GameUtil.ShowError("配置表错误：CommodityCfg表中没有id为" + id + "的商品");
		}

		return cfg;
	}

	/// <summary>
	/// Returns the stored list itself, so a caller's changes alter what later callers see.
	/// </summary>
	public List<int> GetPreviewList()
	{
		return previewList;
	}

}
