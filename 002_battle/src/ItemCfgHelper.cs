/*
 * Loads every item-related CSV table into int-keyed maps and answers item lookups through one
 * lazily created shared instance, whose constructor runs ReLoad. The numeric range of an id
 * decides its kind in GetItemTypeById, and GetConfig uses that kind to pick a table. Ids in the
 * fashion block are handled first: GetConfig splits them into a fashion id and an expiry count and
 * reads the fashion table. The description, attribute and text helpers build on GetConfig or on
 * the same range test, and the compose helpers read the recipe table.
 */
using System;
using System.Collections;
using System.Text;
using System.Collections.Generic;
using UnityEngine;


public class ItemCfgHelper
{
	/// <summary>
	/// Key column for most tables; the magic exp, smelt and property tables are keyed by other
	/// columns in ReLoad.
	/// </summary>
	private const string IdFieldName = "id";

	/// <summary>
	/// An id in this inclusive block encodes a fashion id times 100 plus an expiry count; see
	/// parseFashionSpecialItem.
	/// </summary>
	public const int FashionSpecialItemStart = 90000000;
	public const int FashionSpecialItemEnd = 99999999;

	private static ItemCfgHelper m_instance;
	/// <summary>
	/// Each Hashtable maps an int key to a row object; its indexer yields null for a missing key,
	/// so most lookups below return null instead of throwing.
	/// </summary>
	private Hashtable m_ItemCfgMap = new Hashtable();					//道具表
	private Hashtable m_HeroEquipCfgMap = new Hashtable();				//装备表
	private Hashtable m_GemCfgMap = new Hashtable();					//宝石表
	private Hashtable m_MagicCfgMap = new Hashtable();					//法宝表
	private Hashtable m_PieceCfgMap = new Hashtable();					//多文本
	private Hashtable m_SoulStoneCfgMap = new Hashtable();
	private Hashtable m_SpecialItemCfgMap = new Hashtable();			//道具礼包表道具
	private Hashtable m_MagicExpCfgMap = new Hashtable();				//法宝经验 等级
	private Hashtable m_MagicSmeltCfgMap = new Hashtable();				//法宝熔炼 品阶
	private Hashtable m_MagicPropertyCfgMap = new Hashtable();
	private Hashtable m_ComposeCfgMap = new Hashtable();				//装备打造,table索引为目标Id

	private Dictionary<string, ConsumeCfg> consumeCfgMap = new Dictionary<string, ConsumeCfg>();	
	private Dictionary<string, HeroEquipCfg> heroEquipCfgMap = new Dictionary<string, HeroEquipCfg>();
	private Dictionary<string, GemCfg> gemCfgMap = new Dictionary<string, GemCfg>();

	private Dictionary<string, MagicCfg> magicCfgMap = new Dictionary<string, MagicCfg>();			
	private Dictionary<string, PieceCfg> pieceCfgMap = new Dictionary<string, PieceCfg>();			
	private Dictionary<string, SoulStoneCfg> soulStonCfgMap = new Dictionary<string, SoulStoneCfg>();	
	private Dictionary<string, SpecialItemCfg> specialItemCfgMap = new Dictionary<string, SpecialItemCfg>();	

	private Dictionary<string, MagicExpCfg> magicExpCfgMap = new Dictionary<string, MagicExpCfg>();	
	private Dictionary<string, MagicSmeltCfg> magicSmeltCfgMap = new Dictionary<string, MagicSmeltCfg>();
	private Dictionary<string, MagicPropertyCfg> magicPropertyCfgMap = new Dictionary<string, MagicPropertyCfg>();
	private Dictionary<int, int> allItemTypeCache = new Dictionary<int, int>();

    /// <summary>
    /// Keyed by fashion id (item id / 100), not by item id, so every expiry variant of one fashion
    /// shares a single row.
    /// </summary>
    private Dictionary<int, FashionSpecialItem> m_FashionItemCfgMap = new Dictionary<int, FashionSpecialItem>();

	/// <summary>
	/// Private so only the instance property creates it, and creating it loads all tables at once.
	/// </summary>
	private ItemCfgHelper()
	{
		ReLoad();
	}

