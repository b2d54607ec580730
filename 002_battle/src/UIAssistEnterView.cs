/*
 * Popup that shows an assist character's head texture and name sprite, then closes itself after a
 * set time. InitData expects head picture, name sprite and seconds, with the seconds as a boxed
 * float as AssistEnterLogic supplies. It schedules the close right away, so the timer starts
 * before the view is shown.
 */
using GameFramework;
using System;
/// <summary>
/// 助出界面
/// </summary>
internal class UIAssistEnterView : UIBaseView
{

    //UI控件声明
    #region UI views
    private UITexture roleHeadIcon;
    private UISprite nameSprite;
    #endregion
    private String roleHeadPicRes;
    private String namePicRes;
    private Action showAct;

    protected override void InitViewProperty()
    {
        base.InitViewProperty();
        this.ViewType = UIViewType.PopUp;
        this.ColliderMode = UIViewColliderMode.None;
        this.ShowMode = UIViewShowMode.ExtenalStandalone;
    }
    protected override void OnBindViewElements()
    {
        this.roleHeadIcon = transform.Find("offset/icon").GetComponent<UITexture>();
        this.nameSprite = transform.Find("offset/name").GetComponent<UISprite>();
    }

    protected override void InitData(ViewData viewData)
    {
        object[] objs = viewData.data as object[];
        roleHeadPicRes = objs[0].ToString();
        namePicRes = objs[1].ToString();
        float continueTime = (float)objs[2];
        showAct = MultiTasks.AsynUITask.Run(continueTime, () =>
        {
            // Once the view has closed, the Action returned by AsynUITask.Run is invoked through
            // DoOnceNull.
            GameFramework.UIManager.Instance.CloseView(ID, () =>
            {
                showAct.DoOnceNull();
            });
        }, null);
    }

    protected override void OnShowView()
    {
        base.OnShowView();
        this.roleHeadIcon.LoadTexture(roleHeadPicRes, roleHeadPicRes);
        this.nameSprite.spriteName = namePicRes;
        // Sizes are taken from the assets after they are assigned.
        this.roleHeadIcon.MakePixelPerfect();
        this.nameSprite.MakePixelPerfect();
    }
}
