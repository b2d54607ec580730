/*
 * Fortune battle result window. When elements are bound it finds its labels, progress bar, grade
 * sprite and two buttons by fixed paths under "offset". UpdateView copies each field of
 * FortuneResultData into those widgets. Button callbacks are attached directly, and the continue
 * wrapper also clears the battle data after running the action.
 */
using UnityEngine;
using System;
using GameFramework;

public class FortuneBattleResultView : UIBaseView
{
    #region Private Vars

    private UIButton        _HurtValueBtn;      ///< 伤害统计按钮
    private UIButton        _ContinueBtn;       ///< 继续按钮
    private UISprite        _GradeSprite;       ///< 评定图片
    private UILabel         _GainGoldCountLabel; ///< 获得金币数量
    private UIProgressBar   _GainGoldPercentBar;///< 获得金币百分比界面
    private UILabel         _GainGoldPercentLabel;///< 获取金币百分比值
    private UILabel         _TotalHurtLabel;    ///< 总伤害值
    private UILabel         _KillMonsterCountLabel; ///< 杀死怪物数量
    private UILabel         _deductGoldCountLabel;         ///< 抵扣金幣
    #endregion

    #region Show

    /// <summary>
    /// The view is fetched back from uiManager so the logic class can set callbacks and data; the
    /// as-cast yields null on a type mismatch.
    /// </summary>
    public static FortuneBattleResultView Show()
    {
        UIManager.Instance.ShowView<FortuneBattleResultView>(ViewID.UI_Win_Fortune);
        return uiManager.GetView(ViewID.UI_Win_Fortune) as FortuneBattleResultView;
    }
    #endregion

    #region Method Override

    protected override void InitViewProperty()
    {
        base.InitViewProperty();

        ViewType = UIViewType.Normal;
        ShowMode = UIViewShowMode.ExtenalStandalone;
        ColliderMode = UIViewColliderMode.WithBg;
        ColliderEvent = null;
    }

    protected override void OnBindViewElements()
    {
        base.OnBindViewElements();
        // These paths must match the prefab, since a missing child makes GetComponent throw.
        _HurtValueBtn = gameObject.FindCom("offset/Win/Btn_Data").GetComponent<UIButton>();
        _ContinueBtn = gameObject.FindCom("offset/Win/Btn_Next").GetComponent<UIButton>();
        _GradeSprite = gameObject.FindCom("offset/Part_WinSign/bg_star1/shengli").GetComponent<UISprite>();
        _GainGoldCountLabel = gameObject.FindCom("offset/Win/GetGold/number").GetComponent<UILabel>();
        _GainGoldPercentBar = gameObject.FindCom("offset/Win/GoldProportion/pro").GetComponent<UIProgressBar>();
        _GainGoldPercentLabel = gameObject.FindCom("offset/Win/GoldProportion/number").GetComponent<UILabel>();
        _TotalHurtLabel = gameObject.FindCom("offset/Win/HurtValue").GetComponent<UILabel>();
        _KillMonsterCountLabel = gameObject.FindCom("offset/Win/MonsterNum").GetComponent<UILabel>();
        _deductGoldCountLabel = gameObject.FindCom("offset/Win/CoverDrawGold/number").GetComponent<UILabel>();
    }
    #endregion

    #region Public Methods

    public void UpdateView(battle.FortuneResultData data)
    {
        _GradeSprite.spriteName = data.gradeImage;
        _GainGoldCountLabel.text = data.gainGoldCount.ToString();
        _GainGoldPercentBar.value = data.gainGoldPercent;
        // The percent is truncated toward zero, so 0.456 shows "45%". The same value feeds the
        // bar, which expects a value from 0 to 1.
        _GainGoldPercentLabel.text = (string.Format("{0}%", (int)((data.gainGoldPercent * 100))));
        _TotalHurtLabel.text = data.totalHurt.ToString();
        _KillMonsterCountLabel.text = data.killMonsterCount.ToString();
        _deductGoldCountLabel.text = data.deductGoldCount.ToString();
    }
    public void SetHurtValueCallback(Action callback)
    {
        // Attached as given, without the battle-data cleanup used for continue.
        _HurtValueBtn.SetClickEvent(callback);
    }
    public void SetContinueCallback(Action callback)
    {
        _ContinueBtn.SetClickEvent(() =>
        {
            // Battle data is cleared after the callback on every continue click.
            callback.DoOnceNull();
            BattleDataMgr.Instance.ClearBattleData();
        });
    }
    #endregion

}
