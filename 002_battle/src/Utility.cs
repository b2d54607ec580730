/*
 * Fashion enums: an item's state, the view tabs including an Owned tab, and the fashion slot
 * types. The slot types list Wing, Pet and Suit in a different order from the tabs, so a tab and a
 * slot type with the same name have different values.
 */
using UnityEngine;
using FP;

public enum FashState         // 时装状态
{
    ON,
    OFF,
    EXPIRED,
    NOT_HAVE,
};

public enum FashTab
{
    Suit,
    Wing,
    Pet,
    Owned
}

public enum FashType
{
    Wing,
    Pet,
    Suit
}
