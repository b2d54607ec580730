/*
 * Moves the main-city camera between three fixed stops (left, middle and right) read from the
 * configuration helper, and publishes its state through a static event stream. UpdateCamState
 * takes direction input and either tweens to the next stop or, at an outer stop, plays a short
 * bounce. A PlayerMoveToBuilder event tweens the camera to the stop whose x is nearest the
 * building. A move holds a moving state, fires the stream and raises a move event. When the tween
 * finishes, the end state is held and fired and CameraStop is raised. DestroyTweenAndReset snaps
 * the camera to the nearest stop, and Clear replaces the shared stream.
 */
using System;
using UnityEngine;
using FRP;
using MultiTasks;

  /// <summary>
/// 玩家移动的方式有:
/// 1. 点击建筑移动
/// 2. 移动到边缘
/// 3. 归位
/// </summary>
public class MainCityCamera
{
    //默认移动每个circle距离是1
    public const float MOVE_MARGIN = 1f;
    /// <summary>
    /// Speed in units per second: a tween across 15 units of x lasts 15 / 30 = 0.5 seconds.
    /// </summary>
    public const float camSpeed = 30f;

    private Transform m_3DCamTrans;
    private Action cancel;

    public MainCityCamera(Transform trans)
    {
        m_3DCamTrans = trans;
        Camera camera = m_3DCamTrans.gameObject.GetComponent<Camera>();
        // This static value is overwritten by each new instance. A field of view of 55 gives 10,
        // and a missing Camera component gives 0.
        camaraOffset = camera == null ? 0 : camera.fieldOfView / 5.5f;

        // Any running position tween is removed before the transform is snapped to the middle
        // stop, so a leftover tween cannot move it afterwards.
        m_3DCamTrans.gameObject.DestroyComs<TweenPosition>();
        m_3DCamTrans.eulerAngles = CamRoleTransCfgHelper.mCameraRot;
        m_3DCamTrans.position = CamRoleTransCfgHelper.mCameraPos;
        // The event argument must be a boxed Vector3, and only its x decides which stop is the
        // target.
        cancel = UIEventSystem.UIEventMgr.Register(MainCityEvents.PlayerMoveToBuilder.ToString(),
            delegate(string typ, object arg)
            {
                Vector3 targetPos = (Vector3)arg;
                MoveToBuilder(targetPos.x);
            });
        Init();

    }

    /// <summary>
    /// Shared by all instances; CameraState samples it to read the current state.
    /// </summary>
    private static EventStreamPower<CamState> cameraStream = EventStream<CamState>.Create();

    private static float camaraOffset;
    public static float CamaraOffset { get { return camaraOffset; } }

    public static IEventStream<CamState> CameraStream { get { return cameraStream; } }

    /// <summary>
    /// An outer stop is moved back to the middle. A camera already at the middle is left alone, and
    /// a moving state is only logged. The stream is set to the middle even when the instance passed
    /// in is invalid.
    /// </summary>
    public static void SpecialResetCamera(MainCityCamera mainCityCam)
    {
        var state = CameraState;
        if (state == CamState.StopAtLeft || state == CamState.StopAtRight)
        {
            GameDebug.LogWithFormat(GameDebug.LogLevel.WARNING,"main scene camera being reset");
            if (mainCityCam != null && mainCityCam.m_3DCamTrans != null)
            {
            mainCityCam.m_3DCamTrans.position = CamRoleTransCfgHelper.mCameraPos;
            mainCityCam.m_3DCamTrans.eulerAngles = CamRoleTransCfgHelper.mCameraRot;
            }
            else 
            {
                GameDebug.LogWithFormat(GameDebug.LogLevel.ERROR,"failed to reset main scene camera:Invalid MainCityCamera");
            }
            cameraStream.Hold(CamState.StopAtMiddle);
            cameraStream.Fire();
        }
        else if (state != CamState.StopAtMiddle)
            GameDebug.LogWithFormat(GameDebug.LogLevel.ERROR,"failed to reset main scene camera:Invalid state:{0}", state);
    }

    private void Init()
    {
    }

    public void Clear()
    {
        // The old stream is closed and a new one is created. Anything holding the old CameraStream
        // reference is no longer on the stream that gets fired.
        cameraStream = cameraStream.CloseOnceNull();
        cameraStream = EventStream<CamState>.Create();
    }

