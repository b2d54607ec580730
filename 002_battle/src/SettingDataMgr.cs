/*
 * Builds and caches the player's owned head and head box id lists from the shared
 * TableSettingData, and keeps a rename countdown. setHeadList and setHeadBoxList must run after
 * SettingDataHolder has synced, because the private builders read its lists directly. getHeadList
 * and getHeadBoxList then hand out the cached lists, which stay the same instances across
 * refreshes.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 管理Setting数据
/// </summary>
/// 
[System.Serializable]
public class SettingDataMgr
{
    private int timeLeft; //下次可修改玩家名字的剩余时间
    List<string> headList;
    List<string> headBoxList;
    public SettingDataMgr()
    {
        headList = new List<string>();
        headBoxList = new List<string>();
    }
    public static SettingDataMgr GetMyself()
    {
        tagPlayerData roledata = NSGameData.GameData.MainRole;
        return roledata.GetSettingDataMgr();
    }

    public int getTimeLeft()
    {
        return timeLeft;
    }
    public void setTimeLeft(int time)
    {
        // Negative values are logged and ignored, so the old countdown is kept.
        if (time < 0)
        {
            UnityEngine.Debug.Log("剩余时间有问题，服务端数据出错");
            return;
        }
        timeLeft = time;
    }
    public List<string> getHeadList()
    {
        return headList;
    }
    public List<string> getHeadBoxList()
    {
        return headBoxList;
    }
    public void setHeadList()
    {
        List<string> list = getHeadNameList();
        if (list == null)
        {
            UnityEngine.Debug.Log("服务器返回的头像列表为空，请重新请求");
            return;
        }
        // The list is cleared and refilled in place, so anyone holding the list returned by
        // getHeadList sees the new contents.
        headList.Clear();
        headList.AddRange(list);
    }
    public void setHeadBoxList()
    {
        List<string> list = getHeadBoxNameList();
        if (list == null)
        {
            UnityEngine.Debug.Log("服务器返回的头像框列表为空，请重新请求");
            return;
        }
        headBoxList.Clear();
        headBoxList.AddRange(list);
    }
    private List<string> getHeadNameList()
    {
        List<string> headName = new List<string>();
        HeadTypeList headPicObj;
        // The order is fixed: only the first id of group 1, then all of group 0, then all of group
        // 2; groups with a null DataList are skipped.
        headPicObj = SettingDataHolder.Instance.SettingData.getOwnHeadPic[1];
        if (headPicObj.DataList != null)
        {
            headName.Add(headPicObj.DataList[0]);
        }
        headPicObj = SettingDataHolder.Instance.SettingData.getOwnHeadPic[0];
        if (headPicObj.DataList != null)
        {
            headName.AddRange(headPicObj.DataList);
        }
        headPicObj = SettingDataHolder.Instance.SettingData.getOwnHeadPic[2];
        if (headPicObj.DataList != null)
        {
            headName.AddRange(headPicObj.DataList);
        }

        return headName;
    }
    private List<string> getHeadBoxNameList()
    {
        List<string> headBoxName = new List<string>();
        HeadTypeList headBoxObj;
        TableSettingData tableSettingData = SettingDataHolder.Instance.SettingData;
        // Group 0 contributes only its first id, which is placed first.
        headBoxObj = tableSettingData.getOwnHeadBox[0];
        if (headBoxObj.DataList != null)
        {
            headBoxName.Add(headBoxObj.DataList[0]);
        }
        // Later groups are read from HeadBoxType.getMin()+1 up to getMax()+1 exclusive; for
        // example, min 0 and max 2 read groups 1 and 2, and any index at or past the list count is
        // skipped.
        int minIndex = HeadBoxType.getMin() + 1;
        int maxIndex = HeadBoxType.getMax() + 1;
        int count = tableSettingData.getOwnHeadBox.Count;
        for (int i = minIndex; i < maxIndex; i++)
        {
            if (i >= count)
            {
                continue;
            }
            headBoxObj = tableSettingData.getOwnHeadBox[i];
            if (headBoxObj.DataList != null)
            {
                headBoxName.AddRange(headBoxObj.DataList);
            }
        }

        return headBoxName;
    }
}
