/*
 * Shows the group-copy map for one chapter and lets the player step to the next or previous
 * chapter. Show hands the call to Lua when an override is registered; otherwise it stores the
 * chapter id and opens GroupCopyMapView with viewInitFunc. viewInitFunc and UpdateFunc both
 * resolve the chapter record, then the current level's CopyCfg, then the map config from that
 * level's mapID. The arrow callbacks switch chaterID and rerun UpdateFunc on the view cached in
 * the static mapView.
 */
using UnityEngine;
using GameFramework;

public class GroupCopyMapLogic
{
    private string chaterID;
    private string mapId;

    private GroupCopyMapCfg m_DefaultWorldMapCfg;
    public CopyCfg m_CurCopyCfg;
    private static GroupCopyMapView mapView;

    /// <summary>
    /// The constructor is private, so this static instance is the one Show fills and whose
    /// viewInitFunc is handed to the view.
    /// </summary>
    static GroupCopyMapLogic viewLogic = new GroupCopyMapLogic();

    private GroupCopyMapLogic()
    {
    }

    private bool InitCopyData(string id)
    {
        this.chaterID = id;
        return true;
    }


    public static void Show(string id)
    {
        // A registered Lua function for this class and method replaces the C# path entirely,
        // including InitCopyData.
        if (CSharpFunctionToLua.Check("GroupCopyMapLogic", "Show"))
        {
            CSharpFunctionToLua.CallLuaFunction("GroupCopyMapLogic", "Show", new object[] { id });
            return;
        }

        viewLogic.InitCopyData(id);

        // chaterID must be set before this call, because ShowView runs viewInitFunc straight away
        // and it reads chaterID.
        GroupCopyMapView.ShowView(viewLogic.viewInitFunc);
    }
    
    private void SetDelegate(GroupCopyMapView view)
    {
        // Each handler reads chaterID when it is clicked, so ranking and rating open for whichever
        // chapter the arrows last switched to.
        view.SetBackBtnDelegate(delegate()
        {
            if (view)
            {
                view.SetViewClose();
            }
        });

        view.SetPaiMingDelegate(delegate()
        {
            GroupCopyHurtListViewLogic.Show(chaterID);
        });

        view.SetZhanLiPingDelegate(delegate()
        {
            // 战力评估
            GroupCopyWarPriceViewLogic.ShowView(chaterID);
        });

        view.SetNextMapDelegate(delegate()
        {
            NextMapButtonCallBack();
        });

        view.SetPrevMapDelegate(delegate()
        {
            this.PrevButtonCallBack();
        });
    }

    /// <summary>
    /// The view is kept in mapView because the arrow callbacks refresh it later with no view
    /// argument. The lookup chains record.CurLevelID (parsed as int) to CopyCfg, then mapID to
    /// GroupCopyMapCfg.
    /// </summary>
    private void viewInitFunc(GroupCopyMapView view)
    {
        mapView = view;
        GroupCopyMapRecord record = GroupCopyMapRecordHolder.Instance.GetRecordWithCfg(chaterID);
        
        // 重新获取cfg
        m_CurCopyCfg = CopyCfgHelper.Instance.GetCopyCfg(int.Parse(record.CurLevelID));
        
        // 重新获取总体配置
        m_DefaultWorldMapCfg = ICfgHelper<GroupCopyMapCfgHelper, GroupCopyMapCfg>.instance.GetCfg(m_CurCopyCfg.mapID.ToString());

        this.SetDelegate(view);
        
        view.UpdateView(viewLogic.m_DefaultWorldMapCfg, viewLogic.m_CurCopyCfg, record);
    }

    /// <summary>
    /// Repeats the viewInitFunc lookups without wiring the buttons again, since their handlers
    /// already read chaterID at click time.
    /// </summary>
    private void UpdateFunc(GroupCopyMapView view)
    {
        GroupCopyMapRecord record = GroupCopyMapRecordHolder.Instance.GetRecordWithCfg(chaterID);
        // 重新获取cfg
        m_CurCopyCfg = CopyCfgHelper.Instance.GetCopyCfg(int.Parse(record.CurLevelID));
        
        // 重新获取总体配置
        m_DefaultWorldMapCfg = ICfgHelper<GroupCopyMapCfgHelper, GroupCopyMapCfg>.instance.GetCfg(m_CurCopyCfg.mapID.ToString());
        
        view.UpdateView(viewLogic.m_DefaultWorldMapCfg, viewLogic.m_CurCopyCfg, record);
    }
    //后一个地图
    public void NextMapButtonCallBack()
    {
        // The checks run in order: the map config exists (tip 93), then a level follows EndLvID
        // and has a record (tip 586), then the record's UnlockLv is not above the guild level (tip
        // 587). Only after all of them does the chapter change.
        if (m_DefaultWorldMapCfg == null)
        {
            UIMsgTips.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("93").Text);
            return;
        }

        // 这里判断lv
        GroupCopyLevelCfg nextLevelCfg = ICfgHelper<GroupCopyLevelCfgHelper, GroupCopyLevelCfg>.instance.GetNextCfg(this.m_DefaultWorldMapCfg.EndLvID.ToString());
        if (nextLevelCfg == null)
        {
            UIMsgTips.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("586").Text);
            return;
        }
        GroupCopyMapRecord nextRecord = GroupCopyMapRecordHolder.Instance.GetRecordWithCfg(nextLevelCfg.ChaterID);

        if (nextRecord == null)
        {
            UIMsgTips.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("586").Text);
            return;
        }
        GroupBaseData groupData = GroupBaseDataHolder.Instance.get();
        if (nextRecord.UnlockLv > groupData.GroupLevel)
        {
            UIMsgTips.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("587").Text);
            return;
        }
        this.InitCopyData(nextRecord.ChaterID);
        
        this.UpdateFunc(mapView);
        return;
    }

    // 前一个地图
    public void PrevButtonCallBack()
    {

        if (m_DefaultWorldMapCfg == null)
        {
            UIMsgTips.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("93").Text);
            return;
        }

        // The previous chapter is found by stepping from the map's first level to its
        // previousLevelID. No unlock level is checked going backwards.
        CopyCfg copyCfg = CopyCfgHelper.Instance.GetCopyCfg(this.m_DefaultWorldMapCfg.StartLvID);

        GroupCopyLevelCfg prevLevelCfg = ICfgHelper<GroupCopyLevelCfgHelper, GroupCopyLevelCfg>.instance.GetCfg(copyCfg.previousLevelID.ToString());
        if (prevLevelCfg == null)
        {
            UIMsgTips.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("588").Text);
            return;
        }
        GroupCopyMapRecord beforeRecord = GroupCopyMapRecordHolder.Instance.GetRecordWithCfg(prevLevelCfg.ChaterID);
        if (beforeRecord == null)
        {
            UIMsgTips.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("588").Text);
            return;
        }
        this.InitCopyData(beforeRecord.ChaterID);

        this.UpdateFunc(mapView);
    }
}
