/*
 * Builds and refreshes the red-envelope activity panel inside the activity main screen.
 * InitGameObjects instantiates the content and title prefabs once and binds their widgets. It has
 * to run before UpdateView, because every Update step writes to those bound fields. UpdateView
 * stores the item and then redraws three areas: the title with its countdown, up to seven daily
 * packet slots, and the bottom bar. In the bottom bar, the item's reward status decides the button
 * label and click action. Only the CanTake action can call
 * ActivityRedEnvelopTypeLogic.GainRedEnvelopeReward.
 */
using System;
using System.Collections.Generic;
using DataSyn;
using GameFramework;
using UnityEngine;

public class ActivityRedEnvelopeTypeView : IActivityItemView
{
    /// <summary>
    /// Set by UpdateView. The click delegates read it when clicked, so they see the item from the
    /// latest update.
    /// </summary>
    private ActivityRedEnvelopeTypeItem baseItem;
    private bool hasLoadedPrefabs;
    private GameObject containerGO;
    private GameObject titleGO;
    private UILabel activityTitle;
    private UILabel activityDesc;
    private UILabel activityTimeCD;
    private UILabel labelCurrentDay;
    private UILabel labelDistance;
    private UILabel labelAccumulate;
    private UIButton buttonGain;
    private UILabel labelBtnGainDesc;
    private UITexture titleBg;
    private List<GameObject> redPackets = new List<GameObject>();
    private GameObject headDescGO;

    public void InitView(GameObject toggleTitleNode, GameObject contentNode)
    {
        InitGameObjects(toggleTitleNode, contentNode);
        containerGO.SetActive(true);
        titleGO.SetActive(true);
    }

    public void ShowAllSubItem()
    {
        titleGO.gameObject.SetActive(true);
        containerGO.gameObject.SetActive(true);
    }

    public void InitGameObjects(GameObject toggleTitleNode, GameObject contentNode)
    {
        // Later calls return at once, so switching back to this tab reuses the instantiated
        // prefabs instead of adding copies.
        if (hasLoadedPrefabs)
        {
            return;
        }
        GameObject containerPrefab = AssetManager.Instance.LoadRes("Assets/UIPrefab/MainCity/Activity/UI_RedPacket.prefab", typeof(GameObject)) as GameObject;
        GameObject titlePrefab = AssetManager.Instance.LoadRes("Assets/UIPrefab/MainCity/Activity/Part_ActivityCountTypeTitle.prefab", typeof(GameObject)) as GameObject;
        containerGO = ActivityUtil.AddPrefabToTarget(contentNode,containerPrefab );
        titleGO = ActivityUtil.AddPrefabToTarget(toggleTitleNode, titlePrefab);
        // UpdateTitle later fetches this component with GetComponent to drive the countdown.
        titleGO.AddComponent<ActivityTimeCD>();
        BindElements();
        hasLoadedPrefabs = true;
    }

    private void BindElements()
    {
        activityTitle = titleGO.FindCom("bg_Title/Title").GetComponent<UILabel>();
        activityDesc = titleGO.FindCom("Label_explain2").GetComponent<UILabel>();
        activityTimeCD = titleGO.FindCom("bg_time/time").GetComponent<UILabel>();
        // Exactly seven slots, Item_0 to Item_6, are bound. Sub-items beyond the seventh are
        // skipped when drawing.
        for (int i = 0; i < 7; i++)
        {
            redPackets.Add(containerGO.FindCom(string.Format("offset/RedPacket/Item_{0}",i)));
        }

        labelCurrentDay = containerGO.FindCom("offset/Bottem/CurrentDay").GetComponent<UILabel>();
        labelDistance = containerGO.FindCom("offset/Bottem/Distance").GetComponent<UILabel>();
        labelAccumulate = containerGO.FindCom("offset/Bottem/Accumulate").GetComponent<UILabel>();
        buttonGain = containerGO.FindCom("offset/Bottem/Btn_Receive").GetComponent<UIButton>();
        labelBtnGainDesc = containerGO.FindCom("offset/Bottem/Btn_Receive/Label").GetComponent<UILabel>();
        titleBg = titleGO.FindCom("BG").GetComponent<UITexture>();
        headDescGO = titleGO.FindCom("Label_explain1");

    }

    public void HideAllSubItem()
    {
        // These null checks let hiding run before InitGameObjects has created anything.
        if (containerGO != null)
        {
            containerGO.SetActive(false);
        }
        if (titleGO!=null)
        {
            titleGO.SetActive(false);
        }
    }

    public void UpdateView(IActivityItem countTypeItem)
    {
        baseItem = countTypeItem as ActivityRedEnvelopeTypeItem;
        UpdateTitle();
        UpdateRedEnvelops();
        UpdateBottom();
    }

