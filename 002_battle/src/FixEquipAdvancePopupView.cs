/*
 * Shows an equipment advance result: the item at its current quality beside the same item at
 * quality plus one, with up to MAX_ITEM rows that each compare a current attribute value with its
 * upgraded value. On each show the content root is hidden and then revealed 1.1 seconds later by a
 * coroutine. The protected fields and refreshAttrList are reused by FixEquipAwakenPopupView, which
 * overrides only InitData. OnBindViewElements has to fill these fields before InitData uses them.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using GameFramework;

public class FixEquipAdvancePopupView : UIBaseView
{
    /// <summary>
    /// Only two attribute rows exist, so any property past the second is not displayed.
    /// </summary>
    protected const int MAX_ITEM = 2;
    protected const string ADV_NAME = "ZT_JinHuaChengGong";
    protected const string AWAKE_NAME = "ZT_ShengXingChengGong";

    protected SimpleEquipItem m_FromItem;
    protected SimpleEquipItem m_ToItem;
    protected UITable m_AttrListTable;
    protected UISprite m_TitleImg;
    protected GameObject m_ContentRoot;
    protected List<AttrLevelUpItem> m_UpdateItemList;



    public static FixEquipAdvancePopupView Show(FixEquipItemData itemData)
    {
        ViewData vData = new ViewData();
        vData.data = itemData;
        UIManager.Instance.ShowView<FixEquipAdvancePopupView>(ViewID.UIFixAdvancePopupView, vData);
        return uiManager.GetView(ViewID.UIFixAdvancePopupView) as FixEquipAdvancePopupView;
    }

    protected override void InitViewProperty()
    {
        base.InitViewProperty();

        SetTipsProperty();
        ShowMode = UIViewShowMode.DoNothing;
        ColliderEvent = null;
    }

    protected override void OnBindViewElements()
    {
        m_ContentRoot = transform.Find("offset").gameObject;
        GameObject fromItemParent;
        // The null checks build the item widgets and rows once, so binding again does not add
        // duplicates.
        if (!m_FromItem)
        {
            fromItemParent = m_ContentRoot.transform.Find("AirtifactHead/before").gameObject;
            m_FromItem = (AssetManager.Instance.LoadRes(SimpleEquipItem.Prefab, typeof(GameObject)) as GameObject)
                .AddComponent<SimpleEquipItem>();
            UIUtility.AddChildToTarget(fromItemParent, m_FromItem.gameObject);
            m_FromItem.BindElements();
        }

        if (!m_ToItem)
        {
            fromItemParent = m_ContentRoot.transform.Find("AirtifactHead/after").gameObject;
            m_ToItem = (AssetManager.Instance.LoadRes(SimpleEquipItem.Prefab, typeof(GameObject)) as GameObject)
                .AddComponent<SimpleEquipItem>();
            UIUtility.AddChildToTarget(fromItemParent, m_ToItem.gameObject);
            m_ToItem.BindElements();
        }

        m_AttrListTable = m_ContentRoot.transform.Find("Table").GetComponent<UITable>();
        m_TitleImg = transform.Find("Zt").GetComponent<UISprite>();

        // The rows come from the UI pool, are keyed to this view's id, and are kept for the
        // lifetime of this component.
        if (m_UpdateItemList == null)
        {
            m_UpdateItemList = new List<AttrLevelUpItem>();
            for (int index = 0; index < MAX_ITEM; ++index)
            {
                AttrLevelUpItem item = UIPoolManager.Instance.GetUIPrefab(AttrLevelUpItem.Prefab, ViewID.UIFixAdvancePopupView)
                    .AddComponent<AttrLevelUpItem>();

                UIUtility.AddChildToTarget(m_AttrListTable.gameObject, item.gameObject);
                item.BindElements();
                m_UpdateItemList.Add(item);
            }
        }

        m_AttrListTable.repositionNow = true;

        GameObject btnView = m_ContentRoot.transform.Find("Btn_Dekaron").gameObject;
        // The button replaces any earlier click handler and only closes the popup.
        UIEventListener.Get(btnView).onClick = delegate(GameObject go)
        {
            uiManager.CloseView(this.ID);
        };
    }

    protected override void InitData(ViewData viewData)
    {
        FixEquipItemData  itemData = viewData.data as FixEquipItemData;
        m_FromItem.UpdateView(itemData.IconPath, itemData.Name, itemData.Quality);
        // The target widget shows the same icon and name at one quality higher, for example 3 to
        // 4.
        m_ToItem.UpdateView(itemData.IconPath, itemData.Name, itemData.Quality + 1);
        UpdateAttrListForAdv(itemData);
        m_TitleImg.spriteName = ADV_NAME;
    }

    protected override void OnShowView()
    {
        base.OnShowView();
        // The content starts hidden so that it appears only after the delay in playAction.
        m_ContentRoot.SetActive(false);
        StartCoroutine(playAction());
    }

    protected override void OnHideView(System.Action callbackAction)
    {
        base.OnHideView(callbackAction);
        ColliderEvent = null;
    }

    IEnumerator playAction()
    {
        yield return new WaitForSeconds(1.1f);
        m_ContentRoot.SetActive(true);
    }

    protected void UpdateAttrListForAdv(FixEquipItemData itemData)
    {
        // 拷贝一份, 不知道会不会有这儿直接改值的情况
        Dictionary<string, int> oldAttrList = new Dictionary<string, int>(itemData.PropertyList);
        // upgradeList begins as a copy of the current values and is handed by ref to
        // PlusNextQualityPropertyList. oldAttrList was copied before that call, so it keeps the
        // values from before it.
        Dictionary<string, int> upgradeList = new Dictionary<string, int>(itemData.PropertyList);
        itemData.PlusNextQualityPropertyList(ref upgradeList);

        refreshAttrList(oldAttrList, upgradeList, itemData.IsNormEquip);
    }

    protected void refreshAttrList(Dictionary<string, int> propertyList, Dictionary<string, int> upgradeList, bool isNormEquip)
    {
        // The keys are copied into an array so that row i shows the i-th key in the dictionary's
        // enumeration order.
        string[] keyArray = new string[propertyList.Count];
        propertyList.Keys.CopyTo(keyArray, 0);

        
        int value;
        int addValue;
        for (int i = 0; i < m_UpdateItemList.Count; ++i)
        {
            // If there are fewer properties than rows, the extra rows are hidden. For example, one
            // property shows row 0 and hides row 1.
            if (i < propertyList.Count)
            {
                propertyList.TryGetValue(keyArray[i], out value);
                // A key missing from upgradeList leaves addValue at 0, because TryGetValue outputs
                // the default when it does not find the key.
                upgradeList.TryGetValue(keyArray[i], out addValue);

                m_UpdateItemList[i].gameObject.SetActive(true);
                m_UpdateItemList[i].UpdateView(keyArray[i], value, addValue, isNormEquip);
            }
            else
            {
                m_UpdateItemList[i].gameObject.SetActive(false);
            }
        }

        m_AttrListTable.repositionNow = true;
    }
}
