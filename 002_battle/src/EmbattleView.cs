/*
 * Drives the line-up screen before a battle. It binds the buttons, labels and panels of its
 * prefab, builds four child views (hero selection, magic selection, rival display and a 3D stance
 * scene) and exposes setters that other code calls to fill them and attach callbacks. The
 * lifecycle overrides forward update, activate, deactivate and destroy to the 3D view created in
 * OnBindViewElements, so they rely on that binding having run first. One function button is reused
 * for next team, begin battle, OK and a countdown. While the view is shown, a listener on
 * base-info changes can open a countdown message box that leads to the group prepare view.
 */
using battle;
using GameFramework;
using System;
using System.Collections.Generic;
using UnityEngine;

public class EmbattleView : UIBaseView
{
    UIButton m_BackBtn;
    UIButton m_AutoEmbattleBtn;
    UIButton m_FuncBtn;
    UILabel m_FightLabel;
    GameObject m_EmbattleTipInfo;

    GameObject m_SingleTeamPanel;

    GameObject m_MutilTeamPanel;

    private EmbattleHeroSelectView embattleHeroSelectView;

    private Embattle3DShowView embattle3DShowView;

    private EmbattleMagicSelectView embattleMagicSelectView;

    private EmbattleRivalView embattleRivalView;

    private Action cancelAction = null;

    /// <summary>
    /// These button texts are read from the text config once, when the class is initialized, and
    /// every instance reuses them.
    /// </summary>
    static string OK_BTN_LABEL = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("187").Text;

    static string BEGIN_BATTLE_BTN_LABEL = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("438").Text;

    static string NEXT_TEAM_BTN_LABEL = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("439").Text;

    /// <summary>
    /// Asks UIManager to show the view by its ID, then fetches it back; the as-cast gives null if
    /// that view is missing or is not an EmbattleView.
    /// </summary>
    public static EmbattleView Show()
    {
        var vID = ViewID.EmbattleView;
        UIManager.Instance.ShowView<EmbattleView>(vID);
        var view = UIBaseView.uiManager.GetView(vID) as EmbattleView;
        return view;
    }

    protected override void InitViewProperty()
    {
        base.InitViewProperty();
        this.IsDisposable = true;
    }

    protected override void OnShowView()
    {
        base.OnShowView();
        CopyTweenHelper.EnterAnimation(gameObject, CopyTweenType.TweenPosition);
        // A listener is added on each show; OnHideView later hands the collected cancel action to
        // ClearData.
        InitViewListenerEvents();
    }

    protected override void OnHideView(Action callbackAction)
    {
        base.OnHideView(callbackAction);
        ClearData();
    }

    /// <summary>
    /// The base OnUpdate is not called; only the 3D view is ticked.
    /// </summary>
    protected override void OnUpdate()
    {
        embattle3DShowView.Update();
    }

    protected override void OnActive()
    {
        base.OnActive();
        embattle3DShowView.OnActive();
    }

    protected override void OnDeactive()
    {
        base.OnDeactive();
        embattle3DShowView.OnDeactive();
    }

    /// <summary>
    /// The 3D scene is torn down first, then EmbattleViewDestroyEvent.ViewDestroy is raised by its
    /// string name.
    /// </summary>
    protected override void ViewWillDestroy()
    {
        embattle3DShowView.OnDestory();
        UIEventSystem.UIEventMgr.Raise(EmbattleViewDestroyEvent.ViewDestroy.ToString());
    }

    protected override void OnBindViewElements()
    {
        // The multi-team panel and the tip label start hidden until SetMutilTeamPanelActive and
        // SetEmbattleTipInfo show them; the back button is also hidden here.
        m_MutilTeamPanel = gameObject.FindCom("Adapter2/MultipleTeamOperate");

        m_MutilTeamPanel.SetActive(false);

        m_BackBtn = transform.Find("FanHui").GetComponent<UIButton>();

        m_SingleTeamPanel = transform.Find("Adapter3/SingleTeamOperate").gameObject;

        m_AutoEmbattleBtn = m_SingleTeamPanel.FindCom("AutoEmbattle").GetComponent<UIButton>();

        m_FuncBtn = m_SingleTeamPanel.FindCom("FuncKey").GetComponent<UIButton>();

        m_FightLabel = transform.Find("YingXiong/Power/Label").GetComponent<UILabel>();

        m_EmbattleTipInfo = transform.Find("EmbattleTipInfo").gameObject;

        m_EmbattleTipInfo.SetActive(false);

        m_BackBtn.gameObject.SetActive(false);

        // The child views are built against this transform and kept for the view's lifetime; the
        // forwarding methods below depend on them.
        embattleMagicSelectView = new EmbattleMagicSelectView(transform);

        embattleHeroSelectView = new EmbattleHeroSelectView(transform);

        embattle3DShowView = new Embattle3DShowView();

        embattleRivalView = new EmbattleRivalView(this.transform);
    }