    public static CamState CameraState { get { return cameraStream.Sample(); } }

    public void DestroyTweenAndReset(Vector3 resumePos)
    {
        if (m_3DCamTrans == null)
            return;
        m_3DCamTrans.gameObject.DestroyComs<TweenPosition>();

        //相机方向、位置归位
        Action<Vector3, Vector3> doWhenFinish = delegate(Vector3 pos, Vector3 angles)
        {
            m_3DCamTrans.eulerAngles = angles;
            m_3DCamTrans.position = pos;
        };

        // Vector3.zero means the camera's current position is used as the reference point.
        var posD = resumePos == Vector3.zero ? m_3DCamTrans.position : resumePos;
        var distanceLeft = Vector3.Distance(CamRoleTransCfgHelper.lCameraPos, posD);
        var distanceMiddle = Vector3.Distance(CamRoleTransCfgHelper.mCameraPos, posD);
        var distanceRight = Vector3.Distance(CamRoleTransCfgHelper.rCameraPos, posD);

        // Left is tested before right, and middle wins ties. For example, distances of 3, 5 and 2
        // to the left, middle and right stops choose left, even though right is nearer.
        if (distanceLeft < distanceMiddle)
        {
            cameraStream.Hold(CamState.StopAtLeft);
            doWhenFinish(CamRoleTransCfgHelper.lCameraPos, CamRoleTransCfgHelper.lCameraRot);
        }
        else if (distanceRight < distanceMiddle)
        {
            cameraStream.Hold(CamState.StopAtRight);
            doWhenFinish(CamRoleTransCfgHelper.rCameraPos, CamRoleTransCfgHelper.rCameraRot);
        }
        else
        {
            cameraStream.Hold(CamState.StopAtMiddle);
            doWhenFinish(CamRoleTransCfgHelper.mCameraPos, CamRoleTransCfgHelper.mCameraRot);
        }

        cameraStream.Fire();
    }

    public void UpdateCamState(CamMoveDirection dir)
    {
        // Moving states ignore all input, so a new direction cannot interrupt a tween that is
        // running.
        if (dir == CamMoveDirection.None) return;
        if (dir == CamMoveDirection.Left)
        {
            switch (CameraState)
            {
                // Moving left goes from the right stop to the middle, and from the middle to the
                // left stop. The left stop has nothing further left, so it plays the bounce.
                case CamState.StopAtRight: PlayMovingTween(CamState.RightToMiddle, CamState.StopAtMiddle, CamRoleTransCfgHelper.mCameraPos.x); break;
                case CamState.StopAtMiddle: PlayMovingTween(CamState.MiddleToLeft, CamState.StopAtLeft, CamRoleTransCfgHelper.lCameraPos.x); break;
                case CamState.StopAtLeft: MoveMargin(true); break;
                case CamState.LeftToMiddle: break;
                case CamState.MiddleToRight: break;
                case CamState.MiddleToLeft: break;
                case CamState.RightToMiddle: break;
            }
        }
        else if (dir == CamMoveDirection.Right)
        {
            switch (CameraState)
            {
                // This mirrors the left branch: a right move steps one stop to the right, or
                // bounces when already at the right stop.
                case CamState.StopAtLeft: PlayMovingTween(CamState.LeftToMiddle, CamState.StopAtMiddle, CamRoleTransCfgHelper.mCameraPos.x); break;
                case CamState.StopAtMiddle: PlayMovingTween(CamState.MiddleToRight, CamState.StopAtRight, CamRoleTransCfgHelper.rCameraPos.x); break;
                case CamState.StopAtRight: MoveMargin(false); break;
                case CamState.LeftToMiddle: break;
                case CamState.MiddleToRight: break;
                case CamState.MiddleToLeft: break;
                case CamState.RightToMiddle: break;
            }
        }
    }

    /// <summary>
    /// Holds the current state as the moving state, so only the finish state changes at the end of
    /// the tween.
    /// </summary>
    private void PlayMovingTween(CamState finishState, float camPosX)
    {
        PlayMovingTween(CameraState, finishState, camPosX);
    }

