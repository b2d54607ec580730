/*
 * Displays the group ranking screen and reuses row objects across refreshes. The logic class
 * supplies the data getter and the toggle handler through SetViewData and SetToggleChangeAction,
 * then calls UpdateView through the view data's monitor. UpdateView lays out rows for the current
 * tab, syncs the two tab toggles and shows the matching bottom caption. Rows are created from a
 * prefab on demand and kept in rankItemList, so a smaller list only hides the surplus rows and
 * destroys none.
 */
using System.Collections.Generic;
using UnityEngine;

public class GCompGroupRankView : GameFramework.UIBaseView
{
    // 组件
    private UIButton btnClose;
    private UIGrid grid;
    private UIScrollView scrollView;
    private UIToggle toggleRankBattle;
    private UIToggle toggleRankChampion;
    private GameObject rankLabelGO;
    private GameObject championLabelGO;

    // 服务器数据缓存
    private List<GameObject> rankItemList = new List<GameObject>();
    
    // toggle初始化
    private bool initLeftToggle = false;
    
    /// <summary>
    /// Assigned by SetViewData; UpdateView calls it, so it must be set before the first refresh.
    /// </summary>
    private System.Func<GCompGroupRankViewData> GetViewData;
    private System.Action<GCompGroupRankType, bool> ToggleChange;

    /// <summary>
    /// 用于显示视图
    /// </summary>
    public static void ShowView(GameFramework.UIActiveEvent activeEvent)
    {
        uiManager.ShowView<GCompGroupRankView>(ViewID.GCompGroupRank, activeEvent);

        GCompGroupRankView view = uiManager.GetView(ViewID.GCompGroupRank) as GCompGroupRankView;
        // Unity's object test is false both for null and for a destroyed view, so activeEvent only
        // receives a live view.
        if (view)
        {
            activeEvent(view);
        }
    }

    // 更新界面
    public void UpdateView()
    {
        GCompGroupRankViewData viewData = GetViewData();

        InitRankItem(viewData);
        InitToggle(viewData);
        InitLabelChange(viewData);
    }
	
    // 底部切换框说明文字
    void InitLabelChange(GCompGroupRankViewData viewData)
    {        
        championLabelGO.SetActive(viewData.RankType == GCompGroupRankType.RankHistoryChampion);        
        rankLabelGO.SetActive(viewData.RankType == GCompGroupRankType.RankBattle);
    }
    
    // toggle初始化
    void InitToggle(GCompGroupRankViewData viewData)
    {
        // Each toggle is on exactly when RankType matches it; for any other type both toggles are
        // off.
        toggleRankBattle.value = viewData.RankType == GCompGroupRankType.RankBattle;
        toggleRankChampion.value = viewData.RankType == GCompGroupRankType.RankHistoryChampion;

        // EventDelegate.Set replaces the handler list, and the flag also keeps these closures from
        // being rebuilt on every refresh.
        if (!initLeftToggle)
        {
            EventDelegate.Set(toggleRankBattle.onChange,
                delegate()
                {
                    ToggleChange(GCompGroupRankType.RankBattle, toggleRankBattle.value);
                });
            EventDelegate.Set(toggleRankChampion.onChange,
                delegate()
                {
                    ToggleChange(GCompGroupRankType.RankHistoryChampion, toggleRankChampion.value);
                });
            initLeftToggle = true;
        }
    }
    
    // 排行数据初始化
    void InitRankItem(GCompGroupRankViewData viewData)
    {
        // 隐藏所有item
        for (int i = 0; i < rankItemList.Count; i++)
        {
            rankItemList[i].gameObject.SetActive(false);
        }     
        // 数据更新
        List<IGCompGroupRankInfo> rankInfoList = viewData.GetRankInfo();
        for (int i = 0; i < rankInfoList.Count; i++)
        {
            IGCompGroupRankInfo rankInfo = rankInfoList[i];
            GameObject rankItemGO = GetRankItemFromCache(i);
            // SetRankItem must come before UpdateView, which writes into the bound row.
            rankInfo.SetRankItem(rankItemGO.GetComponent<GCompGroupRankItem>());
            rankInfo.UpdateView(i);                            
        }
        // tableview最终刷新,大小重置
        grid.repositionNow = true;
        scrollView.ResetPosition();        
    }

    // 获取rankItem
    GameObject GetRankItemFromCache(int index)
    {
        GameObject obj = null;
        // 新生成数据,需要实例化
        if (index >= rankItemList.Count)
        {
            obj = GameFramework.UIPoolManager.Instance.GetUIPrefab(
                "Assets/UIPrefab/MainCity/GroupCompetition/Part_GCRankItem.prefab", ViewID.GCompGroupRank);
            GameFramework.UIUtility.AddChildToTarget(grid.gameObject, obj, false);
            GCompGroupRankItem rankItem = obj.AddComponent<GCompGroupRankItem>();
            rankItem.Init();
            rankItemList.Add(obj);
        }//从缓存中取
        else
        {
            obj = rankItemList[index];
            obj.SetActive(true);
        }
        return obj;
    }
    
    
    protected override void InitViewProperty ()
    {
        base.InitViewProperty ();

        // Applies the normal-view property, where the personal ranking view applies the popup one.
        SetNormalViewProperty ();
    }

    protected override void OnBindViewElements ()
    {
        base.OnBindViewElements ();

        // UpdateView and BtnCloseClick use these references, so binding must have happened before
        // either of them runs.
        btnClose = gameObject.FindCom("offset/BtnClose").GetComponent<UIButton>();
        grid = gameObject.FindCom("offset/Scroll View/Grid").GetComponent<UIGrid>();
        scrollView = gameObject.FindCom("offset/Scroll View").GetComponent<UIScrollView>();
        toggleRankBattle = gameObject.FindCom("offset/BtnGroupRank").GetComponent<UIToggle>();
        toggleRankChampion = gameObject.FindCom("offset/BtnChampion").GetComponent<UIToggle>();
        rankLabelGO = gameObject.FindCom("offset/Background/RankLabel");
        championLabelGO = gameObject.FindCom("offset/Background/PreviousLabel");        
    }

    /// <summary>
    /// 关闭界面委托
    /// </summary>
    public void BtnCloseClick()
    {
        // Closes this view by its own ID.
        GameFramework.UIUtility.SetButtonEventDelegate(btnClose, () => { uiManager.CloseView(ID); }, true);
    }

    /// <summary>
    /// 需要显示的view数据委托赋值
    /// </summary>
    /// <param name="aFunc"></param>
    public void SetViewData(System.Func<GCompGroupRankViewData> aFunc)
    {
        GetViewData = aFunc;
    }           
    
    /// <summary>
    /// 左侧toggle委托赋值
    /// </summary>
    /// <param name="anAction"></param>
    public void SetToggleChangeAction(System.Action<GCompGroupRankType, bool> anAction)
    {
        ToggleChange = anAction;
    }
}
