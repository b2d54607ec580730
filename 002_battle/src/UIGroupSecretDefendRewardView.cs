/*
 * Binds the defend-reward popup's description and key labels and sets it up as a popup over a
 * background collider. Its confirm button closes the view by its ID.
 */
using GameFramework;

internal class UIGroupSecretDefendRewardView : UIBaseView
{    

    private UILabel descLabel;
    private UILabel keyLabel;

    protected override void OnBindViewElements()
    {
        descLabel = gameObject.FindThenScript<UILabel>("offset/Label");
        keyLabel = gameObject.FindThenScript<UILabel>("offset/Bg/Sprite/Sprite/Sprite/Label");

        CloseHandler();
    }

    protected override void InitViewProperty()
    {
        ShowMode = UIViewShowMode.NeedBackgroundView;
        ColliderMode = UIViewColliderMode.WithBg;
        ViewType = UIViewType.PopUp;
    }

    public void SetDescLabel(string desc)
    {
        this.descLabel.text = desc;
    }

    public void SetKeyLabel(string keyDesc)
    {
        this.keyLabel.text = keyDesc;
    }

    private void CloseHandler()
    {
        // onClick is assigned rather than added to, so binding again keeps a single close handler.
        gameObject.FindThenScript<UIButton>("offset/Bg/Bg/btn_queren").gameObject.GetEvtListener().onClick = (g) => { uiManager.CloseView(ID); };
    }
}
