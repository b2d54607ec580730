/*
 * Shared helpers for the fetter views: prefab paths, the full-level text, config lookups, parsing
 * of id lists, stripping of colour tags, and finding a magic item by model id.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using CONFIG_HeroFetters;
using ItemBag;
using UnityEngine;

public class FettersHelper
{
	public const string fetterActivePrefab = "Assets/UIPrefab/MainCity/RoleInfo/Role/Base/Part_FetterActive.prefab";
	public const string fetterHeroPrefab = "Assets/UIPrefab/MainCity/RoleInfo/Role/Base/Part_FettersHeroItem.prefab";
	public const string fetterMagicPrefab = "Assets/UIPrefab/MainCity/RoleInfo/Role/Base/Part_FettersMagicItem.prefab";
	public const string fetterFixEquipPrefab = "Assets/UIPrefab/MainCity/RoleInfo/Role/Base/Part_FettersFixEquipItem.prefab";
	
	/// <summary>
	/// Read from the text config once, when the class is first initialized.
	/// </summary>
	public static String ChineseFetterFullLv = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("899").Text;
	
	public static FettersConditionCfg GetFettersConditionCfgByIdAndLevel(int id, int level)
	{
		foreach(FettersConditionCfg cfg in FettersConditionCfg.Values())
		{
			if (cfg.conditionId == id && cfg.conditionLevel == level)
			{
				return cfg;
			}
		}
		return null;
	}
	
	/// <summary>
	/// Keeps only positive integers; for example, "3,abc,0,7" gives [3, 7]. A null or empty string
	/// gives null rather than an empty list.
	/// </summary>
	public static List<int> ParseStr2List(String str)
	{
		if (string.IsNullOrEmpty(str))
		{
			return null;
		}
		List<int> ls = new List<int>();
		
		String[] sp = str.Split(',');
		
		for (int i = 0, len = sp.Length; i < len; ++i)
		{
			int idNum = -1;
			int.TryParse(sp[i], out idNum);
			if (idNum > 0)
			{
				ls.Add(idNum);
			}
		}
		return ls;
	}
	
	public static List<FettersBaseCfg> GetFettersBaseCfgListByHeroModelId(int heroModelId)
	{
		List<FettersBaseCfg> ls = new List<FettersBaseCfg>();
		foreach (FettersBaseCfg cfg in FettersBaseCfg.Values())
		{
			if (cfg == null)
			{
				
			}
			else if (cfg.heroModelId == heroModelId)
			{
				ls.Add(cfg);
			}
		}
		return ls;
	}
	
	/// <summary>
	/// Removes six-hex-digit colour tags and [-]; for example, "[A1B2C3]abc[-]" gives "abc". Any
	/// other bracketed text stays.
	/// </summary>
	public static string RemoveBBCode(string text)
	{
		string s = Regex.Replace(text, @"\[[0-9a-fA-F]{6}\]|\[-\]", string.Empty);
		return s;
	}

	/// <summary>
	/// Prefers the main role's own magic, then the first inventory item with the model id. When
	/// there is neither, it returns a new item initialized with that id, so the empty case still
	/// yields an item.
	/// </summary>
	public static tagItemData GetMagicItemByModelId(int modelId)
	{
		tagMagicData data = NSGameData.GameData.MainRole.GetMagic();
		if (data.modelId == modelId)
		{
			return data;
		}

		List<tagItemData> itemList = NSGameData.GameData.Instance.GetItemDataList(modelId);
		if (itemList.Count == 0)
		{
			tagItemData fakeTagItem = new tagItemData();
			fakeTagItem.init(modelId);
			return fakeTagItem;
		}

		return itemList[0];
	}
}