	/// <summary>
	/// Created on first access; any later ReLoad call reassigns the tables on this same object.
	/// </summary>
	public static ItemCfgHelper instance
	{
		get
		{
			if(m_instance == null)
			{
				m_instance = new ItemCfgHelper();
			}
			return m_instance;
		}
	}
	
	/// <summary>
	/// Reassigns every table from its configured source. Magic exp rows are keyed by level, smelt
	/// rows by quality and property rows by property, so those lookups take those values and not
	/// item ids.
	/// </summary>
	public void ReLoad()
	{
		m_ItemCfgMap			= CfgCsvHelper.loadHashtable<int, ConsumeCfg>(ConfigMgr.instance.m_ConsumeCfg, IdFieldName);
		m_HeroEquipCfgMap		= CfgCsvHelper.loadHashtable<int, HeroEquipCfg>(ConfigMgr.instance.m_HeroEquipCfg, IdFieldName);
		m_MagicCfgMap			= CfgCsvHelper.loadHashtable<int, MagicCfg>(ConfigMgr.instance.m_MagicCfg, IdFieldName);
		m_PieceCfgMap			= CfgCsvHelper.loadHashtable<int, PieceCfg>(ConfigMgr.instance.m_PieceCfg, IdFieldName);
		m_GemCfgMap				= CfgCsvHelper.loadHashtable<int, GemCfg>(ConfigMgr.instance.m_GemCfg, IdFieldName);
		m_SoulStoneCfgMap		= CfgCsvHelper.loadHashtable<int, SoulStoneCfg>(ConfigMgr.instance.m_SoulStoneCfg, IdFieldName);
		m_SpecialItemCfgMap		= CfgCsvHelper.loadHashtable<int, SpecialItemCfg>(ConfigMgr.instance.m_SpecialItemCfg, IdFieldName);
		m_MagicExpCfgMap		= CfgCsvHelper.loadHashtable<int, MagicExpCfg>(ConfigMgr.instance.m_MagicWeaponCfg, "level");
		// Turns per-level exp into a cumulative fullExp: exp 100, 200 and 300 for levels 1 to 3
		// give fullExp 100, 300 and 600. The loop walks levels 1 through the row count, so levels
		// must run from 1 without gaps. A missing level is logged and adds nothing, and with a gap
		// the highest level is never visited.
		int count = m_MagicExpCfgMap.Count;
		int sum =0;
		for (int i = 1; i <= count; i++) {
			MagicExpCfg mExp = m_MagicExpCfgMap[i] as MagicExpCfg;
			if(mExp == null){
				GameDebug.LogWithFormat(GameDebug.LogLevel.ERROR, "missing MagicExp level:{0}", i);
				continue;
			}
			sum += mExp.exp;
			mExp.fullExp = sum;
		}
		m_MagicSmeltCfgMap		= CfgCsvHelper.loadHashtable<int, MagicSmeltCfg>(ConfigMgr.instance.m_MagicSmeltCfg, "quality");
		m_MagicPropertyCfgMap	= CfgCsvHelper.loadHashtable<int, MagicPropertyCfg>(ConfigMgr.instance.m_MagicPropertyCfg, "property");
		m_ComposeCfgMap = CfgCsvHelper.loadHashtable<int, ComposeCfg>(ConfigMgr.instance.m_EquipComposeCfg, IdFieldName);
       
        //时装道具。
        m_FashionItemCfgMap = CfgCsvHelper.load<int, FashionSpecialItem>(FashionSpecialItem.cfgfilename, IdFieldName, null);
	}
	
    //判断一个道具编号是不是时装的。
    public static bool isFashionSpecialItem(int cfgId)
    {
        // Both bounds are inclusive, so 90000000 and 99999999 both count.
        return cfgId >= FashionSpecialItemStart && cfgId <= FashionSpecialItemEnd;
    }

