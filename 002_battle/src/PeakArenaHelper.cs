/*
 * Holds two stateless peak-arena helpers. One picks the operation to offer from the cooldown and
 * the remaining attempts. The other shows a row of result sprites by walking a transform's
 * children in order.
 */
using UnityEngine;
using System.Collections.Generic;
using GameFramework;

public static class PeakArenaHelper
{
    /// <summary>
    /// Remaining attempts are checked first, so cdtime 30 with remainTime 0 gives BuyMoreTimes, not
    /// ResetCD. Challenge is returned only when attempts are left and there is no cooldown.
    /// </summary>
    public static PeakArenaOperateState GetOperateState(int cdtime,int remainTime)
    {
        if (remainTime <= 0)
        {
            return PeakArenaOperateState.BuyMoreTimes;
        }
        else if (cdtime > 0)
        {
            return PeakArenaOperateState.ResetCD;
        }
        else
        {
            return PeakArenaOperateState.Challenge;
        }
    }

    /// <summary>
    /// Child i gets the sprite for result i. Surplus results are logged and dropped, and children
    /// past the last result are hidden, as are all children when resultSet is null. With 5 children
    /// and the results true, false, true, children 0 to 2 show and children 3 and 4 are hidden.
    /// </summary>
    static public void UpdateSpriteGrid(Transform trans, IEnumerable<bool> resultSet) {
        if (trans == null) {
            return;
        }
        int childCount = trans.childCount;
        if (childCount <= 0) {
            GameDebug.LogWithFormat(GameDebug.LogLevel.ERROR, "no children to hide!");
            return;
        }
        int i = 0;
        if (resultSet != null) {
            foreach (var item in resultSet) {
                if (childCount <= i) {
                    GameDebug.LogError("resultSet count" + CollectionExtension.ToList(resultSet).Count);
                    GameDebug.LogWithFormat(GameDebug.LogLevel.ERROR, "children index out of bound:{0},children count:{1}", i, childCount);
                    break;
                }
                Transform child = trans.GetChild(i);
                GameObject obj = child.gameObject;
                var sp = obj.ReuseOrAdd<UISprite>();
                sp.spriteName = item ? "ect_DianFeng_01" : "ect_DianFeng_02";
                obj.FastVisible(true);
                ++i;
            }
        }
        for (; i < childCount; ++i) { // hide left child.
            Transform child = trans.GetChild(i);
            GameObject obj = child.gameObject;
            obj.FastVisible(false);
        }
    }

}
