/*
 * Shows the sweep rewards popup: a score line plus a centred row of reward icons. show opens the
 * view through UIManager and immediately calls the given callback with it; that callback is where
 * the logic binds the hide action and feeds data into UpdateView. The grid component is disabled,
 * so icon positions come only from UpdateView's own spacing. Leftover icons from an earlier,
 * longer list are hidden rather than destroyed.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using GameFramework;


//扫荡奖励的View
public class UIMagicFamSweepView : UIBaseView
{
    private const string path = "Assets/UIPrefab/MainCity/Common/Part_RewardItem.prefab";
    //存储根节点
    Transform me;
    //表示皇冠和积分
    UILabel getIntegral;
    //存储Item的列表
    List<PartRewardItem> items = new List<PartRewardItem>();
    //展示Item的table
    GameObject m_table;
    UIGrid table;
    //关掉这个界面的按钮
    GameObject closeObject;
    //记录象征性的关闭按钮点击产生后的事件
    Action<UIMagicFamSweepView> ViewHideCallback;


    //show出来的时候，在这里面传入点击触发事件
    public static UIMagicFamSweepView show(Action<UIMagicFamSweepView> viewOpenevent)
    {
        UIMagicFamSweepView view = UIManager.Instance.ShowView<UIMagicFamSweepView>(ViewID.UI_MagicSweepReward);
        viewOpenevent(view);
        return view;
    }

    #region 初始化事件,By 一堆乱七八糟的

    protected override void InitViewProperty()
    {
        base.InitViewProperty();
        //将视图的模式调整为弹窗挡不住部分视图，并且点击框外关闭视图的类型
        SetPopupViewProperty();
        //设定点击框外触发时的事件
        ColliderEvent = () =>
            {
                // Clicks outside the box do nothing until SetHideEvent has stored a callback.
                if (ViewHideCallback != null)
                {
                    ViewHideCallback(this);
                }
            };
    }

    //设定Hide时的事件
    public void SetHideEvent(Action<UIMagicFamSweepView> action)
    {
        ViewHideCallback = action;
        // closeObject is set in OnBindViewElements, so this must be called after binding. The
        // close button and the outside click then run the same action.
        UIEventListener.Get(closeObject).onClick = (obj) =>
            {
                action(this);
            };
    }

    //绑定元素
    protected override void OnBindViewElements()
    {
        base.OnBindViewElements();
        me = transform.Find("offset");
        //绑定关闭按钮和对应的事件
        closeObject = me.Find("CloseBtn").gameObject;
        getIntegral = me.Find("GetIntegral").GetComponent<UILabel>();
        m_table = me.Find("Table").gameObject;
        table = m_table.GetComponent<UIGrid>();
        // With the UIGrid disabled, placement is left to the positions computed in UpdateView.
        table.enabled = false;
    }

    #endregion

    //刷新全部数据，前端的显隐需要后台做好处理
    public void UpdateView(UIMagicFamSweepViewData data)
    {
        getIntegral.text = CodeChineseHelper.instance.GetCfg("1023").Text + data.gotScores.ToString();
        for (int i = 0; i < data.RewardDatas.Count; i++)
        {
            // Icons are reused by the name Part_RewardItem_i; a new one comes from the UI pool
            // only when that name is missing.
            GameObject ob = m_table.FindCom(("Part_RewardItem_" + i));
            if (null == ob)
            {
                ob = GameFramework.UIPoolManager.Instance.GetUIPrefab(path, ViewID.UI_MagicSweepReward);
                UIUtility.AddChildToTarget(m_table, ob);
            }
            //在已有的gameObject上插入Item
            ob.name = "Part_RewardItem_" + i;
            ob.SetActive(true);
            PartRewardItem palyer = ob.GetComponent<PartRewardItem>();
            if (null == palyer)
            {
                palyer = ob.AddComponent<PartRewardItem>();
            }
            palyer.SetData(data.RewardDatas[i].itemID, data.RewardDatas[i].itemNum, false, false, false, true);
            //摆位相关的计算： 计算新位置
            Vector3 vec = Vector3.zero;
            // Icons sit 110 apart, centred on x = 0 and alternating left and right. For an even
            // count, x = (55 + 110*(i/2)) * (-1)^(i+1), which gives -55, 55, -165, 165 for four
            // icons. For an odd count, x = 110*((i+1)/2) * (-1)^(i+2), which gives 0, -110, 110,
            // -220, 220 for five. Both divisions are integer divisions.
            if (data.RewardDatas.Count % 2 == 0)
            {
                vec = new Vector3((55 + 110 * (i / 2)) * Mathf.Pow(-1, i + 1), 0);
            }
            else
            {
                vec = new Vector3(110 * ((i+1) / 2) * Mathf.Pow(-1, i + 2), 0);
            }
            palyer.transform.localPosition = vec;
        }
        //隐藏
        for (int i = m_table.transform.childCount, j = data.RewardDatas.Count; j < i; ++j)
        {
            // Indices from the new count up to childCount are deactivated, so a list of 2 shown
            // after a list of 4 hides _2 and _3.
            GameObject ob = m_table.FindCom(("Part_RewardItem_" + j));
            if (null != ob)
            {
                ob.SetActive(false);
            }
        }
    }
}