    //根据时装入口表中的编号解析“复合物”。
    public static bool parseFashionSpecialItem(int cfgId, out int fashionId, out int expireTimeCount)
    {
        // Example: 90001207 gives fashionId 900012 and expiry count 7; 90001200 gives 900012 and
        // an expiry count of -1.
        if (cfgId >= FashionSpecialItemStart && cfgId <= FashionSpecialItemEnd)
        {
            fashionId = cfgId / 100;
            expireTimeCount = cfgId % 100;
            if (expireTimeCount == 0) expireTimeCount = -1; //0，未知ID，负数表示永久有效。
            return true;
        }
        else
        {
            // Outside the block both outputs are -1 and the result is false, so callers must check
            // the return value before using them.
            fashionId = -1;
            expireTimeCount = -1;
            return false;
        }   
    }

	public static ItemBag.EItemTypeDef GetItemTypeById(int nId)
	{
		// Ranges are tested in order with exclusive bounds, so boundary ids such as 602000, 700000
		// or 702000 match nothing and return this -1 value, as do ids of 0 or below.
		ItemBag.EItemTypeDef type = (ItemBag.EItemTypeDef)(-1);

        if(nId > 0 && nId < 20)
        {
        	// Ids 1 through 19.
        	type = ItemBag.EItemTypeDef.ITEM_TYPE_SPECIAL;	
        }
        else if( ( nId > 600000 && nId < 602000 )  )
        {
        	type = ItemBag.EItemTypeDef.ITEM_TYPE_ELITEDUP;	
        } 
        else if ( nId > 602000 && nId < 606000 )
        {
        	type = ItemBag.EItemTypeDef.ITEM_TYPE_MAGIC; 
        }
        else if ( nId > 700000 && nId < 702000 ) 
        {
        	type = ItemBag.EItemTypeDef.ITEM_TYPE_EQUIP; 
        } 
        else if ( (nId > 702000 && nId < 704000) || (nId > 707000 && nId < 708000) ) 
        {
			// 为碎片
		    if(nId > 703000 && nId < 703200) // 多文本 
		    	return ItemBag.EItemTypeDef.ITEM_TYPE_DESCRIPTION;
        	// Ids 703001 to 703199 have already returned DESCRIPTION; the rest of both blocks, for
        	// example 702500 or 707500, are pieces.
        	type = ItemBag.EItemTypeDef.ITEM_TYPE_PIECE; 
        }
        else if ( (nId > 704000 && nId < 706000)  || (nId > 708000 && nId < 709000) ) 
        {
        	type = ItemBag.EItemTypeDef.ITEM_TYPE_SOUL_STONE; 
        }

		else if (  (nId > 800000 && nId < 801000) )
        {
        	type = ItemBag.EItemTypeDef.ITEM_TYPE_STONE; 
        } 
        else if (  (nId > 801000 && nId <807000) || ( nId > 802000 && nId < 803000) )
        {
        	// The first range already covers 802001 to 802999, so this kind spans 801001 to
        	// 806999.
        	type = ItemBag.EItemTypeDef.ITEM_TYPE_CONSUMABLE;
        }
		else if (nId > 200001 && nId < 400000) 
		{
			// Reached only by ids that missed every earlier range; covers 200002 to 399999.
			type = ItemBag.EItemTypeDef.ITEM_TYPE_SKILLUNLOCK; 
		}
		else if(nId >= 900000) //特殊礼包道具block
		{
			// Catches every id from 900000 up, including the fashion block, which GetConfig
			// intercepts before calling this.
			return type = ItemBag.EItemTypeDef.ITEM_TYPE_ELITEDUP;
		}
		
		return type;
	}

	/// <summary>
	/// Returns null when the id has no equipment row.
	/// </summary>
	public HeroEquipCfg getHeroEquipCfg(int nId){
		return m_HeroEquipCfgMap[nId] as HeroEquipCfg;
	}

