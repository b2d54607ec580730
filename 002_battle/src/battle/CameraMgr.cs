/*
 * Drives the battle camera rig as a singleton component. SetData must run first because it calls
 * Init, which finds the MainCamera child and registers handlers for the battle, pause and resume
 * events. Each frame, Update can rotate the rig from a touch drag within clamped yaw and roll
 * limits. It also follows the unit returned by PlayerMgr.GetMinXPlayer at a role-dependent X
 * offset, easing toward it with SmoothDamp. The rig holds a fixed point while that unit is in
 * battle, and the battle center it keeps also feeds the battle wall queries.
 */
using System;
using UnityEngine;
using CONFIG_role;

namespace battle
{
    public class CameraMgr : MonoBehaviour
    {
        //轴灵敏度
        private const int SensitivityX = 2;
        private const int SensitivityY = 2;
        //最小最大偏移
        private const int MinAxisX = -70;
        private const int MaxAxisX = 30;
        private const int MinAxisY = -5;
        private const int MaxAxisY = 5;
        // 相机跟随速度
        public Vector3 battleDirection = new Vector3(1, 0, 0);   //战斗方向
        protected float m_Speed = 4.25f;
        /// <summary>
        /// Half-width of the battle area; GetBattleWall adds it to or subtracts it from the current
        /// center. Reset sets 7.5 and SetData overrides it from the stage config.
        /// </summary>
        public float BattleBoundary { get; set; }
        public float EnterStartPosX { get; set; }
        public bool CanRotateCamera { get; set; }

        private static CameraMgr m_Instance;
        public static CameraMgr Instance { get { return m_Instance; } }
        private CONFIG_battle.stage m_StageCfg;
        private Character m_FollowTargetUnit;
        /// <summary>
        /// Distance added to the follow target's X to get the camera X; set in RefreshFollowInfo.
        /// </summary>
        private float m_CameraOffset;
        private Camera m_MainCamera;
        /// <summary>
        /// Following rewrites only x; y and z stay as last set by Reset (zero before that).
        /// </summary>
        private Vector3 m_BattleCurrentCenter = Vector3.zero;
        /// <summary>
        /// True while the follow target is in battle; the camera then holds m_TargetPoint until the
        /// unit runs again.
        /// </summary>
        private bool stopMove = false;
        private Vector3 m_TargetPoint;     //摄像机位置
        private Vector3 m_OriginalPoint;   //摄像机原始位置
        bool m_TouchDown = false;

        private float m_XAxis;
        private float m_YAxis;
        /// <summary>
        /// Pitch comes from the stage config and touch never changes it, unlike yaw and roll.
        /// </summary>
        private float m_PitchAxis;

        private bool _isInit = false;
        private bool _isInBattle;
        /// <summary>
        /// Cleared by PAUSE_BATTLE and set by RESUME_BATTLE; Update does nothing while it is false.
        /// </summary>
        private bool _canUpdate = true;

        /// <summary>
        /// Only the first instance to wake becomes the singleton; later instances leave it
        /// unchanged.
        /// </summary>
        protected virtual void Awake()
        {
            if (m_Instance == null)
            {
                m_Instance = this;
            }
        }

        protected void OnDestory()
        {
            m_Instance = null;
        }

        /// <summary>
        /// Prepares for a new battle by dropping the follow target, recentering on the rig position
        /// and restoring the default boundary. _isInit is not cleared, so the event handlers stay
        /// registered.
        /// </summary>
        public void Reset()
        {
            m_FollowTargetUnit = null;
            m_BattleCurrentCenter = transform.position;
            BattleBoundary = 7.5f;
            _isInBattle = false;
            _canUpdate = true;
        }

        /// <summary>
        /// 返回主城，首次进入战斗初始化一次
        /// </summary>
        public void Init()
        {
            // This guard keeps the handlers from being registered more than once across battles.
            if (_isInit)
            { return; }
            _isInit = true;

            initCamera();
            m_TouchDown = false;

            // The handlers only flip flags that Update reads each frame.
            BattleEventRegisterControl.Register(BattleEvent.IN_BATTLE.ToString(), (string _, object _e) =>
            {
                _isInBattle = true;
            });
            BattleEventRegisterControl.Register(BattleEvent.OUT_BATTLE.ToString(), (string _, object _e) =>
            {
                _isInBattle = false;
            });
            BattleEventRegisterControl.Register(BattleEvent.PAUSE_BATTLE.ToString(), (string _, object _e) =>
            {
                _canUpdate = false;
            });
            BattleEventRegisterControl.Register(BattleEvent.RESUME_BATTLE.ToString(), (string _, object _e) =>
            {
                _canUpdate = true;
            });
        }

