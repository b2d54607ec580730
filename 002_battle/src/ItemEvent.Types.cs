/*
 * Item event kinds for use, buy and syn, plus an interface exposing an Id.
 */
using UnityEngine;

enum ItemEventType
{
    USE_ITEM,
    BUY_ITEM,
    SYN_ITEM,
}

public interface SynItem
{
    string Id { get; }
}
