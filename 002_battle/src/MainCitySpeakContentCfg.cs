/*
 * Groups citySpeakContent records by city type on first use and returns one of them at random for
 * each request. MainCitySpeakContentCfg is a plain pair of a city type and a content string.
 */
using UnityEngine;
using CONFIG_mainCity;
using System.Collections.Generic;

public class MainCitySpeakContentCfg
{
	public eCityType cityType;
	public string content;
}

public class MainCitySpeakContentCfgHelper
{
	static Dictionary<eCityType,List<citySpeakContent>> dictionary;

	static void InitDic()
	{
		var cfgs = citySpeakContent.Values();
		dictionary = new Dictionary<eCityType, List<citySpeakContent>>();
		foreach (var item in cfgs)
		{
			if (!dictionary.ContainsKey((eCityType)item.cityType))
			{
				dictionary.Add((eCityType)item.cityType,new List<citySpeakContent>());
			}
			dictionary[(eCityType)item.cityType].Add(item);
		}
	}

	public static citySpeakContent GetRandomCfg(eCityType cityType)
	{
		if (dictionary == null)
		{
			InitDic();
		}

		if (dictionary.ContainsKey(cityType))
		{
			var temp  = dictionary[cityType];
			// Random.Range with int arguments excludes the maximum, so the index runs from 0 to
			// Count - 1. No list is empty, because a list is created only when an item is added to
			// it.
			return temp[UnityEngine.Random.Range(0, temp.Count)];
		}

		return null;
	}
}
