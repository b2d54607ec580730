/*
 * Army info view, redrawn from a UIArmyInfoViewData through UpdateView.
 */
using UnityEngine;

public interface IUIArmyInfoView
{
    void UpdateView(UIArmyInfoViewData viewData);
}