    //获得配置对象，考虑到时装道具ID会重复(此处设覆盖)，所以特殊处理
    public BaseItemCfg GetConfig(int nId)
    {
        // Fashion ids are resolved first, because GetItemTypeById would class them as ELITEDUP,
        // which has no table in the switch below.
        int fashionid, expiretime;
        if (parseFashionSpecialItem(nId, out fashionid, out expiretime))
        {
            FashionSpecialItem fsi;
            // All expiry variants of one fashion, for example 90001207 and 90001230, return the
            // same row for 900012.
            if (m_FashionItemCfgMap.TryGetValue(fashionid, out fsi))
            {
                return fsi;
            }
            else
            {
                GameUtil.ConfigErrorLog(FashionSpecialItem.cfgfilename + "表没有字段为" + fashionid + "项", false);
                return null;
            }
        }

        BaseItemCfg ret = null;
        // Kept for kinds with no case below, so their error log names no CSV.
        string logfile = "item form";

        ItemBag.EItemTypeDef type = GetItemTypeById(nId);

		switch (type)
		{
			// Description ids are read from the piece table as well.
			case ItemBag.EItemTypeDef.ITEM_TYPE_PIECE:
			case ItemBag.EItemTypeDef.ITEM_TYPE_DESCRIPTION:
                {
                    ret = m_PieceCfgMap[nId] as PieceCfg;
                    logfile = "Assets/Config/item/Piece.csv";
                }
                break;

			case ItemBag.EItemTypeDef.ITEM_TYPE_EQUIP:
                {
                    ret = m_HeroEquipCfgMap[nId] as HeroEquipCfg;
                    logfile = "Assets/Config/item/HeroEquip.csv";
                }
                break;
			case ItemBag.EItemTypeDef.ITEM_TYPE_STONE:
                {
                    ret = m_GemCfgMap[nId] as GemCfg; 
                    logfile = "Assets/Config/item/Gem.csv";
                }
                break;

			case ItemBag.EItemTypeDef.ITEM_TYPE_CONSUMABLE:
                {
                    ret = m_ItemCfgMap[nId] as ConsumeCfg;
                    logfile = "Assets/Config/item/Consume.csv";
                }
                break;

			case ItemBag.EItemTypeDef.ITEM_TYPE_MAGIC:
                {
                    ret = m_MagicCfgMap[nId] as MagicCfg;
                    logfile = "Assets/Config/item/Magic.csv";
                }
                break;

			case ItemBag.EItemTypeDef.ITEM_TYPE_SOUL_STONE:
                {
                    ret = m_SoulStoneCfgMap[nId] as SoulStoneCfg;
                    logfile = "Assets/Config/item/SoulStone.csv";
                }
                break;

			case ItemBag.EItemTypeDef.ITEM_TYPE_SPECIAL:
                {
                    ret = m_SpecialItemCfgMap[nId] as SpecialItemCfg;
                    logfile = "Assets/Config/item/SpecialItem.csv";
                }
                break;
			// ELITEDUP, SKILLUNLOCK and unclassified ids land here with ret still null, so they
			// are logged and return null.
			default:
                {

                }
                break;
		}

        // Also logged when the kind has a table but that table has no row for this id.
        if (ret == null)
            GameUtil.ConfigErrorLog(logfile + "表没有字段为" + nId + "项", false);

        return ret;
    }	
		
	/// <summary>
	/// Returns the table object itself, so any change a caller makes to it alters what later
	/// lookups see.
	/// </summary>
	public Hashtable getMagicCfg()
	{
		return m_MagicCfgMap;
	}
	/********法宝熔炼，熟练度************/
	public Hashtable getMagicExpCfgMap(){
		return m_MagicExpCfgMap;	
	}
	/// <summary>
	/// 法宝的等级与熟练度对照表
	/// </summary>
	/// <returns>The magic exp cfg.</returns>
	/// <param name="level">Level.</param>
	public MagicExpCfg getMagicExpCfg(int level){
		// fullExp on the returned row is the cumulative total computed in ReLoad; the result is
		// null when the level is missing.
		return m_MagicExpCfgMap[level] as MagicExpCfg;
		
	}


	/// <summary>
	/// 法宝的等级与品阶对照表
	/// </summary>
	/// <returns>The magic smelt cfg.</returns>
	/// <param name="quality">Quality.</param>
	public MagicSmeltCfg getMagicSmeltCfg(int quality){
		if (m_MagicSmeltCfgMap.ContainsKey(quality)) {
			return m_MagicSmeltCfgMap[quality] as MagicSmeltCfg;
		}
		
		return null;
	}

