/*
 * Stores a per-user on/off camera effect setting in PlayerPrefs and pushes it to the skill boxes
 * of every player and monster character. Get reports false whenever the battle forces auto fight,
 * without changing what is stored. Apply sends that result to all characters.
 */
using UnityEngine;
using System.Collections.Generic;

namespace battle
{
    class CameraEffectLogic
    {
        /// <summary>
        /// Built when the class is first used, which also fixes the user id used in its key.
        /// </summary>
        private static CameraEffectLogic m_CameraEffectLogic = new CameraEffectLogic();

        /// <summary>
        /// Set only in the constructor. If no main role existed at that moment, it stays "test",
        /// since nothing reassigns it.
        /// </summary>
        private string m_id = string.Empty;
        
        /// <summary>
        /// 设置相机特效
        /// </summary>
        /// <param name="value">设置的值</param>
        public static void Set(bool value)
        {
            m_CameraEffectLogic.SavaSetting(value);
        }

        public static bool Get ()
        {
            // 强制自动战斗设置
            if (BattleInfo.Instance.ForceAutoFight == true)
            {
                return false;
            }

            return m_CameraEffectLogic.RecoverSetting();
        }


        public static void Apply()
        {
            m_CameraEffectLogic.ChangeAllUnit(Get());

        }

        private CameraEffectLogic()
        {
            m_id = GetID();
        }

        private void SavaSetting(bool value)
        {
            PlayerPrefs.SetInt(string.Format("{0}_CameraEffect", m_id), value ? 1 : 0);
        }

        private bool RecoverSetting()
        {
            // A missing key reads as 1, so the setting defaults to on.
            return PlayerPrefs.GetInt(string.Format("{0}_CameraEffect", m_id), 1) == 1 ? true : false;
        }

        /// <summary>
        /// Receives the value of Get, so each skill box gets the stored setting, or false under
        /// forced auto fight.
        /// </summary>
        private void ChangeAllUnit(bool disableCameraEffect)
        {
            List<Character> characterList = new List<Character>();

            // 增加玩家角色
            characterList.AddRange(PlayerMgr.Instance.GetPlayerList());

            // 增加怪物角色
            characterList.AddRange(PlayerMgr.Instance.GetMonsterList());

            // 遍历所有角色
            for (int i = 0; i < characterList.Count; i++)
            {
                characterList[i].skillControl.GetSkillBox().ChangeAllSkillEffect(disableCameraEffect);
            }

        }

        private string GetID()
        {
            string userId = "test";
            if (NSGameData.GameData.Instance.IsMainRoleCreated() == true)
            {
                userId = NSGameData.GameData.MainRole.UserId;
            }
            return userId;
        }
    }
}
