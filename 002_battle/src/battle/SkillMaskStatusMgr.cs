/*
 * Runs the full-screen skill mask. Enabling it darkens the screen, hides the battle UI, moves the
 * caster and its hit effects to the HighLight layer, and pauses every other unit, magic effects
 * and the battle timer; OnUpdate lifts it all once the duration passes. It also moves a caster
 * into and out of the show-space offset, hiding scene buildings while any such change is active.
 * Reset swaps the static instance, so references cached from Instance keep the old one.
 */
using System;
using System.Collections.Generic;
using battle;
using UnityEngine;

namespace battle
{
    /// <summary>
    /// 技能遮罩
    /// </summary>
    public class SkillMaskStatusMgr
    {
        /// <summary>
        /// 遮罩持续时间
        /// </summary>
        private float timeMaskCount = 0;
        /// <summary>
        /// Defaults to one second; each EnableSkillPaused overwrites it.
        /// </summary>
        public float m_timeMaskDuration = 1;
        /// <summary>
        /// Casters currently highlighted and exempt from the pause; cleared when the mask ends or a
        /// scene change starts.
        /// </summary>
        private List<Character> m_PlayerInSkillList = new List<Character>();

        public SkillMaskStatusMgr()
        {
            IsInScreenChange = false;
            IsInMask = false;
            m_PlayerInSkillList.Clear();
            timeMaskCount = 0;
            SceneChangeCount = 0;
        }
        public bool IsInMask { get; set; }
        public bool IsInScreenChange { get; set; }

        /// <summary>
        /// Counts scene changes not yet resumed; buildings reappear only when it returns to zero.
        /// </summary>
        public int SceneChangeCount { get; set; }

        private static SkillMaskStatusMgr instance = new SkillMaskStatusMgr();
        public static SkillMaskStatusMgr Instance
        {
            get
            {
                return instance;
            }
        }
        public static void Reset()
        {
            instance = new SkillMaskStatusMgr();
        }

        public void OnUpdate()
        {
            if (IsInMask)
            {
                timeMaskCount += TimeHelper.GetSystemDeltaTime();
                // Ends when elapsed time passes the duration: a 1.5 s mask ends on the first frame
                // after more than 1.5 s has accumulated.
                if (timeMaskCount > m_timeMaskDuration)
                {
                    DisableSkillPaused();
                }
            }
        }

        public void EnableSkillPaused(Character executor, Character target, float timeMarkDurationP)
        {
            // A cast during an active mask restarts the countdown with the new duration instead of
            // extending the old one.
            timeMaskCount = 0;
            m_timeMaskDuration = timeMarkDurationP;
            UIBattleMgr.instance.DisableUI();
            CameraMgr.Instance.EnableDarkScreen(true);
            setCharacterHighLightLayer(executor);


            UnitActionControl.Instance.ResumeUnit(executor);
            m_PlayerInSkillList.Add(executor);
            // Only the first caster triggers the global pause; a later caster during the same mask
            // is just resumed and added to the exempt list.
            if (!IsInMask)
            {
                UnitActionControl.Instance.PauseAllButUnits(m_PlayerInSkillList);
            }

            //停止特效
            MagicMgr.Instance.Pause();

            // Set after the check above so the first cast still sees the mask as off.
            IsInMask = true;

            UIBattleMgr.instance.PauseTimeCount();
        }

        /// <summary>
        /// 结束技能遮罩
        /// </summary>
        public void DisableSkillPaused()
        {
            IsInMask = false;

            CameraMgr.Instance.EnableDarkScreen(false);
            UnitActionControl.Instance.ResumeAllUnits();

            // Every caster collected during the mask returns to the Default layer before the list
            // is cleared.
            for (int i = 0; i < m_PlayerInSkillList.Count; i++)
            {
                setCharacterDefaultLayer(m_PlayerInSkillList[i]);
            }
            UIBattleMgr.instance.EnableUI();
            m_PlayerInSkillList.Clear();

            MagicMgr.Instance.Resume();

            UIBattleMgr.instance.StartTimeCount();
        }