    protected override void InitUIView()
    {
        this.Add3DModelToBackGround(embattle3DShowView.GetViewRoot());

        embattle3DShowView.GetViewRoot().transform.localPosition = new Vector3(1000, 0, 0);
    }

    /// <summary>
    /// Next team, begin battle and OK share m_FuncBtn. Each call swaps its label text and registers
    /// the given callback through UIUtility.SetButtonEventDelegate, so the latest call decides what
    /// the button shows and does.
    /// </summary>
    public void ActiveNextTeamBtn(EventDelegate.Callback callback)
    {
        m_FuncBtn.gameObject.FindCom("Label").GetComponent<UILabel>().text = NEXT_TEAM_BTN_LABEL;

        UIUtility.SetButtonEventDelegate(m_FuncBtn, callback, true);
    }

    public void ActiveBeginBattleBtn(EventDelegate.Callback callback)
    {
        m_FuncBtn.gameObject.FindCom("Label").GetComponent<UILabel>().text = BEGIN_BATTLE_BTN_LABEL;

        UIUtility.SetButtonEventDelegate(m_FuncBtn, callback, true);
    }

    public void ActiveOkBtn(EventDelegate.Callback callback)
    {
        m_FuncBtn.gameObject.FindCom("Label").GetComponent<UILabel>().text = OK_BTN_LABEL;

        UIUtility.SetButtonEventDelegate(m_FuncBtn, callback, true);
    }

    public void ActiveAutoEmbattleBtn(EventDelegate.Callback callback)
    {
        UIUtility.SetButtonEventDelegate(m_AutoEmbattleBtn, callback, true);
    }

    public void SetTotalFight(int fight)
    {
        m_FightLabel.text = fight.ToString();
    }

    public void SetSingleTeamPanelActive(bool isActive)
    {
        m_SingleTeamPanel.SetActive(isActive);
    }

    public void SetMutilTeamPanelActive(bool isActive)
    {
        m_MutilTeamPanel.SetActive(isActive);
    }

    public void SetMagicPanelActive(bool isActive)
    {
        embattleMagicSelectView.Show(isActive);
    }

    public void SetRivalTeamPanelActive(bool isActive)
    {
        embattleRivalView.Show(isActive);
    }

    /// <summary>
    /// Sets the text before showing the tip; nothing in this class hides it again.
    /// </summary>
    public void SetEmbattleTipInfo(string tips)
    {
        m_EmbattleTipInfo.GetComponent<UILabel>().text = tips;
        m_EmbattleTipInfo.SetActive(true);
    }

    /// <summary>
    /// Shows a configured prefix, then the count, then a closing parenthesis; for example, count 5
    /// gives the prefix followed by "5)". At 0 or below, the label becomes the begin-battle text
    /// instead. Only the label changes, and the button's handler stays as last set.
    /// </summary>
    public void SetCountDownText(int count)
    {
        m_FuncBtn.gameObject.FindCom("Label").GetComponent<UILabel>().text = string.Concat(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("440").Text, count, ")");

        if (count <= 0)
        {
            m_FuncBtn.gameObject.FindCom("Label").GetComponent<UILabel>().text = BEGIN_BATTLE_BTN_LABEL;
        }
    }

    /// <summary>
    /// The callback is not run on click; it is wrapped and handed to CopyTweenHelper.QuitAnimation
    /// together with this view's exit tween.
    /// </summary>
    public void SetBackCallback(EventDelegate.Callback callback)
    {
        UIUtility.SetButtonEventDelegate(m_BackBtn, () => 
        {
            CopyTweenHelper.QuitAnimation(gameObject, CopyTweenType.TweenPosition, () =>
            {
                callback();
            });
        }, true);
    }