        public void SetData(CONFIG_battle.stage stageCfg)
        {
            m_StageCfg = stageCfg;
            // Init runs before any camera field is touched, because m_MainCamera is assigned only
            // inside initCamera.
            Init();
            if (stageCfg == null)
            {
                CanRotateCamera = false;
            }
            else
            {
                // A positive LockCamera value disables touch rotation, and a null config disables
                // it too.
                CanRotateCamera = stageCfg.LockCamera > 0 ? false : true;
            }

            if (stageCfg != null)
            {
                m_MainCamera.fieldOfView = adaptationFieldOfView(stageCfg.fov);
                BattleBoundary = stageCfg.fightBoundary;
                EnterStartPosX = stageCfg.enterStartPosX;
                Vector3 pos = transform.position;
                // camStartPosX shifts the rig relative to its current position rather than setting
                // it absolutely.
                pos.x += stageCfg.camStartPosX;
                transform.position = pos;
            }

            if (BattleInfo.Instance.CanMoveCamera && stageCfg!=null)
            {
                m_MainCamera.transform.localPosition = new Vector3(stageCfg.camPosX, stageCfg.camPosY, stageCfg.camPosZ);
                transform.localRotation = Quaternion.Euler(new Vector3(stageCfg.camRotateX, stageCfg.camRotateY, stageCfg.camRotateZ));
                // The touch axes are seeded with the configured rotation, so the first drag
                // continues from it: yaw takes camRotateY and roll takes camRotateZ.
                m_XAxis = stageCfg.camRotateY;
                m_YAxis = stageCfg.camRotateZ;
                m_PitchAxis = stageCfg.camRotateX;
            }
        }
        /// <summary>
        /// Set on the first drag and not cleared in this class, so ResetCameraPos restores the pose
        /// captured at that drag.
        /// </summary>
        bool haveTouch;
        Vector3 posCameraCache;
        Quaternion rotationCache;

        /// <summary>
        /// Does nothing if the player has not dragged yet.
        /// </summary>
        public void ResetCameraPos()
        {
            if (haveTouch)
            {
                transform.position = posCameraCache;
                transform.rotation = rotationCache;
            }
        }
        //根据默认16：9的画面，计算出当前机型的画面
        private float adaptationFieldOfView(float standardFov)
        {
            if (DeviceInfo.LocalScreenScale == DeviceInfo.eScreenScale.Scale_16v9)
            {
                return standardFov;
            }
            else
            {
                // The aspect ratio is rounded to two decimals, then the fov is scaled by 1.778125
                // divided by that ratio. For example, on a 2.0 screen a fov of 40 becomes 40 *
                // 1.778125 / 2 = 35.5625.
                float local = (float)Math.Round((float)Screen.width / (float)Screen.height, 2, MidpointRounding.AwayFromZero);
                return standardFov * 1.778125f / local;
            }
        }
        private void initCamera()
        {
            Transform mainCamera = transform.Find("MainCamera");
            if (mainCamera == null)
            {
                Debug.LogError("[CameraMgr] initCamera error , can not find the main camera!");
            }
            m_MainCamera = mainCamera.GetComponent<Camera>();
            // Adds layer 9 to the culling mask while keeping the existing layers.
            m_MainCamera.cullingMask |= 1 << 9;

            battleDirection.Normalize();
            // Both points start at the rig position, so GetBattleCenter has a value before any
            // following happens.
            m_TargetPoint = transform.position;
            m_OriginalPoint = transform.position;
            m_XAxis = 0;
            m_YAxis = 0;

            RefreshFollowInfo();
        }

        private void RefreshFollowInfo()
        {
            // When GetMinXPlayer returns null the offset stays unchanged, and Update retries on
            // the next frame.
            m_FollowTargetUnit = PlayerMgr.Instance.GetMinXPlayer();
            if (m_FollowTargetUnit == null)
            {
                return;
            }
            else
            {
                RoleCfg cfg = ICfgHelper<RoleCfgHelper, RoleCfg>.instance.GetCfg(m_FollowTargetUnit.TemplateId);

                // Front units use only DistanceToEnemy, middle units add DistanceInFront, and all
                // others add DistanceInBack. Each sum is converted to an offset by
                // BattlePositionHelper.GetRange.
                if (EmbattlePositionHelper.IsFront(cfg.positionType))
                {
                    m_CameraOffset = BattlePositionHelper.GetRange(BattleProperty.Instance.DistanceToEnemy);
                }
                else if (EmbattlePositionHelper.IsMiddle(cfg.positionType))
                {
                    int distance = BattleProperty.Instance.DistanceToEnemy + BattleProperty.Instance.DistanceInFront;
                    m_CameraOffset = BattlePositionHelper.GetRange(distance);
                }
                else
                {
                    int distance = BattleProperty.Instance.DistanceToEnemy + BattleProperty.Instance.DistanceInBack;
                    m_CameraOffset = BattlePositionHelper.GetRange(distance);
                }

                // Outside boss mode, the stage camPosX (which SetData also writes into the
                // camera's local X) is subtracted from the offset.
                if (m_StageCfg != null && !BattleInfo.Instance.IsBossMode)
                {
                    m_CameraOffset -= m_StageCfg.camPosX;
                }
            }
        }

