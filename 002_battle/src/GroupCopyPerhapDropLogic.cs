/*
 * Holds one map record and prepares a drop view for it: the view's close button closes it through
 * UIManager, then the view is filled with that record.
 */
using UnityEngine;
using GroupCopyAdmin;

public class GroupCopyPerhapDropLogic
{
    private GroupCopyMapRecord mapData;
    public GroupCopyPerhapDropLogic(GroupCopyMapRecord itemDataP)
    {
        this.mapData = itemDataP;
    }

	public void initFunc(GroupCopyPerhapDropView obj)
    {
        obj.SetCloseDelegate(delegate
        {
            GameFramework.UIManager.Instance.CloseView(obj);
        });
        obj.UpdateView(this.mapData);
    }
}
