/*
 * Shows a single power-tip panel under a given parent, with a label refreshed once a second by
 * AsynUITask. _ins, isUpdate and cancelTimmer are static and shared by all calls. showTip loads
 * the prefab, replaces any earlier instance, places the panel, writes the first text and starts
 * the tick. Each tick lowers the power countdowns by one second. Clear records LastCloseTime, so
 * the next showTip can subtract the seconds that passed while the panel was closed.
 */
using UnityEngine;
using NSGameData;
using MultiTasks;
using System;
using System.Text;

/// <summary>
/// 体力操作提示 / 时间倒计时
/// </summary>
public class UIMainPowerTips {
    private GameObject uiGo;
    private UILabel content; 
    private static UIMainPowerTips _ins;
    private static bool isUpdate = false;
    private static Action cancelTimmer = null;

    public UIMainPowerTips(GameObject go) {
        this.uiGo = go;

        this.content = uiGo.transform.Find("timeTips").GetComponent<UILabel>();
    }

    /// <summary>
    /// 体力满提示(a / b) a当前时间,  b 当前体力
    /// </summary>
    private static string powerFullTip = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("999").Text;
    /// <summary>
    /// 体力不满提示(a / b) a当前时间,  b 当前体力
    /// </summary>
    private static string powerUnFullTip = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("1000").Text;

    //在什么地方显示 ---> 父控件
    public static void showTip(GameObject parent) {
        // A visible instance blocks the call, so repeated calls don't stack panels.
        if (_ins != null && _ins.uiGo.IsTruelyActive()) return;

        if (parent == null) return;

        GameObject thisGo = AssetManager.Instance.LoadRes("Assets/UIPrefab/MainCity/Main/PART_PowerTips.prefab", typeof(GameObject), false) as GameObject;
        if (thisGo == null) return;

        // A hidden earlier instance is cleared first, which stops its tick and destroys its object
        // before it is replaced.
        if (_ins != null) {
            _ins.Clear();
        }

        _ins = new UIMainPowerTips(thisGo);
        GameFramework.UIUtility.AddChildToTarget(parent, thisGo, false, ViewID.Invaild);
        Vector3 localPos = thisGo.transform.localPosition;
        // The panel is placed at a fixed local y of -440 under the parent.
        localPos.y = -440;
        thisGo.transform.localPosition = localPos;

        // The init pass applies any time that passed while closed before the one-second tick
        // begins.
        UpdateTip(true);
        startTimmer();
    }

    public static void ClearTip() {
        if (_ins != null) {
            _ins.Clear();
        }
        _ins = null;
    }

    private void Clear() {
        // isUpdate shows that the countdown has been running. The close moment is saved as whole
        // seconds of unscaled time, to be compared on the next init.
        if (isUpdate) {
            var tmpPowerInfo = GameData.Instance.GetPowerInfo();
            if (tmpPowerInfo != null) {
                tmpPowerInfo.LastCloseTime = (long)Time.unscaledTime;
            }
        }

        isUpdate = false;
        cancelTimmer.DoOnceNull();

        MonoBehaviour.DestroyImmediate(uiGo);
        uiGo = null;
    }

    /// <summary>
    /// Does nothing while no tip is shown. While hidden, the countdown still advances.
    /// </summary>
    public static void UpdateTip(bool isInit = false) {
        if (_ins == null || _ins.uiGo == null)
            return;
        if (_ins.content != null) {
            _ins.content.text = getPowerTip(isInit);
        }
    }

