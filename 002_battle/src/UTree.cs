using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A two-level tree list on an NGUI scroll view. Each first-level row (parentID 0) is followed by
/// its second-level rows, laid out from the top: first-level rows oneHeight high, second-level rows
/// twoHeight high, offset between rows. Rows are copies of the tree's "OneTreeItem" and
/// "TwoTreeItem" children. Clicking a first-level row folds its rows open or shut; clicking a
/// second-level row selects it. Either click is passed to the callback.
/// </summary>
public class UTree : MonoBehaviour
{
    public float oneHeight;
    public float twoHeight;
    public float offset;

    List<UTreeItem> allItemList = new List<UTreeItem>();
    List<UTreeItem> oneItemList = new List<UTreeItem>();
    List<UTreeItem> twoItemList = new List<UTreeItem>();
    Action<UTreeData> clickCallback;

    public void InitData(List<UTreeData> dataList, Action<UTreeData> callback)
    {
        clickCallback = callback;
        foreach (UTreeItem old in allItemList)
        {
            Destroy(old.gameObject);
        }
        allItemList.Clear();
        oneItemList.Clear();
        twoItemList.Clear();

        GameObject oneTemplate = transform.Find("OneTreeItem").gameObject;
        GameObject twoTemplate = transform.Find("TwoTreeItem").gameObject;
        oneTemplate.SetActive(false);
        twoTemplate.SetActive(false);
        foreach (UTreeData oneData in dataList)
        {
            if (!oneData.isOneTree)
            {
                continue;
            }
            oneData.level = 1;
            oneItemList.Add(CreateItem(oneTemplate, oneData));
            foreach (UTreeData twoData in dataList)
            {
                if (!twoData.isOneTree && twoData.parentID == oneData.id)
                {
                    twoData.level = 2;
                    twoItemList.Add(CreateItem(twoTemplate, twoData));
                }
            }
        }
        Layout();
    }

    /// <summary>
    /// Opens the parent of the row with this id, selects the row as a click would, and scrolls the
    /// view so that the row stands at the top.
    /// </summary>
    public void GotoTree(int id)
    {
        UTreeItem item = allItemList.Find(x => x.treeData.id == id);
        if (item == null)
        {
            return;
        }
        if (!item.treeData.isOneTree)
        {
            UTreeItem parent = oneItemList.Find(x => x.treeData.id == item.treeData.parentID);
            if (parent != null)
            {
                parent.treeData.expand = true;
            }
        }
        OnClickItem(item);
        UIScrollView scrollView = GetComponent<UIScrollView>();
        if (scrollView != null)
        {
            scrollView.ResetPosition();
            scrollView.MoveRelative(new Vector3(0f, -item.transform.localPosition.y, 0f));
        }
    }

    public List<UTreeItem> getAllItemList()
    {
        return allItemList;
    }

    public List<UTreeItem> getOneItemList()
    {
        return oneItemList;
    }

    public List<UTreeItem> getTwoItemList()
    {
        return twoItemList;
    }

    UTreeItem CreateItem(GameObject template, UTreeData data)
    {
        GameObject go = NGUITools.AddChild(gameObject, template);
        go.name = data.id.ToString();
        UTreeItem item = go.AddComponent<UTreeItem>();
        item.SetData(data);
        UIEventListener.Get(go).onClick = delegate (GameObject clicked) { OnClickItem(item); };
        allItemList.Add(item);
        return item;
    }

    void OnClickItem(UTreeItem item)
    {
        if (item.treeData.isOneTree)
        {
            item.treeData.expand = !item.treeData.expand;
        }
        else
        {
            foreach (UTreeItem two in twoItemList)
            {
                two.treeData.selected = two == item;
                two.RefreshSelect();
            }
        }
        Layout();
        if (clickCallback != null)
        {
            clickCallback(item.treeData);
        }
    }

    /// <summary>
    /// Shows the first-level rows and the rows of open parents, one under the other.
    /// </summary>
    void Layout()
    {
        float y = 0f;
        foreach (UTreeItem item in allItemList)
        {
            bool show = item.treeData.isOneTree;
            if (!show)
            {
                UTreeItem parent = oneItemList.Find(x => x.treeData.id == item.treeData.parentID);
                show = parent != null && parent.treeData.expand;
            }
            item.gameObject.SetActive(show);
            if (!show)
            {
                continue;
            }
            Vector3 pos = item.transform.localPosition;
            item.transform.localPosition = new Vector3(pos.x, -y, pos.z);
            y += (item.treeData.isOneTree ? oneHeight : twoHeight) + offset;
        }
    }
}
