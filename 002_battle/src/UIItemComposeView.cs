/*
 * Shows a compose panel: a title, cost and level labels, and a grid with the material item and the
 * resulting item, drawn through PartRewardItem components added on demand. A controller fills it
 * through the setters and wires up the compose and close buttons. A TweenScale on the root scales
 * it in on show and is rewound on hide, and hiding also drops any pending on-active hook.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using GameFramework;

class UIItemComposeView : UIBaseView, IViewAnimation
{
    //single magic
    private GameObject ds_Single;
    private UILabel ds_ComposeMagicName;
    private UILabel ds_ComposeCost;
    private TweenScale ds_TweenScale;
    //mate magic and new magic
    private UIGrid ds_Grid;

    private GameObject ds_MateMagic;
    private GameObject ds_NewMagic;
    private UILabel composeLevel;

    private Action onActiveAction = null;

    protected override void OnBindViewElements()
    {
        //single
        ds_Single = base.gameObject.FindCom("offset/single");
        ds_ComposeMagicName = base.gameObject.FindThenScript<UILabel>("offset/single/title");
        ds_ComposeCost = base.gameObject.FindThenScript<UILabel>("offset/Cost");
        ds_TweenScale = base.gameObject.GetComponent<TweenScale>();
        //grid
        ds_Grid = base.gameObject.FindThenScript<UIGrid>("offset/Grid");
        ds_MateMagic = base.gameObject.FindCom("offset/Grid/mate");
        ds_NewMagic = base.gameObject.FindCom("offset/Grid/new");

        composeLevel = base.gameObject.FindThenScript<UILabel>("offset/single/ComposeLevel");
    }

    /// <summary>
    /// 设置当前界面属性和view的位置
    /// </summary>
    protected override void InitViewProperty()
    {
        base.InitViewProperty();
        this.ShowMode = UIViewShowMode.NeedBackgroundView; ;
        this.ColliderMode = UIViewColliderMode.WithBg;
    }

    /// <summary>
    /// 处理界面管理器触发的界面显示
    /// </summary>
    protected override void OnShowView()
    {
        base.OnShowView();

        // The enter animation gets an empty completion, so nothing waits for it to finish.
        this.EnterAnimation(delegate {

        });
    }

    /// <summary>
    /// 处理界面管理器触发的界面隐藏
    /// </summary>
    /// <param name="callbackAction"></param>
    protected override void OnHideView(System.Action callbackAction = null)
    {
        callbackAction = callbackAction.DoOnceNull();
        // Clearing the hook on hide means a hook set for one showing does not fire on a later
        // activation unless it is set again.
        onActiveAction = null;
        this.ResetAnimation();
    }

    public void SetComposeMagicName(string magicName)
    {
        this.ds_ComposeMagicName.text = magicName;
    }

    public void SetComposeCost(string cost)
    {
        this.ds_ComposeCost.text = cost;
    }

    /// <summary>
    /// Reuses the PartRewardItem already on each slot and adds one only when it is missing, so
    /// repeated calls do not stack components. The material slot turns its name label on
    /// explicitly; the result slot passes one extra argument to SetData.
    /// </summary>
    public void SetComposeMagicData(int mateId, int newId, string mateDesc, string newName)
    {
        var mateMagicItem = ds_MateMagic.GetComponent<PartRewardItem>();
        if (mateMagicItem == null)
        {
            mateMagicItem = ds_MateMagic.AddComponent<PartRewardItem>();
        }
        mateMagicItem.SetData(mateId, 0, false, false);
        mateMagicItem.SetNameShow(true);
        mateMagicItem.SetItemName(mateDesc);
        var newMagicItem = ds_NewMagic.GetComponent<PartRewardItem>();
        if (newMagicItem == null)
        {
            newMagicItem = ds_NewMagic.AddComponent<PartRewardItem>();
        }
        newMagicItem.SetData(newId, 0, false, false, true);
        newMagicItem.SetItemName(newName);
    }

    /// <summary>
    /// The button is looked up by path on each call rather than cached at bind time.
    /// </summary>
    public void SetComposeBtnAction(EventDelegate.Callback callback)
    {
        var composeBtn = base.gameObject.FindThenScript<UIButton>("offset/ComposeBtn");
        UIUtility.SetButtonEventDelegate(composeBtn, callback);
    }

    public void SetCloseBtnAction(System.Action callback)
    {
        var closeBtn = base.gameObject.FindThenScript<UIButton>("offset/CloseBtn");

        UIUtility.SetButtonEventDelegate(closeBtn, () =>
        {
            UIBaseView.uiManager.CloseView(this.ID, callback);
        });
    }

    /// <summary>
    /// EventDelegate.Set replaces any earlier finish callbacks on the tween, so only the latest
    /// onComplete fires. Without a tween, onComplete runs at once.
    /// </summary>
    public void EnterAnimation(EventDelegate.Callback onComplete)
    {
        if (ds_TweenScale)
        {
            EventDelegate.Set(ds_TweenScale.onFinished, onComplete);

            ds_TweenScale.PlayForward();
        }
        else if (onComplete != null)
            onComplete();
    }

    /// <summary>
    /// Plays the same tween in reverse, with the same rule: the latest callback replaces earlier
    /// ones.
    /// </summary>
    public void QuitAnimation(EventDelegate.Callback onComplete)
    {
        if (ds_TweenScale)
        {
            EventDelegate.Set(ds_TweenScale.onFinished, onComplete);

            ds_TweenScale.PlayReverse();
        }
        else if (onComplete != null)
            onComplete();
    }

    public void ResetAnimation()
    {
        if (ds_TweenScale)
        {
            ds_TweenScale.ResetToBeginning();
        }
    }

    /// <summary>
    /// Runs the hook stored by SetOnActiveAction, if one is set, whenever the view becomes active.
    /// </summary>
    protected override void OnActive()
    {
        base.OnActive();
        DelegateExtension.DoOnceNull(onActiveAction);
    }

    public void SetOnActiveAction(Action act)
    {
        onActiveAction = act;
    }

    public void SetComposeLevel(string composeLevelTip)
    {
        this.composeLevel.text = composeLevelTip;
    }
}
