/*
 * Three IBaseFetter implementations, each holding only a fetter id and looking up its data from
 * configs and game data on every call. The fixed-equipment and magic kinds share
 * FetterMagicEquipConditionCfg. They count as active when the data holder maps their hero and
 * subtype to this exact id, and they step levels through NextID. The hero-and-hero kind finds its
 * level through a condition config chosen from the hero's fetter data.
 */
using System;
using System.Collections.Generic;
using CONFIG_HeroFetters;
using ItemBag;
using UnityEngine;

public class FetterHeroAndFixEquip : IBaseFetter
{
	private int fetterId;

	public FetterHeroAndFixEquip(int fetterId)
	{
		this.fetterId = fetterId;
	}
	
	/// <summary>
	/// Returns the hero's fixed equipment item whose CfgId equals FixEquipId, or null when the hero
	/// has no such item.
	/// </summary>
	public FixNormEquipDataItem Norm
	{
		get
		{
			tagRoleData heroAttr = NSGameData.GameData.Instance.GetHeroByModelID(Cfg.HeroModelID);
			
		    List<FixNormEquipDataItem> fixNormEquipDataItemList = FixNormEquipDataItemHolder.Instance.getItemList(heroAttr.UUID);
			
			for (int i = 0; i < fixNormEquipDataItemList.Count; i++)
			{
				if (fixNormEquipDataItemList[i].CfgId.Equals(Cfg.ItemModelId[0]))
				{
					return fixNormEquipDataItemList[i];
				}
			}
			
			return null;
		}
	}

    public FixEquipCfg FixEquipCfg
    {
		get { return ICfgHelper<FixEquipCfgHelper, FixEquipCfg>.instance.GetCfg(FixEquipId); }
    }

    public string FixEquipId
    {
		// FixEquipId is the first configured item model id; it is also the id Norm matches
		// against.
		get { return Cfg.ItemModelId[0]; }
    }

	public FetterMagicEquipConditionCfg Cfg
	{
		get { return ICfgHelper<FetterMagicEquipConditionCfgHelper,FetterMagicEquipConditionCfg>.instance.GetCfg(fetterId.ToString()); }
	}
	
	public int FetterId()
	{
		return fetterId;
	}
	
	public bool IsActive()
	{
		// The holder keeps one fetter id per hero and subtype, so a different id stored under the
		// same key reads as inactive.
		string key = ICfgHelper<FetterMagicEquipConditionCfgHelper,FetterMagicEquipConditionCfg>.instance.GenDictKey(Cfg.HeroModelID, Cfg.SubType);
		
		if (!MagicEquipFetterDataHolder.Instance.FixEquipFetterDict.ContainsKey(key))
		{
			return false; 
		}
		
		if (MagicEquipFetterDataHolder.Instance.FixEquipFetterDict[key] != fetterId)
		{
			return false;
		}
		
		return true;
	}
	
	public int FetterLv()
	{
		return Cfg.ConditionLevel;
	}
	
	public string FetterName()
	{
		return Cfg.FettersName;
	}
	
	public string FetterAttrDesc()
	{
		return Cfg.FettersAttrDesc;
	}

	public FetterType GetFetterType()
	{
		return FetterType.HeroAndFixEquip;
	}

	public string NextFetterDesc()
	{
		// A missing config for NextID means the fetter is at full level, so the shared full-level
		// text is returned.
		FetterMagicEquipConditionCfg fCfg = ICfgHelper<FetterMagicEquipConditionCfgHelper,FetterMagicEquipConditionCfg>.instance.GetCfg(Cfg.NextID.ToString());

		if (fCfg == null)
		{
			return FettersHelper.ChineseFetterFullLv;
		}

		return fCfg.FettersAttrDesc;
	}

	public bool IsFullLv()
	{
		return ICfgHelper<FetterMagicEquipConditionCfgHelper,FetterMagicEquipConditionCfg>.instance.GetCfg(Cfg.NextID.ToString()) == null;
	}
}

public class FetterHeroAndHero : IBaseFetter
{
	private int fetterId;
	
	public FetterHeroAndHero(int fetterId)
	{
		this.fetterId = fetterId;
	}

	public int HeroId
	{
		get { return GetFetterBaseCfg().heroModelId; }
	}

	/// <summary>
	/// By default this is level 1 of the first condition in fettersConditions; for example,
	/// "101,102" gives condition 101 at level 1. When the hero's fetter data returns a positive
	/// match id, the config with that key replaces the default.
	/// </summary>
	public FettersConditionCfg GetConditionCfg()
	{
		FettersBaseCfg baseCfg = FettersBaseCfg.GetByKey(fetterId.ToString());

		List<int> conditions = FettersHelper.ParseStr2List(baseCfg.fettersConditions);

		int fetterCondIdFirst = conditions[0];

		FettersConditionCfg conditionCfg = FettersHelper.GetFettersConditionCfgByIdAndLevel(fetterCondIdFirst, 1);

		SynHeroFettersData heroData = NSGameData.GameData.Instance.GetHeroFettersData(HeroId);
		
		if (heroData == null)
		{
			return conditionCfg;
		}
		
		int realCondId = heroData.GetMatchFettersId(fetterId);

		if (realCondId > 0)
		{
			conditionCfg = FettersConditionCfg.GetByKey(realCondId.ToString());
		}
		
		return conditionCfg;
	}
	
