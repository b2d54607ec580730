/*
 * Popup shown when a random boss is found, with the boss icon and its find description. Clicking
 * the Bg object runs the entry action, and the background collider runs the hide action.
 */
using UnityEngine;
using GameFramework;


public class RBEntryView : UIBaseView
{
    private System.Action onHideViewAction;

    private GameObject clickBtn;
    private UITexture bossIcon;
    private UILabel bossTitle;
    private UILabel bossKillDes;

    /// <summary>
    /// viewEvent gets the returned view and is also called from ShowView's callback, so it must
    /// accept a null view.
    /// </summary>
    public static void show(System.Action<RBEntryView> viewEvent)
    {
        RBEntryView v = GameFramework.UIManager.Instance.ShowView<RBEntryView>(ViewID.RBEntryView, (View baseView) => {
            viewEvent((baseView as RBEntryView));
        });  
        viewEvent(v);
    }

    protected override void InitViewProperty()
    {
        base.InitViewProperty();
        SetPopupViewProperty();
        ColliderMode = UIViewColliderMode.Normal;
        ColliderEvent = () =>
        {
            if (onHideViewAction != null) onHideViewAction();
        };
    }

    protected override void OnBindViewElements()
    {
        base.OnBindViewElements();
        var offset = gameObject.FindCom("offset");
        clickBtn = offset.FindCom("Bg");
        bossIcon = offset.FindThenScript<UITexture>("iconNewFunction");
        bossTitle = offset.FindThenScript<UILabel>("tips");
        bossKillDes = offset.FindThenScript<UILabel>("describe");
    }

    public void SetHideViewEvent(System.Action action)
    {
        this.onHideViewAction = action;
    }

    /// <summary>
    /// Must be called after OnBindViewElements, which finds clickBtn.
    /// </summary>
    public void SetEntryEvent(System.Action action)
    {
        UIEventListener.Get(clickBtn).onClick = (GameObject a) =>
        {
            action();
        };
    }

    public void UpdateView(RBEntryViewData data)
    {
        // Needs both configs to be set: BossMonsterCfg supplies the icon and BossCfgData the title
        // text.
        GameUtil.LoadHeadIcon(bossIcon,data.BossMonsterCfg.imageName,ViewID.Invaild);
        bossTitle.text = data.BossCfgData.FindDes;
    }
}
