/*
 * Builds one row of a ranking-reward list from a pooled prefab: a rank label above a table of item
 * icons. GetItem takes an instance from the common pool, adds the component if the prefab lacks
 * it, and binds the child widgets. Show depends on that binding. It writes the rank text, fills
 * icons from the list, hides extra children and asks the table to lay them out again.
 */
using GameFramework;
using System.Collections.Generic;
using UnityEngine;


public class PartRewardRule : MonoBehaviour
{
    const string Path = "Assets/UIPrefab/MainCity/WorldBoss/Part_RankRewardItems.prefab";
    UILabel rankIndex;
    UITable m_Table;


    public static PartRewardRule GetItem(Transform parent, bool active = true)
    {
        GameObject go = Pools.CreateFromCommonPool(Path, parent.gameObject, active);
        var item = go.GetComponent<PartRewardRule>();
        if (item == null)
        {
            item = go.AddComponent<PartRewardRule>();
        }
        item.bindElement();
        return item;
    }

    private void bindElement()
    {
        rankIndex = transform.Find("rank").GetComponent<UILabel>();
        m_Table = transform.Find("Table").GetComponent<UITable>();
    }

    public void Show(int index, List<TagItemInfo> list, int offset)
    {
        // An offset of 1 means a single rank, built by concatenation: index 5 gives prefix + "5" +
        // suffix. Any other offset formats a range. For example, index 10 with offset 5 passes 6
        // and 10.
        if (offset == 1)
        {
            rankIndex.text = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("418").Text + index + ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("1038").Text;
        }
        else
        {
            rankIndex.text = string.Format(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("1049").Text, index + 1 - offset, index);
        }
        for (int i = 0; i < list.Count; i++)
        {
            var item = PartItemIcon.GetItemIcon(m_Table.transform, true, true);
            item.bPressShowTip = true;
            item.SetScale(0.8f);
            item.SetData(list[i].itemID, list[i].itemNum, false);
            // Putting icon i at sibling position i keeps the first list.Count children as the
            // current icons, which the hiding loop below relies on.
            item.transform.SetSiblingIndex(i);
        }

        int cnt = m_Table.transform.childCount;
        // Children from list.Count onward are hidden, so a reused row that had more icons before
        // shows only the current ones.
        for (int i = list.Count; i < cnt; i++)
        {
            var child = m_Table.transform.GetChild(i);
            if (null != child)
            {
                child.gameObject.SetActive(false);
            }
        }

        // Sets the table's repositionNow flag so it lays out the visible icons again.
        m_Table.repositionNow = true;
    }
}
