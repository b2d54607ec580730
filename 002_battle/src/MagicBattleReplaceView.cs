/*
 * Popup that lists magics for swapping the one in battle. Show opens it through UIManager and
 * hands the view to an initializer, which can set the show and hide actions. UpdateView then
 * renders a MagicBattleReplaceViewData, putting the first magic in the fighting slot and each
 * later one in a grid row. Rows are named from m_ItemName by list index and found again by that
 * name on later updates. A row is fetched from the UI pool only when it is missing, so the grid
 * grows but is never shrunk, only hidden.
 */
using UnityEngine;
using System;
using GameFramework;
using NSGameData;

public class MagicBattleReplaceView : GameFramework.UIBaseView
{
    private const string MagicItem_PATH = "Assets/UIPrefab/MainCity/RoleInfo/Player/Magic/MagicNew/Part_MagicReplaceIem.prefab";

    private Action m_OnShowViewAction;
    private Action m_HideViewAction;
    private GameObject m_CloseBtn;

    private GameObject m_GridObject;
    private UIGrid m_GridComponent;
    private UIScrollView m_ScrollView;
    private GameObject m_FightMagic;



    /// <summary>
    /// The initializer is called directly with the returned view and again from the activation
    /// event whenever the view is non-null, so it can run more than once and should tolerate
    /// repeats.
    /// </summary>
    public static MagicBattleReplaceView Show(Action<MagicBattleReplaceView> initViewFuncP)
    {
        UIActiveEvent action = (View activeView) =>
        {
            if (activeView)
            {
                initViewFuncP((activeView as MagicBattleReplaceView));
            }
        };

        var viewActive = new UIActiveEvent(action);
        var result = UIManager.Instance.ShowView<MagicBattleReplaceView>(ViewID.UI_MagicBattleReplace, viewActive);
        initViewFuncP(result);
        return result;
    }

    protected override void InitViewProperty()
    {
        base.InitViewProperty();
        SetPopupViewProperty();
        // The collider event runs the hide action only when SetHideViewEvent has supplied one.
        ColliderEvent = () =>
        {
            if (null != m_HideViewAction)
            {
                m_HideViewAction.DoOnceNull();
            }
        };
    }

    protected override void OnBindViewElements()
    {
        base.OnBindViewElements();
        var goffset = gameObject.FindCom("offset");
        m_CloseBtn = goffset.FindCom("BtnClose");
        m_GridObject = goffset.FindCom("Scroll View/Grid");
        m_GridComponent = m_GridObject.GetComponent<UIGrid>();
        m_ScrollView = goffset.FindThenScript<UIScrollView>("Scroll View");
        m_FightMagic = goffset.FindCom("Fighted/CurSelected");
    }

    protected override void OnShowView()
    {
        base.OnShowView();
        if (null != m_OnShowViewAction)
        {
            m_OnShowViewAction();
        }
    }

    public void SetOnShowViewEvent(Action action)
    {
        m_OnShowViewAction = action;
    }

    /// <summary>
    /// Relies on m_CloseBtn already being bound, so call it after the view's elements are bound;
    /// the close button then runs the action directly.
    /// </summary>
    public void SetHideViewEvent(Action action)
    {
        m_HideViewAction = action;
        UIEventListener.Get(m_CloseBtn).onClick = (GameObject g) =>
        {
            action();
        };
    }

    public void UpdateView(MagicBattleReplaceViewData data)
    {
        UpdateMagicList(data);
    }

    private void UpdateMagicList(MagicBattleReplaceViewData data)
    {
        var magics = data.MagicList;

        // Index 0 is always the fighting magic; an empty list throws here.
        ShowFightMagic(magics[0]);
        // Starting at 1 keeps row names equal to list indices: magics[2] goes to Part_MagicItem_2.
        for (int i = 1; i < magics.Count; ++i)
        {
            var itemName = string.Format(m_ItemName, i);
            var item = m_GridObject.FindCom(itemName);
            if (null == item)
            {
                item = UIPoolManager.Instance.GetUIPrefab(MagicItem_PATH,ViewID.UI_MagicHandbook);
                UIUtility.AddChildToTarget(m_GridObject, item, false, ViewID.Invaild);
                item.name = itemName;
            }

            item.SetActive(true);
            var component = item.ReuseOrAdd<MagicBattleReplacePartItem>();
            // List rows pass clip as true, while the fighting slot passes false.
            component.ShowItem(magics[i],true);
        }

        var total = m_GridObject.transform.childCount;
        // Hides the leftover rows from a longer earlier list. With 3 magics and 5 children,
        // indices 3, 4 and 5 are hidden; index 0 never exists as a row.
        for (int i = magics.Count; i <= total; ++i)
        {
            var itemName = string.Format(m_ItemName, i);
            var item = m_GridObject.FindCom(itemName);
            if (null != item)
            {
                item.SetActive(false);
            }
        }

        m_GridComponent.repositionNow = true;

        // Set from SetViewData's reset argument, which defaults to true, so the scroll returns to
        // its start unless the caller asked otherwise.
        if (data.ResetScrolleView)
        {
            m_ScrollView.ResetPosition();
        }
    }

    private void ShowFightMagic(tagItemData magic)
    {
        var component = m_FightMagic.ReuseOrAdd<MagicBattleReplacePartFight>();
        component.ShowItem(magic,false);
    }

    /// <summary>
    /// One pattern both names new rows and finds existing ones, so earlier rows are reused only
    /// while it stays the same.
    /// </summary>
    private string m_ItemName = "Part_MagicItem_{0}";
}
