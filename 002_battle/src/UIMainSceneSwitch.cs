/// <summary>
/// 管理界面左右按钮
/// </summary>
using UnityEngine;
using MultiTasks;
using UnityEngine.UI;
using System;
using InterLayer;
using static CONFIG_RedPoint.RedPointMap;

/// <summary>
/// Drives the two city-view arrow buttons: their visibility, icons and the notification dots that
/// belong to whichever city view each arrow leads to.
/// </summary>
public class UIMainSceneSwitch
{
    private enum RedPointPositionType
    {
        NONE = 0,
        LEFT = 1,
        RIGHT = 2
    }

    private GameObject uiGo;
    private UIButton leftButton;
    private UIButton rightButton;
    public UIMainSceneSwitch(GameObject obj)
    {
        this.uiGo = obj;
        this.leftButton = uiGo.transform.Find("ArrowLeft/offset/Button").gameObject.GetComponent<UIButton>();
        this.rightButton = uiGo.transform.Find("ArrowRight/offset/Button").gameObject.GetComponent<UIButton>();

        // All three top-window dot types share one handler; which arrow, if any, shows a dot is
        // decided from the camera state at the moment the event fires.
        RedPointManager.Instance.AddRedPointEvent(RedPointType.HOME_TOP_WINDOW_MAINCITY, obj, SetRedPointState);
        RedPointManager.Instance.AddRedPointEvent(RedPointType.HOME_TOP_WINDOW_GROUP, obj, SetRedPointState);
        RedPointManager.Instance.AddRedPointEvent(RedPointType.HOME_TOP_WINDOW_AREA, obj, SetRedPointState);
    }

    /// <summary>
    /// Assigning onClick replaces any earlier handler rather than adding to it, so only the last
    /// callback set is kept.
    /// </summary>
    public void SetLeftCallback(Action<GameObject> callback)
    {
        UIEventListener.Get(leftButton.gameObject).onClick = callback;
    }

    public void SetRightCallback(Action<GameObject> callback)
    {
        UIEventListener.Get(rightButton.gameObject).onClick = callback;
    }

    /// <summary>
    /// Shows only the arrows that lead somewhere: at the left stop only the right arrow, at the
    /// right stop only the left arrow. Icons are resized after the sprite change so the new sprite
    /// keeps its native size.
    /// </summary>
    private void SceenSwitch(CamState state)
    {
        if (null == uiGo)
            return;
        UISprite leftIcon = leftButton.gameObject.FindThenScript<UISprite>("Icon");
        UISprite rightIcon = rightButton.gameObject.FindThenScript<UISprite>("Icon");
        switch (state)
        {
            // The hidden button's icon is left unchanged; it is still resized below, so both icon
            // lookups must find an "Icon" child.
            case CamState.StopAtLeft:
                leftButton.gameObject.SetActive(false);
                rightButton.gameObject.SetActive(true);
                rightIcon.spriteName = "btn_ZhuCheng";
                break;
            case CamState.StopAtMiddle:
                leftButton.gameObject.SetActive(true);
                rightButton.gameObject.SetActive(true);
                leftIcon.spriteName = "btn_BangPai";
                rightIcon.spriteName = "btn_JingJi";
                break;
            case CamState.StopAtRight:
                leftButton.gameObject.SetActive(true);
                rightButton.gameObject.SetActive(false);
                leftIcon.spriteName = "btn_ZhuCheng";
                break;
        }
        leftIcon.MakePixelPerfect();
        rightIcon.MakePixelPerfect();
    }

    //设置是否显示红点提示（按相机位置对应左右按钮）
    private void SetRedPointState(InterLayer.RedPointNode node)
    {
        // NONE means this dot type has no arrow in the current view, so neither dot is touched and
        // any previously shown dot keeps its state.
        RedPointPositionType posType = GetRedPointPositionType(node.GetNodeType());

        if (posType == RedPointPositionType.LEFT && leftButton != null)
        {
            GameObject go = leftButton.gameObject.FindCom("HotPoint");
            if (go != null)
            {
                go.SetActive(node.IsShow("default"));
            }
        }
        if (posType == RedPointPositionType.RIGHT && rightButton != null)
        {
            GameObject go = rightButton.gameObject.FindCom("HotPoint");
            if (go != null)
            {
                go.SetActive(node.IsShow("default"));
            }
        }
    }

    /// <summary>
    /// Maps the current camera stop to the dot type each arrow stands for. For example, at
    /// StopAtMiddle a GROUP node maps to LEFT, while at StopAtLeft the same node maps to NONE. A
    /// new dictionary is built on every call.
    /// </summary>
    private RedPointPositionType GetRedPointPositionType(RedPointType nodeType)
    {
        System.Collections.Generic.Dictionary<RedPointPositionType, RedPointType> posRecord = new System.Collections.Generic.Dictionary<RedPointPositionType, RedPointType>();
        switch (MainCityCamera.CameraState)
        {
            case CamState.StopAtLeft:
                posRecord.Add(RedPointPositionType.RIGHT, RedPointType.HOME_TOP_WINDOW_MAINCITY);
                break;
            case CamState.StopAtMiddle:
                posRecord.Add(RedPointPositionType.LEFT, RedPointType.HOME_TOP_WINDOW_GROUP);
                posRecord.Add(RedPointPositionType.RIGHT, RedPointType.HOME_TOP_WINDOW_AREA);
                break;
            case CamState.StopAtRight:
                posRecord.Add(RedPointPositionType.LEFT, RedPointType.HOME_TOP_WINDOW_MAINCITY);
                break;
        }
        foreach (RedPointPositionType posType in posRecord.Keys)
        {
            if (posRecord[posType] == nodeType)
            {
                return posType;
            }
        }
        return RedPointPositionType.NONE;
    }

}
