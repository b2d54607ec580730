/*
 * Caches one assembled army view per UIArmyViewType and is reached through a SingletonPool
 * instance. GetByViewType returns the cached assemble, or builds and stores a new one.
 * RemoveByType calls Destroy on one entry and drops it. ClearDict drops every entry without
 * calling Destroy.
 */
using System.Collections.Generic;
using GameFramework;
using UnityEngine;

public class UIArmyViewAssemblePool  {
    private Dictionary<UIArmyViewType, UIArmyViewAssemble> assembleMap = new Dictionary<UIArmyViewType, UIArmyViewAssemble>();

    public UIArmyViewAssemblePool() {

    }

    public static UIArmyViewAssemblePool Instance {
        get {
            return SingletonPool.Get<UIArmyViewAssemblePool>();
        }
    }
    /// <summary>
    /// The transform is used only when building; a later call with the same type returns the cached
    /// assemble even when given a different transform.
    /// </summary>
    public UIArmyViewAssemble GetByViewType(Transform tranform, UIArmyViewType viewType) {

        UIArmyViewAssemble assemble = null;
        if (assembleMap.ContainsKey(viewType)) {
            assemble = assembleMap[viewType];
        } else {
            assemble = build(tranform, viewType);
            assembleMap[viewType] = assemble;
        }
        return assemble;

    }

    public void ClearDict() {
        assembleMap.Clear();
    }

    public void RemoveByType(UIArmyViewType viewType) {

        if (assembleMap.ContainsKey(viewType)) {
            UIArmyViewAssemble assemble = assembleMap[viewType];
            assemble.Destroy();
            assembleMap.Remove(viewType);
        }

    }

    /// <summary>
    /// Only Common creates parts. Arena, GroupSecret, MagicSecret and any other type give an
    /// assemble whose three parts are null, and GetByViewType caches that assemble too.
    /// </summary>
    private UIArmyViewAssemble build(Transform tranform, UIArmyViewType viewType) {

        UIArmyViewAssemble result = null;
        IUIArmyTop armyTop = null;
        IUIArmyMiddle armyMiddle = null;
        IUIArmyBottom armyBottom = null;

        switch (viewType) {
            case UIArmyViewType.Common:
                armyTop = UIArmyTop.newInstance(tranform);
                armyMiddle = UIArmyMiddle.newInstance(tranform);
                armyBottom = UIArmyBottom.newInstance(tranform);
                break;
            case UIArmyViewType.Arena:
                break;
            case UIArmyViewType.GroupSecret:
                break;
            case UIArmyViewType.MagicSecret:
                break;
            default:
                break;
        }
        result = new UIArmyViewAssemble(armyTop, armyMiddle, armyBottom);
        return result;

    }

}
