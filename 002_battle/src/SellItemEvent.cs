/*
 * Internal item sale event, with SellItem at 0.
 */
using UnityEngine;

enum SellItemEvent
{
    SellItem = 0,   //出售物品
}
