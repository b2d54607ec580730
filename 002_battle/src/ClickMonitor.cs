/*
 * Turns a left-button press and release into a horizontal swipe. The press position is recorded,
 * and on release the x distance is passed to the setAction callback if it exceeds a
 * screen-width-based threshold. While guidance or a plot runs, input is ignored and any drag is
 * dropped.
 */
using UnityEngine;
using System;

public class ClickMonitor : MonoBehaviour
{
    //控制显示哪些log日志
    public const GameDebug.LogLevel debuglvl = (GameDebug.LogLevel.NONE);//debuglvl有哪些可以选择在GameDebug.LogLevel里查

    private System.Action<float> pushMoveAction;

    private Vector2 m_DownPos = Vector2.zero;
    private GameObject downGameObject;
    private int m_SkipScreenVal;
    private void Awake()
    {
        // Integer division, so a 1100-pixel-wide screen gives a threshold of 50 pixels.
        m_SkipScreenVal = Screen.width / 22;//22:切到下一个建筑(海假定的)所必须滑动的距离, 下一个建筑移动到屏幕正中间
    }
    public void setAction(System.Action<float> pushMoveActionP)
    {
        pushMoveAction = pushMoveActionP;
    }
    private bool isStartDragging;
    private Vector2 startDragPoint;
    public void Disable()
    {
        isStartDragging = false;
        this.enabled = false;
    }
    public void Enable()
    {
        this.enabled = true;
    }
    public void Update()
    {
        if (!CheckClickable())
        {
            isStartDragging = false;
            return;
        }

        if (!this.enabled)
        {
            return;
        }

        if (Input.GetMouseButtonUp(0))
        {
            if (isStartDragging)
            {
                isStartDragging = false;
                // Only x counts: a release 60 pixels right of the press gives delX 60, which
                // passes a 50-pixel threshold and is sent as positive 60.
                float delX = Input.mousePosition.x - startDragPoint.x;
                //只有移动超过偏移量才激发滑动. 
                if (Mathf.Abs(delX) > m_SkipScreenVal)
                {                                            
                    // Called without a null check, so setAction must run before the first swipe
                    // that passes the threshold.
                    this.pushMoveAction(delX);
                }
            }
        }
        if (Input.GetMouseButtonDown(0))
        {
            if (!isStartDragging)  //开始一下拖动流程
            { 
                isStartDragging = true;
                startDragPoint = Input.mousePosition;
            }
        }
    }
    private bool CheckClickable()
    {
        if (GuidanceImpl.GuidanceMgr.IsNewGuidanceRunning() || battle.PlotStatusMgr.Instance.IsInPlot())
        {
            return false;
        }
        return true;
    }
}