	/// <summary>
	/// 魔性表
	/// </summary>
	/// <returns></returns>
	public MagicPropertyCfg GetMagicPropertyCfg(int property)
	{
		// Returns null when the property has no row.
		return m_MagicPropertyCfgMap[property] as MagicPropertyCfg;
	}
	
    /// <summary>
    /// 获取道具说明(内测版直接取配置表中的内容，故这里只是转发器)
    /// </summary>
    public string GetDescByItemId(int nId)
    {
        // Only kinds with a case below read a description; DESCRIPTION, SPECIAL and other kinds
        // return the empty string. For the handled kinds the row must exist, because its
        // description is read without a null check.
        string desc = string.Empty;

        ItemBag.EItemTypeDef type = GetItemTypeById(nId);

        switch (type)
        {
            case ItemBag.EItemTypeDef.ITEM_TYPE_PIECE:
                {
                    PieceCfg cfg = m_PieceCfgMap[nId] as PieceCfg;
                    desc = cfg.description;
                }
                break;
            case ItemBag.EItemTypeDef.ITEM_TYPE_MAGIC:
                {
                    MagicCfg cfg = m_MagicCfgMap[nId] as MagicCfg;
                    desc = cfg.description;
                }
                break;
            case ItemBag.EItemTypeDef.ITEM_TYPE_EQUIP:
                {
                    HeroEquipCfg cfg = m_HeroEquipCfgMap[nId] as HeroEquipCfg;
                    desc = cfg.description;
                }
                break;
            case ItemBag.EItemTypeDef.ITEM_TYPE_STONE:
                {
                    GemCfg cfg = m_GemCfgMap[nId] as GemCfg;
                    desc = cfg.description;
                }
                break;
            case ItemBag.EItemTypeDef.ITEM_TYPE_SOUL_STONE:
                {
                    SoulStoneCfg cfg = m_SoulStoneCfgMap[nId] as SoulStoneCfg;
                    desc = cfg.description;
                }
                break;
            case ItemBag.EItemTypeDef.ITEM_TYPE_CONSUMABLE:
                {
                    ConsumeCfg cfg = m_ItemCfgMap[nId] as ConsumeCfg;
                    desc = cfg.description;
                }
                break;
        }

        return desc;
    }


	public string GetItemSpitById(int nId)
	{
		// Only consumable and magic items carry itemspit, and every other kind returns the empty
		// string. For these two kinds the row must exist.
		string spit = string.Empty;
		
		ItemBag.EItemTypeDef type = GetItemTypeById(nId);
		
		switch (type)
		{

		case ItemBag.EItemTypeDef.ITEM_TYPE_CONSUMABLE:
		{
			ConsumeCfg cfg = m_ItemCfgMap[nId] as ConsumeCfg;
			spit = cfg.itemspit;
		}
			break;
			
		case ItemBag.EItemTypeDef.ITEM_TYPE_MAGIC:
		{
			MagicCfg cfg = m_MagicCfgMap[nId] as MagicCfg;
			spit = cfg.itemspit;
		}
			break;
		}
		
		return spit;
	}