    /// <summary>
    /// This and the remaining public methods pass their arguments unchanged to the child view that
    /// owns the matching panel.
    /// </summary>
    public void SetTouchHeroModelCallback(EmbattleRoleInfo.TouchHeroModelDelegate callback)
    {
        embattle3DShowView.SetTouchHeroModelCallback(callback);
    }

    public void UpdateEmbattleStanceScene(List<tagRoleData> roleDataList, tagRoleData selectRoleData, List<BattleOffset> offsetMap)
    {
        embattle3DShowView.UpdateEmbattleStanceScene(roleDataList, selectRoleData, offsetMap);
    }

    public void UpdateAllRolePanel(EmbattleRoleInfo playerInfo, List<EmbattleRoleInfo> heroInfoList)
    {
        embattleHeroSelectView.UpdateAllRolePanel(playerInfo, heroInfoList);
    }

    public void UpdateRivalPanel(tagPlayerData playerData, tagItemData magicData, List<tagRoleData> heroList)
    {
        embattleRivalView.UpdateRivalPanel(playerData, magicData, heroList);
    }

    public void ChangeToAllHeroState()
    {
        embattleHeroSelectView.ChangeToAllHeroState();
    }

    public void ChangeToFrontHeroState()
    {
        embattleHeroSelectView.ChangeToFrontHeroState();
    }

    public void ChangeToMiddleHeroState()
    {
        embattleHeroSelectView.ChangeToMiddleHeroState();
    }

    public void ChangeToBackHeroState()
    {
        embattleHeroSelectView.ChangeToBackHeroState();
    }

    public void SetMagicAttribute(tagItemData magicData)
    {
        embattleMagicSelectView.SetMagicAttribute(magicData);
    }

    public void SetMagicChangeCallback(EventDelegate.Callback callback)
    {
        embattleMagicSelectView.SetMagicChangeCallback(callback);
    }

    public void SetAllHeroCallback(EventDelegate.Callback callback)
    {
        embattleHeroSelectView.SetAllHeroCallback(callback);
    }

    public void SetFrontHeroCallback(EventDelegate.Callback callback)
    {
        embattleHeroSelectView.SetFrontHeroCallback(callback);
    }

    public void SetMiddleHeroCallback(EventDelegate.Callback callback)
    {
        embattleHeroSelectView.SetMiddleHeroCallback(callback);
    }

    public void SetBackHeroCallback(EventDelegate.Callback callback)
    {
        embattleHeroSelectView.SetBackHeroCallback(callback);
    }

    public void SetLeftHeroCallback(EventDelegate.Callback callback)
    {
        embattleHeroSelectView.SetLeftHeroCallback(callback);
    }

    public void SetRightHeroCallback(EventDelegate.Callback callback)
    {
        embattleHeroSelectView.SetRightHeroCallback(callback);
    }

    /// <summary>
    /// Register returns an action that is combined into cancelAction; ClearData later passes that
    /// action to DoOnceNull.
    /// </summary>
    private void InitViewListenerEvents()
    {
        cancelAction += UIEventSystem.UIEventMgr.Register(GCompEvent.BaseInfoChange.ToString(), (eve, obj) =>
        {
            // The event is ignored outside the prepare scene or when no base info is available.
            if (SceneHelper.IsInPrepareScene() == false)
            {
                return;
            }

            GCompBaseInfoSyn baseInfo = GCompBaseInfoHolder.Instance.GetBaseInfo();
            if (baseInfo == null)
            {
                return;
            }

            GCompEventsStatus state = baseInfo.EventStatus;
            // With status Rest or Finish, a countdown message box starting at 10 is shown, and its
            // callback opens the group prepare view whatever message type it receives.
            if (state == GCompEventsStatus.Rest || state == GCompEventsStatus.Finish)
            {
                string content = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("441").Text;
                int countdownTime = 10;
                UIMsgBox.ShowCountTimeMsgBox(content, countdownTime, (msgType) =>
                {
                    UIManager.Instance.ShowView<UIGroupPrepare>(ViewID.GCompPrepareView);
                }, null);
            }
        });
    }

    private void ClearData()
    {
        cancelAction.DoOnceNull();
    }
}
