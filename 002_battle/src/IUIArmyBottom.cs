/*
 * Bottom army section, refreshed from a UIArmyInfoViewData through Update.
 */
using UnityEngine;

public interface IUIArmyBottom
{

    void Update(UIArmyInfoViewData viewData);

}