    public void UpdateWhenDataChange(IActivityItem item)
    {
        UpdateView(item);
    }
    private void UpdateTitle()
    {
        int discount = ICfgHelper<ActivityRedEnvelopeTypeSubCfgHelper, ActivityRedEnvelopeTypeSubCfg>.instance.GetDiscountByDay(baseItem.Day);
		// Only the exact substring "10%" is replaced, by the discount for the item's current day.
		// For example, with a discount of 30 it becomes "30%".
		string txt = baseItem.Cfg.TitleBG.Replace ("10%", discount + "%");
        activityDesc.text = txt;
        // The description header is shown only when the config has TitleBG text.
        headDescGO.SetActive(!string.IsNullOrEmpty( baseItem.Cfg.TitleBG));
        activityTitle.text = baseItem.Cfg.BgTitle;
        titleBg.mainTexture = GameUtil.LoadTextureFromUI(baseItem.Cfg.Bg, ViewID.ActivityMain);
        long startTime = 0;long endTime = 0;
        // The countdown shows the vice window when an override exists, and otherwise the config
        // start to EndTime.
        if (ActivityModifyDataHolder.Instance.GetActivityViceTime(baseItem.CfgId,baseItem.Cfg.Version,out startTime,out endTime))
        {
            ActivityUtil.UpdateTitleCD(activityTimeCD, titleGO.GetComponent<ActivityTimeCD>(), startTime, endTime);
        }
        else
        {
            ActivityUtil.UpdateTitleCD(activityTimeCD, titleGO.GetComponent<ActivityTimeCD>(), baseItem.Cfg.StartTime, baseItem.Cfg.EndTime);
        }
    }
    /// <summary>
    /// Orders sub-items by ascending Day, so slot 0 holds the earliest day.
    /// </summary>
    private static Comparison<ActivityRedEnvelopeTypeSubItem> comparison = delegate(
        ActivityRedEnvelopeTypeSubItem arg1, ActivityRedEnvelopeTypeSubItem arg2)
    {
        return arg1.Day - arg2.Day;
    }; 
    private void UpdateRedEnvelops()
    {
        // Sorts the item's own list in place, so slot order follows day order even if sync
        // delivered the sub-items in another order.
        baseItem.SubItemList.Sort(comparison);
        for (int i = 0; i < baseItem.SubItemList.Count; i++)
        {
            ActivityRedEnvelopeTypeSubItem item = baseItem.SubItemList[i];
            if (i>=redPackets.Count)
            {
                continue;
            }
            GameObject coreObject = redPackets[i];
            // A slot counts as reached when the current day is at or past its day. With Day 3,
            // slots for days 1 to 3 show their count, and later slots show an empty label with
            // TimeNotTo visible.
            bool isTimeReach = baseItem.Day >= item.Day;
            coreObject.FindCom("Label").GetComponent<UILabel>().text = isTimeReach == false ? string.Empty : item.Count.ToString();
            coreObject.FindCom("time").GetComponent<UILabel>().text = string.Format(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("298").Text, item.Day);
            coreObject.FindCom("TimeNotTo").SetActive(!isTimeReach);

            // The handler is replaced on each update. It keeps this slot's isTimeReach but calls
            // CanGainReward at click time.
            UIEventListener.Get(coreObject).onClick = delegate 
            {
                string txt = GetClickTips(baseItem.CanGainReward(),isTimeReach,baseItem.TotalDay-baseItem.Day);
                UIMsgTips.Show(txt);
            };
        }
    }

    /// <summary>
    /// Picks the tip in priority order: if the claim window is open, text 299; else if the slot is
    /// reached, text 300 with the remaining days clamped at zero; otherwise text 301. For example,
    /// TotalDay 7 and Day 5 give 2.
    /// </summary>
    private string GetClickTips(bool canGainReward,bool timeReach,int dayDistance)
    {
        if (canGainReward==true)
        {
            return ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("299").Text;
        }
        if (timeReach == true)
        {
            return string.Format(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("300").Text, Mathf.Max(0, dayDistance));
        }
        return ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("301").Text;
    }
    private void UpdateBottom()
    {
        labelCurrentDay.text = string.Format(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("302").Text, baseItem.Day);
        // With TotalDay 7, Day 7 gives 0 and selects text 304, while Day 4 gives 3, which is
        // formatted into text 303.
        int diatanceDay = baseItem.TotalDay - baseItem.Day;
        string distanceWord = diatanceDay <= 0 ? ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("304").Text : string.Format(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("303").Text, diatanceDay);
        labelDistance.text = distanceWord;
        labelAccumulate.text = string.Format(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("305").Text, baseItem.GoldCount);
        EventDelegate.Callback eventDelegate =null;
        string btnTxt = string.Empty;
        // CanTake and ConditionNotMatch share button text 308 and differ only in what a click
        // does.
        switch (baseItem.GetRewardStatus())
        {
            case ActivityStatus.Finish:
                eventDelegate = delegate
                {
                    UIMsgTips.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("306").Text);
                };
                btnTxt = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("286").Text;
                break;
            case ActivityStatus.CanTake:
                eventDelegate = delegate
                {
                    // Zero gold shows tip 307 and sends no request.
                    if (baseItem.GoldCount == 0)
                    {
                        UIMsgTips.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("307").Text);
                    }
                    else
                    {
                        ActivityRedEnvelopTypeLogic.GainRedEnvelopeReward(baseItem);    
                    }
                };
                btnTxt = ICfgHelper<CodeChineseHelper, CodeChineseCfg >.instance.GetCfg("308").Text;
                break;
            case ActivityStatus.ConditionNotMatch:
                eventDelegate = delegate
                {
                    UIMsgTips.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("309").Text);
                };
                btnTxt = ICfgHelper<CodeChineseHelper, CodeChineseCfg >.instance.GetCfg("308").Text;
                break;
        }
        labelBtnGainDesc.text = btnTxt;
        // The button's delegate is replaced on every refresh, so only the latest status's action
        // runs.
        UIUtility.SetButtonEventDelegate(buttonGain, eventDelegate);
    }
}
