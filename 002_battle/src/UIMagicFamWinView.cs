/*
 * Drives the dungeon victory popup as a timed sequence. UpdateView fills the stars, level, exp,
 * gold and the integral-times-multiplier sum, then hides the info panel and the buttons.
 * PlayAction waits 3.5 s, scales in the background and fades in the three stat rows one after
 * another through tween callbacks, then shows the integral detail and starts ShowReward.
 * ShowReward builds the reward icons, hides them after a frame and reveals them one every 0.3 s;
 * the buttons appear only after the last icon. The button actions come from the logic through
 * SetClickHurtEvent and SetClickReturnEvent.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using GameFramework;


//胜利小界面的View
public class UIMagicFamWinView : UIBaseView {
	/// <summary>
	/// Pooled prefab for each reward icon in the table.
	/// </summary>
	private const string path = "Assets/UIPrefab/MainCity/Common/Part_RewardItem.prefab";
	//根节点
	private Transform me;
	//等级
	private UILabel lv_label;
	//经验
	private UILabel exp_Label;
	//财富
	private UILabel gold_Label;
	//今日获得金币 X 倍数
	private UILabel reward_Label;
	//详细的名目
    //计算排列
	private UILabel calculation1_Label;
	private UILabel calculation3_Label;
	private UILabel calculation5_Label;
	//星星
	private List<GameObject> stars = new List<GameObject>();
	//奖励列表的table
	private GameObject m_table;
	private UITable table;
	//查看伤害按钮
	private GameObject hurtButton;
	//继续地下城按钮
	private GameObject returnBtn;
	//总的物体
	private GameObject Info;
	private GameObject BtnList;
    //一些奇怪(=ω=.)的动画对象
    private TweenAlpha m_TopObj;
    private TweenAlpha m_MiddleObj;
    private TweenAlpha m_BottomObj;
	private TweenScale m_BgScale;
	
	//收集的Item列表
	List<GameObject> m_RewardList = new List<GameObject>();
	//暂存并传递的奖励列表
	List<tagItemData> m_RewardData = new List<tagItemData>();
	/// <summary>
	/// Index of the next reward icon to reveal. ShowReward resets it and ShowRewardItem advances
	/// it.
	/// </summary>
	private int m_ShowCount;
    private GameObject m_IntegralObj;

	//启动界面
	public static UIMagicFamWinView show(Action<UIMagicFamWinView> viewOpenEvent)
	{
		UIMagicFamWinView view = UIManager.Instance.ShowView<UIMagicFamWinView>(ViewID.UI_MagicFamWin);
        viewOpenEvent(view);
        return view;
    }

	protected override void InitViewProperty()
	{
		base.InitViewProperty();
        //魔境副本的胜利界面需要与战斗等界面共存，因此不设置为弹窗模式
	}

	//绑定组件
	protected override void OnBindViewElements()
	{
		base.OnBindViewElements();
		me = transform.Find ("offset");
		//绑定星星视图并隐藏
		stars.Add (me.Find("ZhuangShi/Stars/star1").gameObject);
		stars.Add (me.Find("ZhuangShi/Stars/star2").gameObject);
		stars.Add (me.Find("ZhuangShi/Stars/star3").gameObject);
		foreach (GameObject star in stars) {
			star.SetActive(false);
		}
        //绑定数据对象
		lv_label = me.Find ("Info/get/Level/number").GetComponent<UILabel>();
		exp_Label = me.Find ("Info/get/Exp/number").GetComponent<UILabel>();
		gold_Label = me.Find ("Info/get/Gold/number").GetComponent<UILabel>();
		reward_Label = me.Find ("Info/RewardDetail/Label").GetComponent<UILabel>();
		calculation1_Label = me.Find ("Info/RewardDetail/Calculation/Calculation1").GetComponent<UILabel>();
		calculation3_Label = me.Find ("Info/RewardDetail/Calculation/Calculation3").GetComponent<UILabel>();
		calculation5_Label = me.Find ("Info/RewardDetail/Calculation/Calculation5").GetComponent<UILabel>();
		//绑定表格和对应按钮
		m_table =me.Find ("Info/Table").gameObject;
		table = m_table.GetComponent<UITable> ();
		hurtButton = me.Find ("BtnList/Btn_HurtNumber").gameObject;
		returnBtn = me.Find ("BtnList/Btn_Next").gameObject;
		Info = me.Find ("Info").gameObject;
		BtnList = me.Find ("BtnList").gameObject;

		// Info and BtnList start active at bind time; UpdateView hides them and the animation
		// sequence turns them back on.
		Info.gameObject.SetActive(true);
		BtnList.gameObject.SetActive(true);
        //绑定动作对象
		m_BgScale = me.Find ("Info/Bg").GetComponent<TweenScale> ();
		m_TopObj = me.Find ("Info/get/Level").GetComponent<TweenAlpha> ();
		m_MiddleObj = me.Find ("Info/get/Exp").GetComponent<TweenAlpha> ();
		m_BottomObj = me.Find ("Info/get/Gold").GetComponent<TweenAlpha> ();
        
        // This RewardDetail node holds the score calculation labels. PlayAction hides it and shows
        // it again after the last stat row has faded in.
        m_IntegralObj = me.FindCom("Info/RewardDetail");
	}
	#region 设定按钮点击事件
	public void SetClickHurtEvent(Action hurtAction)
	{
		// Each call replaces the button's previous click handler.
		UIEventListener.Get(hurtButton).onClick = (obj) =>
		{
			hurtAction();
		};
	}

	public void SetClickReturnEvent(Action hurtAction)
	{
		UIEventListener.Get(returnBtn).onClick = (obj) =>
		{
			hurtAction();
		};
	}
	#endregion


	//设置积分和奖励
	public void UpdateView(UIMagicFamWinViewData data)
	{
        // The rewards are kept for ShowReward, which builds the icons only after the intro
        // animation.
        m_RewardData = data.winReward;
        showView(data);
        // Hidden right after showView so the coroutine started there can bring Info back first and
        // BtnList last.
        Info.gameObject.SetActive(false);
        BtnList.gameObject.SetActive(false);
	}

	//胜利界面展示逻辑
	void showView(UIMagicFamWinViewData data)
    {
        SoundManager.Instance.PlayEffectSound("Assets/Sounds/UI/UI_Win.mp3", true, false);

        int star = data.starNum;
        // Stars beyond starNum stay hidden from binding, and each shown star also plays the star
        // sound.
        for (int i = 0; i < star; i++) {
            stars[i].SetActive(true);
            SoundManager.Instance.PlayEffectSound("Assets/Sounds/UI/UI_Star.mp3", true, false);
        }
        lv_label.text = data.level.ToString ();
        exp_Label.text = data.exp.ToString();
        gold_Label.text = data.coin.ToString();
        reward_Label.text = star + CodeChineseHelper.instance.GetCfg("1024").Text;
        calculation1_Label.text = data.integral.ToString();
        calculation3_Label.text = data.currentMultiple.ToString();
        // The cast truncates toward zero: an integral of 15 with a 1.5 multiplier shows 22, not
        // 22.5.
        calculation5_Label.text = ((int)(data.integral * data.currentMultiple)).ToString();

        // Started on viewManager rather than on this view.
        viewManager.StartCoroutine(PlayAction());
    }


    //进行动画触发
	IEnumerator PlayAction()
    {
        // For 3.5 s only the parts outside Info and BtnList, such as the stars, are visible. Then
        // Info comes back with its rows, detail and table hidden so the tweens can reveal them in
        // turn.
        yield return new WaitForSeconds(3.5f);
        m_TopObj.gameObject.SetActive(false);
        m_MiddleObj.gameObject.SetActive(false);
        m_BottomObj.gameObject.SetActive(false);
        m_IntegralObj.SetActive(false);
        m_table.gameObject.SetActive(false);
        Info.gameObject.SetActive(true);
        // Each tween is enabled, reset and played forward so it replays from its start every time
        // the popup is shown.
        m_BgScale.enabled = true;
        m_BgScale.ResetToBeginning();
        m_BgScale.PlayForward();
        // SetOnFinished chains the steps: the background scale, then the level, exp and gold rows,
        // then the integral detail and the reward coroutine.
        m_BgScale.SetOnFinished(() =>
            {
                m_TopObj.gameObject.SetActive(true);
                m_TopObj.enabled = true;
                m_TopObj.ResetToBeginning();
                m_TopObj.PlayForward();
                m_TopObj.SetOnFinished(() =>
                    {
                        m_MiddleObj.gameObject.SetActive(true);
                        m_MiddleObj.enabled = true;
                        m_MiddleObj.ResetToBeginning();
                        m_MiddleObj.PlayForward();
                        m_MiddleObj.SetOnFinished(()=>
                            {
                                m_BottomObj.gameObject.SetActive(true);
                                m_BottomObj.enabled = true;
                                m_BottomObj.ResetToBeginning();
                                m_BottomObj.PlayForward();
                                m_BottomObj.SetOnFinished(() =>
                                    {
                                        m_IntegralObj.SetActive(true);
                                        StartCoroutine(ShowReward());
                                    });
                            });
                    });
            });
    }

    //暂定开启积分钟摆动画
    IEnumerator ShowReward()
    {
        // After 0.5 s the table is shown and filled. Waiting until the end of the frame lets the
        // UITable lay out the icons while they are active, before HideRewardItems hides them for
        // the one-by-one reveal.
        yield return new WaitForSeconds(0.5f);
        m_ShowCount = 0;
        m_table.gameObject.SetActive(true);
        //检查奖励
        showRewards(m_RewardData);
        yield return new WaitForEndOfFrame();
        //关闭物品
        HideRewardItems();
        //开启动作
        ShowItem();

        yield return 0;
    }
    //用于执行的动作
    void HideRewardItems()
    {
        for (int i = 0; i<m_RewardList.Count; i++)
        {
            m_RewardList[i].SetActive(false);
        }
    }
    //显示物品列表
    void ShowItem()
    {
        StartCoroutine(ShowRewardItem());
    }

    IEnumerator ShowRewardItem()
    {
        // Each pass shows one icon, waits 0.3 s and starts a new pass through ShowItem. With 3
        // icons they appear at 0, 0.3 and 0.6 s and the buttons at 0.9 s; with no icons the
        // buttons appear at once.
        if (m_ShowCount < m_RewardList.Count)
        {
            m_RewardList[m_ShowCount].gameObject.SetActive(true);
            //打点计数
            m_ShowCount++;
            yield return new WaitForSeconds(0.3f);
            ShowItem();
        }
        else
        {
            BtnList.gameObject.SetActive(true);
        }
        yield return 0;
    }

    //根据传入数据设置奖励物品
    void showRewards(List<tagItemData> datas)
    {
        // Cleared so that m_RewardList holds only this call's icons, in order, for the staged
        // reveal.
        m_RewardList.Clear();
        for (int i = 0; i < datas.Count; ++i)
        {
            GameObject ob = m_table.FindCom(("Part_RewardItem_" + i));
            if (null == ob)
            {
                ob = GameFramework.UIPoolManager.Instance.GetUIPrefab(path, ViewID.UI_MagicFamWin);
                UIUtility.AddChildToTarget(m_table, ob);
            }
            // The scale is set on every icon, whether reused or new.
            ob.transform.localScale = Vector3.one * 0.8f;
            ob.name = "Part_RewardItem_" + i;
            ob.SetActive(true);
            PartRewardItem palyer = ob.ReuseOrAdd<PartRewardItem>();
            palyer.SetData(datas[i], false,true,false,true);
            m_RewardList.Add(ob);
        }
        //隐藏
        for (int i = m_table.transform.childCount, j = datas.Count; j < i; ++j)
        {
            // Icons past the new count are deactivated and left out of m_RewardList.
            GameObject ob = m_table.FindCom(("Part_RewardItem_" + j));
            if (null != ob)
            {
                ob.SetActive(false);
            }
        }
        // Asks the UITable to lay out its active children again.
        table.repositionNow = true;
    }
}
