/*
 * Opens the grow-up view with no view data and sets it up with the tips properties and the
 * DoNothing show mode. Show returns the instance that UIManager holds.
 */
using UnityEngine;

public class FixEquipGrowupView : GameFramework.UIBaseView
{
    public static FixEquipGrowupView Show()
    {
        GameFramework.UIManager.Instance.ShowView<FixEquipGrowupView>(ViewID.UIFixGrowUpView);
        return uiManager.GetView(ViewID.UIFixGrowUpView) as FixEquipGrowupView;
    }

    protected override void InitViewProperty()
    {
        base.InitViewProperty();

        SetTipsProperty();
        ShowMode = GameFramework.UIViewShowMode.DoNothing;
    }
}