        public void ScenceChange(Character executor)
        {
            if (!executor)
            {
                return;
            }
            if (IsInMask)
            {
                // An active mask is ended first so units, layers and UI are restored before the
                // caster is moved.
                DisableSkillPaused();
            }
            IsInScreenChange = true;
            SceneChangeCount += 1;
            // ScenceResume subtracts the same offset, so the two calls must pair for the caster to
            // return to its spot.
            executor.transform.position += BattlePositionHelper.m_manShowSpace;
            // FxBindInfo reads this flag to make effects follow their target into the show space.
            BattlePositionHelper.m_inManShowSpace = true;
            CameraMgr.Instance.switchMainCamera(false);
            BattleScenceHelper.Instance.HideScenesBuilding();
            m_PlayerInSkillList.Clear();
            UIBattleMgr.instance.HideBattleUIView(true);
        }

        public void ScenceResume(Character executor)
        {
            if (!executor)
            {
                return;
            }
            IsInScreenChange = false;
            SceneChangeCount -= 1;
            executor.transform.position -= BattlePositionHelper.m_manShowSpace;
            BattlePositionHelper.m_inManShowSpace = false;
            CameraMgr.Instance.switchMainCamera(true);
            // With two nested changes, the first resume leaves buildings hidden and the second
            // brings them back.
            if (SceneChangeCount == 0)
            {
                BattleScenceHelper.Instance.ShowScenesBuilding();
            }
            UIBattleMgr.instance.ActiveBattleView(BattleViewType.CHEST_MODE);
        }

        private void setCharacterHighLightLayer(Character unit)
        {
            if (!unit)
            {
                return;
            }
            //缓存是否高亮状态
            CharacterStatusPool.Instance.SetStatus(unit, CharacterStatus.HightLight, true);
            //设置本体高亮
            SetObjectToHighLightLayer(unit.gameObject);
            //设置特效亮
            List<BaseEffect> effects = unit.m_SkillMgr.getEffectList();
            // Only effects from the skill manager's hit-effect list are highlighted, not the
            // current cast's effects.
            for (int j = 0; j < effects.Count; j++)
            {
                for (int i = 0; i < effects[j].m_effectObjectList.Count; i++)
                {
                    SetObjectToHighLightLayer(effects[j].m_effectObjectList[i].m_effectObject);
                }
            }
        }

        private void setCharacterDefaultLayer(Character unit)
        {
            if (!unit)
                return;
            CharacterStatusPool.Instance.SetStatus(unit, CharacterStatus.HightLight, false);
            //设置本体高亮
            setObjectToDefaultLayer(unit.gameObject);
            //设置特效亮
            
            try
            {
                // An exception while walking the effect list is logged and swallowed, so
                // DisableSkillPaused still restores the remaining casters and the UI.
                List<BaseEffect> effects = unit.m_SkillMgr.getEffectList();
                for (int j = 0; j < effects.Count; j++)
                {
                    for (int i = 0; i < effects[j].m_effectObjectList.Count; i++)
                    {
                        setObjectToDefaultLayer(effects[j].m_effectObjectList[i].m_effectObject);
                    }
                }
            }
            catch (Exception ex)
            {
                Debug.LogError("setCharacterDefaultLayer Error : " + ex.ToString());
            }
            
        }

        public void SetObjectToHighLightLayer(GameObject go)
        {
            if (!go)
            {
                return;
            }
            go.layer = LayerMask.NameToLayer("HighLight");
            foreach (Transform child in go.transform.GetComponentsInChildren<Transform>(true)) //如果没有搜到结果会返回父节点
            {
                child.gameObject.layer = LayerMask.NameToLayer("HighLight");
            }
        }

        private void setObjectToDefaultLayer(GameObject go)
        {
            if (!go)
            {
                return;
            }
            go.layer = LayerMask.NameToLayer("Default");
            foreach (Transform child in go.transform.GetComponentsInChildren<Transform>(true)) //如果没有搜到结果会返回父节点
            {
                child.gameObject.layer = LayerMask.NameToLayer("Default");
            }
        }
    }
}
