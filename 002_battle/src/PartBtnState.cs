/*
 * Button states for a part: try, buy, and wear or take off for rented or bought parts.
 */
using UnityEngine;
using ProtoBuf;

public enum PartBtnState
{
    Try,
    Buy,
    Rent_WEAR,
    Rent_TAKEOFF,
    Brought_WEAR,
    Brought_TAKEOFF,

}
