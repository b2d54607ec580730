/*
 * Rebuilds the worshipper table for one career. It removes every existing row, adds one pooled
 * prefab row per stored WorshipInfo, fills each row through UIWorshipMainItem, then asks the
 * UITable to reposition. A null container does nothing, and an unknown career gives an empty
 * table.
 */
using UnityEngine;
using GameFramework;
using WorshipService;

public static class UIWorshipMainList
{

    public static void UpdateList(GameObject infoListGo, eCareerType careerType)
    {
        if (infoListGo == null)
            return;
        var worshipperdList = UIWorshipDataMgr.instance.GetWroshipperdList(careerType);
        string itemPath = "Assets/UIPrefab/MainCity/Worship/PART_WorshipMainItem.prefab";
        var tableGo = infoListGo.transform.Find("Scroll View/Table").gameObject;
        GameUtil.DeleteAllChild(tableGo.transform);
        foreach (var worshipInfo in worshipperdList)
        {
            var itemGo = UIUtility.AddChildToTarget(tableGo, UIPoolManager.Instance.GetUIPrefab(itemPath, ViewID.Worship));
            UIWorshipMainItem.UpdateWorshipInfo(itemGo, worshipInfo);
        }
        tableGo.GetComponent<UITable>().repositionNow = true;
    }
}
