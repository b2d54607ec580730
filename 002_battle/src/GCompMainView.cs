/*
 * Main competition view that owns a general panel plus the 16-team and 8-team bracket panels,
 * showing one bracket at a time. Its data comes through a delegate set by SetViewData, and
 * UpdateView pulls a fresh GCompMainViewData from it on each call, so SetViewData must be called
 * before the first update. The Btn methods bind actions to the buttons held by the general panel.
 */
using GameFramework;
using System;
using UnityEngine;

public class GCompMainView : UIBaseView
{
    private GCompGenPanel genPanel;

    private GComp16Panel comp16Panel;

    private GComp8Panel comp8Panel;

    /// <summary>
    /// Supplied by SetViewData and invoked anew on every UpdateView.
    /// </summary>
    private Func<GCompMainViewData> GetViewData;

    public static void ShowView(UIActiveEvent activeEvent)
    {
        uiManager.ShowView<GCompMainView>(ViewID.GCompMain, activeEvent);
        GCompMainView view = uiManager.GetView(ViewID.GCompMain) as GCompMainView;
        if (view)
        {
            activeEvent(view);
        }
    }

    public void UpdateView()
    {
        GCompMainViewData viewData = GetViewData();
        // Any match count other than Num16 falls back to the 8-team panel, and only the visible
        // panel is repainted.
        bool is16 = viewData.MatchNumType == GCompMatchNumType.Num16;
        comp16Panel.gameObject.SetActive(is16);
        comp8Panel.gameObject.SetActive(!is16);
        if (is16)
        {
            comp16Panel.UpdateView(viewData);
        }
        else
        {
            comp8Panel.UpdateView(viewData);
        }
        // The general panel is shown only for the ShowNowMatch view type.
        genPanel.ShowOrHide(viewData.MainViewType == GCompMainViewType.ShowNowMatch);
        SetMatchTime(viewData);
    }

    private void SetMatchTime(GCompMainViewData viewData)
    {
        DateTime startTimeDate = TimeUtil.GetDateByStamp(viewData.StartTime);
        DateTime endTimeDate = TimeUtil.GetDateByStamp(viewData.EndTime);

        string timeDesc = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("527").Text;

        // Config text 527 is used as a format string, filled with the start year, month and day,
        // then the end year, month and day, taken from the two timestamps.
        genPanel.labelTime.text = string.Format(timeDesc, startTimeDate.Year, startTimeDate.Month, startTimeDate.Day, endTimeDate.Year, endTimeDate.Month, endTimeDate.Day);
    }

    protected override void InitViewProperty()
    {
        base.InitViewProperty();
        SetNormalViewProperty();
    }

    protected override void OnBindViewElements()
    {
        base.OnBindViewElements();
        // Each panel is added and initialised here, so its child references exist before any
        // UpdateView.
        this.genPanel = this.gameObject.FindCom("offset/General").AddComponent<GCompGenPanel>();
        this.genPanel.Init();
        this.comp16Panel = this.gameObject.FindCom("offset/SixteenPanel").AddComponent<GComp16Panel>();
        this.comp16Panel.Init();
        this.comp8Panel = this.gameObject.FindCom("offset/EightPanel").AddComponent<GComp8Panel>();
        this.comp8Panel.Init();
    }

    public void BtnCloseClick(EventDelegate.Callback callabck)
    {
        // The bound action closes this view by its ID through the view manager.
        UIUtility.SetButtonEventDelegate(this.genPanel.btnClose, delegate ()    
        {
            ((ViewManager)uiManager).CloseView(ID, null);
        }, true);
    }

    public void BtnToPreSceneClick(EventDelegate.Callback callabck)
    {
        UIUtility.SetButtonEventDelegate(this.genPanel.btnToPreScene, callabck, true);
    }

    public void BtnRewardClick(EventDelegate.Callback callabck)
    {
        UIUtility.SetButtonEventDelegate(this.genPanel.btnReward, callabck, true);
    }

    public void BtnGuessClick(EventDelegate.Callback callabck)
    {
        UIUtility.SetButtonEventDelegate(this.genPanel.btnGuess, callabck, true);
    }

    public void BtnRankClick(EventDelegate.Callback callabck)
    {
        UIUtility.SetButtonEventDelegate(this.genPanel.btnRank, callabck, true);
    }

    public void BtnRuleClick(EventDelegate.Callback callabck)
    {
        UIUtility.SetButtonEventDelegate(this.genPanel.btnRule, callabck, true);
    }

    public void SetViewData(Func<GCompMainViewData> aFunc)
    {
        this.GetViewData = aFunc;
    }
}