    private static string getPowerTip(bool isInit = false) {
        var tmpPowerInfo = GameData.Instance.GetPowerInfo();
        if (tmpPowerInfo == null) return string.Empty;

        var vipCfg = VipCfgHelper.Instance.GetCfg(GameData.MainRole.Vip);
        string powerCount = tmpPowerInfo.BuyPowerCount + "/" + (vipCfg != null ? vipCfg.powerCount + "" : "0");
        var oneTurnTime = tmpPowerInfo.OnePowerNeedTime;
        // A OnePowerNeedTime of -1 shows the full tip with no countdown and no decrement.
        if (oneTurnTime == -1)
            return string.Format(powerFullTip, currentTimeStr, powerCount);

        int calcDownTime = 0;

        // For example, closing at 100 s of unscaled time and reopening at 130 s gives 30, which
        // lowers both countdowns by 30. LastCloseTime is then reset to 0 so those seconds are not
        // taken off twice.
        if (isInit) {
            var lastCloseTime = tmpPowerInfo.LastCloseTime;
            if (lastCloseTime > 0) {
                long curTime = (long)Time.unscaledTime;
                calcDownTime = (int)(curTime - lastCloseTime);
                if (calcDownTime > 0) {
                    isUpdate = true;
                    tmpPowerInfo.LastCloseTime = 0;
                }
            }
        }
        
        // Init takes off no extra second. A tick takes off one second unless OnePowerNeedTime is
        // already 0 or less: One 5 and Total 65 become 4 and 64.
        int multiply =  isInit || (tmpPowerInfo.OnePowerNeedTime <= 0) ? 0 : 1;

        tmpPowerInfo.OnePowerNeedTime -= calcDownTime + multiply;
        tmpPowerInfo.TotalPowerNeedTime -= calcDownTime + multiply;

        return string.Format(powerUnFullTip, currentTimeStr, powerCount, parseTime(tmpPowerInfo.OnePowerNeedTime), parseTime(tmpPowerInfo.TotalPowerNeedTime, true), (tmpPowerInfo.Speed / 60).ToString());
    }

    private static string currentTimeStr {
        get {
            var tmpLastTime = TimeUtil.GetServerDate();
            string dayStr = string.Empty;
            // Each part is padded to two digits, so 9:5:7 shows as "09:05:07".
            dayStr += tmpLastTime.Hour >= 10 ? tmpLastTime.Hour.ToString() : "0" + tmpLastTime.Hour;
            dayStr += ":" + (tmpLastTime.Minute >= 10 ? tmpLastTime.Minute.ToString() : "0" + tmpLastTime.Minute);
            dayStr += ":" + (tmpLastTime.Second >= 10 ? tmpLastTime.Second.ToString() : "0" + tmpLastTime.Second);
            return dayStr;
        }
    }

    /// <summary>
    /// Turns seconds into text. 3725 gives hour 1, remainder 125, minute 2 and second 5, so
    /// "01:02:05". 65 without showHour gives "01:05". Negative values give "00:00".
    /// </summary>
    private static string parseTime(int time, bool showHour = false) {
        if (time < 0)
            return "00:00";

        StringBuilder sb = new StringBuilder();
        var hour = time / 3600;
        var tempMin = time % 3600;
        var min = tempMin / 60;
        var sec = tempMin % 60;

        if (hour > 0) {
            sb.Append(hour < 10 ? "0" + hour : hour.ToString()).Append(":"); 
        } else if(showHour) {
            sb.Append("00:");
        }
        if (min > 0) {
            sb.Append(min < 10 ? ("0" + min) : min.ToString()).Append(":");
        } else {
            sb.Append("00:");
        }
        if (sec >0) {
            sb.Append(sec < 10 ? "0" + sec : sec.ToString());
        } else {
            sb.Append("00");
        }

        return sb.ToString();
    }

    private static void startTimmer() {
        // The action is declared before it is assigned so the lambda can schedule itself again.
        Action action = null;
        action = () => {
            //暂时不使用协程
            isUpdate = true;
            // Each run cancels the previous handle, refreshes the label, and schedules itself one
            // second later. It stops rescheduling once the power info is null.
            cancelTimmer.DoOnceNull();
            var tmpPowerInfo = GameData.Instance.GetPowerInfo();
			if (tmpPowerInfo != null) {
				UpdateTip();
				cancelTimmer = AsynUITask.Run (1f, action, null);
			}
        };
		cancelTimmer = AsynUITask.Run (1f, action, null);
    }
}
