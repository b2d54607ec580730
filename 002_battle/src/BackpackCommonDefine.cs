/*
 * Defines the enums for composing items and equipment: the compose event, whether an item or an
 * equipment is composed, single or multiple materials, and whether the materials are enough.
 */
using System;
using UnityEngine;
using EvleTra;

internal enum ComposeEvent
{
    Compose                     // 合成
}

public enum ComposeType
{
    Item,
    Equip
}

public enum ComposeMateType
{
    Single,
    Multi
}

public enum ComposeState
{
    NoCompose,      // 不可合成
    NotEnough,      // 材料不足
    Enough          // 材料足量了,可以合成
}
