/*
 * Popup listing found items. ShowView opens the view through UIManager and immediately runs the
 * stored setup callback on it, passing no recovery callback. UpdateView clears the grid and adds
 * one icon per reward struct with its item ID and count and press-to-show tips. It then
 * repositions the grid.
 */
using System;
using System.Collections.Generic;
using GameFramework;
using UnityEngine;
using GroupCopyBattle;
using UnityEngine.UI;

public class GroupCopyFoundItemView : UIBaseView
{
    private static GroupCopyFoundItemView foundItemView = new GroupCopyFoundItemView(); 
    private static Action<GroupCopyFoundItemView> initFunc;
    private UIButton m_Exit;
    private UIButton m_Confirm;
    private UIGrid m_Grid;

    public static void ShowView(Action<GroupCopyFoundItemView> initFunP)
    {
        initFunc = initFunP;
        foundItemView = UIManager.Instance.ShowView<GroupCopyFoundItemView>(ViewID.GroupCopyFindItemView);
        initFunc(foundItemView);
    }
    
    /// <summary>
    /// 绑定按钮点击事件.
    /// </summary>
    public void SetExitAndConfirmBtnDelegate(Action callBack)
    {
        // Exit and confirm share one callback, so both buttons do the same thing.
        m_Exit.SetClickEvent(callBack);
        m_Confirm.SetClickEvent(callBack);
    }

    /// <summary>
    /// 更新view.
    /// </summary>
    public void UpdateView(List<CopyRewardStruct> list)
    {
        // Old icons are removed first, so repeated calls do not pile up. An empty list leaves an
        // empty grid.
        if (m_Grid.GetChildList().Count > 0)
        {
            GameUtil.DeleteAllChild(m_Grid.transform);
        }
        foreach (CopyRewardStruct copyItem in list)
        {
            PartItemIcon findItem = PartItemIcon.GetItemIcon(m_Grid.transform, true);
            findItem.bPressShowTip = true;
            findItem.SetData(copyItem.itemID, copyItem.count, false);
        }
        // Lays out the icons added in this call.
        m_Grid.GetComponent<UIGrid>().Reposition();
    }

    protected override void InitViewProperty()
    {
        base.InitViewProperty();
        this.SetPopupViewProperty();
        this.ShowMode = UIViewShowMode.DoNothing;
        this.ColliderMode = UIViewColliderMode.WithBg;
    }

    protected override void OnBindViewElements()
    {
        base.OnBindViewElements();
        m_Exit = gameObject.FindThenScript<UIButton>("offset/BtnClose");
        m_Confirm = gameObject.FindThenScript<UIButton>("offset/Sure");
        m_Grid = gameObject.FindThenScript<UIGrid>("offset/Scroll View/Grid");
    }

    protected override void OnHideView(Action callbackAction = null)
    {
        base.OnHideView(callbackAction);
    }
}
