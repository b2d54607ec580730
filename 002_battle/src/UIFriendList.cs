/*
 * Feeds friend rows into a ListView by implementing ListViewInterface. InitFriendList binds the
 * ListView on the given object and sets this class as its manager. After that the ListView asks
 * CountOfRows, CellForRow and SpacingForRow, and all of them read
 * FriendDataMgr.instance.curPageList rather than the list passed to UpdateList. Cells are reused
 * by identifier, and each holds one instance of the friend item prefab with a UIFriendItem
 * attached.
 */
using System.Collections.Generic;
using UnityEngine;
using GameFramework;

/// <summary>
/// 好友列表类
/// </summary>
public class UIFriendList : ListViewInterface
{
    private GameObject parent;

    // listview
    private ListView listView;
    /// <summary>
    /// The reuse identifier: CellForRow looks up free cells with it and stamps it on new ones, so
    /// both must agree.
    /// </summary>
    private string listCellIdentify = "Part_FriendItem";
    private string partFriendItemPath = "Assets/UIPrefab/MainCity/friend/Part_FriendItem.prefab";

    /// <summary>
    /// 初始化好友列表
    /// </summary>
    public void InitFriendList(GameObject go)
    {
        parent = go;
        InitListView(go);
    }

    /// <summary>
    /// 初始化listView
    /// </summary>
    private void InitListView(GameObject go)
    {
        listView = go.GetComponent<ListView>();
        listView.manager = this;
        listView.Init(ListView.ListViewScrollStyle.Top);
    }

    /// <summary>
    /// 更新好友列表
    /// </summary>
    public void UpdateList(List<FriendService.FriendInfo> list)
    {
        // After the data is redrawn, the scroll resets to the top unless the last request was a
        // give, receive or add-friend action, which keeps the user's scroll position.
        listView.Refresh(false);

        switch (FriendDataMgr.instance.curRequestType)
        {
            case FriendService.EFriendRequestType.GIVE_POWER:
            case FriendService.EFriendRequestType.RECEIVE_POWER:
            case FriendService.EFriendRequestType.GIVE_POWER_ALL:
            case FriendService.EFriendRequestType.RECEIVE_POWER_ALL:
            case FriendService.EFriendRequestType.REQUEST_ADD_FRIEND:
                break;
            default:
                listView.ResetPosition();
                break;
        }
        // The request type is reset to NONE after use, so the next update resets the scroll unless
        // a new action sets the type again.
        FriendDataMgr.instance.curRequestType = FriendService.EFriendRequestType.NONE;
    }

    public Cell CellForRow(ListView listView, int row)
    {
        Cell cell = listView.CellForReuseIndentify(listCellIdentify);
        if (cell == null)
        {
            cell = new Cell(listView);
            cell.identify = listCellIdentify;
            // A new cell instantiates the item prefab under the ListView's object and attaches
            // UIFriendItem to drive it.
            GameObject go = UIUtility.AddChildToTarget(parent, UIPoolManager.Instance.GetUIPrefab(partFriendItemPath, ViewID.Friend), false, ViewID.Invaild);
            go.AddComponent<UIFriendItem>();
            cell.content = go;
        }
        UIFriendItem item = cell.content.GetComponent<UIFriendItem>();
        // A row past the end of the current page gets null, which UIFriendItem treats as an empty
        // row and hides.
        FriendService.FriendInfo friendInfo = (row < FriendDataMgr.instance.curPageList.Count) ? FriendDataMgr.instance.curPageList[row] : null;
        item.UpdateFriendInfo(friendInfo);

        return cell;
    }

    public float SpacingForRow(ListView listView, int row)
    {
        // All rows have the same fixed 140-unit spacing.
        return 140.0f;
    }

    public uint CountOfRows(ListView listView)
    {
        return (uint)FriendDataMgr.instance.curPageList.Count;
    }
}
