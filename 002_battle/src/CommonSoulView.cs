/*
 * Popup that shows the common soul item, the target hero's soul stone, owned counts, the exchange
 * rate and the chosen count. Button handlers and the CommonSoulViewData are supplied from outside
 * through the Click methods and SetViewData. The view reacts to three UIEventMgr events registered
 * in OnShowView: UpdateView redraws everything, UpdateCount redraws the count and the exchange
 * button, and ExchangeSucc plays a timed effect and then redraws. OnHideView removes the icons,
 * resets the count and passes the collected registrations to DoOnceNull.
 */
using System.Collections;
using GameFramework;
using UnityEngine;
using System.Collections.Generic;
using System;

public partial class CommonSoulView :GameFramework.UIBaseView
{
    private UILabel labelDesc;
    private GameObject stoneParent;
    private GameObject heroParent;
    private UILabel labelChoiceNum;
    private UIButton btnMinus;
    private UIButton btnAdd;
    private UIButton btnMax;
    private UIButton btnChange;
    private UIButton btnClose;

    private PartItemIcon partSoul;
    private PartItemIcon partHero;
    private GameObject effLiuGuang;

    private CommonSoulViewData viewData;
    /// <summary>
    /// Collects the actions returned by each Register call, combined with +=, and is handed to
    /// DoOnceNull on hide.
    /// </summary>
    private Action cancelAction = null;

    public static void ShowView(UIActiveEvent activeEvent)
    {
        GameFramework.UIBaseView.uiManager.ShowView<CommonSoulView>(ViewID.UI_CommonSoul, activeEvent);
        // Looks the view up after showing it and, when it is found, runs activeEvent on it
        // directly.
        CommonSoulView view = GameFramework.UIBaseView.uiManager.GetView(ViewID.UI_CommonSoul) as CommonSoulView;

        if (view)
        {
            activeEvent(view);
        }
    }

    private void UpdateView()
    {
        SetHeadDesc();
        AddSoulIcon();
        SetChoiceCount();
    }

    private void SetChoiceCount()
    {
        labelChoiceNum.text = viewData.ChoiceNum.ToString();
        // The exchange button is grayed whenever the count is 0.
        GameUtil.GrayBtn(btnChange, viewData.ChoiceNum == 0);

    }

    private void SetHeadDesc()
    {
        int rate = ExchangeRateHelper.instance.GetExchangeRate(viewData.HeroSoulId);
        string name = ItemCfgHelper.instance.GetConfig(viewData.HeroSoulId).name;
        // Fills config text "412" with a color marker, the rate, a second color marker and the
        // soul stone name.
        labelDesc.text = string.Format(CodeChineseHelper.instance.GetCfg("412").Text, "[25ae00]", rate, "[ff7200]", name);
    }

    private void AddSoulIcon()
    {
        // Old icons are removed first so repeated redraws do not stack icons under the parents.
        ClearIcon();

        partSoul = PartItemIcon.GetItemIcon(stoneParent.transform, true, true);
        partSoul.SetData(viewData.CommonSoulId, false,false);
        partSoul.NameActive = true;
        int ownNum = NSGameData.GameData.Instance.GetItemCountByModelId(viewData.CommonSoulId);
        partSoul.NameTxt = string.Format(CodeChineseHelper.instance.GetCfg("413").Text, "[ff7200]", "[25ae00]", ownNum);
        // Attaches a tip view to the icon, keyed by the item id as a string.
        CommonTipsLogic.ShowCommonTipsView(partSoul.gameObject, viewData.CommonSoulId.ToString(), true, string.Empty, 0);

        partHero = PartItemIcon.GetItemIcon(heroParent.transform, true, true);
        partHero.SetData(viewData.HeroSoulId, false, false);
        partHero.NameActive = true;
        ownNum = NSGameData.GameData.Instance.GetItemCountByModelId(viewData.HeroSoulId);
        partHero.NameTxt = string.Format(CodeChineseHelper.instance.GetCfg("413").Text, "[ff7200]", "[25ae00]", ownNum);
        CommonTipsLogic.ShowCommonTipsView(partHero.gameObject, viewData.HeroSoulId.ToString(), true, string.Empty, 0);
    }

