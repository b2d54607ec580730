/*
 * Static helpers for currencies and reward strings. They give names and affordability checks for
 * power, coin and gold, and parse comma-separated "id~count" lists into a RewardData that keeps
 * special resources apart from ordinary items. GetRewardData relies on GetDegreeFirstPrizeItems to
 * do the splitting.
 */
using System.Collections.Generic;
using ItemBag;
using ItemNameSpace;
using NSGameData;

public class ItemUtils
{
	public static string GetSpecialByDes(eSpecialItemId itemType)
	{
		switch (itemType)
		{
			case eSpecialItemId.Power:
				return ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("681").Text;
			case eSpecialItemId.Coin:
				return ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("75").Text;
			case eSpecialItemId.Gold:
				return ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("76").Text;
		}

		// Any other item type has no description and gives an empty string.
		return string.Empty;
	}
	
	public static bool IsEnoughMoney(eSpecialItemId itemType, int moneyValue)
	{
		switch (itemType)
		{
			case eSpecialItemId.Power:
				return NSGameData.GameData.MainRole.Power >= moneyValue;
			case eSpecialItemId.Coin:
				return NSGameData.GameData.MainRole.Coin >= moneyValue;
			case eSpecialItemId.Gold:
				return NSGameData.GameData.MainRole.Gold >= moneyValue;
		}

		// Types other than the three currencies are never counted as affordable.
		return false;
	}

	public static RewardData GetRewardData(string degree)
	{
		RewardData rDataList = new RewardData(new List<ResourceData>(), new List<ItemData>());

		List<string[]> items = GetDegreeFirstPrizeItems(degree);
		if (items != null)
		{
			for (int i = 0; i < items.Count; ++i)
			{
				// Entries without both an id and a count are skipped; extra fields after the count
				// are ignored, and non-numeric fields make int.Parse throw.
				if (items[i].Length < 2)
				{
					continue;
				}

				// Ids below eSpecialItemId.End become resources and the rest become items, e.g.
				// "1~1000,3~2000" yields two entries, each sorted by comparing its id with End.
				if (int.Parse(items[i][0]) < (int) eSpecialItemId.End)
				{
					rDataList.resourceList.Add(new ResourceData((eSpecialItemId)int.Parse(items[i][0]), int.Parse(items[i][1])));
				}
				else
				{
					rDataList.itemList.Add(new ItemData(int.Parse(items[i][0]), int.Parse(items[i][1])));
				}
			}
		}

		return rDataList;
	}
	
	public static List<string[]> GetDegreeFirstPrizeItems(string reward)
	{
		//1~1000,3~2000 类型的字符串切割后的结果
		if (reward == null)
		{
			// A null string gives an empty list rather than null.
			return new List<string[]>();
		}
		string[] rewardItems = reward.Split(',');
		if (rewardItems.Length == 0)
		{
			return null;
		}

		List<string[]> items = new List<string[]>();
		for (int i = 0; i < rewardItems.Length; i++)
		{
			string item = rewardItems[i];
			items.Add(item.Split('~'));
		}

		return items;
	}
}

public class RewardData
{
	public List<ResourceData> resourceList;
	public List<ItemData> itemList;

	public RewardData(List<ResourceData> _resourceList, List<ItemData> _itemList)
	{
		resourceList = _resourceList;
		itemList = _itemList;
	}
}

public class ResourceData
{
	public eSpecialItemId type;
	public int count;

	public ResourceData(eSpecialItemId _type, int _count)
	{
		type = _type;
		count = _count;
	}
}

public class ItemData
{
	public int itemId;
	public int count;

	public ItemData(int _itemId, int _count)
	{
		itemId = _itemId;
		count = _count;
	}
}
