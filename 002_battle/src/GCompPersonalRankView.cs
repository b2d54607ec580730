/*
 * Displays the personal ranking screen with three tabs (score, consecutive wins and kills) and
 * reuses row objects across refreshes. The logic class sets the data getter and the toggle
 * handler, and UpdateView then syncs the toggles, lays out rows from RankList, sets the title from
 * the match type and sets the caption from the rank type. Row objects come from a prefab on demand
 * and stay in rankItemList; each refresh hides them all and reactivates only as many as the list
 * needs.
 */
using System.Collections.Generic;
using UnityEngine;

public class GCompPersonalRankView : GameFramework.UIBaseView
{
    // 组件
    private UIButton btnClose;
    private UITable table;
    private UIScrollView scroll;
    private UIToggle toggleScore;
    private UIToggle toggleWin;
    private UIToggle toggleKill;
    private UILabel labelTitle;
    private UILabel labelLast;

    /// <summary>
    /// Keeps the toggle handlers from being attached more than once per view instance.
    /// </summary>
    private bool initToggleEvent;
    
    // 界面数据委托响应
    private System.Func<GCompPersonalRankViewData> GetViewData;
    /// <summary>
    /// Assigned through ToggleChangeAction and called from the toggle handlers, so it must be set
    /// before any toggle changes.
    /// </summary>
    private System.Action<GCompPersonalRankType, bool> ToggleChange;

    // 服务器数据界面缓存
    public List<GameObject> rankItemList = new List<GameObject>();

    /// <summary>
    /// 用于显示该视图
    /// </summary>
    public static void ShowView(GameFramework.UIActiveEvent activeEvent)
    {
        uiManager.ShowView<GCompPersonalRankView>(ViewID.GCompPersonalRank, activeEvent);

        GCompPersonalRankView view = uiManager.GetView(ViewID.GCompPersonalRank) as GCompPersonalRankView;
        // Unity's object test rejects both null and a destroyed view before activeEvent runs.
        if (view)
        {
            activeEvent(view);
        }
    }

    // 更新界面数据
    public void UpdateView()
    {
        // Toggles are synced before the rows are laid out, and the title and caption are then set
        // from the same data.
        GCompPersonalRankViewData viewData = GetViewData();

        InitToggle(viewData);
        InitRankItem(viewData);
        InitTitle(viewData);
    }
	
    // 更新界面标题
    void InitTitle(GCompPersonalRankViewData viewData)
    {
        labelLast.text = LabelLastDesc(viewData.RankType);            
        // Reads MatchData.TopType, so MatchData must be non-null whenever the view refreshes.
        labelTitle.text = GetTitleDesc(viewData.MatchData.TopType);
    }
    
    // 获取界面标题
    string GetTitleDesc(GCompMatchTopType tType)
    {
        // Each of the four match types maps to its own config text by key; any other type gives an
        // empty title.
        if (tType == GCompMatchTopType.TopWholeMatch)
        {
            return ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("538").Text;
        }
        if (tType == GCompMatchTopType.Top8)
        {
            return ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("539").Text;
        }
        
        if (tType == GCompMatchTopType.Top4)
        {
            return ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("540").Text;
        }
        
        if (tType == GCompMatchTopType.Top2)
        {
            return ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("541").Text;
        }
        return string.Empty;        
    }
    
    
    // 总排行切换按钮初始化
    void InitToggle(GCompPersonalRankViewData viewData)
    {
        // Exactly one toggle is on for each of the three known rank types; any other type leaves
        // all three off.
        toggleScore.value = viewData.RankType == GCompPersonalRankType.RankScore;
        toggleWin.value = viewData.RankType == GCompPersonalRankType.RankContinueWin;
        toggleKill.value = viewData.RankType == GCompPersonalRankType.RankKill;  
        // Handlers are attached only on the first call, and later calls only sync the toggle
        // values.
        if (initToggleEvent)
            return;
      
        // Each handler reports its own rank type together with the toggle's new value, so the
        // logic hears from both the selected and the deselected toggle.
        EventDelegate.Set(toggleScore.onChange,
            delegate()
            {
                ToggleChange(GCompPersonalRankType.RankScore, toggleScore.value);
            });
        EventDelegate.Set(toggleWin.onChange,
            delegate()
            {
                ToggleChange(GCompPersonalRankType.RankContinueWin, toggleWin.value);
            });            
        EventDelegate.Set(toggleKill.onChange,
            delegate()
            {
                ToggleChange(GCompPersonalRankType.RankKill, toggleKill.value); 
            });      

        initToggleEvent = true;
    }
    
