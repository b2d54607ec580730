/*
 * Asset path helpers plus a generic routine that keeps a pool of UI items in step with a data
 * list. RefreshList reuses existing items by index, hides the surplus and asks the caller to
 * create items only when the pool is too short.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class PathUtil
{
	public const string ROLE_MODEL_PATH = "Assets/Model/Charactor/Prefab/";
	public const string ROLE_FASHION_PATH = "Assets/Model/Fashion/Prefab/";

	public const string PREFAB = ".prefab";

	/// <summary>
	/// 获得技能配音
	/// </summary>
	public static string GetRoleSound(string heroID)
	{
		var cfg = RoleCfgHelper.instance.GetCfg(heroID);
		// No role config or an empty voice field yields an empty path instead of a partial one.
		if (cfg == null || string.IsNullOrEmpty(cfg.voice))
			return string.Empty;

		return "Assets/Sounds/Role/" + cfg.voice;
	}

    public static void RefreshList<T, PartT>(List<T> dataList, List<PartT> partList, Action<T, PartT> setItem, Func<T, PartT> addItem)
    {
        // Example: 3 data entries and 5 items hide items 3 and 4, and items 0 to 2 are then
        // updated.
        if (dataList.Count < partList.Count)
        {
            for (var i = dataList.Count; i < partList.Count; i++)
                (partList[i] as MonoBehaviour).gameObject.SetActive(false);
        }

        for (var i = 0; i < dataList.Count; i++)
        {
            var data = dataList[i];
            var part = partList.Count > i ? (partList[i]) : default(PartT);

            if (partList.Count > i)
            {
                part = partList[i];
                var go = (part as MonoBehaviour).gameObject;
                if (!go.IsTruelyActive())
                    go.SetActive(true);
                setItem(data, part);
            }
            else
            {
                // Created items are not passed to setItem, so addItem has to fill them itself;
                // e.g. 3 data entries and 1 item update item 0 and create two.
                part = addItem(data);
                partList.Add(part);
            }
        }
    }
}