        public void SetMainCameraClearFlags(CameraClearFlags flags)
        {
            m_MainCamera.clearFlags = flags;
        }

        void Update()
        {
            // Checks run in order: the pause flag, a zero time scale, rotation only while in
            // battle, then following only when BattleInfo allows camera movement.
            if (!_canUpdate)
            { return; }
            if (Time.timeScale == 0)
            { return; }
            if (_isInBattle)
            {
                TouchToRotateCamera();
            }
            if (BattleInfo.Instance.CanMoveCamera)
            {
                // A missing, dead or hidden target triggers a re-pick that frame instead of a
                // move; movement resumes on the next frame with the new target.
                if (m_FollowTargetUnit == null || m_FollowTargetUnit.IsDie() || m_FollowTargetUnit.IsHide)
                {
                    RefreshFollowInfo();
                }
                else
                {
                    updateCameraPosition();
                }
            }
        }

        public void TouchToRotateCamera()
        {
            if (!CanRotateCamera)
            { return; }
            if (Input.touchCount > 0)
            {
                if (Input.GetTouch(0).phase == TouchPhase.Moved)
                {
                    rotateCameraByAxis();
                }
            }
        }

        void rotateCameraByAxis()
        {
            // The first drag snapshots the rig pose for ResetCameraPos.
            if (!haveTouch)
            {
                haveTouch = true;
                posCameraCache = transform.position;
                rotationCache = transform.rotation;
            }
            // Axis deltas accumulate and are then clamped. For example, a yaw of 25 plus a delta
            // of 4 times 2 gives 33, which clamps to 30.
            m_XAxis += Input.GetAxis("Mouse X") * SensitivityX;
            m_YAxis += Input.GetAxis("Mouse Y") * SensitivityY;

            //限制偏移角度
            m_XAxis = ClampAngle(m_XAxis, MinAxisX, MaxAxisX);
            m_YAxis = ClampAngle(m_YAxis, MinAxisY, MaxAxisY);

            // Horizontal swipe drives yaw and vertical swipe drives roll around the Z axis; pitch
            // keeps the configured stage value.
            transform.localRotation = Quaternion.Euler(m_PitchAxis, m_XAxis, m_YAxis);
        }

        /// <summary>
        /// Shifts an angle by one full turn if it lies beyond ±360, then clamps it to [min, max];
        /// for example, 370 becomes 10 before clamping.
        /// </summary>
        public static float ClampAngle(float angle, float min, float max)
        {
            if (angle < -360)
                angle += 360;
            if (angle > 360)
                angle -= 360;
            return Mathf.Clamp(angle, min, max);
        }

        public void switchMainCamera(bool status)
        {
            if (m_MainCamera != null)
            {
                m_MainCamera.enabled = status;
            }

            // The UI event is raised even when no camera has been found yet.
            if (status)
            {
                UIEventSystem.UIEventMgr.Raise(eCameraMgr.mainCameraOn.ToString(), null);
            }
            else
            {
                UIEventSystem.UIEventMgr.Raise(eCameraMgr.mainCameraOff.ToString(), null);
            }
        }

        public void EnableDarkScreen(bool enable)
        {
            if (m_MainCamera == null)
            {
                return;
            }

            // The overlay is taken from the battle pool only the first time and parented under the
            // camera; later calls find it by name.
            Transform trans = m_MainCamera.transform.FindChild("Overlay");
            if (!trans)
            {
                trans = GameFramework.Pools.CreateFromBattlePool("Assets/Effect/Prefab/Overlay.prefab", null, true, false).transform;
                trans.parent = m_MainCamera.transform;
                trans.name = "Overlay";
                trans.localPosition = new Vector3(0, -0.1f, 0.5f);
                trans.localScale = Vector3.one;
                trans.localRotation = Quaternion.identity;
            }
            trans.gameObject.SetActive(enable);

            // A SubCamera child, if present, is toggled together with the overlay.
            Transform subCameraTrans = m_MainCamera.transform.FindChild("SubCamera");
            if (subCameraTrans != null)
            {
                subCameraTrans.gameObject.SetActive(enable);
            }
        }

