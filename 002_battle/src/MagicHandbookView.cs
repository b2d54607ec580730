/*
 * Handbook window with two grids: magic types as tabs on the left, and the magics of the selected
 * type in a scrolling grid on the right. A caller opens it through Show. Show takes an init
 * callback, run at once on the view that ShowView returns, and a recover callback, which
 * UIActiveEvent runs when the view becomes active again. UpdateView then rebuilds both grids from
 * a MagicHandbookViewData. Both lists reuse children named by index, create pooled prefabs only
 * for missing slots, and hide surplus slots instead of destroying them.
 */
using GameFramework;
using System;
using System.Collections.Generic;
using UnityEngine;

public class MagicHandbookView : UIBaseView
{
    const string MagicItem_PATH = "Assets/UIPrefab/MainCity/RoleInfo/Player/Magic/MagicNew/Part_PokedexItem.prefab";
    const string MagicButton_Path = "Assets/UIPrefab/MainCity/RoleInfo/Player/Magic/MagicNew/Part_RokedexButton.prefab";
    //events
    Action m_OnShowViewAction;

    #region StaticMethod

    /// <summary>
    /// initViewFuncP receives the ShowView result with no null check; recoverViewFunc runs only for
    /// a non-null active view.
    /// </summary>
    public static MagicHandbookView Show(Action<MagicHandbookView> initViewFuncP, Action<MagicHandbookView> recoverViewFunc)
    {
        //Instantiate
        UIActiveEvent activeEvent = new UIActiveEvent((View activeView) =>
        {
            if (activeView != null)
            {
                recoverViewFunc(activeView as MagicHandbookView);
            }
        });
        MagicHandbookView bagView = UIManager.Instance.ShowView<MagicHandbookView>(ViewID.UI_MagicHandbook, activeEvent);
        initViewFuncP(bagView);
        return bagView;
    }

    #endregion

    #region MonoBehaviour CallBack
    /// <summary>
    /// Init View Prop.
    /// </summary>
    protected override void InitViewProperty()
    {
        base.InitViewProperty();
        this.SetNormalViewProperty();
        this.ShowMode = UIViewShowMode.NeedBackgroundView;
        this.ColliderMode = UIViewColliderMode.WithBg;
    }

    /// <summary>
    /// Bind the view elements when window instantiated.
    /// </summary>
	protected override void OnBindViewElements()
    {
        base.OnBindViewElements();
        // All later lookups are relative to the "offset" child, so these paths must match the
        // prefab hierarchy.
        GameObject root = gameObject.FindCom("offset");
        m_CloseBtn = root.FindCom("CloseBtn");
        m_GridObject = root.FindCom("RightPanel/Scroll View/Grid");
        m_GridComponent = m_GridObject.GetComponent<UIGrid>();
        m_ScrollView = root.FindThenScript<UIScrollView>("RightPanel/Scroll View");

        m_SelectGridObject = root.FindCom("LeftTabel");
        m_SelectGridComponent = m_SelectGridObject.GetComponent<UIGrid>();

        UIEventListener.Get(m_CloseBtn).onClick = (GameObject a) => { uiManager.CloseView(ID); };
    }
    protected override void OnShowView()
    {
        base.OnShowView();
        // The show action is optional, and it runs after the base show logic each time the view is
        // shown.
        if (this.m_OnShowViewAction != null)
        {
            this.m_OnShowViewAction();
        }
    }
    #endregion
    #region Event
    public void SetOnShowViewEvent(Action action)
    {
        this.m_OnShowViewAction = action;
    }


    #endregion

    public void UpdateView(MagicHandbookViewData data)
    {
        // Both lists read SelectMagicType from the same data; the tabs are refreshed before the
        // right-hand list.
        UpdateSelectList(data);
        UpdateMagicList(data);
    }

    void UpdateSelectList(MagicHandbookViewData data)
    {
        List<MagicTypeCfg> magicTypeCfgs = MagicUtil.GetAllMagicType();
        for (int i = 0; i < magicTypeCfgs.Count; i++)
        {
            // The slot name comes from the index, e.g. i = 2 gives "Part_MagicItem_2". The next
            // update finds the existing child again by this name.
            string itemName = string.Format(m_ItemName, i);
            GameObject itemObject = m_SelectGridObject.FindCom(itemName);
            if (null == itemObject)
            {
                itemObject = UIPoolManager.Instance.GetUIPrefab(MagicButton_Path, ViewID.UI_MagicHandbook); ;
                UIUtility.AddChildToTarget(m_SelectGridObject, itemObject);
                itemObject.name = itemName;
            }
            MagicHandbookLeftPartItem item = itemObject.ReuseOrAdd<MagicHandbookLeftPartItem>();
            // Each tab gets its own type config along with the currently selected type.
            item.ShowItem(magicTypeCfgs[i], data.SelectMagicType);
        }

        // The child count can be larger than the type count when an earlier update made more
        // slots, e.g. 5 children and 3 types hide slots 3 and 4.
        int itemChildCount = m_SelectGridObject.transform.childCount;
        for (int i = magicTypeCfgs.Count; i < itemChildCount; i++)
        {
            string itemName = string.Format(m_ItemName, i);
            GameObject itemObject = m_SelectGridObject.FindCom(itemName);
            if (null != itemObject)
            {
                itemObject.SetActive(false);
            }
        }
        // repositionNow makes the NGUI grid lay out its active children again on its next update,
        // which closes the gaps left by hidden slots.
        m_SelectGridComponent.repositionNow = true;
    }


    void UpdateMagicList(MagicHandbookViewData data)
    {
        List<MagicCfg> magicCfgs = MagicUtil.GetCfgMagicListByType(data.SelectMagicType);
        for (int i = 0; i < magicCfgs.Count; i++)
        {
            string itemName = string.Format(m_ItemName, i);
            GameObject itemObject = m_GridObject.FindCom(itemName);
            if (null == itemObject)
            {
                itemObject = UIPoolManager.Instance.GetUIPrefab(MagicItem_PATH, ViewID.UI_MagicHandbook); ;
                UIUtility.AddChildToTarget(m_GridObject, itemObject);
                itemObject.name = itemName;
            }

            itemObject.SetActive(true);
            MagicHandbookPartItem item = itemObject.ReuseOrAdd<MagicHandbookPartItem>();
            // The second argument is true for every entry except the last. For example, with 4
            // configs, indices 0 to 2 pass true and index 3 passes false.
            item.ShowItem(magicCfgs[i].id, i != magicCfgs.Count - 1);
        }

        int itemChildCount = m_GridObject.transform.childCount;
        for (int i = magicCfgs.Count; i < itemChildCount; i++)
        {
            string itemName = string.Format(m_ItemName, i);
            GameObject itemObject = m_GridObject.FindCom(itemName);
            if (null != itemObject)
            {
                itemObject.SetActive(false);
            }
        }

        m_GridComponent.repositionNow = true;
        // The scroll view is reset after the list changes, so it does not keep the scroll offset
        // from the previous type's list.
        m_ScrollView.ResetPosition();
    }


    GameObject m_CloseBtn;

    GameObject m_GridObject;
    UIGrid m_GridComponent;
    UIScrollView m_ScrollView;

    GameObject m_SelectGridObject;
    UIGrid m_SelectGridComponent;

    /// <summary>
    /// Both grids use this name pattern. Each grid is searched on its own, so the same name in the
    /// two grids does not clash.
    /// </summary>
    string m_ItemName = "Part_MagicItem_{0}";
}
