/*
 * Describes one row of the normal-retrieve list config as read-only values. It holds a VIP value
 * stored as a string, and for each of thirteen names (jubao through xinmo6) an integer rewards
 * value and an integer cost value. NorRewardsListCfgHelper reloads this config from the path that
 * ConfigMgr holds for it.
 */
using UnityEngine;

/// <summary>
/// No member of the class assigns the fields, so each getter returns null or 0 unless the fields
/// are filled from outside the class.
/// </summary>
public class NorRewardsListCfg
{ 
	
	/// <summary>
	/// The field is named VIP, so its property is named VIP1, because a C# class cannot give two
	/// members the same name.
	/// </summary>
	private string VIP;
	/// <summary>
	/// These reward values are integers, unlike the reward strings that RewardsBackCfg keeps and
	/// that GetRewards parses.
	/// </summary>
	private int jubaoNorRewards;
	private int jubaoNorCost;
	private int lianqiNorRewards;
	private int lianqiNorCost;
	private int penglaiNorRewards;
	private int penglaiNorCost;
	private int kunlunNorRewards;
	private int kunlunNorCost;
	private int wanxianNorRewards;
	private int wanxianNorCost;
	private int fengshenNorRewards;
	private int fengshenNorCost;
	private int qiankunNorRewards;
	private int qiankunNorCost;
	private int xinmo1NorRewards;
	private int xinmo1NorCost;
	private int xinmo2NorRewards;
	private int xinmo2NorCost;
	private int xinmo3NorRewards;
	private int xinmo3NorCost;
	private int xinmo4NorRewards;
	private int xinmo4NorCost;
	private int xinmo5NorRewards;
	private int xinmo5NorCost;
	private int xinmo6NorRewards;
	private int xinmo6NorCost;

    public string VIP1 { get { return VIP; } }
    public int JubaoNorRewards { get { return jubaoNorRewards; } }
    public int JubaoNorCost { get { return jubaoNorCost; } }
    public int LianqiNorRewards { get { return lianqiNorRewards; } }
    public int LianqiNorCost { get { return lianqiNorCost; } }
    public int PenglaiNorRewards { get { return penglaiNorRewards; } }
    public int PenglaiNorCost { get { return penglaiNorCost; } }
    public int KunlunNorRewards { get { return kunlunNorRewards; } }
    public int KunlunNorCost { get { return kunlunNorCost; } }
    public int WanxianNorRewards { get { return wanxianNorRewards; } }
    public int WanxianNorCost { get { return wanxianNorCost; } }
    public int FengshenNorRewards { get { return fengshenNorRewards; } }
    public int FengshenNorCost { get { return fengshenNorCost; } }
    public int QiankunNorRewards { get { return qiankunNorRewards; } }
    public int QiankunNorCost { get { return qiankunNorCost; } }
    public int Xinmo1NorRewards { get { return xinmo1NorRewards; } }
    public int Xinmo1NorCost { get { return xinmo1NorCost; } }
    public int Xinmo2NorRewards { get { return xinmo2NorRewards; } }
    public int Xinmo2NorCost { get { return xinmo2NorCost; } }
    public int Xinmo3NorRewards { get { return xinmo3NorRewards; } }
    public int Xinmo3NorCost { get { return xinmo3NorCost; } }
    public int Xinmo4NorRewards { get { return xinmo4NorRewards; } }
    public int Xinmo4NorCost { get { return xinmo4NorCost; } }
    public int Xinmo5NorRewards { get { return xinmo5NorRewards; } }
    public int Xinmo5NorCost { get { return xinmo5NorCost; } }
    public int Xinmo6NorRewards { get { return xinmo6NorRewards; } }
    public int Xinmo6NorCost { get { return xinmo6NorCost; } }
}


/// <summary>
/// Like RewardsBackCfgHelper, the helper passes itself as the first type argument of ICfgHelper.
/// </summary>
public class NorRewardsListCfgHelper : ICfgHelper<NorRewardsListCfgHelper, RewardsBackCfg>
{
    public override void ReLoad()
    {
        // ReLoad reads whatever path ConfigMgr.instance.m_ActivityRetrieveNormalCfg names, so
        // changing that field changes what is loaded.
        this.LoadByPath(ConfigMgr.instance.m_ActivityRetrieveNormalCfg);
    }
}
