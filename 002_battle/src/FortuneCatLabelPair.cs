/*
 * Animates one digit of a rolling counter with two labels that scroll upward in turn. Each label
 * jumps back to the Down marker and takes the next digit once it passes the Top marker. Move
 * starts fast scrolling, and a delayed Invoke then arms the stop, after which Update steps through
 * QuickMove, LerpMove, LerpMoveTail and StopMove once the target digit comes round. Both labels
 * share digitPointer and moveStatus, so they show consecutive digits and change phase together.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

/// <summary>
/// 界面上由两个label组成的pair，一个label用来看上面显示另个用来下面显示不断滚动数字
/// </summary>
public class FortuneCatLabelPair : MonoBehaviour
{
    /// <summary>
    /// Seconds of free spinning after Move before PrepareToStop lets the target digit end the
    /// scroll.
    /// </summary>
    float lotteryTime = 0.5f;

    UILabel labelUp;
    UILabel labelDown;
    MoveStatus moveStatus;
    List<int> digits = new List<int> { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9 };
    float lerpTime = 5;
    float lerpTimeRevert = 20;
    float moveSpeed = 1000;
    GameObject top;
    GameObject down;
    Vector3 showNumPos;
    int digitPointer = 0;
    int targetNum = 0;
    bool canStop;

    enum MoveStatus
    {
        QuickMove = 0,
        RandomNum,
        LerpMove,
        LerpMoveTail,
        StopMove,
    }

    void Awake()
    {
        labelUp = gameObject.FindCom("LabelUp").GetComponent<UILabel>();
        labelDown = gameObject.FindCom("LabelDown").GetComponent<UILabel>();
        top = gameObject.FindCom("Top");
        down = gameObject.FindCom("Down");
    }

    void Start()
    {
        showNumPos = labelUp.transform.localPosition;
        moveStatus = MoveStatus.StopMove;
        canStop = false;
    }

    void Update()
    {
        switch(moveStatus)
        {
            case MoveStatus.QuickMove:
                QuickMove(labelUp);
                QuickMove(labelDown);
                break;
            case MoveStatus.LerpMove:
                LerpMove(labelUp, MoveStatus.LerpMoveTail);
                LerpMove(labelDown, MoveStatus.LerpMoveTail);
                break;
            case MoveStatus.LerpMoveTail:
                LerpMove(labelUp, MoveStatus.StopMove);
                LerpMove(labelDown, MoveStatus.StopMove);
                break;
            case MoveStatus.StopMove:
                break;
        }
    }

    public void Move(int targetNum)
    {
        this.targetNum = targetNum;
        InitStatus();

        Invoke("PrepareToStop", lotteryTime);
    }

    public void Reset()
    {
        digitPointer = 0;
        labelUp.text = digits[digitPointer].ToString();
        labelDown.text = digits[digitPointer].ToString();
    }

    void InitStatus()
    {
        canStop = false;
        moveStatus = MoveStatus.QuickMove;
    }

    void PrepareToStop()
    {
        canStop = true;
        // Rewinds the cycle so the target comes up only after a few more wraps; target 3 gives (3
        // + 6) % 10 = 9, so 9, 0, 1 and 2 are dealt before 3.
        digitPointer = (digits.IndexOf(targetNum) + 6) % 10;
    }

    void QuickMove(UILabel digitLabel)
    {
        // Wrapping is checked before the step, so a label that passes Top is moved to Down's
        // height and given a new digit in the same frame.
        if(digitLabel.transform.localPosition.y > top.transform.localPosition.y)
        {
            ResetPositionLoop(digitLabel);
            int showNum = GetANum();
            digitLabel.text = showNum.ToString();
            if(canStop && showNum == targetNum)
            {
                moveStatus = MoveStatus.LerpMove;
            }
        }

        float offset = Time.deltaTime * moveSpeed;
        digitLabel.transform.localPosition += new Vector3(0, offset, 0);
    }

    void LerpMove(UILabel digitLabel, MoveStatus nextStatus)
    {
        Vector3 pos = showNumPos;
        // The label holding the target heads for the rest spot and the other for Top; during
        // LerpMove both aim 50 units higher, and LerpMoveTail then settles them on the unshifted
        // spots.
        if (int.Parse(digitLabel.text) == targetNum)
        {
            pos = showNumPos;
        }else{
            pos = top.transform.localPosition;
        }

        if (moveStatus == MoveStatus.LerpMove)
        {
            pos = pos + new Vector3(0, 50, 0);
        }

        // moveStatus is shared, so a phase change made while handling labelUp already applies to
        // labelDown in the same Update.
        if (pos == digitLabel.transform.localPosition)
        {
            moveStatus = nextStatus;
        }

        // Vector3.Lerp clamps t to 1, so with factors of 5 and 20 each call puts the label
        // straight onto pos.
        float lerp = moveStatus == MoveStatus.LerpMove ? lerpTime : lerpTimeRevert;
        digitLabel.transform.localPosition = Vector3.Lerp(digitLabel.transform.localPosition, pos, lerp);
    }

    int GetANum()
    {
        if(digitPointer >= digits.Count)
        {
            digitPointer = 0;
        }
        return digits[digitPointer++];
    }

    void ResetPositionLoop(UILabel digitLabel)
    {
        digitLabel.transform.localPosition = new Vector3(digitLabel.transform.localPosition.x, down.transform.localPosition.y, digitLabel.transform.localPosition.z);
    }
}