    /// <summary>
    /// Runs the soul icon effect and the flowing-light effect, waits 0.5 s, runs the hero icon
    /// effect, waits 0.5 s, and only then redraws, so the new owned counts appear after about one
    /// second.
    /// </summary>
    private IEnumerator ExhangeSuccEffect()
    {
        partSoul.PlayEffectZuo();
        PlayEffLiuGuang();
        yield return new WaitForSeconds(0.5f);

        partHero.PlayEffectZuo();
        yield return new WaitForSeconds(0.5f);

        UpdateView();
    }

    private void PlayEffLiuGuang()
    {
        // Turning the object off and then on restarts the effect even when it is already active.
        effLiuGuang.SetActive(false);
        effLiuGuang.SetActive(true);
    }

    private void ClearIcon()
    {
        stoneParent.transform.DeleteAllChildrenToCommonPool();
        heroParent.transform.DeleteAllChildrenToCommonPool();
    }

    protected override void InitViewProperty()
    {
        SetPopupViewProperty();
    }

    protected override void OnBindViewElements()
    {
        // These paths must match the prefab hierarchy; each lookup depends on the child names
        // shown.
        labelDesc = gameObject.FindCom("offset/Background/Label").GetComponent<UILabel>();
        stoneParent = gameObject.FindCom("offset/Stone");
        heroParent = gameObject.FindCom("offset/Hero");

        labelChoiceNum = gameObject.FindCom("offset/ChangeNum/num").GetComponent<UILabel>();
        btnMinus = gameObject.FindCom("offset/ChangeNum/BtnReduce").GetComponent<UIButton>();
        btnAdd = gameObject.FindCom("offset/ChangeNum/BtnAdd").GetComponent<UIButton>();
        btnMax = gameObject.FindCom("offset/ChangeNum/BtnMax").GetComponent<UIButton>();
        
        btnChange = gameObject.FindCom("offset/BtnConversion").GetComponent<UIButton>();
        btnClose = gameObject.FindCom("offset/BtnClose").GetComponent<UIButton>();
        effLiuGuang = gameObject.FindCom("offset/Background/fx_ui_liuguang");
    }


    protected override void OnShowView()
    {
        cancelAction += UIEventSystem.UIEventMgr.Register(CommonSoulEvents.UpdateView.ToString(), (a, b) =>
        {
            UpdateView();
        });

        cancelAction += UIEventSystem.UIEventMgr.Register(CommonSoulEvents.UpdateCount.ToString(), (a, b) =>
        {
            SetChoiceCount();
        });

        cancelAction += UIEventSystem.UIEventMgr.Register(CommonSoulEvents.ExchangeSucc.ToString(), (a, b) =>
        {
            StartCoroutine(ExhangeSuccEffect());
        });
    }
    protected override void OnHideView(System.Action callbackAction)
    {
        ClearIcon();
        // The view data object is shared with CommonSoulLogic, so resetting it here also resets
        // the logic's count.
        viewData.ResetNum();
        cancelAction.DoOnceNull();
        effLiuGuang.SetActive(false);
    }

    public void ClickMinus(EventDelegate.Callback callback)
    {
        // Each Click method binds the given callback to its button through
        // UIUtility.SetButtonEventDelegate.
        UIUtility.SetButtonEventDelegate(btnMinus, callback);
    }

    public void ClickAdd(EventDelegate.Callback callback)
    {
        UIUtility.SetButtonEventDelegate(btnAdd, callback);
    }

    public void ClickMax(EventDelegate.Callback callback)
    {
        UIUtility.SetButtonEventDelegate(btnMax, callback);
    }

    public void ClickClose(EventDelegate.Callback callback)
    {
        UIUtility.SetButtonEventDelegate(btnClose, callback);
    }

    public void ClickChange(EventDelegate.Callback callback)
    {
        UIUtility.SetButtonEventDelegate(btnChange, callback);
    }

    public void SetViewData(CommonSoulViewData viewData)
    {
        this.viewData = viewData;
    }
}