    private void PlayMovingTween(CamState state, CamState finishState, float camPosX)
    {
        if (m_3DCamTrans == null)
            return;

        float condition = 0.01f;
        // If the camera is already within 0.01 of the target x, there is no tween, no state change
        // and no event.
        if (Math.Abs(camPosX - m_3DCamTrans.localPosition.x) <= condition) return;

        // Example: a current x of 0 and a target of 15 give a direction of 15, a duration of 0.5 s
        // and an isLeft of true.
        var direction = camPosX - m_3DCamTrans.localPosition.x;
        var duration = Math.Abs(direction) / camSpeed;

        cameraStream.Hold(state);
        cameraStream.Fire();
        var isLeft = direction > condition;
        var evt = isLeft ? MainCityEvents.CameraMoveToLeft : MainCityEvents.CameraMoveToRight;
        // Raised after the Fire, so listeners that read CameraState see the state that was just
        // held.
        UIEventSystem.UIEventMgr.Raise(evt.ToString(), CameraState);

        var pos = m_3DCamTrans.localPosition;
        // Only x changes; y and z keep their current local values.
        pos.x = camPosX;
        m_3DCamTrans.gameObject.playWithPos(m_3DCamTrans.position, pos, duration, delegate()
        {
            // The completion callback publishes the end state, then sends that state and the
            // isLeft flag with CameraStop.
            cameraStream.Hold(finishState);
            cameraStream.Fire();
            UIEventSystem.UIEventMgr.Raise(MainCityEvents.CameraStop.ToString(), new FP.Tuple<CamState, bool>(CameraState, isLeft));
        });
    }

    /// <summary>
    /// The state is held again at the same stop, because the camera does not leave it. The bounce
    /// goes to the configured stop position with x + 1 (left stop) or x − 1 (right stop) over 0.2
    /// s, then back to the starting position over another 0.2 s.
    /// </summary>
    private void MoveMargin(bool isLeft)
    {
        Vector3 finalPos = Vector3.zero;
        float duration = 0.2f;
        if (isLeft)
        {
            cameraStream.Hold(CamState.StopAtLeft);
            finalPos = CamRoleTransCfgHelper.lCameraPos + new Vector3(MOVE_MARGIN, 0);
            UIEventSystem.UIEventMgr.Raise(MainCityEvents.CameraMoveToLeft.ToString(), CameraState);
        }
        else
        {
            cameraStream.Hold(CamState.StopAtRight);
            finalPos = CamRoleTransCfgHelper.rCameraPos - new Vector3(MOVE_MARGIN, 0);
            UIEventSystem.UIEventMgr.Raise(MainCityEvents.CameraMoveToRight.ToString(), CameraState);
        }
        cameraStream.Fire();

        Vector3 originPos = m_3DCamTrans.position;
        TweenPosition tp = m_3DCamTrans.gameObject.playWithPos(m_3DCamTrans.position, finalPos, duration, delegate()
        {
            // The return tween starts when the outward tween finishes, and CameraStop is raised
            // only after the return.
            TweenPosition tp2 = m_3DCamTrans.gameObject.playWithPos(m_3DCamTrans.position, originPos, duration, delegate()
            {
                UIEventSystem.UIEventMgr.Raise(MainCityEvents.CameraStop.ToString(), new FP.Tuple<CamState, bool>(CameraState, isLeft));
            });
        });

    }

    /// <summary>
    /// Picks the stop whose x is nearest posX; left is checked first and middle wins ties. Example:
    /// with stops at -20, 0 and 20 and a posX of 12, right is chosen because 8 &lt; 12.
    /// </summary>
    private void MoveToBuilder(float posX)
    {
        var posLeft = CamRoleTransCfgHelper.lCameraPos;
        if (Math.Abs(posLeft.x - posX) < Math.Abs(CamRoleTransCfgHelper.mCameraPos.x - posX))
        {
            PlayMovingTween(CamState.StopAtLeft, CamRoleTransCfgHelper.lCameraPos.x);
            return;
        }
        var posRight = CamRoleTransCfgHelper.rCameraPos;
        if (Math.Abs(posRight.x - posX) < Math.Abs(CamRoleTransCfgHelper.mCameraPos.x - posX))
        {
            PlayMovingTween(CamState.StopAtRight, CamRoleTransCfgHelper.rCameraPos.x);
            return;
        }

        PlayMovingTween(CamState.StopAtMiddle, CamRoleTransCfgHelper.mCameraPos.x);
    }
}
