/*
 * Exposes a go-to-way config entry.
 */
using UnityEngine;

public interface IFightUpChannelPartData
{
    CONFIG_GotoWay.GotoWayCfg WayConfig { get; }
}
