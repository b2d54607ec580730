/*
 * Builds the PvE entry screen. On bind it creates one PveItem per configured copy, orders them by
 * sortNum, splits them between a top and a bottom grid, and keeps items and itemCfgs as parallel
 * lists. initData later passes activity data to each tile by matching copy types, UpdateHotPoint
 * forwards red-point changes, and hiding the view stops every tile's countdown.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using GameFramework;

public class UIPVEEntryView : UIBaseView
{
    /// <summary>
    /// Prefab instantiated once for each entry tile.
    /// </summary>
    private const string path = "Assets/UIPrefab/MainCity/Pve/PART_PvEEntry.prefab";
    [HideInInspector]
    public GameObject ui;

    private GameObject m_BtnBack;
    private Transform m_GridPVE_Top;
    private Transform m_GridPVE_Bottom;
    private GameObject itemPrefab;

    private List<PveItem> items = new List<PveItem>();
    private List<CONFIG_pve.copyEntry> copyList;
    private List<CONFIG_pve.copyEntry> itemCfgs = new List<CONFIG_pve.copyEntry>();

    public Hashtable itemList = new Hashtable();

    public static UIPVEEntryView Show(UIActiveEvent recoverEvent)
    {   
        UIPVEEntryView view = UIManager.Instance.ShowView<UIPVEEntryView>(ViewID.UIPVEEntry, recoverEvent);
        // recoverEvent is invoked right after ShowView returns, with the view that ShowView
        // returned.
        recoverEvent(view);

        return view;
    }

    protected override void OnShowView()
    {
        base.OnShowView();
        PVEEntryLogic.PVEBackSend();
    }

    protected override void OnHideView(Action callbackAction = null)
    {
        base.OnHideView(callbackAction);

        foreach (var item in items)
        {
            // Unity's bool check skips tiles whose objects are already destroyed.
            if (item)
            {
                item.CancelRunLoop();
            }
        }
    }

    protected override void InitUIView()
    {
       
    }

    protected override void OnBindViewElements()
    {
        PVEEntryLogic.isInit = false;

        m_BtnBack = transform.Find("BtnBack").gameObject;
        m_GridPVE_Top = transform.Find("GridPVE_Top");
        m_GridPVE_Bottom = transform.Find("GridPVE_Bottom");
        
        copyList = CopyInfoCfgHelper.Instance.GetPVECopyEntryList();
        // Sorted ascending by sortNum; List.Sort is not stable, so entries with equal sortNum may
        // come out in any order.
        copyList.Sort(new CfgComparer());

        for (int i = 0, max = copyList.Count; i < max; i++)
        {
            var cfg = copyList[i];
            // Copy type 9 gets a tile only when world-boss data exists and reports Open.
            if (cfg.copyType == 9)
            {
                WBData wbData = WBDataHolder.Instance.Get();
                //世界boss不开启
                if (wbData == null || !wbData.Open)
                {
                    continue;
                }
            }
            // Uses the index in the sorted list, which still counts skipped entries. If index 2 is
            // skipped, indices 0, 1 and 3 fill the top grid and index 4 onward fills the bottom.
            if (i < 4)
            {
                GameObject go = UIPoolManager.Instance.GetUIPrefab(path, ViewID.UIPVEEntry);
                UIUtility.AddChildToTarget(m_GridPVE_Top.gameObject, go);
                go.name = "PveItem_" + i;
                var item = go.AddComponent<PveItem>();
                item.SetData(cfg);
                items.Add(item);
                itemCfgs.Add(cfg);
            }
            else
            {
                GameObject go = UIPoolManager.Instance.GetUIPrefab(path, ViewID.UIPVEEntry);
                UIUtility.AddChildToTarget(m_GridPVE_Bottom.gameObject, go);
                go.name = "PveItem_" + i;
                var item = go.AddComponent<PveItem>();
                item.SetData(cfg);
                items.Add(item);
                itemCfgs.Add(cfg);
            }
        }
        // Both grids are repositioned once, after all tiles are added.
        m_GridPVE_Top.GetComponent<UIGrid>().repositionNow = true;
        m_GridPVE_Bottom.GetComponent<UIGrid>().repositionNow = true;

        GoEventHelper.GetEvtListener(m_BtnBack).onClick = PVEEntryLogic.OnButtonBackClose;
    }
    
    public void initData(List<PveService.PveActivity> list)
    {
        PveService.PveActivity info = null;
        // Each tile gets the last activity in list whose copyTpe matches its config. With no
        // match, info stays null, and UpdataItem then hides that tile's countdown.
        for (int i = 0, max = items.Count; i < max; i++)
        {
            info = null;
            var item = items[i];
            // Pairs items[i] with the config it was bound with, so skipped entries do not shift it.
            var cfg = itemCfgs[i];
            if (item == null || cfg == null) continue;

            for (int j = 0, jmax = list.Count; j < jmax; j++)
            {
                if (list[j] != null && list[j].copyTpe == cfg.copyType)
                {
                    info = list[j];
                }
            }

            item.UpdataItem(info);
        }
    }
    public void UpdateHotPoint(int type,bool show)
    {
        if (items != null && items.Count > 0)
        {
            foreach (var item in items)
            {
                item.RefreshHotPoint(type, show);
            }
        }
    }

    /// <summary>
    /// Orders ascending by sortNum; equal values compare as 0.
    /// </summary>
    public class CfgComparer : IComparer<CONFIG_pve.copyEntry>
    {
        public int Compare(CONFIG_pve.copyEntry left, CONFIG_pve.copyEntry right)
        {
            if (left.sortNum < right.sortNum)
                return -1;
            else if (left.sortNum > right.sortNum)
                return 1;
            return 0;
        }
    }
}