	/// <summary>
	/// 这个方法是专门为装备、祝福宝珠的属性显示用的，解析出attrDesc的属性列表
	/// </summary>
	/// <returns>属性列表</returns>
	/// <param name="nId">Identifier.</param>
	public List<string> GetAttrListById(int nId)
	{
		List<string> attrdes = new List<string>();
		// Returns an empty list when the id has no config or an empty attrDesc.
		BaseItemCfg cfg = GetConfig(nId);
        if (cfg != null)
		{
			string desc = cfg.attrDesc;
			if(string.IsNullOrEmpty(desc))
			{
				return attrdes;
			}
			
			// Splits on ';' only and keeps empty pieces, so "A+10;B+5;" yields "A+10", "B+5" and
			// an empty string.
			string[] att = desc.Split(new char[] {';'});
			
			for(int i=0,iLen=att.Length; i<iLen; i++)
			{
				attrdes.Add(att[i]);
			}
		}
		
		return attrdes;
	}

	
	/// <summary>
	/// Builds one line per attribute from GetDiscriptionAttriById, wrapped in bracketed color tags
	/// that close with [-]. percen is in ten-thousandths: value 120 with percen 2500 appends +30,
	/// and value 7 with percen 1500 gives 1.05, which rounds up to +2. A percen of 0 or less adds
	/// no bonus part.
	/// </summary>
	public string GetEquipAttriById(int nId,int percen, string color1="[2f2f2f]", string color2="[33CC00]")
	{
		StringBuilder descbuild = new StringBuilder();
		
		Dictionary<string ,int> discriptionAttri = GetDiscriptionAttriById(nId);

		foreach(KeyValuePair<string ,int> kvp in discriptionAttri)
		{
			string resS = GameUtil.GetAttrName(kvp.Key);
			// Attributes whose display name is empty are left out.
			if(! resS.Equals(string.Empty))
			{
				StringBuilder des = new StringBuilder(color1 + resS+"+[-]");

				des.Append(color1 + kvp.Value.ToString() + "[-]");
				if(percen > 0)
				{
					des.Append(color2 + "+");
					des.Append(Mathf.CeilToInt(kvp.Value * percen * 0.0001f).ToString());
					des.Append("[-]");
				}
				des.Append("\n");
				descbuild.Append(des);
			}
		}
		return descbuild.ToString();
	}
	/// <summary>
	/// Builds the same lines as GetEquipAttriById without the base color tags; only the bonus part
	/// is colored, with a fixed tag.
	/// </summary>
	public string GetEquipAttriByIdBank(int nId, int percen)
	{
		StringBuilder descbuild = new StringBuilder();
		
		Dictionary<string ,int> discriptionAttri = GetDiscriptionAttriById(nId);
		
		foreach(KeyValuePair<string ,int> kvp in discriptionAttri)
		{
			string resS = GameUtil.GetAttrName(kvp.Key);
			if(! resS.Equals(string.Empty))
			{
				StringBuilder des = new StringBuilder(resS+"+");
				
				des.Append(kvp.Value.ToString());
				if(percen > 0)
				{
					des.Append("[33CC00]+");
					des.Append(Mathf.CeilToInt(kvp.Value * percen * 0.0001f).ToString());
					des.Append("[-]");
				}
				des.Append("\n");
				descbuild.Append(des);
			}
		}
		return descbuild.ToString();
	}
	
	/// <summary>
	/// 获取道具属性，并转化为Id-Value格式
	/// </summary>
	/// <returns>属性字典</returns>
	/// <param name="nId">道具ID</param>
	public Dictionary<string, int> GetDiscriptionAttriById(int nId)
	{
		// attrDesc holds ';'-separated segments of the form name+value. Each name is matched
		// against the chinese column of the attribute language table to get its id; for example,
		// segment X+15, where X matches a row with id atk, gives atk mapped to 15.
		Dictionary<string, int> attrdes = new Dictionary<string, int>();
		
        BaseItemCfg baseCfg = GetConfig(nId);
		if(null != baseCfg)
		{
            string desc = baseCfg.attrDesc;
            if (!string.IsNullOrEmpty(desc))
            {
                string[] att = desc.Split(new char[] { ';' });

                for (int i = 0, iLen = att.Length; i < iLen; i++)
                {
                    string s = att[i];
					// Percentage segments are skipped, so only flat values are returned.
					if(s.Contains("%")){
						continue;
					}
                    string[] us = s.Split(new char[] {'+'});
                    string ukey = null;
					
					// Scans the whole language table for each segment, and the first row whose
					// chinese text matches wins.
					IEnumerable<CONFIG_AttributeLanguage.AttributeLanguageCfg> list =  CONFIG_AttributeLanguage.AttributeLanguageCfg.Values();
					foreach(CONFIG_AttributeLanguage.AttributeLanguageCfg l in list)
					{
						if(us[0].Equals(l.chinese))
						{
							ukey = l.id;
							break;
						}
					}
					
					// Segments whose name matches no row are dropped.
					if(string.IsNullOrEmpty(ukey))
					{
						continue;
					}

					
					int result = 0;
					// A value that fails to parse becomes 0 and, like any value of 0 or below, is
					// dropped. A matched segment with no '+' has no us[1], so indexing it throws.
					int.TryParse(us[1], out result);
					if(result > 0)
					{
						// Add throws if two segments map to the same attribute id.
						attrdes.Add(ukey, result);
					}
				}
			}
		}
		
		return attrdes;
	}


