/*
 * Middle army section, refreshed from a UIArmyInfoViewData through Update.
 */
using UnityEngine;

public interface IUIArmyMiddle
{

    void Update( UIArmyInfoViewData viewData);

}
