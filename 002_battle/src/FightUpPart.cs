/*
 * Displays one combat-power progress row: a name, a "current/max" counter with a matching bar, and
 * an upgrade button whose caption comes from a goto-way config chosen by the data's gotoType.
 * OnAwake caches the child widgets by path and must run before the other methods use them.
 * InitCallbacks wires both buttons to private binders, and each binder reads the public callback
 * property only when clicked, so callers can set or replace a callback after wiring.
 * ClearCallbacks nulls both properties and unwires the buttons.
 */
using FightGrowth;
using UnityEngine;

public class FightUpPart : FRP.FRPSimplePart<IFightUpProgress>
{
    private const string nameLabelStr = "Label";

    private const string progressBarStr = "Progressbar";

    private const string progressValueStr = "Progressbar/Label";

    private const string getMethodClickStr = "GetBtn";

    private const string upgradeClickStr = "UpgradeBtn";

    private const string UpgradeNameStr = "UpgradeBtn/BtnName";

    UILabel nameLabel;

    UIProgressBar progressBar;

    UILabel progressValue;

    UIButton getMethodClick;

    UIButton upgradeClick;

    UILabel UpgradeName;

    private static ViewID PartViewID = ViewID.FightUpProgressPart;

    public System.Action getMethodClickCallback { get; set; }

    public System.Action upgradeClickCallback { get; set; }


    public static new string GetPrefab()
    {
        return FRP.FRPSimplePart<IFightUpProgress>.GetPrefab(PartViewID);
    }

    protected override void OnAwake()
    {
        var go = gameObject;
        // Each lookup path is relative to this part's GameObject, and "Progressbar/Label" is a
        // child of the bar itself.
        nameLabel = go.FindThenScript<UILabel>(nameLabelStr);
        progressBar = go.FindThenScript<UIProgressBar>(progressBarStr);
        progressValue = go.FindThenScript<UILabel>(progressValueStr);
        getMethodClick = go.FindThenScript<UIButton>(getMethodClickStr);
        upgradeClick = go.FindThenScript<UIButton>(upgradeClickStr);
        UpgradeName = go.FindThenScript<UILabel>(UpgradeNameStr);
    }

    

    protected override void InitCallbacks()
    {
        getMethodClick.SetClickEvent(getMethodClickCallbackBinder);
        upgradeClick.SetClickEvent(upgradeClickCallbackBinder);
    }

    private void getMethodClickCallbackBinder()
    {
        // Reads the property at click time, so the handler in effect is whatever was assigned
        // last.
        getMethodClickCallback.DoOnceNull();
    }

    private void upgradeClickCallbackBinder()
    {
        upgradeClickCallback.DoOnceNull();
    }

    public override void ClearCallbacks()
    {
        getMethodClickCallback = null;
        getMethodClick.SetClickEvent(null);

        upgradeClickCallback = null;
        upgradeClick.SetClickEvent(null);
    }

    public override void UpdateDataAndUI(IFightUpProgress data, int index)
    {
        // Null data leaves every widget showing its previous values.
        if (data == null)
        {
            return;
        }

        this.nameLabel.text = data.name;
        this.progressValue.text = string.Format("{0}/{1}", data.currentFighting, data.maxFighting);
        // The cast happens before dividing, so 30 and 120 give 0.25 rather than integer 0. A max
        // of 0 gives 0 instead of Infinity or NaN.
        this.progressBar.value = data.maxFighting == 0 ? 0 : (float)data.currentFighting / data.maxFighting;

        // 途径
        var way = CONFIG_GotoWay.GotoWayCfg.GetByKey((GoToType)(int)data.gotoType);
        // If no config matches the gotoType, the button caption keeps whatever text it held
        // before.
        if (way != null)
        {
            this.UpgradeName.text = way.getName;
        }

    }

    

}