    // 更新界面说明文字
    string LabelLastDesc(GCompPersonalRankType rType)
    {
        // Picks the caption text by rank type; a type outside the three known ones gives an empty
        // caption.
        if (rType == GCompPersonalRankType.RankContinueWin)
        {
            return ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("542").Text;
        }
        else if (rType == GCompPersonalRankType.RankKill)
        {
            return ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("543").Text;
        }
        else if (rType == GCompPersonalRankType.RankScore)
        {   
            return ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("544").Text;
        }
        return string.Empty;
    }

    // 排行数据初始化       
    void InitRankItem(GCompPersonalRankViewData viewData)
    {
        // 隐藏所有item
        for (int i = 0; i < rankItemList.Count; i++)
        {
            rankItemList[i].SetActive(false);
        }     
        // 数据更新
        for (int i = 0; i < viewData.RankList.Count; i++)
        {
            GameObject rankItemGO = GetRankItemFromCache(i);
            GCompPersonalRankItem rankItem = rankItemGO.GetComponent<GCompPersonalRankItem>();               
            rankItem.UpdateView(viewData.RankList[i], i);                            
        }
        // tableview最终刷新,大小重置
        table.repositionNow = true;
        scroll.ResetPosition();        
    }

    // 获取RankItem界面
    GameObject GetRankItemFromCache(int index)
    {
        GameObject obj = null;
        // 新生成数据,需要实例化
        if (index >= rankItemList.Count)
        {
            obj = GameFramework.UIPoolManager.Instance.GetUIPrefab(
                "Assets/UIPrefab/MainCity/GroupCompetition/Part_PersonalRank.prefab", ViewID.GCompPersonalRank);
            GameFramework.UIUtility.AddChildToTarget(table.gameObject, obj, false);
            GCompPersonalRankItem rankItem = obj.AddComponent<GCompPersonalRankItem>();
            // Init binds the row's widgets and must run before the row's first UpdateView.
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

    
    // 界面初始化
    protected override void InitViewProperty ()
    {
        base.InitViewProperty ();            
		
        // Applies the popup property, where the group ranking view applies the normal one.
        SetPopupViewProperty();
    }

    // 绑定界面元素
    protected override void OnBindViewElements ()
    {
        base.OnBindViewElements ();
     
        // All paths sit under offset; UpdateView and BtnCloseClick rely on these references being
        // set.
        btnClose = gameObject.FindCom("offset/Btn_Close").GetComponent<UIButton>();
        table = gameObject.FindCom("offset/Scroll View/Table").GetComponent<UITable>();
        scroll = gameObject.FindCom("offset/Scroll View").GetComponent<UIScrollView>();
        toggleScore = gameObject.FindCom("offset/BtnPersonalPoint").GetComponent<UIToggle>();
        toggleWin = gameObject.FindCom("offset/BtnHighest").GetComponent<UIToggle>();
        toggleKill = gameObject.FindCom("offset/BtnPersonalKill").GetComponent<UIToggle>();
        labelTitle = gameObject.FindCom("offset/Background/Title1/TitleLabel1").GetComponent<UILabel>();
        labelLast = gameObject.FindCom("offset/Background/Labellast").GetComponent<UILabel>();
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
    /// 界面数据委托赋值
    /// </summary>
    /// <param name="aFunc"></param>
    public void SetViewData(System.Func<GCompPersonalRankViewData> aFunc)
    {
        GetViewData = aFunc;
    }

    /// <summary>
    /// 界面左侧toggle委托赋值
    /// </summary>
    /// <param name="anAction"></param>
    public void ToggleChangeAction(System.Action<GCompPersonalRankType, bool> anAction)
    {
        ToggleChange = anAction;
    }
}
