/*
 * Popup for the ShenGongBao activity, showing a list of reward tiers, a header with progress
 * toward the nearest unclaimed tier, and a countdown. Show opens it through UIManager, runs the
 * caller's init action, and sends a red-point request if the item has not been viewed. Each
 * refresh reads the current item from ShenGongBaoHolder into the static baseItem and sorts its sub
 * items by config id. It then fills cached ShenGongBaoPartItem cells, one per index, and
 * repositions the table. Button handlers come from the logic class through the Set*Event methods.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GameFramework;
using UnityEngine;

public class ShenGongBaoView : UIBaseView
{
    private const string mPartItemPath = "Assets/UIPrefab/MainCity/ShenGongBao/Part_SGBItem.prefab";
    private string mItemName = "Part_SGBItem_{0}";
    private Action<ShenGongBaoView> onShowViewEvent;
    private List<GameObject> subItemGoCacheList = new List<GameObject>();
    private ShenGongBaoViewData data;

    private GameObject mRoot;
    private GameObject mCloseBtn;
    private UILabel mNum;
    private UILabel mCurrentProNum;
    private UILabel mTime;
    private UISlider mCurrentPro;
    private GameObject mTable;
    private GameObject mBtnRecharge;

    private GameObject mTopPanel;
    private GameObject mTopTips;

    /// <summary>
    /// Static so that ActivityShowed, which runs without an instance, and the instance refreshes
    /// share the last fetched item.
    /// </summary>
    public static ShenGongBaoItem baseItem;

    public static void Show(Action<ShenGongBaoView> InitEvent)
    {
        // InitEvent is passed as the show callback and is also called with the returned view;
        // InitViewEvent ignores a null view.
        var view = UIManager.Instance.ShowView<ShenGongBaoView>(ViewID.UI_ShenGongBao, (baseView) =>
        {
            InitEvent(baseView as ShenGongBaoView);
        });
        InitEvent(view);

        ActivityShowed();
    }

    protected override void InitViewProperty()
    {
        base.InitViewProperty();
        SetPopupViewProperty();
    }

    protected override void OnBindViewElements()
    {
        base.OnBindViewElements();

        mRoot = base.gameObject.FindCom("offset");
        mCloseBtn = mRoot.FindCom("BtnClose");
        mTopPanel = mRoot.FindCom("TopPanel");
        mTopTips = mRoot.FindCom("TopTips");
        mNum = mRoot.FindThenScript<UILabel>("TopPanel/Num");
        mCurrentPro = mRoot.FindThenScript<UISlider>("TopPanel/Progress");
        mCurrentProNum = mRoot.FindThenScript<UILabel>("TopPanel/Progress/Num");
        mTime = mRoot.FindThenScript<UILabel>("Time");
        mTable = mRoot.FindCom("Scroll View/Table");
        mBtnRecharge = mRoot.FindCom("BtnRecharge");

        // UpdateTitle later fetches this component from mRoot to drive the countdown.
        mRoot.AddComponent<ActivityTimeCD>();
    }

    protected override void OnActive()
    {
        base.OnActive();
        UpdateView(data);
    }

    public void UpdateView(ShenGongBaoViewData data)
    {
        // The argument is not read; the item comes from the holder.
        baseItem = ShenGongBaoHolder.Instance.GetItem();
        UpdateSubItems(baseItem);
        UpdateTitle(baseItem);
    }

    void UpdateSubItems(ShenGongBaoItem baseItem)
    {
        if (baseItem.SubItemList == null)
        {
            GameDebug.LogError("data == null...");
            return;
        }
        // Sorts the holder's list in place, so other readers of SubItemList also see ascending
        // config Id order.
        baseItem.SubItemList.Sort((obj1, obj2) =>
        {
            return SortUtil.CompareAscending(obj1.Cfg.Id, obj2.Cfg.Id);
        });

        for (int i = 0; i < baseItem.SubItemList.Count; i++)
        {
            UpdateList(i, baseItem.SubItemList[i], baseItem);
        }
        mTable.GetComponent<UITable>().Reposition();
    }

    void UpdateList(int index, ShenGongBaoSubItem subItem, ShenGongBaoItem baseItem)
    {
        GameObject itemGo = null;
        ShenGongBaoPartItem part = null;
        // Cells are taken from the UI pool only when the index is beyond the cache, then reused by
        // index on later refreshes.
        if (index >= subItemGoCacheList.Count)
        {
            GameObject go = UIPoolManager.Instance.GetUIPrefab(mPartItemPath, ViewID.UI_ShenGongBao);
            itemGo = GameUtil.AddChild(mTable, go);
            subItemGoCacheList.Add(itemGo);
        }
        else
        {
            itemGo = subItemGoCacheList[index];
        }

        itemGo.SetActive(true);
        part = itemGo.ReuseOrAdd<ShenGongBaoPartItem>();
        // The parent item's config id serves as the activity id for claim requests.
        part.UpdateView(baseItem.CfgId, subItem);
    }

    void UpdateTitle(ShenGongBaoItem baseItem)
    {
        int count = baseItem.FinishCount;//当前已完成任务数量
        int currentCount = int.MaxValue;//目标任务数量
        int deMinCount = int.MaxValue;//差值

        // Picks the unclaimed tier with the smallest positive gap. With FinishCount 3 and
        // unclaimed AwardCounts 3, 5 and 10, the gaps are 0, 2 and 7, so deMinCount becomes 2 and
        // currentCount 5; a gap of 0 is skipped.
        foreach (ShenGongBaoSubItem subItem in baseItem.SubItemList)
        {
            ShenGongBaoSubCfg subCfg = ICfgHelper<ShenGongBaoSubCfgHelper, ShenGongBaoSubCfg>.instance.GetCfg(subItem.CfgId);
            if (subItem.IsGet == false)
            {
                int dValue = subCfg.AwardCount - count;
                if (dValue < deMinCount && dValue > 0)
                {
                    deMinCount = dValue;
                    currentCount = subCfg.AwardCount;
                }
            }
        }


        ShenGongBaoCfg cfg = ICfgHelper<ShenGongBaoCfgHelper, ShenGongBaoCfg>.instance.GetCfg(baseItem.CfgId);
        UnityEngine.Debug.Log (deMinCount.ToString());
        mNum.text = deMinCount.ToString();
        // With those numbers the slider reads 3/5 = 0.6 and the label shows "3 / 5". A value of
        // exactly 1 switches the label to localised text 323.
        mCurrentPro.value = (float)count / currentCount;
        mCurrentProNum.text = mCurrentPro.value != 1 ? count + " / " + currentCount : ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("323").Text;

        // With no qualifying tier, currentCount stays at int.MaxValue, and the progress header is
        // swapped for the tips panel.
        if (currentCount == int.MaxValue)
        {
            mTopPanel.SetActive(false);
            mTopTips.SetActive(true);
        }

        long startTime = 0;
        long endTime = 0;
        // A modified time from ActivityModifyDataHolder, keyed by config id and version, takes
        // precedence over the config's start and end strings.
        if (ActivityModifyDataHolder.Instance.GetActivityTime(baseItem.CfgId, baseItem.Cfg.Version, out startTime, out endTime))
        {
            ActivityUtil.UpdateTitleCD(mTime, mRoot.GetComponent<ActivityTimeCD>(), startTime, endTime);
        }
        else
        {
            ActivityUtil.UpdateTitleCD(mTime, mRoot.GetComponent<ActivityTimeCD>(), cfg.StartTimeStr, cfg.EndTimeStr);
        }
    }

    public void SetCloseBtnEvent(Action<ShenGongBaoView> action)
    {
        // Assigning onClick replaces any earlier handler, so calling this again rebinds rather
        // than stacks.
        UIEventListener.Get(mCloseBtn).onClick = (a) =>
        {
            action(this);
        };
    }

    public void SetGoRechargeBtnEvent(Action<ShenGongBaoView> action)
    {
        UIEventListener.Get(mBtnRecharge).onClick = (a) =>
        {
            action(this);
        };
    }

    public void SetShowViewEvent(Action<ShenGongBaoView> action)
    {
        onShowViewEvent = action;
    }

    private static void ActivityShowed()
    {
        baseItem = ShenGongBaoHolder.Instance.GetItem();
        //未查看过才发协议
        if (baseItem.HasViewed == false)
        {
            // The request carries the item's config id as extra info; its response callback does
            // nothing.
            RedPointService.RedPointServiceRequest rpsReq = new RedPointService.RedPointServiceRequest();
            rpsReq.reqType = RedPointService.RequestType.REQ_SET_NEED_TIP;
            rpsReq.id = CONFIG_RedPoint.RedPointMap.GetRedPointTypeByIndex(64);
            rpsReq.extraInfo = baseItem.CfgId;
            Action<int, int, RedPointService.RedPointServiceResponse> onCallBack = delegate(int arg1, int arg2, RedPointService.RedPointServiceResponse resp)
            {

            };

            RequestSender.SendMessage<RedPointService.RedPointServiceRequest, RedPointService.RedPointServiceResponse>(
                MsgDef.Command.EN_MSG_NEW_REDPOINT, rpsReq, onCallBack);
        }
    }
}
