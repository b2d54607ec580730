/*
 * Keeps at most maxChildCount child rows in a ring buffer and stacks them from the top of the
 * parent UIPanel downwards, newest first. Once the table is full, AddChild destroys the object it
 * was given and returns the oldest row for reuse. startIndex always marks the newest slot, and
 * GetChild maps logical index 0 to the oldest row. ResetPositon walks backwards from startIndex
 * with wrap-around, placing each row below the previous one by its widget height.
 */
using System.Collections.Generic;
using UnityEngine;
using GameFramework;

/// <summary>
/// 自定义聊天Table
/// </summary>
class CustomTable : MonoBehaviour
{
    /// <summary>
    /// 时间Y间隔
    /// </summary>
    public int paddingY;

    /// <summary>
    /// 最大数量
    /// </summary>
    public int maxChildCount;

    /// <summary>
    /// 排列方式
    /// </summary>
    public bool down;

    /// <summary>
    /// 子物体集合
    /// </summary>
    List<Transform> childList;

    /// <summary>
    /// 起始索引
    /// </summary>
    int startIndex = 0;

    /// <summary>
    /// Y of the first row, set to half the parent panel's view height, which is the top edge of the
    /// view.
    /// </summary>
    float tablePosY = 0;

    private void Awake()
    {
        childList = new List<Transform>(maxChildCount);
        // A UIPanel must exist on this object or a parent. The capacity is taken from
        // maxChildCount as set before Awake.
        tablePosY = gameObject.GetComponentInParent<UIPanel>().GetViewSize().y / 2f;
    }

    /// <summary>
    /// 获取子孩子数量
    /// </summary>
    /// <returns></returns>
    public int GetChildCount()
    {
        return childList.Count;
    }

    /// <summary>
    /// 获取指定索引的物体
    /// </summary>
    public Transform GetChild(int index)
    {
        int childCount = childList.Count;
        // Until the table is full, slots are in insertion order. After that, the slot following
        // startIndex holds the oldest row.
        if(childCount < maxChildCount)
        {
            return childList[index];
        }
        else
        {
            // For example, with max 3 and startIndex 0, GetChild(0) returns slot 1, GetChild(1)
            // slot 2 and GetChild(2) slot 0, the newest.
            int tempIndex = (startIndex + index + 1) % maxChildCount;
            return childList[tempIndex];
        }
    }

    /// <summary>
    /// 添加孩子
    /// </summary>
    /// <param name="obj">孩子对象</param>
    /// <returns></returns>
    public GameObject AddChild(GameObject obj)
    {
        int childCount = childList.Count;
        if (childCount == maxChildCount)
        {
            // When full, startIndex moves one slot forward with wrap-around, onto the oldest row.
            // That row becomes the newest.
            if (startIndex == childCount - 1)
            {
                startIndex = 0;
            }
            else
            {
                startIndex += 1;
            }
            // The incoming object is discarded and the recycled row is returned. The caller must
            // fill the returned row with the new content.
            GameObject.Destroy(obj);
			return childList[startIndex].gameObject;
        }
        else
        {
            // While the table is growing, the new row's slot becomes the newest.
            this.startIndex = childCount;

            // 添加
            GameObject newObj = UIUtility.AddChildToTarget(this.gameObject, obj);
            childList.Add(newObj.transform);
            return newObj;
        }
    }

    /// <summary>
    /// 重排位置
    /// </summary>
    public void ResetPositon()
    {
        float posY = tablePosY;
        int childCount = childList.Count;

        int curIndex = startIndex;
        for (int index = 0; index < childCount; ++index)
        {
            // The newest row goes at the top. After that, curIndex steps backwards through older
            // rows and wraps from −1 to the last slot. For example, with 3 slots and startIndex 0,
            // rows are placed in the order 0, 2, 1.
            if (curIndex == startIndex)
            {
                Transform tran = childList[curIndex];
                UIWidget widget = tran.GetComponent<UIWidget>();
                tran.localPosition = new Vector3(0,posY, 0);
                posY -= widget.height;
            }
            else
            {
                if (curIndex < 0)
                {
                    curIndex = childCount - 1;
                }
                Transform tran = childList[curIndex];
                UIWidget widget = tran.GetComponent<UIWidget>();
                tran.localPosition = new Vector3(0,posY, 0);
                posY -= widget.height;
            }
            curIndex--;

        }
    }


}
