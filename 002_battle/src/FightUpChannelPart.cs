/*
 * Shows one item-acquisition channel as a button whose sprite and label text come from a goto-way
 * config. Clicks go to a callback that the caller sets. InitCallbacks wires the click, and
 * ClearCallbacks drops both the callback and the click binding.
 */
using UnityEngine;
using System;
using FRP;
using CONFIG_GotoWay;

public sealed class FightUpChannelPart : FRPSimplePart<IFightUpChannelPartData>
{
    const string ChannelItemStr = "";
    const string ChannelNameStr = "Label1";

    static ViewID PartViewID = ViewID.FightUpChannelPart;

    public System.Action ChannelItemCallback { get; set; }


    UIButton ChannelItem;
    UILabel ChannelName;

    public override void UpdateDataAndUI(IFightUpChannelPartData data, int index)
    {
        // Expects non-null data with a non-null WayConfig; neither is checked here.
        var config = data.WayConfig;
        ChannelName.text = config.showName;
        ChannelItem.normalSprite = config.icon;
    }

    public static string GetPrefab()
    {
        return GetPrefab(PartViewID);
    }

    protected override void OnAwake()
    {
        var go = gameObject;
        ChannelItem = go.FindThenScript<UIButton>(string.Empty);
        ChannelName = go.FindThenScript<UILabel>(ChannelNameStr);

    }

    protected override void InitCallbacks()
    {
        ChannelItem.SetClickEvent(ChannelItemCallbackBinder);
    }

    /// <summary>
    /// This indirection lets ChannelItemCallback be replaced or cleared without re-registering the
    /// click; a null callback makes the click do nothing.
    /// </summary>
    void ChannelItemCallbackBinder()
    {
        if (ChannelItemCallback != null) ChannelItemCallback();
    }


    public override void ClearCallbacks()
    {
        ChannelItemCallback = null;
        ChannelItem.SetClickEvent(null);
    }
}
