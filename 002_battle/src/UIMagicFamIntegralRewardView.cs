/*
 * Score reward popup with a top area holding the total score, the rewards earned so far and a
 * press-and-hold formula panel, and a bottom scroll row of milestone items. OnBindViewElements
 * caches the widgets and records the scroll view's starting position. UpdateView lays out one
 * MagicFamIntegralRewardItem per milestone, lets each report its state, scrolls toward the first
 * relevant one, then redraws the earned rewards. The logic class owns the data and calls
 * UpdateView through the view data's monitor.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using GameFramework;
using magicSecret;

public class UIMagicFamIntegralRewardView : UIBaseView
{
    private static string path1 = "Assets/UIPrefab/MainCity/MagicFam/Part_MagicRewardItems.prefab";
    private static string path2 = "Assets/UIPrefab/MainCity/Common/Part_RewardItem.prefab";

    private Transform me;
    private UILabel totalIntegral;
    private GameObject m_table;
    private UITable table;
    private GameObject m_table1;                // 积分奖励
    private UITable table1;
    private GameObject returnBtn;
    private UILabel formula_label;              // 計算展示的字符;
    private GameObject calculation;             // 計算展示的父物件;
    private GameObject calculation_Btn;         // 點擊按鈕;
    private GameObject no_rewards;              // 没有获得的奖励;

    private GameObject scrollObject;
    private Vector3 scrollPos;

    public UIMagicFamIntegralRewardView()
    {
    }

    public static UIMagicFamIntegralRewardView show(Action<UIMagicFamIntegralRewardView> viewOpenEvent)
    {
        // viewOpenEvent is reached two ways: through the callback handed to ShowView, and by the
        // direct call below on the returned view.
        UIMagicFamIntegralRewardView view = UIManager.Instance.ShowView<UIMagicFamIntegralRewardView>(ViewID.UI_MagicReward, (baseView) =>
        {
            viewOpenEvent(baseView as UIMagicFamIntegralRewardView);
        });
        viewOpenEvent(view);
        return view;
    }

    public void SetHideEvent(Action<UIMagicFamIntegralRewardView> hideEvent)
    {
        UIEventListener.Get(returnBtn).onClick = delegate (UnityEngine.GameObject a)
        {
            hideEvent(this);
        };
    }

    public void SetCalculationShowEvent(Action<UIMagicFamIntegralRewardView, Boolean> action)
    {
        // onPress reports both press and release, and the state is passed on so the logic can show
        // or hide the formula.
        UIEventListener.Get(calculation_Btn).onPress = delegate (UnityEngine.GameObject go, bool state)
        {
            action(this, state);
        };
    }


    protected override void OnBindViewElements()
    {
        base.OnBindViewElements();

        me = this.transform.Find("offset");
        calculation_Btn = me.Find("Top/Btn_Details").gameObject;
        calculation = me.Find("Top/CalculationShow/").gameObject;
        formula_label = calculation.transform.Find("formula/formula_label").GetComponent<UILabel>() as UILabel;
        totalIntegral = me.Find("Top/Totalintegral/number").GetComponent<UILabel>();
        m_table = me.Find("Top/TotalProfit/Table").gameObject;
        no_rewards = me.Find("Top/TotalProfit/noreward").gameObject;
        table = m_table.GetComponent<UITable>();
        m_table1 = me.Find("Bottem/Scroll View/Table").gameObject;
        table1 = m_table1.GetComponent<UITable>();
        returnBtn = me.Find("Btn_Details").gameObject;


        scrollObject = me.FindCom("Bottem/Scroll View");
        // This starting local position is the base for every scroll target in UpdateView, so it
        // must be read before any SpringPanel moves the view.
        scrollPos = scrollObject.transform.localPosition;
    }

    public void UpdateView(UIMagicFamIntegralRewardViewData data)
    {
        totalIntegral.text = data.totalIntegral.ToString();

        int firstMidItem = -1;
        int firstOutItem = -1;
        // firstMidItem is the first one-based milestone that the item reports as in progress, and
        // firstOutItem is the first one it reports as out; whichever comes first decides the scroll
        // target.
        for (int i = 0; i < data.rewardScores.Count; i++)
        {
            string name = "Part_MagicRewardItems_" + i;
            GameObject s = m_table1.FindCom(name);
            if (null == s)
            {
                // New milestone items come from the UI pool and are named so that later refreshes
                // reuse them by index.
                s = UIPoolManager.Instance.GetUIPrefab(path1, ViewID.UI_MagicReward);
                UIUtility.AddChildToTarget(m_table1, s);
                s.name = name;
            }
            MagicFamIntegralRewardItem item = s.GetComponent<MagicFamIntegralRewardItem>();
            if (null == item)
            {
                item = s.AddComponent<MagicFamIntegralRewardItem>();
            }
            item.bindElement();
            item.updateItem(data.rewardScores[i]);
            bool IsMidle = false;
            bool isOut = true;
            // Both flags are out parameters, so the values set just above are always replaced by
            // updateState.
            item.updateState(data, out IsMidle, out isOut);
            if (IsMidle && firstMidItem == -1)
            {
                firstMidItem = i + 1;
            }
            if (isOut && firstOutItem == -1)
            {
                firstOutItem = i + 1;
            }
            // Items are placed by hand 260 apart starting at x 131, so item 2 sits at x 651.
            s.transform.localPosition = new Vector3(131 + i * 260, -176, 0);
        }
        // Three items fit in view, so the scroll moves (firstMidItem-3)*260 to the left; for example
        // firstMidItem=5 moves it 520. When the target is the last item it moves back 130 so the end
        // is not scrolled past.
        if (firstMidItem > 3)
        {
            if (firstMidItem != data.rewardScores.Count)
            {
                SpringPanel.Begin(scrollObject, new Vector3(scrollPos.x - (firstMidItem - 3) * 260, scrollPos.y, scrollPos.z), 1000);
            }
            else
            {
                SpringPanel.Begin(scrollObject, new Vector3(scrollPos.x - (firstMidItem - 3) * 260 + 130f, scrollPos.y, scrollPos.z), 1000);
            }
        }
        else if (firstOutItem > 3)
        {
            if (firstOutItem != data.rewardScores.Count)
            {
                SpringPanel.Begin(scrollObject, new Vector3(scrollPos.x - (firstOutItem - 3) * 260, scrollPos.y, scrollPos.z), 1000);
            }
            else
            {
                SpringPanel.Begin(scrollObject, new Vector3(scrollPos.x - (firstOutItem - 3) * 260 + 130f, scrollPos.y, scrollPos.z), 1000);
            }
        }
        updateGotRewards(data.rewardsDatas);

    }

    void updateGotRewards(List<tagItemData> datas)
    {
        // The no-reward hint shows for a null or empty list, and then nothing else is redrawn, so
        // reward icons from an earlier call keep their state.
        if (datas == null || datas.Count == 0)
        {
            no_rewards.SetActive(true);
        }
        else
        {
            no_rewards.SetActive(false);
        }
        if (datas == null || datas.Count == 0)
            return;
        for (int i = 0; i < datas.Count; i++)
        {
            string name = "Part_RewardItem_" + i;
            GameObject s = m_table.FindCom(name);
            if (null == s)
            {
                s = UIPoolManager.Instance.GetUIPrefab(path2, ViewID.UI_MagicReward);
                UIUtility.AddChildToTarget(m_table, s);
            }
            // Each reward item is scaled to 0.8 and has its Quality and Icon children switched on
            // before SetData fills it.
            s.transform.localScale = Vector3.one * 0.8f;
            s.name = name;
            s.SetActive(true);
            s.FindCom("Quality").SetActive(true);
            s.FindCom("Icon").SetActive(true);
            PartRewardItem item = s.GetComponent<PartRewardItem>();
            if (null == item)
            {
                item = s.AddComponent<PartRewardItem>();
            }
            item.SetData(datas[i].modelId, datas[i].count, false, false, false, true);
        }
        // Children past the reward count are hidden by name; with 2 rewards and 4 children,
        // Part_RewardItem_2 and Part_RewardItem_3 go inactive.
        int childCount = m_table.transform.childCount;
        int dataCount = datas.Count;
        for (int i = dataCount; i < childCount; i++)
        {
            string name = "Part_RewardItem_" + i;
            GameObject s = m_table.FindCom(name);
            if (null != s)
            {
                s.SetActive(false);
            }
        }
        table.repositionNow = true;

    }

    public void ShowCalculationFormula(UIMagicFamIntegralRewardViewData data)
    {
        // The shown total is 8 percent of the history score plus today's score, with each side
        // truncated to int; history 1000 and today 50 give "130 = 80 + 50", drawn in the colour
        // set by the bracketed prefix.
        formula_label.text = "[96FF00]" + (int)(data.historyIntegral * 0.08 + data.todayIntegral)+ " = " + (int)(data.historyIntegral * 0.08) + " + " + data.todayIntegral;
        calculation.SetActive(true);
    }

    public void HideCalculationFormula()
    {
        calculation.SetActive(false);
    }
}
