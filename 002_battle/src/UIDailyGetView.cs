/*
 * Popup that announces a daily task's rewards. ShowInfo opens the view and keeps it in static
 * fields. It titles the view with a fixed config text plus the task's title and lays the task's
 * rewards into the table. The confirm button closes the popup.
 */
using UnityEngine;
using GameFramework;

public class UIDailyGetView : UIBaseView
{
    static UIDailyGetView view = null;
    static GameObject ui = null;
    public UIDailyGetView()
    { }
    #region ILBaseView介面实现
    public static UIDailyGetView Show()
    {
        ((ViewManager)UIManager.Instance).ShowView<UIDailyGetView>(ViewID.UI_DailyActivityGet);
        return uiManager.GetView(ViewID.UI_DailyActivityGet) as UIDailyGetView;
    }
    protected override void InitUIView()
    {

    }
    protected override void InitViewProperty()
    {
        base.InitViewProperty();
        SetPopupViewProperty();
    }
    protected override void OnBindViewElements()
    {
    }

    #endregion
    public static void ShowInfo(int taskId)
    {
        view = Show();
        ui = view.gameObject;
        UILabel uiLabel = ui.transform.FindChild("Sprite/Label_Title").GetComponent<UILabel>();
        GameObject btn = ui.transform.FindChild("Button").gameObject;
        // Each ShowInfo call assigns onClick again, replacing the earlier handler rather than
        // adding a second one.
        UIEventListener.Get(btn).onClick = OnBoxBtnConfirm;
        UITable root = ui.transform.FindChild("table").GetComponent<UITable>();
        DailyActivityCfg cfg = ICfgHelper<DailyActivityCfgHelper, DailyActivityCfg>.instance.GetTaskCfgById(taskId);
        uiLabel.text = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("434").Text + cfg.title;
        DailyActivityLogic.ShowReward(cfg, root.gameObject);
        root.repositionNow = true;
    }
    public static void OnBoxBtnConfirm(GameObject go)
    {
        // Unity's boolean test on view is false once the object has been destroyed, so a stale
        // reference skips the close.
        if (view)
        {
            UIManager.Instance.CloseView(view);
        }
    }
}
