/*
 * Fills one chest row from a chest config entry (name sprite, quality picture and chest icon) and
 * keeps that entry's key type. Later count refreshes and taps on the chest button then use that
 * same type. Awake has to run before UpdateItem or SetCount, because it finds the child widgets
 * they write to.
 */
using NSGameData;
using UnityEngine;
using BattleTowerServer;
using System;

class BattleTowerChestItem : MonoBehaviour
{
    UISprite spriteName;
    GameObject spriteQuality;
    UISprite spriteIcon;
    UILabel labelCount;

    /// <summary>
    /// Set only by UpdateItem. Until then it holds the enum's default value, and both SetCount and
    /// the button callback use that value.
    /// </summary>
    EKeyType type;
    /// <summary>
    /// 抽奖
    /// </summary>
    public Action<EKeyType> clickChestItem;

    public Action<EKeyType> clickBoxOnTop;

    void Awake()
    {
        var gameObject = this.gameObject;
        spriteName = gameObject.FindThenScript<UISprite>("BaoXiangMing");
        spriteQuality = gameObject.FindCom("YaoShi");
        spriteIcon = gameObject.FindThenScript<UISprite>("BaoXiang/Background");
        labelCount = gameObject.FindThenScript<UILabel>("Label");
        // A tap on the chest button passes the stored type to clickBoxOnTop, and does nothing when
        // no handler is assigned.
        EventDelegate.Add(gameObject.FindThenScript<UIButton>("BaoXiang").onClick, new EventDelegate.Callback(() =>
        {
            if( clickBoxOnTop != null)
            {
                clickBoxOnTop(type);
            }
        }));

    }

    public void UpdateItem(CONFIG_battleTower.BattleTowerChestCfg towerChest)
    {
        // A null entry leaves the previous sprites and type in place.
        if (towerChest == null) { return; }
        spriteName.spriteName = towerChest.NameIcon;
        GameUtil.LoadPic(spriteQuality, towerChest.Quality, ViewID.Invaild);
        spriteIcon.spriteName = towerChest.Icon;
        type = towerChest.chestType;
    }

    public void SetCount(BattleTower.IBattleTowerData data)
    {
        var count = data.LuckKeyNumber(type);
        labelCount.text = count.ToString();

    }

}
