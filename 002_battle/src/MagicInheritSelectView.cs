/*
 * Popup listing the magics that can be chosen as the inherit target for a source magic. Show
 * passes the init callback to the activation event and also calls it directly on the view it has
 * just shown, so data is bound in either case. UpdateView asks MagicUtil.GetInheritSelectMagics
 * for the candidates for the source ID. It fills a grid whose children are reused by index name
 * and marks each against the current target; extra children are hidden.
 */
using GameFramework;
using System;
using System.Collections.Generic;
using UnityEngine;

public class MagicInheritSelectView : UIBaseView
{
    const string MagicItem_PATH = "Assets/UIPrefab/MainCity/RoleInfo/Player/Magic/MagicNew/Part_MagicItem2.prefab";
    #region StaticMethod

    public static MagicInheritSelectView Show(Action<MagicInheritSelectView> initViewFuncP)
    {
        //Instantiate
        UIActiveEvent activeEvent = new UIActiveEvent((View activeView) =>
        {
            if (activeView != null)
            {
                initViewFuncP(activeView as MagicInheritSelectView);
            }
        });
        MagicInheritSelectView view = UIManager.Instance.ShowView<MagicInheritSelectView>(ViewID.UI_MagicInheritSelect, activeEvent);
        // This call gets the ShowView result with no null check; the active-event path passes only
        // non-null views.
        initViewFuncP(view);
        return view;
    }

    #endregion

    #region MonoBehaviour CallBack
    /// <summary>
    /// Init View Prop.
    /// </summary>
    protected override void InitViewProperty()
    {
        base.InitViewProperty();

        this.SetTipsProperty();
    }

    /// <summary>
    /// Bind the view elements when window instantiated.
    /// </summary>
	protected override void OnBindViewElements()
    {
        base.OnBindViewElements();
        GameObject root = gameObject.FindCom("offset");
        m_CloseBtn = root.FindCom("CloseBtn");
        m_GridObject = root.FindCom("Scroll View/Table");
        m_GridComponent = m_GridObject.GetComponent<UIGrid>();
        m_ScrollView = root.FindThenScript<UIScrollView>("Scroll View");
        UIEventListener.Get(m_CloseBtn).onClick = (GameObject a) => { uiManager.CloseView(ID); };
    }

    protected override void OnShowView()
    {
        base.OnShowView();

        // Each time the view is shown, the list scrolls back to its start.
        m_ScrollView.ResetPosition();
    }

    #endregion

    #region Event
    public void UpdateView(MagicHandbookSelectViewData data)
    {
        UpdateSelectList(data);
    }

    void UpdateSelectList(MagicHandbookSelectViewData data)
    {
        List<tagItemData> magics = MagicUtil.GetInheritSelectMagics(data.SourceMagic);
        for (int i = 0; i < magics.Count; i++)
        {
            string itemName = string.Format(m_MagicItemName, i);
            GameObject itemObject = m_GridObject.FindCom(itemName);
            if (null == itemObject)
            {
                itemObject = GameUtil.AddChild(m_GridObject, UIPoolManager.Instance.GetUIPrefab(MagicItem_PATH, ViewID.UI_MagicInheritSelect));
                UIUtility.AddChildToTarget(m_GridObject, itemObject);
                itemObject.name = itemName;
            }
            // A reused slot may have been hidden by an earlier update with fewer magics, so every
            // slot in range is activated again.
            itemObject.SetActive(true);
            MagicInheritSelectPartItem item = itemObject.ReuseOrAdd<MagicInheritSelectPartItem>();
            // TargetMagic is null after ClearViewData, so no entry shows the select mark until a
            // target is chosen.
            item.ShowItem(magics[i], data.TargetMagic);
        }

        int itemChildCount = m_GridObject.transform.childCount;
        // For example, 6 existing children and 4 candidates hide slots 4 and 5.
        for (int i = magics.Count; i < itemChildCount; i++)
        {
            string itemName = string.Format(m_MagicItemName, i);
            GameObject itemObject = m_GridObject.FindCom(itemName);
            if (null != itemObject)
            {
                itemObject.SetActive(false);
            }
        }

        // The grid lays out its active children again, so hidden slots leave no gaps.
        m_GridComponent.repositionNow = true;
    }
    #endregion
    GameObject m_CloseBtn;

    // content 根节点
    GameObject m_GridObject;

    //内部排版(CONTEXT)
    UIGrid m_GridComponent;

    UIScrollView m_ScrollView;

    string m_MagicItemName = "Part_MagicItem_{0}";

}