        #region 摄像机效果控制
        /// <summary>
        /// SmoothDamp velocity state shared across frames by every applyPosition call.
        /// </summary>
        Vector3 velocity = Vector3.zero;
        public void applyPosition(Vector3 targetPos, float smoothTime)
        {
            //位置相同时，不需要执行
            if (transform.position == targetPos)
            {
                return;
            }
            transform.position = Vector3.SmoothDamp(transform.position, targetPos, ref velocity, smoothTime);
        }



        /// <summary>
        /// 直接移动摄像机到指定坐标
        /// </summary>
        public void MoveToPosition()
        {
            // Snaps to the living follow target's offset point at once, without smoothing, and
            // does nothing if the target is missing or dead.
            if (!GameObjectHelper.notNull(m_FollowTargetUnit))
            {
                return;
            }
            if (!m_FollowTargetUnit.IsDie())
            {
                m_TargetPoint = getTargetOriginal(m_FollowTargetUnit);
                transform.position = m_TargetPoint;
            }
        }

        /// <summary>
        /// 每帧调用，根据场上情况检查状态
        /// </summary>
        void updateCameraPosition()
        {
            //跟随指定对象移动摄像机
            checkMove();
            // While stopped, the rig eases toward the fixed point with 0.4 s smoothing. Otherwise
            // it follows the unit with 0.5 s smoothing, but only when the unit's status is not the
            // enum default.
            if (stopMove)
            {
                applyPosition(m_TargetPoint, 0.4f);
                return;
            }
            if (m_FollowTargetUnit.m_status != default(BattleEnums.eUnitBattleStatus))
            {
                m_TargetPoint = getTargetOriginal(m_FollowTargetUnit);
                applyPosition(m_TargetPoint, 0.5f);
            }
        }

        /// <summary>
        /// 获取相机偏移值
        /// </summary>
        /// <param name="targetUnit"></param>
        /// <returns></returns>
        Vector3 getTargetOriginal(Character targetUnit)
        {
            if (!targetUnit)
            {
                return Vector3.zero;
            }
            // Only x is written into the shared center, so GetBattleWall sees the new position as
            // well. For example, a unit at x 3 with an offset of 2.5 gives a center x of 5.5.
            m_BattleCurrentCenter.x = targetUnit.transform.position.x + m_CameraOffset;
            return m_BattleCurrentCenter;
        }

        /// <summary>
        /// 检查摄像机是否应该移动
        /// </summary>
        void checkMove()
        {
            // Switches between two states: the point is fixed when the unit reaches Inbattle and
            // released only when it returns to RunForBattle. Any other status keeps the current
            // state.
            if (stopMove)
            {
                //角色重新奔跑了，紧紧跟随
                if (m_FollowTargetUnit.m_status == BattleEnums.eUnitBattleStatus.RunForBattle)
                {
                    stopMove = false;
                }
            }
            else
            {
                //开始战斗，停住场景
                if (m_FollowTargetUnit.m_status == BattleEnums.eUnitBattleStatus.Inbattle)
                {
                    m_TargetPoint = getTargetOriginal(m_FollowTargetUnit);
                    stopMove = true;
                }
            }
        }

        #endregion

        public Vector2 GetBattleWallZ()
        {
            // A constant pair that does not depend on the stage.
            return new Vector2(0, -5.5f); //stage mid road z
        }

        /// <summary>
        /// 获取战斗左右边界
        /// </summary>
        /// <param name="sameBattleDirction">是否相同战斗边界</param>
        /// <returns>位置坐标</returns>
        public Vector3 GetBattleWall(bool sameBattleDirction)
        {
            // The wall lies BattleBoundary away from the projected center along the battle X
            // direction. For example, a projection of 5.5 with a boundary of 7.5 gives a wallX of
            // 13 for the same direction, or -2 otherwise.
            Vector3 position = Vector3.zero;
            float wallX = 0f;

            if (sameBattleDirction == true)
            {
                wallX = BattlePositionHelper.DotBattleXDirection(m_BattleCurrentCenter) + BattleBoundary;
            }
            else
            {
                wallX = BattlePositionHelper.DotBattleXDirection(m_BattleCurrentCenter) - BattleBoundary;
            }
            position = BattlePositionHelper.MutiBattleXDirection(wallX);
            return position;
        }

        public Vector3 GetBattleCenter()
        {
            // Returns the last target point, which is the fixed point while movement is stopped.
            return m_TargetPoint;
        }

        public Camera GetMainCamera()
        {
            return m_MainCamera;
        }
    }
}
