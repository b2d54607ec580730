/*
 * Plays the end-of-battle camera shot at the last monster that died. SetTarget records the death
 * info and duration, arms the effect and registers an ending-plot handler that turns the main
 * camera back on and returns the end camera to the battle pool. The first Update after arming does
 * the setup. For forced auto fight and several level types it skips setup. Otherwise it finds or
 * loads the end camera prefab chosen by the scene's end camera type, hides the main camera and
 * unit UI, and places the end camera at the death x/z with the main camera rig's height and
 * rotation. Later Updates add system delta time until the finish time passes, then stop animating.
 */
using GameFramework;
using UnityEngine;
namespace battle
{
    public class CameraAnimationEffect : IStageEffectInterface
    {
        /// <summary>
        /// Set by SetTarget and cleared once timeCal passes m_finishTime; while false, Update does
        /// nothing.
        /// </summary>
        bool animating;
        float m_finishTime;
        float timeCal;

        /// <summary>
        /// One-time setup gate, cleared by SetTarget. It is set before the skip checks, so a
        /// skipped or aborted setup still moves later frames to the timing branch.
        /// </summary>
        bool havaInit;

        GameObject BattleEndCamera;//BattleEndCamera or BattleEndCameraBoss
        PlayerMgr.LastDeathMonsterInfo lastDeathMonsterInfo;

        public void Update()
        {
            if (animating)
            {
                if (!havaInit)
                {
                    havaInit = true;
                    // In these modes no end camera is created, but the effect still runs its timer
                    // until m_finishTime.
                    if (BattleInfo.Instance.ForceAutoFight || BattleInfo.Instance.LevelType == (int)CopyLevelType.COPYLEVEL_PVE_GUIDE
                        || BattleInfo.Instance.LevelType == (int)CopyLevelType.COPYLEVEL_ESCORT_PVP
                        || BattleInfo.Instance.LevelType == CopyType.COPY_TYPE_ARENA
                        || BattleInfo.Instance.LevelType == (int)CopyLevelType.COPYLEVEL_PVP
                        || BattleInfo.Instance.LevelType == (int)CopyLevelType.COPYLEVEL_SINGLE_SEKALI)
                    {
                        return;
                    }

                    // An existing scene object with this name is reused before anything is loaded
                    // from the pool.
                    BattleEndCamera = GameObject.Find("BattleEndCamera");
                    if (null == BattleEndCamera)
                    {
                        string path = "Assets/Model/BattleCamera/Prefab/BattleEndCamera.prefab";
                        if (!string.IsNullOrEmpty(BattleInfo.Instance.SceneID))
                        {
                            SceneCfg sceneCfg = SceneCfgHelper.instance.GetCfg(BattleInfo.Instance.SceneID);
                            // Without a scene config the setup stops here, leaving the main camera
                            // active and no end camera created.
                            if (sceneCfg == null)
                            {
                                return;
                            }

                            int camera = sceneCfg.SceneEndCameraType;
                            if (camera == (int)SceneEndCameraType.NORMAL)
                            {//根据设计要求 普通界面不再用 这里保留一个特殊情况，防止图片没有制作完 而关卡在用这个类型
                                path = "Assets/Model/BattleCamera/Prefab/BattleEndCamera.prefab";
                            }
                            else if (camera == (int)SceneEndCameraType.BOSS)
                            {
                                path = "Assets/Model/BattleCamera/Prefab/BattleEndCameraBoss.prefab";
                            }
                            else if (camera == (int)SceneEndCameraType.BOHU)
                            {
                                path = "Assets/Model/BattleCamera/Prefab/BattleEndCameraArena.prefab";
                            }
                        }
                        // The default prefab path is used when SceneID is empty or the end camera
                        // type matches none of the three cases.
                        BattleEndCamera = Pools.CreateFromBattlePool(path, null);
                    }
                    // Whichever prefab was loaded is given the name GameObject.Find looks for
                    // above.
                    BattleEndCamera.name = "BattleEndCamera";


                    Transform mainCamera = CameraMgr.Instance.GetMainCamera().transform;
                    Transform mainCameraParent = mainCamera.parent;

                    mainCamera.gameObject.SetActive(false);
                    UIUnitMgr.instance.DisableAllUnitUI();

                    Vector3 LastDeathPos = BattleEndCamera.transform.position;//目的把z安全距离以前的z坐标带过来
                    LastDeathPos.x = lastDeathMonsterInfo.pos.x;
                    LastDeathPos.z = lastDeathMonsterInfo.pos.z;
                    LastDeathPos.y = mainCameraParent.position.y;
                    BattleEndCamera.transform.position = LastDeathPos;
                    BattleEndCamera.transform.rotation = mainCameraParent.rotation;

                    // The child camera takes the main camera's exact world pose, so the end shot
                    // starts from the current view.
                    BattleEndCamera.transform.FindChild("MainCamera").transform.rotation = mainCamera.rotation;
                    BattleEndCamera.transform.FindChild("MainCamera").transform.position = mainCamera.position;
                }
                else
                {
                    #region 战斗结束镜头表演默认按时间控制，动画作为辅助
                    // Timing uses TimeHelper's system delta rather than any frame argument, and it
                    // ends on a strictly greater total.
                    timeCal += TimeHelper.GetSystemDeltaTime();
                    if (timeCal > m_finishTime)
                    {
                        animating = false;
                    }
                    #endregion
                }
            }
        }

        public void SetTarget(PlayerMgr.LastDeathMonsterInfo monsterInfo, float finishTime)
        {
            lastDeathMonsterInfo = monsterInfo;

            animating = true;
            m_finishTime = finishTime;

            havaInit = false;

            // Each SetTarget call registers another handler. The lambda reads the BattleEndCamera
            // field when the event fires, not when it is registered.
            BattleEventRegisterControl.Register(PlotStatusEnum.PlayEndingPlot.ToString(), (plotStatusEnum, arg) =>
            {
                CameraMgr.Instance.GetMainCamera().gameObject.SetActive(true);

                if (null != BattleEndCamera)
                {
                    Pools.DeleteFromBattlePool(BattleEndCamera);
                }
            });
        }
    }
}
