/// <summary>
/// Groups the top, middle and bottom parts of one army view so they refresh together: Update passes
/// the same view data to top, then middle, then bottom. The parts are exposed read-only, and
/// Destroy has an empty body.
/// </summary>
public class UIArmyViewAssemble    {

    private IUIArmyTop armyTop;
    private IUIArmyMiddle armyMiddle;
    private IUIArmyBottom armyBottom;

    public UIArmyViewAssemble(IUIArmyTop armyTop, IUIArmyMiddle armyMiddle, IUIArmyBottom armyBottom) {
        this.armyTop = armyTop;
        this.armyMiddle = armyMiddle;
        this.armyBottom = armyBottom;
    }

    public void Destroy() {

    }

    public void Update(UIArmyInfoViewData viewData) {
        armyTop.Update(viewData);
        armyMiddle.Update(viewData);
        armyBottom.Update(viewData);
    }

    public IUIArmyTop ArmyTop { get { return armyTop; } }
    public IUIArmyMiddle ArmyMiddle { get { return armyMiddle; } }
    public IUIArmyBottom ArmyBottom { get { return armyBottom; } }


}
