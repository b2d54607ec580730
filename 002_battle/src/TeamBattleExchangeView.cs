/*
 * List view of exchange entries. It binds a currency icon, a score label and a scroll grid.
 * UpdateView fills the grid with one row per entry, reusing rows by name and creating missing ones
 * from a pooled prefab. The show and active handlers are stored and invoked from OnShowView and
 * OnActive, and tapping the background collider closes the view.
 */
using System;
using UnityEngine;
using GameFramework;

public class TeamBattleExchangeView : UIBaseView
{
    /// <summary>
    /// Row prefab loaded through the UI pool for each grid slot that does not exist yet.
    /// </summary>
    private const string path = "Assets/UIPrefab/MainCity/Team/Part_TeamFragmentItems.prefab";
    private Action<TeamBattleExchangeView> onShowViewEvent;
    private Action<TeamBattleExchangeView> onActiveViewEvent;

    private GameObject hideViewBtn;

    private UITexture mGoldSign;
    private UILabel mNum;
    private GameObject gridObject;
    private UIGrid mGrid;

    public static void show(Action<TeamBattleExchangeView> viewEvent)
    {
        // viewEvent runs from the ShowView callback and again with the returned view, so handlers
        // must cope with a null view and a second call.
        TeamBattleExchangeView view = UIManager.Instance.ShowView<TeamBattleExchangeView>(ViewID.UI_TeamBattleExchangeView, (View baseView) =>
        {
            viewEvent(baseView as TeamBattleExchangeView);
        });
        viewEvent(view);
    }

    protected override void InitViewProperty()
    {
        base.InitViewProperty();
        SetPopupViewProperty();

        this.ColliderMode = UIViewColliderMode.WithBg;    //碰撞
        this.ShowMode = UIViewShowMode.NeedBackgroundView;//窗口动画

        // Touching the background collider closes this view by its ID.
        this.ColliderEvent = () =>
        {
            uiManager.CloseView(ID);
        };
    }

    public void SetActiveViewEvent(Action<TeamBattleExchangeView> action)
    {
        onActiveViewEvent = action;
    }

    public void SetShowViewEvent(Action<TeamBattleExchangeView> action)
    {
        onShowViewEvent = action;
    }

    public void SetViewHideEvent(Action<TeamBattleExchangeView> action)
    {
        // Assignment replaces any previous click handler on the close button.
        UIEventListener.Get(this.hideViewBtn).onClick = (GameObject a) =>
        {
            action(this);
        };
    }

    protected override void OnBindViewElements()
    {
        base.OnBindViewElements();
        GameObject offset = this.transform.FindCom("offset");
        hideViewBtn = offset.FindCom("BtnClose");

        mGoldSign = offset.FindThenScript<UITexture>("MyGold/GoldSign");
        mNum = offset.FindThenScript<UILabel>("MyGold/num");
        gridObject = offset.FindCom("Scroll View/Grid");
        mGrid = gridObject.GetComponent<UIGrid>();
    }

    protected override void OnActive()
    {
        base.OnActive();
        if (onActiveViewEvent != null)
        {
            onActiveViewEvent(this);
        }
    }

    protected override void OnShowView()
    {
        base.OnShowView();
        if (onShowViewEvent != null)
        {
            onShowViewEvent(this);
        }
    }

    public void UpdateView(TeamBattleExchangeViewData data)
    {
        for(int i = 0;i<data.ExchangeItems.Count;i++)
        {
            // Rows are named by index, so the third entry always maps to Part_TeamFragmentItems_2
            // and is reused on later redraws instead of being created again.
            string objName = "Part_TeamFragmentItems_" + i;
            GameObject obj = gridObject.FindCom(objName);
            if (null == obj)
            {
                obj = UIPoolManager.Instance.GetUIPrefab(path, ViewID.UI_TeamBattleExchangeView);
                UIUtility.AddChildToTarget(gridObject, obj);
                obj.name = objName;
            }
            obj.SetActive(true);

            TeamBattlePartExchangeItem item = obj.GetComponent<TeamBattlePartExchangeItem>();
            if (null == item)
            {
                // A row from the pool may lack the script, so the script is added on first use.
                item = obj.AddComponent<TeamBattlePartExchangeItem>();
            }
            item.ShowItem(data.ExchangeItems[i], data.IntergralId);
        }
        // Tells the NGUI grid to lay out its children again after rows were added or enabled.
        mGrid.repositionNow = true;

        UpdateOtherView(data.IntergralId, data.MyIntergral);
    }

    private void UpdateOtherView(int intergralId,int count)
    {
        GameUtil.LoadItemIcon(mGoldSign, intergralId, ViewID.Invaild);
        mNum.text = count.ToString();
    }

}
