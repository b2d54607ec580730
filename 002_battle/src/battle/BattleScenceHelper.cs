/*
 * Eager singleton that shows or hides the ScenesBuilding object and the main camera, and creates
 * scene effect prefabs from the battle pool. Both objects are cached on the first successful
 * lookup, because GameObject.Find and Camera.main only return active objects.
 */
using battle;
using GameFramework;
using UnityEngine;

namespace battle
{
    public class BattleScenceHelper
    {

        GameObject m_ScenesBuilding;
        Camera m_MainCamera;
        /// <summary>
        /// 返回本类的实例.
        /// </summary>
        static readonly BattleScenceHelper instance = new BattleScenceHelper();
        /// <summary>
        /// 负责为本类提供实例
        /// </summary>
        public static BattleScenceHelper Instance
        {
            get { return instance; }
        }

        public void ShowScenesBuilding()
        {
            // Showing works only if the object was active when it was first looked up, here or in
            // HideScenesBuilding. An object that is inactive from the start is never found.
            if (m_ScenesBuilding == null)
            {
                m_ScenesBuilding =GameObject.Find("ScenesBuilding");
            }
            if (m_ScenesBuilding != null)
            {
                m_ScenesBuilding.SetActive(true);
            }
        }

        public void HideScenesBuilding()
        {
            if (m_ScenesBuilding == null)
            {
                m_ScenesBuilding = GameObject.Find("ScenesBuilding");
            }
            if (m_ScenesBuilding != null)
            {
                m_ScenesBuilding.SetActive(false);
            }
        }

        /// <summary>
        /// 加载出战斗场景需要用的模型资源
        /// </summary>
        public GameObject Load(string scenceName)
        {
            //全景机关模型
            string address = "Assets/Effect/Prefab/Common/" + scenceName + ".prefab";
            // The name becomes a path under Effect/Prefab/Common, so "scene01" maps to
            // Assets/Effect/Prefab/Common/scene01.prefab.
            return Pools.CreateFromBattlePool(address, null, true, false);
        }

        /// <summary>
        /// 显示主角色照相机
        /// </summary>
        public void ShowMainCamera()
        {
            if (m_MainCamera == null)
            {
                // If the camera was never cached and is already inactive, Camera.main finds
                // nothing and nothing is shown.
                m_MainCamera = Camera.main;
            }
            if (m_MainCamera != null)
            {
                m_MainCamera.gameObject.SetActive(true);
            }
        }

        /// <summary>
        /// 隐藏主角色照相机
        /// </summary>
        public void HideMainCamera()
        {
            // Camera.main only finds active cameras tagged MainCamera, so the camera is
            // kept here for ShowMainCamera.
            if (Camera.main != null)
            {
                m_MainCamera = Camera.main;
            }
            if (m_MainCamera != null)
            {
                m_MainCamera.gameObject.SetActive(false);
            }
        }

    }
}
