/*
 * Popup for exchanging awakening fragments. It holds a scrollable grid of fragment items, a
 * balance icon and label, a refresh-time label, and two buttons whose actions the caller supplies.
 * The view holds no exchange rules of its own. WakenPieceExchangeLogic fills it through the
 * setters and BindingViewData, receives item clicks, and is told when the view hides.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using GameFramework;

public class WakenPieceExchangeView : UIBaseView
{
    private Transform tFragmentExchange;
    private GameObject btnClose;


    private GameObject btnRight;
    private GameObject btnLeft;


    private UISprite wakenIcon;
    private UILabel lblAwakenPiece;




    private UILabel lblRefreshTime;
    private UIScrollView rewardScrollView;
    private UIGrid rewardGrid;

    private string partFragmentItem;

    public static WakenPieceExchangeView Show()
    {
        return UIManager.Instance.ShowView<WakenPieceExchangeView>(ViewID.WakenPieceExchangeView);
    }

    protected override void InitViewProperty()
    {
        base.InitViewProperty();
        SetPopupViewProperty();
    }

    protected override void OnBindViewElements()
    {
        base.OnBindViewElements();
        tFragmentExchange = transform;
        btnClose = tFragmentExchange.Find("offset/Btn_Close").gameObject;
        btnRight = tFragmentExchange.Find("offset/BtnRight").gameObject;
        btnLeft = tFragmentExchange.Find("offset/BtnLeft").gameObject;
        wakenIcon = tFragmentExchange.Find("offset/Speed/ect").GetComponent<UISprite>();
        lblAwakenPiece = tFragmentExchange.Find("offset/Speed/num").GetComponent<UILabel>();
        lblRefreshTime = tFragmentExchange.Find("offset/RefreshTime").GetComponent<UILabel>();
        rewardScrollView = tFragmentExchange.Find("offset/Scroll View").GetComponent<UIScrollView>();
        rewardGrid = tFragmentExchange.Find("offset/Scroll View/Grid").GetComponent<UIGrid>();

        btnClose.GetEvtListener().onClick = OnBtnCloseClick;

        partFragmentItem = PartFragmentItem.GetItemPrefab();
    }

    protected override void OnShowView()
    {
        base.OnShowView();
    }

    /// <summary>
    /// The logic is notified only after the base hide has finished.
    /// </summary>
    protected override void OnHideView(Action callbackAction = null)
    {
        base.OnHideView(callbackAction);
        WakenPieceExchangeLogic.GetInstance().OnViewClose();
    }

    /// <summary>
    /// Takes a snapshot of the grid's children before adding any, so tempList holds only the rows
    /// that existed at the start. Rows are reused by index, and new ones come from the pool once
    /// the index passes that count. Extra old rows are hidden. The second pass calls SetData again
    /// on every old row that is still active. Its index is always below list.Count, because rows at
    /// or past that count were just hidden, so list[i] stays in range. Rows created in this call
    /// are set only once.
    /// </summary>
    public void BindingViewData(List<CommodityData> list)
    {
        Transform reward = rewardGrid.transform;
        List<Transform> tempList = new List<Transform>();
        tempList.Clear();
        tempList.AddRange(rewardGrid.GetChildList());
        int num = reward.childCount;
        int index = 0;
        foreach (CommodityData item in list)
        {
            PartFragmentItem temp = null;
            if (index >= num)
            {
                temp = UIPoolManager.Instance.GetUIPrefab(partFragmentItem, ViewID.WakenPieceExchangeView).AddComponent<PartFragmentItem>();
                UIUtility.AddChildToTarget(rewardGrid.gameObject, temp.gameObject, false, (int)ViewID.Invaild);
            }
            else
            {
                temp = rewardGrid.GetChild(index).GetComponent<PartFragmentItem>();
                temp.gameObject.SetActive(true);
            }
            temp.SetData(item, true);
            index++;
        }
        if (index <= tempList.Count)
        {
            for (int i = index; i < tempList.Count; i++)
            {
                GameObject go = rewardGrid.GetChild(i).gameObject;
                go.SetActive(false);
            }
        }
        for (int i = 0; i < tempList.Count; i++)
        {
            if (tempList[i].gameObject.activeSelf)
            {
                PartFragmentItem fragment = tempList[i].gameObject.GetComponent<PartFragmentItem>();
                fragment.SetData(list[i], true);
            }
        }
        rewardGrid.repositionNow = true;
    }

    /// <summary>
    /// Closes the view by its own ID through uiManager.
    /// </summary>
    public void OnBtnCloseClick(GameObject obj)
    {
        uiManager.CloseView(ID);
    }

    //兑换
    public void OnBtnRightClick(Action action)
    {
        // Despite the click-style name, this only stores the supplied action as the exchange
        // button's handler, replacing any earlier one.
        btnRight.GetComponent<UIButton>().SetClickEvent(action);
    }

    //刷新
    public void OnBtnLeftClick(Action action)
    {
        // In the same way, this sets the refresh button's handler to the supplied action.
        btnLeft.GetComponent<UIButton>().SetClickEvent(action);
    }

    /// <summary>
    /// Expects go to carry a PartFragmentItem and forwards that component to the logic.
    /// </summary>
    public void OnFragmentItemClick(GameObject go)
    {
        PartFragmentItem item = go.GetComponent<PartFragmentItem>();
        WakenPieceExchangeLogic.GetInstance().OnFragmentItemClick(item);
    }

    public void SetRefreshTime(String value)
    {
        lblRefreshTime.text = value;
    }

    public void SetWakenIcon(string value)
    {
        wakenIcon.spriteName = value;
    }

    public void SetWakenPiece(string value)
    {
        lblAwakenPiece.text = value;
    }
}
