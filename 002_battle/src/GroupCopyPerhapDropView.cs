/*
 * Popup listing the possible drops of a map. Show opens the view through UIManager and runs the
 * stored initializer at once; the caller uses that initializer to wire the close button and call
 * UpdateView. recoverEvent reruns the same initializer whenever the framework hands it a view.
 */
using UnityEngine;
using System;
using GameFramework;
using GroupCopyAdmin;

public class GroupCopyPerhapDropView : GameFramework.UIBaseView{
    private static GroupCopyPerhapDropView dropView;
    private static Action<GroupCopyPerhapDropView> initViewFunc;
	
    private UILabel m_Title = null;
    private UIButton m_Exit = null;
    private UITable m_TableContainer = null;
    private UISprite m_EmptyItem = null;
    private UITable m_ItemTable = null;

    public static void Show(Action<GroupCopyPerhapDropView> action)
    {
        // Stored statically so recoverEvent can reuse the initializer from the latest Show.
        initViewFunc = action;
        dropView = GameFramework.UIManager.Instance.ShowView<GroupCopyPerhapDropView>(ViewID.GroupCopyDropView, recoverEvent);
        initViewFunc(dropView);
    }

    private static void recoverEvent(GameFramework.View view = null)
    {
        if (view)
        {
            dropView = view as GroupCopyPerhapDropView;
            if (initViewFunc != null)
            {
                initViewFunc(dropView);
            }
        }
    }

    protected override void InitViewProperty() 
    {
        base.InitViewProperty();
        SetPopupViewProperty();
    }

    protected override void OnBindViewElements()
    {
	    base.OnBindViewElements();
		
		m_Title = gameObject.FindCom("offset/Title/Label").GetComponent<UILabel>();
		m_Exit = gameObject.FindCom("offset/Exit").GetComponent<UIButton>();
		m_TableContainer = gameObject.FindCom("offset/Scroll View/Table").GetComponent<UITable>();
		
		m_EmptyItem = gameObject.FindCom("offset/Scroll View/Table/Empety").GetComponent<UISprite>();
		m_ItemTable = gameObject.FindCom("offset/Scroll View/Table/Empety/Table").GetComponent<UITable>();
    }

    protected override void OnHideView(System.Action callbackAction = null)
    {
        base.OnHideView(callbackAction);

        // UpdateView only appends icons, so clearing them here keeps a reopened view from stacking
        // a second set.
        m_ItemTable.transform.DeleteAllChild();
    }

	public void SetCloseDelegate(Action callback)
	{
		m_Exit.SetClickEvent(callback);
	}
    
    public void UpdateView(GroupCopyMapRecord mapData)
    {
        m_Title.text = mapData.Name;

        // One icon is created per drop, and each shows a tip when pressed. The inner table is
        // repositioned after each icon and the outer table once at the end, so an empty list
        // leaves only the outer reposition.
        foreach (var item in mapData.DropItems())
        {
            PartItemIcon view = PartItemIcon.GetItemIcon(m_ItemTable.transform);            
            view.bPressShowTip = true;
			view.SetData(item);
            m_ItemTable.GetComponent<UITable>().Reposition();
        }
        m_TableContainer.GetComponent<UITable>().Reposition();
    }

}
