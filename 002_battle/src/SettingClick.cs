using System;
using UnityEngine;

/// <summary>
/// A switch of the system setting window. A click (NGUI's OnClick message) flips it between
/// ClickStatus.CLICK_OPEN and CLICK_CLOSE, stores the new status for the account under the object's
/// name (where the window reads it back), then hands the object to the window's callback. A disabled
/// switch ignores clicks.
/// </summary>
public class SettingClick : MonoBehaviour
{
    private Action<GameObject> callBack;
    private int clickStatus = ClickStatus.CLICK_OPEN;
    private bool isEnable = true;

    public void SetCallBack(Action<GameObject> callBack)
    {
        this.callBack = callBack;
    }

    public int GetClickStatus()
    {
        return clickStatus;
    }

    public void SetClickStatus(int status)
    {
        clickStatus = status;
    }

    public void SetEnable()
    {
        isEnable = true;
    }

    public void SetDisAble()
    {
        isEnable = false;
    }

    void OnClick()
    {
        if (!isEnable)
        {
            return;
        }
        clickStatus = clickStatus == ClickStatus.CLICK_OPEN ? ClickStatus.CLICK_CLOSE : ClickStatus.CLICK_OPEN;
        LocalDataMgr.SetInt(NSGameData.GameData.AccountId + gameObject.name, clickStatus);
        if (callBack != null)
        {
            callBack(gameObject);
        }
    }
}
