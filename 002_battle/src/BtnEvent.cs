/*
 * Drives one draggable event marker on the timeline. It wires a DragAndDoubleClickItem's pointer
 * callbacks to private handlers that move the marker and toggle its Pop panel, and each handler
 * passes the marker itself to the public Action fields an owner assigns. Dragging turns the
 * pointer into a local anchored x, clamps it to [0, totalWidth], pins y to 0 and then reports
 * through actionOnDrag. A picker of sixteen swatch buttons writes the chosen index into the shared
 * plotEventAnchor and copies that swatch's colour onto both the picker button and the marker.
 * ResetPopUI fills the Pop labels with strings the owner supplies.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using System;

//时间条上的每个事件按钮
public class BtnEvent : UIBaseUGUI {


    /// <summary>
    /// Time and event-count labels inside Pop; their text changes only through ResetPopUI.
    /// </summary>
    private Text TextTime;
    private Text TextEventNum;
    /// <summary>
    /// Info panel that is shown during a drag and toggled by single clicks.
    /// </summary>
    private Transform Pop;

    private ButtonCustom ButtonBtnEventDel;

    /// <summary>
    /// Sibling component on the same GameObject that detects drags, clicks and double clicks and
    /// calls the handlers assigned in AwakeBase; it must be present, because AwakeBase uses it
    /// right away.
    /// </summary>
    private DragAndDoubleClickItem dragclickComponent;

    /// <summary>
    /// Upper limit for the marker's anchored x during a drag, in the parent's local units; while it
    /// stays 0, every drag clamps x to 0, so the owner must set it to the track width.
    /// </summary>
    public float totalWidth = 0;

    
    /// <summary>
    /// Owner callbacks; each handler null-checks before invoking, so an unassigned one just skips
    /// that notification, and each receives this marker so one handler can serve many markers.
    /// </summary>
    public Action<BtnEvent> actionDoubleClick;
    public Action<BtnEvent> actionOnDrag;
    public Action<BtnEvent> actionOnBeginDrag;

    /// <summary>
    /// Timeline anchor this marker stands for; SetColor writes ColorID into it, so it must be
    /// assigned before any swatch is clicked.
    /// </summary>
    public PlotEventAnchor plotEventAnchor;

    public Action<BtnEvent> actionOnClickDel;
    public Action<BtnEvent> actionOnClick;

    /// <summary>
    /// Only single clicks flip this flag, while drag start and end show and hide Pop directly.
    /// Example: a click sets it true and shows Pop, a drag then hides Pop at its end, and the next
    /// click sets the flag false and hides Pop again.
    /// </summary>
    private bool isShowPop = false;

    private ButtonCustom ButtonBtnColor;

    /// <summary>
    /// Panel holding the sixteen swatch buttons; ButtonBtnColor toggles its visibility.
    /// </summary>
    private Transform ColorBoard;

    private ButtonCustom ButtonBtnColor1;
    private ButtonCustom ButtonBtnColor2;
    private ButtonCustom ButtonBtnColor3;
    private ButtonCustom ButtonBtnColor4;
    private ButtonCustom ButtonBtnColor5;
    private ButtonCustom ButtonBtnColor6;
    private ButtonCustom ButtonBtnColor7;
    private ButtonCustom ButtonBtnColor8;
    private ButtonCustom ButtonBtnColor9;
    private ButtonCustom ButtonBtnColor10;
    private ButtonCustom ButtonBtnColor11;
    private ButtonCustom ButtonBtnColor12;
    private ButtonCustom ButtonBtnColor13;
    private ButtonCustom ButtonBtnColor14;
    private ButtonCustom ButtonBtnColor15;
    private ButtonCustom ButtonBtnColor16;

    /// <summary>
    /// Runs the base setup first, then resolves the child widgets by name, routes the drag
    /// component's six callbacks to this class's handlers and binds every button's onClickCustom.
    /// </summary>
    protected override void AwakeBase()
    {
        base.AwakeBase();

        

        Pop = FindTransform("Pop");
        TextTime =  FindTransform("TextTime").GetComponent<Text>();
        
        TextEventNum = FindTransform("TextEventNum").GetComponent<Text>();


        ButtonBtnEventDel = FindTransform("ButtonBtnEventDel").GetComponent<ButtonCustom>();


        dragclickComponent = GetComponent<DragAndDoubleClickItem>();


        // The drag component needs the UI camera to map pointer positions; ActionOnDrag reads the
        // same camera again, so PlotAnimationCameraManager must have its uiCamera ready before
        // this marker awakes.
        dragclickComponent.cameraUI = PlotAnimationCameraManager.Instance.uiCamera;
        

        // ActionOnDrop is hooked up but has an empty body, so a drop on this marker changes
        // nothing.
        dragclickComponent.ActionOnBeginDrag = ActionOnBeginDrag;
        dragclickComponent.ActionOnDrag = ActionOnDrag;
        dragclickComponent.ActionOnDrop = ActionOnDrop;
        dragclickComponent.ActionOnEndDrag = ActionOnEndDrag;
        dragclickComponent.ActionOnPointerClick = ActionOnPointerClick;
        dragclickComponent.ActionDoubleClick = ActionDoubleClick;


        ButtonBtnEventDel.onClickCustom = OnClickButtonBtnEventDel;





        ButtonBtnColor = FindTransform("ButtonBtnColor").GetComponent<ButtonCustom>();
        ColorBoard = FindTransform("ColorBoard");

        // Swatches 1 to 16; their Image colours are the values SetColor copies, so the number in
        // each child name is the ColorID that gets stored.
        ButtonBtnColor1 = FindTransform("ButtonBtnColor1").GetComponent<ButtonCustom>();
        ButtonBtnColor2 = FindTransform("ButtonBtnColor2").GetComponent<ButtonCustom>();
        ButtonBtnColor3 = FindTransform("ButtonBtnColor3").GetComponent<ButtonCustom>();
        ButtonBtnColor4 = FindTransform("ButtonBtnColor4").GetComponent<ButtonCustom>();
        ButtonBtnColor5 = FindTransform("ButtonBtnColor5").GetComponent<ButtonCustom>();
        ButtonBtnColor6 = FindTransform("ButtonBtnColor6").GetComponent<ButtonCustom>();
        ButtonBtnColor7 = FindTransform("ButtonBtnColor7").GetComponent<ButtonCustom>();
        ButtonBtnColor8 = FindTransform("ButtonBtnColor8").GetComponent<ButtonCustom>();
        ButtonBtnColor9 = FindTransform("ButtonBtnColor9").GetComponent<ButtonCustom>();
        ButtonBtnColor10 = FindTransform("ButtonBtnColor10").GetComponent<ButtonCustom>();
        ButtonBtnColor11 = FindTransform("ButtonBtnColor11").GetComponent<ButtonCustom>();
        ButtonBtnColor12 = FindTransform("ButtonBtnColor12").GetComponent<ButtonCustom>();
        ButtonBtnColor13 = FindTransform("ButtonBtnColor13").GetComponent<ButtonCustom>();
        ButtonBtnColor14 = FindTransform("ButtonBtnColor14").GetComponent<ButtonCustom>();
        ButtonBtnColor15 = FindTransform("ButtonBtnColor15").GetComponent<ButtonCustom>();
        ButtonBtnColor16 = FindTransform("ButtonBtnColor16").GetComponent<ButtonCustom>();

        ButtonBtnColor1.onClickCustom = OnClickButtonBtnColor1;
        ButtonBtnColor2.onClickCustom = OnClickButtonBtnColor2;
        ButtonBtnColor3.onClickCustom = OnClickButtonBtnColor3;
        ButtonBtnColor4.onClickCustom = OnClickButtonBtnColor4;
        ButtonBtnColor5.onClickCustom = OnClickButtonBtnColor5;
        ButtonBtnColor6.onClickCustom = OnClickButtonBtnColor6;
        ButtonBtnColor7.onClickCustom = OnClickButtonBtnColor7;
        ButtonBtnColor8.onClickCustom = OnClickButtonBtnColor8;
        ButtonBtnColor9.onClickCustom = OnClickButtonBtnColor9;
        ButtonBtnColor10.onClickCustom = OnClickButtonBtnColor10;
        ButtonBtnColor11.onClickCustom = OnClickButtonBtnColor11;
        ButtonBtnColor12.onClickCustom = OnClickButtonBtnColor12;
        ButtonBtnColor13.onClickCustom = OnClickButtonBtnColor13;
        ButtonBtnColor14.onClickCustom = OnClickButtonBtnColor14;
        ButtonBtnColor15.onClickCustom = OnClickButtonBtnColor15;
        ButtonBtnColor16.onClickCustom = OnClickButtonBtnColor16;
        // The picker button only opens or closes the palette, and picking a swatch leaves the
        // palette open.
        ButtonBtnColor.onClickCustom = OnClickButtonBtnColor;

    }



    


    /// <summary>
    /// Shows Pop before notifying the owner, so whatever the owner writes through ResetPopUI in its
    /// callback is already on screen.
    /// </summary>
    private void ActionOnBeginDrag(PointerEventData eventData)
    {
        Pop.gameObject.SetActive(true);

        if (actionOnBeginDrag != null)
        {
            actionOnBeginDrag(this);
        }
    }


    /// <summary>
    /// Moves the marker along its parent track, keeping it on one row, and reports every step
    /// through actionOnDrag.
    /// </summary>
    private void ActionOnDrag(PointerEventData eventData)
    {
        // Converts the pointer's screen position to world space through the UI camera; z is then
        // forced to 0 before the world position is assigned.
        Vector3 postion = PlotAnimationCameraManager.Instance.uiCamera.ScreenToWorldPoint(eventData.position);
       
        postion.z = 0;
        // Setting the world position first lets Unity derive the matching anchoredPosition, which
        // is read back next in parent-local terms so it can be clamped.
        transform.GetComponent<RectTransform>().position = postion;
       
        postion = transform.GetComponent<RectTransform>().anchoredPosition;
        postion.y = 0;
        // Clamps x to the track. With totalWidth 500, an anchored x of 620 becomes 500 and -30
        // becomes 0, and y is always reset to 0.
        if (postion.x < 0)
        {
            postion.x = 0;
        }
        if (postion.x > totalWidth)
        {
            postion.x = totalWidth;
        }
        transform.GetComponent<RectTransform>().anchoredPosition = postion;
        // The owner is called after the clamp, so it sees the final anchored position.
        if (actionOnDrag != null)
        {
            actionOnDrag(this);
        }
    }


    private void ActionOnDrop(PointerEventData eventData)
    {
    }



    /// <summary>
    /// Hides Pop whatever isShowPop holds.
    /// </summary>
    private void ActionOnEndDrag(PointerEventData eventData)
    {
       
        Pop.gameObject.SetActive(false);
       
    }


    /// <summary>
    /// The owner is notified before Pop is toggled, so one click both informs the owner and flips
    /// the panel.
    /// </summary>
    private void ActionOnPointerClick(PointerEventData eventData)
    {
       
        if( actionOnClick != null)
        {
            actionOnClick(this);
        }


        isShowPop = !isShowPop;
        if (isShowPop)
        {
            Pop.gameObject.SetActive(true);
        }
        else
        {
            Pop.gameObject.SetActive(false);
        }

    }

    /// <summary>
    /// A double click only calls the owner; whether the single-click handler also runs for its
    /// clicks depends on DragAndDoubleClickItem.
    /// </summary>
    private void ActionDoubleClick(PointerEventData eventData)
    {
        if(actionDoubleClick != null)
        {
            actionDoubleClick(this);
        }

    }




    /// <summary>
    /// Deletion is left to the owner; the marker removes neither itself nor its anchor.
    /// </summary>
    private void OnClickButtonBtnEventDel(GameObject sender)
    {
       
        if (actionOnClickDel != null)
        {
            actionOnClickDel(this);
        }
    }



    /// <summary>
    /// Flips the palette's active state, so an open palette closes and a closed one opens.
    /// </summary>
    private void OnClickButtonBtnColor(GameObject sender)
    {
        ColorBoard.gameObject.SetActive(!ColorBoard.gameObject.activeSelf);
    }



    /// <summary>
    /// Each swatch handler passes its own fixed index to SetColor and ignores the sender.
    /// </summary>
    private void OnClickButtonBtnColor1(GameObject sender)
    {
        SetColor(1);
    }

    private void OnClickButtonBtnColor2(GameObject sender)
    {
        SetColor(2);
    }

    private void OnClickButtonBtnColor3(GameObject sender)
    {
        SetColor(3);
    }

    private void OnClickButtonBtnColor4(GameObject sender)
    {
        SetColor (4);
    }

    private void OnClickButtonBtnColor5(GameObject sender)
    {
        SetColor (5);
    }

    private void OnClickButtonBtnColor6(GameObject sender)
    {
        SetColor (6);
    }

    private void OnClickButtonBtnColor7(GameObject sender)
    {
       SetColor (7);
    }

    private void OnClickButtonBtnColor8(GameObject sender)
    {
        SetColor (8);
    }

    private void OnClickButtonBtnColor9(GameObject sender)
    {
        SetColor (9);
    }

    private void OnClickButtonBtnColor10(GameObject sender)
    {
        SetColor (10);
    }

    private void OnClickButtonBtnColor11(GameObject sender)
    {
        SetColor (11);
    }

    private void OnClickButtonBtnColor12(GameObject sender)
    {
        SetColor (12);
    }

    private void OnClickButtonBtnColor13(GameObject sender)
    {
        SetColor (13);
    }
    private void OnClickButtonBtnColor14(GameObject sender)
    {
        SetColor (14);
    }
    private void OnClickButtonBtnColor15(GameObject sender)
    {
        SetColor (15);
    }
    private void OnClickButtonBtnColor16(GameObject sender)
    {
        SetColor (16);
    }



    /// <summary>
    /// Records the palette index on the anchor, which SaveTimeLine stores as colorID, and tints
    /// both the picker button and this marker with that swatch's current Image colour. Example:
    /// SetColor(3) sets ColorID to 3 and copies ButtonBtnColor3's colour to both images. An id
    /// outside 1 to 16 still sets ColorID but matches no case, so no colour changes.
    /// </summary>
    public void SetColor(int id)
    {

        plotEventAnchor.ColorID = id;

        switch(id)
        {
            case 1:
                ButtonBtnColor.GetComponent<Image>().color = ButtonBtnColor1.GetComponent<Image>().color;
                transform.GetComponent<Image>().color = ButtonBtnColor1.GetComponent<Image>().color;
                break;
            case 2:
                ButtonBtnColor.GetComponent<Image>().color = ButtonBtnColor2.GetComponent<Image>().color;
                transform.GetComponent<Image>().color = ButtonBtnColor2.GetComponent<Image>().color;
                break;
            case 3:
                ButtonBtnColor.GetComponent<Image>().color = ButtonBtnColor3.GetComponent<Image>().color;
                transform.GetComponent<Image>().color = ButtonBtnColor3.GetComponent<Image>().color;
                break;
            case 4:
                ButtonBtnColor.GetComponent<Image>().color = ButtonBtnColor4.GetComponent<Image>().color;
                transform.GetComponent<Image>().color = ButtonBtnColor4.GetComponent<Image>().color;
                break;
            case 5:
                ButtonBtnColor.GetComponent<Image>().color = ButtonBtnColor5.GetComponent<Image>().color;
                transform.GetComponent<Image>().color = ButtonBtnColor5.GetComponent<Image>().color;
                break;
            case 6:
                ButtonBtnColor.GetComponent<Image>().color = ButtonBtnColor6.GetComponent<Image>().color;
                transform.GetComponent<Image>().color = ButtonBtnColor6.GetComponent<Image>().color;
                break;
            case 7:
                ButtonBtnColor.GetComponent<Image>().color = ButtonBtnColor7.GetComponent<Image>().color;
                transform.GetComponent<Image>().color = ButtonBtnColor7.GetComponent<Image>().color;
                break;
            case 8:
                ButtonBtnColor.GetComponent<Image>().color = ButtonBtnColor8.GetComponent<Image>().color;
                transform.GetComponent<Image>().color = ButtonBtnColor8.GetComponent<Image>().color;
                break;
            case 9:
                ButtonBtnColor.GetComponent<Image>().color = ButtonBtnColor9.GetComponent<Image>().color;
                transform.GetComponent<Image>().color = ButtonBtnColor9.GetComponent<Image>().color;
                break;
            case 10:
                ButtonBtnColor.GetComponent<Image>().color = ButtonBtnColor10.GetComponent<Image>().color;
                transform.GetComponent<Image>().color = ButtonBtnColor10.GetComponent<Image>().color;
                break;
            case 11:
                ButtonBtnColor.GetComponent<Image>().color = ButtonBtnColor11.GetComponent<Image>().color;
                transform.GetComponent<Image>().color = ButtonBtnColor11.GetComponent<Image>().color;
                break;
            case 12:
                ButtonBtnColor.GetComponent<Image>().color = ButtonBtnColor12.GetComponent<Image>().color;
                transform.GetComponent<Image>().color = ButtonBtnColor12.GetComponent<Image>().color;
                break;
            case 13:
                ButtonBtnColor.GetComponent<Image>().color = ButtonBtnColor13.GetComponent<Image>().color;
                transform.GetComponent<Image>().color = ButtonBtnColor13.GetComponent<Image>().color;
                break;
            case 14:
                ButtonBtnColor.GetComponent<Image>().color = ButtonBtnColor14.GetComponent<Image>().color;
                transform.GetComponent<Image>().color = ButtonBtnColor14.GetComponent<Image>().color;
                break;
            case 15:
                ButtonBtnColor.GetComponent<Image>().color = ButtonBtnColor15.GetComponent<Image>().color;
                transform.GetComponent<Image>().color = ButtonBtnColor15.GetComponent<Image>().color;
                break;
            case 16:
                ButtonBtnColor.GetComponent<Image>().color = ButtonBtnColor16.GetComponent<Image>().color;
                transform.GetComponent<Image>().color = ButtonBtnColor16.GetComponent<Image>().color;
                break;
        }
        
    }



    /// <summary>
    /// Only replaces the two label texts; callers pass strings that are already formatted, and they
    /// are visible only while Pop is active.
    /// </summary>
    public void ResetPopUI(string textTime,string textEventCnt)
    {
        TextTime.text =  textTime;
        TextEventNum.text = textEventCnt;
    }



}
