/*
 * Shows an equipment grow-up result as a level change from Quality to Quality plus one, with up to
 * MAX_ITEM rows that each compare a current attribute value with the value after
 * PlusNextQualityPropertyList. Unlike the advance popup, the rows are created from the UI pool on
 * the first InitData rather than during binding, and they are then kept for later shows.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using GameFramework;

public class FixEquipGrowupPopupView : UIBaseView
{
    private const int MAX_ITEM = 2;

    private UILabel m_LevelFrom;
    private UILabel m_LevelTo;
    private UITable m_AttrListTable;
    private List<AttrLevelUpItem> m_UpdateItemList;
    
    public static FixEquipGrowupPopupView Show(FixEquipItemData itemData)
    {
        ViewData vData = new ViewData();
        vData.data = itemData;
        UIManager.Instance.ShowView<FixEquipGrowupPopupView>(ViewID.UIFixGrowUpPopupView, vData);
        return uiManager.GetView(ViewID.UIFixGrowUpPopupView) as FixEquipGrowupPopupView;
    }

    protected override void InitViewProperty()
    {
        base.InitViewProperty();

        SetTipsProperty();
        ShowMode = UIViewShowMode.DoNothing;
    }

    protected override void OnBindViewElements()
    {
        m_LevelFrom = transform.Find("offset/GrowUpLevel/before").GetComponent<UILabel>();
        m_LevelTo = transform.Find("offset/GrowUpLevel/after").GetComponent<UILabel>();
        m_AttrListTable = transform.Find("offset/Table").GetComponent<UITable>();

        GameObject btnView = transform.Find("offset/Btn_Dekaron").gameObject;
        UIEventListener.Get(btnView).onClick = delegate (GameObject go)
        {
            uiManager.CloseView(this.ID);
        };
    }

    protected override void InitData(ViewData viewData)
    {
        FixEquipItemData itemData = viewData.data as FixEquipItemData;
        Debug.Log(string.Format("[FixEquipGrowupPopupView] InitData, lv : {0}", itemData.Quality));
        int fromLevel = itemData.Quality;
        // The level labels come from Quality, for example Quality 3 shows "Lv.3" and "Lv.4".
        int toLevel = fromLevel + 1;

        m_LevelFrom.text = string.Format("Lv.{0}", fromLevel);
        m_LevelTo.text = string.Format("Lv.{0}", toLevel);

        // The rows are created only on the first InitData; later shows reuse the same two rows.
        if (m_UpdateItemList == null)
        {
            m_UpdateItemList = new List<AttrLevelUpItem>();
            for (int index = 0; index < MAX_ITEM; ++index)
            {
                AttrLevelUpItem item = UIPoolManager.Instance.GetUIPrefab(AttrLevelUpItem.Prefab, ViewID.UIFixGrowUpPopupView)
                    .AddComponent<AttrLevelUpItem>();

                UIUtility.AddChildToTarget(m_AttrListTable.gameObject, item.gameObject);
                item.BindElements();
                m_UpdateItemList.Add(item);
            }
        }

        UpdateAttrList(itemData);

        // The layout is refreshed here, after UpdateAttrList has shown or hidden the rows.
        m_AttrListTable.repositionNow = true;
    }

    private void UpdateAttrList(FixEquipItemData itemData)
    {
        // 拷贝一份, 不知道会不会有这儿直接改值的情况
        Dictionary<string, int> oldAttrList = new Dictionary<string, int>(itemData.PropertyList);
        Dictionary<string, int> upgradeList = new Dictionary<string, int>(itemData.PropertyList);
        string[] keyArray = new string[oldAttrList.Count];
        // The keys are taken from the copy made before PlusNextQualityPropertyList runs.
        oldAttrList.Keys.CopyTo(keyArray, 0);

        itemData.PlusNextQualityPropertyList(ref upgradeList);

        int value;
        int addValue;
        for (int i = 0; i < m_UpdateItemList.Count; ++i)
        {
            // Properties past the second have no row, and unused rows are hidden. A key missing
            // from upgradeList shows 0 as its new value.
            if (i < oldAttrList.Count)
            {
                oldAttrList.TryGetValue(keyArray[i], out value);
                upgradeList.TryGetValue(keyArray[i], out addValue);

                m_UpdateItemList[i].gameObject.SetActive(true);
                m_UpdateItemList[i].UpdateView(keyArray[i], value, addValue, itemData.IsNormEquip);
            }
            else
            {
                m_UpdateItemList[i].gameObject.SetActive(false);
            }
        }
    }
}
