/*
 * Contract for a group copy map item that redraws from a record and turns an effect on or off.
 */
using UnityEngine;

public interface GroupCopyMapItemInteface
{
    void UpdateView(GroupCopyMapRecord viewData);
    void ActiveEffect(bool active);
}
