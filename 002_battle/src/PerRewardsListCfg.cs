/*
 * Describes one row of the perfect-retrieve list config as read-only values. It holds a VIP value
 * stored as a string, and for each of thirteen names (jubao through xinmo6) an integer rewards
 * value and an integer cost value. PerRewardsListCfgHelper reloads this config from the path that
 * ConfigMgr holds for the perfect list.
 */
using UnityEngine;

/// <summary>
/// No member of the class assigns the fields, so each getter returns null or 0 unless the fields
/// are filled from outside the class.
/// </summary>
public class PerRewardsListCfg
{ 
	
	/// <summary>
	/// The field is lower-case vip, so the property can use the name VIP, unlike the VIP1 property
	/// in NorRewardsListCfg.
	/// </summary>
	private string vip;
	/// <summary>
	/// These reward values are integers, unlike the reward strings that RewardsBackCfg keeps and
	/// that GetRewards parses.
	/// </summary>
	private int jubaoPerRewards;
	private int jubaoPerCost;
	private int lianqiPerRewards;
	private int lianqiPerCost;
	private int penglaiPerRewards;
	private int penglaiPerCost;
	private int kunlunPerRewards;
	private int kunlunPerCost;
	private int wanxianPerRewards;
	private int wanxianPerCost;
	private int fengshenPerRewards;
	private int fengshenPerCost;
	private int qiankunPerRewards;
	private int qiankunPerCost;
	private int xinmo1PerRewards;
	private int xinmo1PerCost;
	private int xinmo2PerRewards;
	private int xinmo2PerCost;
	private int xinmo3PerRewards;
	private int xinmo3PerCost;
	private int xinmo4PerRewards;
	private int xinmo4PerCost;
	private int xinmo5PerRewards;
	private int xinmo5PerCost;
	private int xinmo6PerRewards;
	private int xinmo6PerCost;

    public string VIP { get { return vip; } }
    public int JubaoPerRewards { get { return jubaoPerRewards; } }
    public int JubaoPerCost { get { return jubaoPerCost; } }
    public int LianqiPerRewards { get { return lianqiPerRewards; } }
    public int LianqiPerCost { get { return lianqiPerCost; } }
    public int PenglaiPerRewards { get { return penglaiPerRewards; } }
    public int PenglaiPerCost { get { return penglaiPerCost; } }
    public int KunlunPerRewards { get { return kunlunPerRewards; } }
    public int KunlunPerCost { get { return kunlunPerCost; } }
    public int WanxianPerRewards { get { return wanxianPerRewards; } }
    public int WanxianPerCost { get { return wanxianPerCost; } }
    public int FengshenPerRewards { get { return fengshenPerRewards; } }
    public int FengshenPerCost { get { return fengshenPerCost; } }
    public int QiankunPerRewards { get { return qiankunPerRewards; } }
    public int QiankunPerCost { get { return qiankunPerCost; } }
    public int Xinmo1PerRewards { get { return xinmo1PerRewards; } }
    public int Xinmo1PerCost { get { return xinmo1PerCost; } }
    public int Xinmo2PerRewards { get { return xinmo2PerRewards; } }
    public int Xinmo2PerCost { get { return xinmo2PerCost; } }
    public int Xinmo3PerRewards { get { return xinmo3PerRewards; } }
    public int Xinmo3PerCost { get { return xinmo3PerCost; } }
    public int Xinmo4PerRewards { get { return xinmo4PerRewards; } }
    public int Xinmo4PerCost { get { return xinmo4PerCost; } }
    public int Xinmo5PerRewards { get { return xinmo5PerRewards; } }
    public int Xinmo5PerCost { get { return xinmo5PerCost; } }
    public int Xinmo6PerRewards { get { return xinmo6PerRewards; } }
    public int Xinmo6PerCost { get { return xinmo6PerCost; } }
}


/// <summary>
/// Like RewardsBackCfgHelper, the helper passes itself as the first type argument of ICfgHelper.
/// </summary>
public class PerRewardsListCfgHelper : ICfgHelper<PerRewardsListCfgHelper, RewardsBackCfg>
{
    public override void ReLoad()
    {
        // ReLoad reads whatever path ConfigMgr.instance.m_ActivityRetrievePerfectCfg names, so
        // changing that field changes what is loaded.
        this.LoadByPath(ConfigMgr.instance.m_ActivityRetrievePerfectCfg);
    }
}
