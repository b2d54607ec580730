/*
 * Acts as the data source for the rank list on the prepare screen's left panel, taking its rows
 * from GroupPrepareViewData's mix rank list.
 */
using UnityEngine;

public class GroupPrepareLeftPanel : MonoBehaviour, ListViewInterface
{
    ListView listView;

    public void Init()
    {
        // Init must run before UpdateView, since it binds the ListView child and registers this
        // panel as that list's manager.
        listView = gameObject.FindCom("ListView").GetComponent<ListView>();

        InitListView();
    }
    void InitListView()
    {
        listView.manager = this;
        listView.Init(ListView.ListViewScrollStyle.Top);
    }

    public void UpdateView()
    {
		listView.Refresh (false);
		listView.ResetPosition ();
    }

    #region ListViewInterface
    public Cell CellForRow(ListView listView, int row)
    {
        //获取重用的内容，没有返回null
        Cell cell = listView.CellForReuseIndentify("liveMsg");
        GroupPrepareLiveMsgItem view = null;
        // Cells are pooled under "liveMsg". A new cell gets a pooled item prefab whose
        // GroupPrepareLiveMsgItem is initialised here, once.
        if (cell == null)
        {
            //生成新的内容
			cell = new Cell (listView);
            cell.identify = "liveMsg";

			GameObject itemObj = GameFramework.UIUtility.AddChildToTarget (listView.gameObject, GameFramework.UIPoolManager.Instance.GetUIPrefab ("Assets/UIPrefab/MainCity/GroupCompetition/Part_PrepareLiveItem.prefab",ViewID.GCompPrepareView), false, ViewID.Invaild);
            view = itemObj.AddComponent<GroupPrepareLiveMsgItem>();
            view.Init();

            cell.content = itemObj;
        }

        // Reused and new cells both reach this line, so every row is refilled with the rank entry
        // for its index.
        view = cell.content.GetComponent<GroupPrepareLiveMsgItem>();
        view.UpdateView(GroupPrepareViewData.Instance.GetMixRankByIndex(row),row);
        return cell;
    }

    //某个位置的高度
    public float SpacingForRow(ListView listView, int row)
    {
        return 35;
    }
    //行数
    public uint CountOfRows(ListView listView)
    {
        return (uint)GroupPrepareViewData.Instance.GetRankCount();
    }
    #endregion
}
