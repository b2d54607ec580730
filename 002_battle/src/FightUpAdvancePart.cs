/*
 * Shows one reward item in a list slot: its icon, a quality frame and a count, and attaches an
 * item tip to the slot. OnAwake binds the three child widgets by name, so it must run before
 * UpdateDataAndUI uses them.
 */
using UnityEngine;
using FRP;

public sealed class FightUpAdvancePart : FRPSimplePart<IFightUpAdvanceData>
{
    static ViewID PartViewID = ViewID.FightUpAdvancePart;

    #region UI components

    /// <summary>
    /// Child object names that OnAwake looks up; renaming them in the prefab leaves the fields
    /// null.
    /// </summary>
    private const string itemBoxStr = "Frame";
    private const string _Bg_ItemStr = "Icon";
    private const string itemCoutStr = "Num";

    UISprite itemBox;
    UITexture _Bg_Item;
    UILabel itemCount;

    #endregion

    #region method


    public override void UpdateDataAndUI(IFightUpAdvanceData data, int index)
    {
        // Null data leaves the slot showing whatever it last held.
        if (data == null) return;
        _Bg_Item.LoadItemIcon(data.ItemId);

        //设置品质框
        var cfg = ItemCfgHelper.instance.GetConfig(data.ItemId);
        // Without an item config, the quality frame keeps its previous sprite.
        if (cfg != null)
            itemBox.spriteName = SpriteUtil.GetGoodsQuality(cfg.quality);

        itemCount.text = data.ItemCount.ToString();
        UIItemTipsMgr.instance.AddItemTip(gameObject, new ItemTipsData(data.ItemId.ToString()));
    }

    public static string GetPrefab()
    {
        return GetPrefab(PartViewID);
    }

    protected override void OnAwake()
    {
        var go = gameObject;
        itemBox = go.FindThenScript<UISprite>(itemBoxStr);
        _Bg_Item = go.FindThenScript<UITexture>(_Bg_ItemStr);
        itemCount = go.FindThenScript<UILabel>(itemCoutStr);

    }

    protected override void InitCallbacks()
    {
    }

    public override void ClearCallbacks()
    {
    }

    #endregion
}
