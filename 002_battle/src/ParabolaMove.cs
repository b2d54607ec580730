/*
 * Moves a GameObject along a ballistic arc from a start point to a randomly chosen landing point
 * near an owner, then snaps it to the landing height and fires a one-shot callback. Init must come
 * before SetTargetPos, because SetTargetPos places the stored object; after that, OnUpdate is
 * called every frame. Height is computed in closed form from elapsed time, while x and z are
 * stepped each frame, so a horizontal bounce changes the path without changing when the object
 * lands.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


public class ParabolaMove
{
    public float m_Gravity;
    public float SqureCount;
    public List<float> range;
    public Action actionMoveFinish;
    public float timeTotal = 0;


    protected Vector3 StartPosition;
    protected Vector3 TargetPositon;
    private float totalTime = 0f;
    private float XAxisSpeed = 0;
    private float YAxisSpeed = 0;
    private float ZAxisSpeed = 0;
    private bool isEnd = false;

    private bool haveEnd = false;
    private GameObject m_MoveObj;

    public ParabolaMove(float ySpeed, float gravity, float squareCount, List<float> range)
    {
        this.m_Gravity = gravity;
        this.SqureCount = squareCount;
        this.range = range;
        YAxisSpeed = ySpeed;
    }

    public void Init(battle.Character owner, GameObject moveObj)
    {
        timeTotal = 0f;
        this.m_MoveObj = moveObj;
    }


    /// <summary>
    /// 根据当前位置强制设置目标位置方便与其他位置匹配
    /// </summary>
    /// <param name="targetY"></param>
    public void SetTargetPos(battle.Character owner, GameObject moveObj, Vector3 startPos, float targetY)
    {
        StartPosition = startPos;

        // The x offset spans -sqrt(SqureCount)*range[0] to +sqrt(SqureCount)*range[1]; e.g.
        // SqureCount 4 with range values 1 and 1.5 gives -2 to 3. range needs at least four
        // entries, with range[2] and range[3] bounding the z offset.
        float temp = UnityEngine.Random.Range(-Mathf.Sqrt(SqureCount) * range[0], Mathf.Sqrt(SqureCount) * range[1]);

        TargetPositon = new Vector3(owner.transform.position.x + temp, targetY, owner.transform.position.z + UnityEngine.Random.Range(range[2], range[3]));

        float distanceX = TargetPositon.x - StartPosition.x;
        float distanceZ = TargetPositon.z - StartPosition.z;
        float distanceY = StartPosition.y - TargetPositon.y;

        // Horizontal speeds are set so that x and z cover their distances in the fall time. The fall
        // time itself depends on ySpeed, gravity and the drop height.
        float fallTime = (YAxisSpeed + Mathf.Sqrt(YAxisSpeed * YAxisSpeed + 2f * m_Gravity * distanceY)) / m_Gravity;
        XAxisSpeed = distanceX / fallTime;
        ZAxisSpeed = distanceZ / fallTime;

        m_MoveObj.transform.position = StartPosition;
    }

    protected void OnMove()
    {
        if (!m_MoveObj)
        {
            return;
        }

        float tempx = m_MoveObj.transform.position.x;
        // Beyond 8 units either side of the battle centre, the x speed flips and grows by half, so
        // the object bounces back inward.
        if (tempx >= battle.CameraMgr.Instance.GetBattleCenter().x + 8f || tempx <= battle.CameraMgr.Instance.GetBattleCenter().x - 8f)
            XAxisSpeed = -XAxisSpeed * 1.5f;

        timeTotal += Time.deltaTime;
        var distanceSpeedY = YAxisSpeed * timeTotal;
        var distanceSpeedGraY = 0.5f * m_Gravity * timeTotal * timeTotal;
        var curHeight = StartPosition.y + distanceSpeedY - distanceSpeedGraY;
        m_MoveObj.transform.position = new Vector3(m_MoveObj.transform.position.x + XAxisSpeed * Time.deltaTime,
            curHeight, m_MoveObj.transform.position.z + ZAxisSpeed * Time.deltaTime);

        // Landing is detected on the frame the height reaches or drops below the target; OnUpdate
        // then runs OnMoveEnd once.
        if (curHeight <= TargetPositon.y)
        {
            isEnd = true;
        }
    }

    public void OnUpdate()
    {
        if (!isEnd)
        {
            OnMove();
        }
        else
        {
            if (!haveEnd)
            {
                this.OnMoveEnd();
            }
        }
    }

    protected void OnMoveEnd()
    {
        haveEnd = true;
        if (!m_MoveObj)
        {
            return;
        }

        Vector3 temp = m_MoveObj.transform.position;
        temp.y = (TargetPositon.y);
        m_MoveObj.transform.position = temp;

        if (actionMoveFinish != null)
        {
            actionMoveFinish();
            actionMoveFinish = null;
        }
    }
}
