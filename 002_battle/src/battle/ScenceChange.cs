/*
 * Prefab event that, on resume, turns on the skill and background cameras and schedules two
 * delayed steps. After delayTime it applies the skill mask scene change and pauses every unit
 * except the owner; after delayTime plus duration it turns the cameras off and resumes all units.
 * Both delays run on battle delta time in Update. The isSwitchScence flag keeps the on and off
 * steps paired, and pausing the event while the switch is on ends it early.
 */
using System.Collections.Generic;
using UnityEngine;

namespace battle
{
    public class ScenceChange : PrefabEvent
    {
        private Character m_owner;

        public float delayTime;
        public float duration;
        public bool isNeedPause;
        public GameObject BackgroundCamera;
        public GameObject SkillCamera;

        private bool isSwitchScence = false;

        private List<DelayExecuter> m_delayExecuterList;

        protected override  void  OnResume()
        {
            isSwitchScence = false;
            // Under forced auto fight nothing is scheduled and the cameras stay as they are.
            if (BattleInfo.Instance.ForceAutoFight)
                return;
            // A new list is built on each resume, so timers from an earlier run are dropped
            // instead of continuing.
            m_delayExecuterList = new List<DelayExecuter>();
            m_delayExecuterList.Add(new DelayExecuter(switchScenceChangeOn, delayTime));
            m_delayExecuterList.Add(new DelayExecuter(switchScenceChangeOff, delayTime + duration));

            if (SkillCamera)
            {
                SkillCamera.SetActive(true);
            }
            if (BackgroundCamera)
            {
                BackgroundCamera.SetActive(true);
            }

        }

        protected override  void  OnPause()
        {
            if (isSwitchScence)
                switchScenceChangeOff();
        }

        private void switchScenceChangeOn()
        {
            if (isSwitchScence)
                return;
            isSwitchScence = true;
            // The mask change needs an owner; the pause call runs either way.
            if (m_owner)
            {
                SkillMaskStatusMgr.Instance.ScenceChange(m_owner);
            }
            UnitActionControl.Instance.PauseAllButUnit(m_owner);
        }


        private void switchScenceChangeOff()
        {
            GameDebug.Log("[ScenceChange] switchScenceChangeOff!");
            if (!isSwitchScence)
                return;

            isSwitchScence = false;

            if (this.SkillCamera != null)
            {
                this.SkillCamera.SetActive(false);
            }

            if (this.BackgroundCamera != null)
            {
                this.BackgroundCamera.SetActive(false);
            }

            if (this.m_owner)
            {
                SkillMaskStatusMgr.Instance.ScenceResume(m_owner);
            }
            UnitActionControl.Instance.ResumeAllUnits();
        }

        public  void SetOwner(Character ownerP)
        {
            this.m_owner = ownerP;
        }

        void Update()
        {
            if (this.m_delayExecuterList == null)
            {
                return;
            }
            float deltaTime = battle.TimeHelper.GetSystemDeltaTime();

            for (int i = 0; i < m_delayExecuterList.Count; i++)
            {
                this.m_delayExecuterList[i].OnUpdate(deltaTime);
            }
        }
    }
}
