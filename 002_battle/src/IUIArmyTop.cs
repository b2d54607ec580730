/*
 * Top army section, refreshed from a UIArmyInfoViewData through Update.
 */
using UnityEngine;

public interface IUIArmyTop 
{

    void Update(UIArmyInfoViewData viewData);

}