	/// <summary>
	/// Looks up the same first condition one level above FetterLv; for example, level 3 searches
	/// condition 101 at level 4. It returns null when no such row exists.
	/// </summary>
	private FettersConditionCfg GetNextConditionCfg()
	{
		FettersBaseCfg baseCfg = FettersBaseCfg.GetByKey(fetterId.ToString());
		
		List<int> conditions = FettersHelper.ParseStr2List(baseCfg.fettersConditions);
		
		int fetterCondIdFirst = conditions[0];
		
		FettersConditionCfg conditionCfg = FettersHelper.GetFettersConditionCfgByIdAndLevel(fetterCondIdFirst, FetterLv() + 1);
		
		return conditionCfg;
	}

	public FettersBaseCfg GetFetterBaseCfg()
	{
		FettersBaseCfg baseCfg = FettersBaseCfg.GetByKey(fetterId.ToString());
		return baseCfg;
	}
	
	public int FetterId()
	{
		return fetterId;
	}
	
	/// <summary>
	/// Active only when the hero's fetter data exists, has an open list, and that list contains
	/// this fetter id.
	/// </summary>
	public bool IsActive()
	{
		SynHeroFettersData heroData = NSGameData.GameData.Instance.GetHeroFettersData(HeroId);
		
		if (heroData == null)
		{
			return false;
		}
		
		if (heroData.OpenList == null)
		{
			return false;
		}
		
		if (!heroData.OpenList.ContainsKey(fetterId))
		{
			return false;
		}
		
		return true;
	}
	
	/// <summary>
	/// The level follows the resolved condition config, so it tracks the hero's fetter data rather
	/// than the base config alone.
	/// </summary>
	public int FetterLv() 
	{
		return GetConditionCfg().conditionLevel;
	}
	
	public string FetterName() 
	{		
		return GetFetterBaseCfg().fettersName;
	}
	
	public string FetterAttrDesc() 
	{	
		return GetConditionCfg().fettersAttrDesc;
	}

	public FetterType GetFetterType()
	{
		return FetterType.HeroAndHero;
	}

	public string NextFetterDesc()
	{
		FettersConditionCfg conditionCfg = GetNextConditionCfg();
		
		if (conditionCfg == null)
		{
			return FettersHelper.ChineseFetterFullLv;
		}
		
		return conditionCfg.fettersAttrDesc;
	}

	public bool IsFullLv()
	{
		return GetNextConditionCfg() == null;
	}
}

public class FetterHeroAndMagic : IBaseFetter
{
	private int fetterId;
	
	public FetterHeroAndMagic(int fetterId)
	{
		this.fetterId = fetterId;
	}

	public String[] MagicIds
	{
		get { return Cfg.ItemModelId; }
	}
	
	public FetterMagicEquipConditionCfg Cfg
	{
		get { return ICfgHelper<FetterMagicEquipConditionCfgHelper,FetterMagicEquipConditionCfg>.instance.GetCfg(fetterId.ToString()); }
	}
	
	public int FetterId()
	{
		return fetterId;
	}
	
	public bool IsActive()
	{
		// Same rule as the fixed-equipment fetter, but checked against the magic dictionary.
		string key = ICfgHelper<FetterMagicEquipConditionCfgHelper,FetterMagicEquipConditionCfg>.instance.GenDictKey(Cfg.HeroModelID, Cfg.SubType);
		
		if (!MagicEquipFetterDataHolder.Instance.MagicFetterDict.ContainsKey(key))
		{
			return false; 
		}
		
		if (MagicEquipFetterDataHolder.Instance.MagicFetterDict[key] != fetterId)
		{
			return false;
		}
		
		return true;
	}
	
	public int FetterLv()
	{
		return Cfg.ConditionLevel;
	}
	
	public string FetterName()
	{
		return Cfg.FettersName;
	}
	
	public string FetterAttrDesc()
	{
		return Cfg.FettersAttrDesc;
	}

	public FetterType GetFetterType()
	{
		return FetterType.HeroAndMagic;
	}

	public string NextFetterDesc()
	{
		FetterMagicEquipConditionCfg fCfg = ICfgHelper<FetterMagicEquipConditionCfgHelper,FetterMagicEquipConditionCfg>.instance.GetCfg(Cfg.NextID.ToString());

		if (fCfg == null)
		{
			return FettersHelper.ChineseFetterFullLv;
		}

		return fCfg.FettersAttrDesc;
	}

	public bool IsFullLv()
	{
		return ICfgHelper<FetterMagicEquipConditionCfgHelper,FetterMagicEquipConditionCfg>.instance.GetCfg(Cfg.NextID.ToString()) == null;
	}
}
