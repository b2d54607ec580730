/*
 * Stores and reads the per-user auto-battle switch for a battle type. Both public methods first
 * ask CSharpFunctionToLua whether a Lua function of the same name is present and, if so, delegate
 * to it. Otherwise the private instance reads or writes a PlayerPrefs integer.
 */
using UnityEngine;
using System.Collections.Generic;

namespace battle
{
    /// <summary>
    /// 自动战斗设置逻辑
    /// </summary>
    class AutoBattleLogic
    {
        /// <summary>
        /// Created with the class, so the type mapping exists before any call.
        /// </summary>
        private static AutoBattleLogic m_AutoBattleLogic = new AutoBattleLogic();

        private Dictionary<int, int> m_AutoBattleDic;

        /// <summary>
        /// 保存自动战斗设置
        /// </summary>
        /// <param name="type">类型</param>
        /// <param name="value">设置的值</param>
        public static void SetAutoBattle(int type, bool value)
        {
            // Whenever this check succeeds, the Lua path is used instead of local storage.
            if (CSharpFunctionToLua.Check("AutoBattleLogic", "SetAutoBattle"))
            {
                CSharpFunctionToLua.CallLuaFunction("AutoBattleLogic", "SetAutoBattle", type, value);
            }
            else
            {
                m_AutoBattleLogic.SaveAutoBattleSetting(type, value);
            }
        }

        /// <summary>
        /// 获取自动战斗设置
        /// </summary>
        /// <param name="type">类型</param>
        /// <returns>返回保存的是否自动战斗的标志</returns>
        public static bool GetAutoBattle(int type)
        {
            if (CSharpFunctionToLua.Check("AutoBattleLogic", "GetAutoBattle"))
            {
                object ret = CSharpFunctionToLua.CallLuaFunction("AutoBattleLogic", "GetAutoBattle", type);
                // The Lua result is converted and then cast to bool, so a result that does not
                // convert to a bool fails the cast.
                return (bool)CSharpFunctionToLua.ConvertReturnValue(ret, "bool");
            }
            else
            {
                return m_AutoBattleLogic.RecoverAutoBattleSetting(type);
            }
        }

        private AutoBattleLogic()
        {
            m_AutoBattleDic = new Dictionary<int, int>();

            // Types 0 and 1 both map to 1, so they share one stored setting; other types are
            // stored under their own number.
            m_AutoBattleDic.Add(0, 1);
            m_AutoBattleDic.Add(1, 1);
        }

        private void SaveAutoBattleSetting(int type, bool value)
        {
            // Before a main role exists the key uses the literal user id "test", so those settings
            // are kept apart from any real user's.
            string userId = "test";

            if (m_AutoBattleDic.ContainsKey(type))
            {
                type = m_AutoBattleDic[type];
            }

            if (NSGameData.GameData.Instance.IsMainRoleCreated() == true)
            {
                userId = NSGameData.GameData.MainRole.UserId;
            }
            // Example: type 0 for user U is saved under "U_1_AutoBattle" as 1 or 0.
            PlayerPrefs.SetInt(string.Format("{0}_{1}_AutoBattle", userId,type), value ? 1 : 0);
        }

        private bool RecoverAutoBattleSetting(int type)
        {
            string userId = "test";
            if (m_AutoBattleDic.ContainsKey(type))
            {
                type = m_AutoBattleDic[type];
            }
            if (NSGameData.GameData.Instance.IsMainRoleCreated() == true)
            {
                userId = NSGameData.GameData.MainRole.UserId;
            }
            // A missing key reads as 0, so auto battle defaults to off.
            return PlayerPrefs.GetInt(string.Format("{0}_{1}_AutoBattle", userId,type)) == 1 ? true : false;
        }
    }
}
