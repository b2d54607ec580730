/*
 * Hosts the two chest panels and plays each chest's opening animation before sending its open
 * request. OnBindViewElements finds the widgets and animators under "offset" and attaches the
 * ordinary and senior item components. UpdateView sets the tip text and forwards the data to both
 * items. ShowOpenEffent records a chest's id and count and starts its animator. OnUpdate polls
 * each running animator every frame and, once the "di" state has played past its end, schedules
 * that chest's request 0.3 seconds later through UIMagicFamChestLogic.
 */
using System;
using GameFramework;
using UnityEngine;
public class UIMagicFamChestView : UIBaseView
{
    private readonly string AnimaTorName = "di";

    private Transform me;
    MagicFamChestItem box1;
    MagicFamSeniorChestItem box2;
    GameObject closeObject;
    GameObject ordinaryEffectEnd;
    GameObject seniorEffectEnd;

    Animator ordinaryOpenAnimator;
    Animator seniorOpenAnimator;

    bool Is_OrdinaryAnimator = false;
    bool Is_SeniorAnimtor = false;
    int ordinaryOpenCount = 0;
    int seniorOpenCount = 0;


    UILabel tipLabel;
    static Action glx = null;

    /// <summary>
    /// Shows the view through UIManager and hands it to showEvent before returning it, so the
    /// caller can attach events and data in one step.
    /// </summary>
    public static UIMagicFamChestView show(Action<UIMagicFamChestView> showEvent)
    {
        UIMagicFamChestView uiView = UIManager.Instance.ShowView<UIMagicFamChestView>(ViewID.UI_MagicChest, null, null);
        showEvent(uiView);
        return uiView;
    }

    protected override void InitViewProperty()
    {
        base.InitViewProperty();
        SetNormalViewProperty();
        ColliderMode = UIViewColliderMode.WithBg;
        ShowMode = UIViewShowMode.DoNothing;
        ColliderEvent = () => { };
    }

    public void SetHideEvent(Action<UIMagicFamChestView> action)
    {
        // closeObject is assigned only in OnBindViewElements, so this must be called after the
        // elements are bound.
        UIEventListener.Get(closeObject).onClick = (GameObject a) => { action(this); };
    }


    protected override void OnBindViewElements()
    {
        base.OnBindViewElements();
        me = transform.Find("offset");
        tipLabel = me.Find("Label").GetComponent<UILabel>();

        ordinaryEffectEnd = me.Find("Ordinary/di/fx_baoxiang_end").gameObject;
        seniorEffectEnd = me.Find("Senior/di/fx_baoxiang_end").gameObject;

        ordinaryOpenAnimator = me.Find("Ordinary/di").GetComponent<Animator>();
        seniorOpenAnimator = me.Find("Senior/di").GetComponent<Animator>();

        closeObject = me.Find("CloseBtn").gameObject;
        // The item components are added and bound at once, so their widget lookups are done before
        // UpdateView calls updateShow.
        box1 = me.Find("Ordinary").gameObject.AddComponent<MagicFamChestItem>();
        box1.BindElement();
        box2 = me.Find("Senior").gameObject.AddComponent<MagicFamSeniorChestItem>();
        box2.BindElement();
    }

    protected override void OnShowView()
    {
        base.OnShowView();
        // Resets the scale of "offset" to one every time the view is shown.
        me.localScale = Vector3.one;
    }

    public void UpdateView(UIMagicFamChestViewData data)
    {
        // Sweep mode uses tip text 1008 and the other mode uses 1009.
        if (data.OpenTypeSweep)
            tipLabel.text = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("1008").Text;
        else
            tipLabel.text = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("1009").Text;

        // Unity's bool conversion skips a chest whose component is missing or destroyed.
        if (box1)
            box1.updateShow(data);

        if (box2)
            box2.updateShow(data);
    }

    protected override void OnHideView(Action callbackAction = null)
    {
        base.OnHideView(callbackAction);
    }


    protected override void OnUpdate()
    {
        if (Is_OrdinaryAnimator)
        {
            AnimatorStateInfo info = ordinaryOpenAnimator.GetCurrentAnimatorStateInfo(0);
            // A normalizedTime above 1 means the "di" state has played its full length once. The
            // flag is cleared first so the request is scheduled only once per animation.
            if (info.IsName(AnimaTorName) && info.normalizedTime > 1)
            {
                ordinaryOpenAnimator.enabled = false;
                Is_OrdinaryAnimator = false;
                // Waits 0.3 seconds after the animation before sending this chest's request; each
                // chest has its own method, so two animations finishing together send two requests.
                Invoke("ActiveOrdinaryBoxAction", 0.3f);
            }
        }
        if (Is_SeniorAnimtor)
        {
            AnimatorStateInfo info2 = seniorOpenAnimator.GetCurrentAnimatorStateInfo(0);
            if (info2.IsName(AnimaTorName) && info2.normalizedTime > 1)
            {
                seniorOpenAnimator.enabled = false;
                Is_SeniorAnimtor = false;
                Invoke("ActiveSeniorBoxAction", 0.3f);
            }
        }
    }

    /// <summary>
    /// Each chest stores its own id and count in the chest logic again just before the request, so
    /// a chest opened in between does not change what this one sends.
    /// </summary>
    void ActiveOrdinaryBoxAction()
    {
        UIMagicFamChestLogic.SetViewOpenData(1, ordinaryOpenCount);
        ActiveBoxAction();
    }

    void ActiveSeniorBoxAction()
    {
        UIMagicFamChestLogic.SetViewOpenData(2, seniorOpenCount);
        ActiveBoxAction();
    }

    void ActiveBoxAction()
    {
        // Both end effects are hidden whichever chest is opening.
        ordinaryEffectEnd.SetActive(false);
        seniorEffectEnd.SetActive(false);
        // The request uses the id and count read back from the chest logic rather than the fields
        // here, which is why each caller stores its own pair first.
        UIMagicFamChestViewData data = UIMagicFamChestLogic.GetCurrentViewData();
        NetMsg_UnendingWar.OpenBoxRequest(data.OpenBoxId, data.OpenBoxCount);
    }

    public void ShowOpenEffent(int boxid,int num)
    {
        // The open data is stored now and again after the animation. Ids other than 1 and 2 store
        // it but start no animation and send nothing.
        UIMagicFamChestLogic.SetViewOpenData(boxid, num);
        if (boxid == 1)
        {
            // The count is kept per chest, so the delayed request sends this chest's count even if
            // the other chest starts opening meanwhile.
            ordinaryOpenCount = num;
            ordinaryOpenAnimator.enabled = true;
            ordinaryOpenAnimator.Play(AnimaTorName);
            Is_OrdinaryAnimator = true;
        }

        if (boxid == 2)
        {
            seniorOpenCount = num;
            seniorOpenAnimator.enabled = true;
            seniorOpenAnimator.Play(AnimaTorName);
            Is_SeniorAnimtor = true;
        }
    }
}
