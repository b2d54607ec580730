/*
 * Middle section of the army view: the player block, the magic block and a grid of hero slots.
 * init builds four slots once from a pooled prefab and attaches them to the grid. Update then
 * pushes the army's player, hero list and magic into these parts on each refresh. Update reads
 * viewData.ArmyInfoSimple, which must be non-null.
 */
using System;
using System.Collections.Generic;
using GameFramework;
using UnityEngine;

public class UIArmyMiddle : IUIArmyMiddle {
    /// <summary>
    /// Fixed slot count; heroes past the fourth in the list are never shown.
    /// </summary>
    private const int maxHeroNum = 4;

    private List<UIArmyHeroItem> heroItemList = new List<UIArmyHeroItem>();

    private UIGrid heroGrid;
    private GameObject heroPrefab;

    //英雄栏目
    private UIArmyPlayerItem playerItem;
    private UIArmyMagicItem magicItem;

    private Transform root;

    public UIArmyMiddle() {

    }

    public static UIArmyMiddle newInstance(Transform transform) {
        UIArmyMiddle uiArmyMiddle = new UIArmyMiddle();
        uiArmyMiddle.init(transform);
        return uiArmyMiddle;
    }

    private void init(Transform transform) {
        playerItem = new UIArmyPlayerItem(transform);
        magicItem = new UIArmyMagicItem(transform.Find("offset/roleInfo/magicWind").gameObject);
        heroGrid = transform.Find("offset/Grid").GetComponent<UIGrid>();

        string prefabPath = "Assets/UIPrefab/MainCity/Tower/UI_TowerHeroItem.prefab";
        // Slots are created only here and reused by every later Update.
        for (int i = 0; i < maxHeroNum; i++) {
            GameObject heroItemGo = UIPoolManager.Instance.GetUIPrefab(prefabPath, ViewID.UI_MainViewNew);
            UIUtility.AddChildToTarget(heroGrid.gameObject, heroItemGo, false);
            UIArmyHeroItem heroItem = new UIArmyHeroItem(heroItemGo.transform);
            heroItemList.Add(heroItem);

        }



    }

    public void Update(UIArmyInfoViewData viewData) {

        playerItem.UpdateData(viewData.ArmyInfoSimple);
        updateHero(viewData.ArmyInfoSimple.HeroList);
        magicItem.UpdateData(viewData.ArmyInfoSimple.ArmyMagic);
    }

    private void updateHero(List<ArmyHeroSimple> heroList) {

        // With two heroes, slots 0 and 1 receive data and slots 2 and 3 are hidden; a null list
        // throws on Count.
        for (int i = 0; i < maxHeroNum; i++) {
            if (i >= heroList.Count) {
                heroItemList[i].SetActive(false);
            } else {
                ArmyHeroSimple hero = heroList[i];
                heroItemList[i].Update(hero);
            }

        }
    }
}
