/*
 * Popup that shows one battle's outcome. It turns on the one effect object that matches Win, Lose
 * or Draw, shows the score gain only in personal matches, and lists the hero lineup, a damage-info
 * button and a next button with a countdown. The logic class supplies behaviour through setters:
 * NextBtnClick stores the next action and SetViewData supplies the data getter, so both must be
 * called before UpdateView runs or the button is pressed. Once the view is shown, NextBtnTimeRun
 * ticks every second; when the count runs out or the button is pressed, NextBtnHandler runs the
 * stored action and stops the ticking.
 */
using System;
using GameFramework;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 战斗结果显示界面(使用GCompBattleResult.prefab)
/// </summary>
public class GCompBattleResultView : UIBaseView
{
    /// <summary>
    /// Format text with one placeholder, which NextBtnTimeRun fills with the seconds left.
    /// </summary>
    private static string NEXT_LABEL = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("522").Text;//下一步

    //下一步等待时间
    private const int NEXT_TIME = 10;

    //下一步按钮
    private UIButton btnNext;
    //按钮文本
    private UILabel btnNextLabel;
    //查看伤害值按钮
    private UIButton btnHurt;
    //英雄阵容
    private UIGrid gridHero;
    //分数增加显示
    private UILabel labelScore;
    //胜利图片光效
    private GameObject effectWin;
    //失败图片光效
    private GameObject effectLose;
    //平局图片光效
    private GameObject effectDraw;
    //战斗胜利英雄标识
    private GameObject heroContainer;

    /// <summary>
    /// 数据回调函数
    /// </summary>
    private Func<GCompBattleResultViewData> GetViewData;

    public static void ShowView(UIActiveEvent activeEvent)
    {
        uiManager.ShowView<GCompBattleResultView>(ViewID.GCompBattleResult, activeEvent);
        GCompBattleResultView view = uiManager.GetView(ViewID.GCompBattleResult) as GCompBattleResultView;
        if (view)
        {
            // activeEvent is passed to ShowView and is also called here directly on the fetched
            // instance, but only if the view was found.
            activeEvent(view);
        }
    }

    public void UpdateView()
    {
        // GetViewData is null until SetViewData has been called, so the logic class must bind it
        // before firing the monitor.
        GCompBattleResultViewData viewData = GetViewData();
        // 胜利状态展示
        effectWin.SetActive(viewData.BattleResult == GCompBattleResult.Win);
        // 失败状态展示
        effectLose.SetActive(viewData.BattleResult == GCompBattleResult.Lose);
        // 平局状态展示
        effectDraw.SetActive(viewData.BattleResult == GCompBattleResult.Draw);

        // 个人赛制才会有积分动态变化
        if (GCompMatchingMgr.Instance.MatchingType == GCompMatchingType.PersonalMatch)
        {
            labelScore.gameObject.SetActive(true);
            labelScore.text = string.Format(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("518").Text, GCompMemberDataHolder.Instance.GetNewAddScore());
        }
        else
        {
            labelScore.gameObject.SetActive(false);
        }
    }

    #region Override
    protected override void InitViewProperty()
    {
        base.InitViewProperty();
        SetPopupViewProperty();
    }

    protected override void OnBindViewElements()
    {
        base.OnBindViewElements();
        btnNext = gameObject.FindCom("offset/ToIndex").GetComponent<UIButton>();
        btnNextLabel = gameObject.FindThenScript<UILabel>("offset/ToIndex/Label");
        btnHurt = gameObject.FindCom("offset/hurtValuButton").GetComponent<UIButton>();
        effectWin = gameObject.FindCom("offset/Win");
        effectLose = gameObject.FindCom("offset/Lose");
        effectDraw = gameObject.FindCom("offset/Flat");
        heroContainer = gameObject.FindCom("offset/HeroList");
        labelScore = gameObject.FindThenScript<UILabel>("offset/AddPoint");
    }
    #endregion
    #region 业务逻辑
    protected override void OnShowView()
    {
        base.OnShowView();
        // The first tick runs at once, then one tick per second.
        InvokeRepeating("NextBtnTimeRun", 0f, 1f);//第一个参数秒为单位，后面为间隔时间
    }

    /// <summary>
    /// 【下一步】按钮倒计时执行函数
    /// </summary>
    private void NextBtnTimeRun()
    {
        // passTime is post-incremented. The first tick shows 10, the tenth shows 1, and the
        // eleventh gets 0 and runs the handler, so the next action fires by itself about ten
        // seconds after the view is shown.
        int last_time = (NEXT_TIME - passTime++);
        if (last_time <= 0)
        {
            NextBtnHandler();
        }
        else
        {
            btnNextLabel.text = string.Format(NEXT_LABEL, last_time);
        }
    }

    //经过的时间
    private int passTime;

    /// <summary>
    /// 绑定点击【下一步】按钮事件行为   
    /// </summary>
    public void NextBtnClick(Action callback)
    {
        nextBtnAct = callback;
        btnNext.SetButtonEventDelegate(() =>
        {
            NextBtnHandler();
        });
    }

    private Action nextBtnAct;

    //处理【下一步】按钮点击
    private void NextBtnHandler()
    {
        nextBtnAct.DoOnceNull();

        // Cancelling stops any further countdown ticks. Resetting passTime makes the next showing
        // count down from NEXT_TIME again; this reset happens only in this handler.
        CancelInvoke("NextBtnTimeRun");
        passTime = 0;
    }


    /// <summary>
    /// 绑定数据回调函数
    /// </summary>
    public void SetViewData(Func<GCompBattleResultViewData> aFunc)
    {
        GetViewData = aFunc;
    }

    #endregion

    #region 扩展_初始化结算界面英雄列表
    /// <summary>
    /// 初始战斗英雄列表
    /// </summary>
    public void InitHeroList(CopyCfg copyCfg, BattleClearingData battleClearingData)
    {
        BattleResultCommonLogic.AddHerosToScrollView(copyCfg, battleClearingData, heroContainer);
    }
    #endregion

    #region 扩展_注册查看伤害值逻辑

    /// <summary>
    /// 如果设置了，则说明是神魔和战役这些，需要支持查看伤害值，如果没有设置，那么就是竞技场，目前竞技场不支持，
    /// 只有自己方才有查看伤害值的按钮，竞技场也只能有一方
    /// </summary>
    /// <param name="callback"></param>
    public void SetHurtValueCallback(Action callback)
    {
        // The damage button does nothing until this is called; pressing it then runs the given
        // callback through DoOnceNull.
        btnHurt.SetButtonEventDelegate(() =>
        {
            callback.DoOnceNull();
        });
    }
    #endregion

   
}