	public string GetMagicSkillAttribStr(int skillId, int level){
		string sAttr = string.Empty;

		// Skill rows are keyed as skillId_level, so skill 1001 at level 3 looks up "1001_3".
		SkillCfg cfg = ICfgHelper<SkillCfgHelper, SkillCfg>.instance.GetCfg(skillId+ "_" + level);

		// Returns the empty string when no skill row exists.
		if(cfg == null) return sAttr;

		return cfg.attrDesc;
	}

	public ComposeCfg GetComposeCfg(int id)
	{
		if(m_ComposeCfgMap[id] ==null)
			return null;
		return m_ComposeCfgMap[id] as ComposeCfg;
	}

	public ComposeCfg GetItemComposeCfg(int mateId)
	{
		// Returns the first recipe with composeType 0 whose first material is mateId. Hashtable
		// order is unspecified, so when several recipes match, which one comes back is not fixed.
		foreach(DictionaryEntry c in m_ComposeCfgMap)
		{
			ComposeCfg item = (ComposeCfg)c.Value;
			if(item.mate1Id == mateId && item.composeType == 0)
				return item;
		}
		return null;
	}

	public Dictionary<int,ComposeMate> GetComposeMate(int id)
	{
		// Returns null when the target id has no recipe, and an empty map when no slot has an id
		// above 0.
		if(m_ComposeCfgMap[id] == null)
			return null;
		ComposeCfg cfg = m_ComposeCfgMap[id] as ComposeCfg;
		Dictionary<int,ComposeMate> res = new Dictionary<int, ComposeMate>();
		// Each slot with an id above 0 becomes an entry keyed by material id; slot type 0 means
		// Single and any other value means Multi. Two slots naming the same material make Add
		// throw.
		ComposeMate mate;
		if(cfg.mate1Id > 0)
		{
			mate = new ComposeMate();
			mate.count = cfg.mate1Count;
			mate.id = cfg.mate1Id;
			mate.type = (cfg.mate1Type == 0) ? ComposeMateType.Single:ComposeMateType.Multi;
			res.Add(cfg.mate1Id,mate);
		}
		if(cfg.mate2Id > 0)
		{
			mate = new ComposeMate();
			mate.count = cfg.mate2Count;
			mate.id = cfg.mate2Id;
			mate.type = (cfg.mate2Type == 0) ? ComposeMateType.Single:ComposeMateType.Multi;
			res.Add(cfg.mate2Id,mate);
		}
		if(cfg.mate3Id > 0)
		{
			mate = new ComposeMate();
			mate.count = cfg.mate3Count;
			mate.id = cfg.mate3Id;
			mate.type = (cfg.mate3Type == 0) ? ComposeMateType.Single:ComposeMateType.Multi;
			res.Add(cfg.mate3Id,mate);
		}
		if(cfg.mate4Id > 0)
		{
			mate = new ComposeMate();
			mate.count = cfg.mate4Count;
			mate.id = cfg.mate4Id;
			mate.type = (cfg.mate4Type == 0) ? ComposeMateType.Single:ComposeMateType.Multi;
			res.Add(cfg.mate4Id,mate);
		}
		if(cfg.mate5Id > 0)
		{
			mate = new ComposeMate();
			mate.count = cfg.mate5Count;
			mate.id = cfg.mate5Id;
			mate.type = (cfg.mate5Type == 0) ? ComposeMateType.Single:ComposeMateType.Multi;
			res.Add(cfg.mate5Id,mate);
		}
		return res;
	}
}
