/*
 * Bottom section of the army view; init and Update have empty bodies, so building or updating it
 * changes nothing on screen.
 */
using GameFramework;
using UnityEngine;

public class UIArmyBottom : IUIArmyBottom {

    public UIArmyBottom() {

    }

    public static UIArmyBottom newInstance(Transform transform) {
        UIArmyBottom uiArmyBottom = new UIArmyBottom();
        uiArmyBottom.init(transform);
        return uiArmyBottom;
    }

    public void init(Transform transform) {
    }

    public void Update(UIArmyInfoViewData viewData) {
    }
}
