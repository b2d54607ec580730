/*
 * Window that lists the market's benefit offers and shows the current score and the next refresh
 * time. UpdateView builds one Part_PreferentialItem row per entry of the synced TargetSellRecord
 * item map, reusing rows found by indexed name and drawing each one through
 * PrecisionMarketPartItem. It then hides leftover rows and asks the UIGrid to lay them out again.
 * Text templates come from CodeChineseHelper entries 709 and 710, read when the view object is
 * constructed.
 */
using UnityEngine;
using GameFramework;
using System.Collections.Generic;
using System;

public class PrecisionMarketMainView : UIBaseView
{
    const string m_Path = "Assets/UIPrefab/MainCity/Preferential/Part_PreferentialItem.prefab";
    GameObject m_Root;
    GameObject m_CloseBtn;
    UILabel m_IntegrialCount;
    UILabel m_CountDown;
    GameObject m_GridObject;
    UIGrid m_GridComponent;
    int m_CountSecond;

    string m_ItemName = "Part_PreferentialItem_{0}";

    string m_CountDes = CodeChineseHelper.instance.GetCfg("709").Text;
    string m_IntegrialDes = CodeChineseHelper.instance.GetCfg("710").Text;

    public static void Show(Action<PrecisionMarketMainView> InitEvent)
    {
        PrecisionMarketMainView instance = UIManager.Instance.ShowView<PrecisionMarketMainView>(ViewID.PrecisionMarketMainView, delegate(View baseView)
        {
            InitEvent(baseView as PrecisionMarketMainView);
        });

        InitEvent(instance);
    }

    public void SetCloseBtnEvent(Action action)
    {
        UIEventListener.Get(m_CloseBtn).onClick = delegate(GameObject a)
        {
            action();
        };
    }

    protected override void OnBindViewElements()
    {
        base.OnBindViewElements();
        m_Root = base.gameObject.FindCom("offset");
        m_CloseBtn = m_Root.FindCom("BtnClose");
        m_IntegrialCount = m_Root.FindThenScript<UILabel>("Deductibles");
        m_CountDown = m_Root.FindThenScript<UILabel>("GoldCleanTime");
        m_GridObject = m_Root.FindCom("Scroll View/Grid");
        m_GridComponent = m_GridObject.GetComponent<UIGrid>();
    }

    protected override void InitViewProperty()
    {
        base.InitViewProperty();

        SetNormalViewProperty();
        ShowMode = UIViewShowMode.NeedBackgroundView;
        ColliderMode = UIViewColliderMode.WithBg;
        // Clicking the background collider closes this view by its id.
        ColliderEvent = delegate
        {
            uiManager.CloseView(ID);
        };
    }

    public void UpdateView(PrecisionMarketMainViewData data)
    {
        ShowItemList();
        ShowView();
    }

    void ShowView()
    {
        m_IntegrialCount.text = string.Format(m_IntegrialDes, PrecisionMarketRefreshData.Instance.CurScore);
        m_CountDown.text = GetCurTime(PrecisionMarketRefreshData.Instance.NextRefreshTime);
    }

    string GetCurTime(long timeStamp)
    {
        DateTime date = TimeUtil.GetDateByStamp(timeStamp);
        // Pads each time part to two digits, so 9 becomes 09. The six values fill template 709 in
        // the order year, month, day, hour, minute, second.
        string hour = date.Hour >= 10 ? date.Hour.ToString() : "0" + date.Hour;
        string minute = date.Minute >= 10 ? date.Minute.ToString() : "0" + date.Minute;
        string second = date.Second >= 10 ? date.Second.ToString() : "0" + date.Second;
        string curTime = string.Format(m_CountDes, date.Year, date.Month, date.Day, hour, minute, second);
        return curTime;
    }

    void ShowItemList()
    {
        TargetSellRecord data = TargetSellRecordHolder.Instance.get();
        int count = 0;
        if (data != null && data.ItemMap != null)
        {
            List<BenefitItems> listDatas = new List<BenefitItems>(data.ItemMap.Values);
            count = listDatas.Count;
            for (int i = 0; i < count; i++)
            {
                string itemName = string.Format(m_ItemName, i);
                GameObject itemObject = m_GridObject.FindCom(itemName);
                // Rows are matched by the name Part_PreferentialItem_{i}, so a row created once is
                // reused on later updates instead of being taken from the pool again.
                if (null == itemObject)
                {
                    itemObject = UIPoolManager.Instance.GetUIPrefab(m_Path, ViewID.PrecisionMarketMainView);
                    UIUtility.AddChildToTarget(m_GridObject, itemObject, true, ViewID.PrecisionMarketMainView);
                    itemObject.name = itemName;
                }
                // ShowItem also sets the row's visibility, hiding offers whose finish time has
                // passed.
                PrecisionMarketPartItem partItem = itemObject.ReuseOrAdd<PrecisionMarketPartItem>();
                partItem.ShowItem(listDatas[i]);
            }
        }

        int maxCount = m_GridObject.transform.childCount;

        // Hides rows past the current count, found by the same indexed name; for example, 5 rows
        // and 3 offers hides _3 and _4.
        for (int i = count; i < maxCount; i++)
        {
            string itemName = string.Format(m_ItemName, i);
            GameObject itemObject = m_GridObject.FindCom(itemName);
            if (null != itemObject)
            {
                itemObject.SetActive(false);
            }
        }

        // Asks the UIGrid to lay out the visible rows again.
        m_GridComponent.repositionNow = true;
    }
}
