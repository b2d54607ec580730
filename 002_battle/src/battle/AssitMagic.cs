/*
 * Runs a timed scene-swap magic for one character. Execute starts the on-screen countdown, adds a
 * fade-in overlay under the main camera and asks MagicMgr to run the scene swap after 0.5 seconds
 * and a fade-out overlay at the configured duration. OnUpdate ticks the countdown each frame.
 * scenceChange hides the scene buildings and shows the configured effect prefab, and
 * BackToScenceBuilding, reached through Exit, restores them. m_sceneChanged pairs each increment
 * of the shared SceneChangeCount with one decrement.
 */
using UnityEngine;

namespace battle
{
    public class AssitMagic : IMagic
    {
        private Character m_owner;
        private CONFIG_battle.magicCfg m_MagicConfig;
        private float m_duration;
        /// <summary>
        /// Last whole second shown on the timer; it starts equal to the duration and steps down one
        /// at a time.
        /// </summary>
        private float m_oldTimeCount;
        private GameObject m_scenceObject;
        private bool m_sceneChanged;

        public bool Execute(Character owner, Character target, SkillCfgWraper skillCfgWraper, CONFIG_battle.magicCfg magicConfig)
        {
            UIBattleMgr.instance.StartMagicTime();
            m_owner = owner;
            m_MagicConfig = magicConfig;
            m_duration = magicConfig == null ? 0 : magicConfig.duration;
            m_oldTimeCount = m_duration;
            UIBattleMgr.instance.UpdateMagicTime((int)m_duration);

            addFadeInEffect();

            MagicMgr.Instance.AddEvent(m_owner, 0.5f, scenceChange);
            MagicMgr.Instance.AddEvent(m_owner, m_MagicConfig.duration, addFadeOutEffect);
            // Completion is reported half a second after the fade-out event is due.
            MagicMgr.Instance.SetupFinish(m_MagicConfig.duration + 0.5f, m_owner);
            return true;
        }

        public void OnUpdate(float deltaTime)
        {
            // The countdown freezes while a skill mask is active and stops once the remaining time
            // drops below zero.
            if (m_duration >= 0 && SkillMaskStatusMgr.Instance.IsInMask == false)
            {
                m_duration -= deltaTime;
                // With a duration of 5 and frames of 0.5 s, the remaining time goes 4.5 then 4.0,
                // and the difference reaches 1, so the timer shows 4. The timer drops by at most
                // one second per frame, so a long frame is caught up over the frames that follow.
                if ((m_oldTimeCount - m_duration) >= 1)
                {
                    m_oldTimeCount -= 1;
                    UIBattleMgr.instance.UpdateMagicTime((int)m_oldTimeCount);
                }

            }
        }

        private void addFadeInEffect()
        {
            GameObject effectPrefab = AssetManager.Instance.LoadRes("Assets/Effect/Prefab/Common/Zhezhao_Move.prefab", typeof(GameObject)) as GameObject;
            GameUtil.AddChild(Camera.main.gameObject, effectPrefab);
        }

        private void addFadeOutEffect()
        {
            GameObject effectPrefab = AssetManager.Instance.LoadRes("Assets/Effect/Prefab/Common/Zhezhao_Move_01.prefab", typeof(GameObject)) as GameObject;
            GameUtil.AddChild(Camera.main.gameObject, effectPrefab);
        }

        public void scenceChange()
        {
            Debug.Log("[AssitMagic] scenceChange");
            SkillMaskStatusMgr.Instance.SceneChangeCount += 1;
            m_sceneChanged = true;
            RenderSettings.fog = false;
            string prefabName = m_MagicConfig.effectName;
            // The effect keeps its own y and z but takes the owner's x.
            m_scenceObject = EffectPrefabLoader.Load(m_owner,m_MagicConfig.id, prefabName);
            if (m_scenceObject != null)
            {
                Vector3 pos = m_scenceObject.transform.position;
                pos.x = m_owner.transform.position.x;
                m_scenceObject.transform.position = pos;
                m_scenceObject.SetActive(true);
            }
            
            BattleScenceHelper.Instance.HideScenesBuilding();
            // Depth clear flags are used while the buildings are hidden. BackToScenceBuilding puts
            // SolidColor back.
            CameraMgr.Instance.SetMainCameraClearFlags(CameraClearFlags.Depth);
        }

        public void BackToScenceBuilding()
        {
            Debug.Log("[AssitMagic] ScenceChangeBack");
            if (m_sceneChanged)
            {
                SkillMaskStatusMgr.Instance.SceneChangeCount -= 1;
                m_sceneChanged = false;
            }
            UIBattleMgr.instance.CloseMagicTime();
            RenderSettings.fog = true;
            GameFramework.Pools.DeleteFromBattlePool(m_scenceObject);
            CameraMgr.Instance.SetMainCameraClearFlags(CameraClearFlags.SolidColor);
            BattleScenceHelper.Instance.ShowScenesBuilding();
        }

        public void Dismiss()
        {
            // Reports completion with no delay instead of waiting out the scheduled duration.
            MagicMgr.Instance.SetupFinish(0f, m_owner);
        }

        public void Exit()
        {
            BackToScenceBuilding();
        }
    }

}
