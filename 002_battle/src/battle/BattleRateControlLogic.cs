/*
 * Manages the battle speed multiplier, 1 to 3, for a battle type. It keeps the chosen rate per
 * user in PlayerPrefs, decides whether a rate is unlocked by open level or privilege, and applies
 * a rate by setting Time.timeScale from the battle rate config. The NoOut methods wrap the
 * out-parameter methods, returning the result in slot 0 and the tip text in slot 1. Apply writes
 * the stored string and then reads it back, so saving and applying go through the same key.
 */
using UnityEngine;
using System.Collections.Generic;

namespace battle
{
    class BattleRateControlLogic
    {
        private static BattleRateControlLogic m_BattleRateControlLogic = new BattleRateControlLogic();

        /// <summary>
        /// Types 0 and 1 both map to 1 and share one stored rate; other types use their own number.
        /// </summary>
        private Dictionary<int, int> m_LevelTypeDic;
    
        public static object[] GetNextRateNoOut(int type)
        {
            object[] ret = new object[2];

            string tip = string.Empty;
            int rate = GetNextRate(type, out tip);

            ret[0] = rate;
            ret[1] = tip;

            return ret;
        }

        /// <summary>
        /// 获取下一个开放的倍速
        /// </summary>
        /// <returns></returns>
        public static int GetNextRate(int type, out string tip)
        {
            // Starts from the stored rate and tries the following rates in the cycle 1, 2, 3, 1.
            int rate = GetCurrentRate(type);

            tip = string.Empty;
            string tempTip = string.Empty ;

            for (int i = 0; i < 3; i++)
            {

                rate++;

                // 每次设置值都最大为倍速的索引
                rate = Mathf.Max(1 , rate % 4);

                if (IsOpenWithRate(rate, out tempTip) == false)
                {
                    // Only the lock message of the first rate tried is kept, so the tip explains
                    // why the very next rate was skipped.
                    if (i == 0)
                    {
                        tip = tempTip;
                    }
                    continue;
                }

                break;
            }

            // If all three tries are locked, the loop ends on the current rate. For example, from
            // 2 it tries 3, 1 and 2 and returns 2.
            return rate;
        }

        public static object[] CurrentRateIsOpenNoOut(int type)
        {
            object[] ret = new object[2];
            string tip = string.Empty;
            bool open = CurrentRateIsOpen(type, out tip);

            ret[0] = open;
            ret[1] = tip;

            return ret;
        }

        public static bool CurrentRateIsOpen(int type,out string tip)
        {
            tip = string.Empty;

            // 如果玩家没有登录就默认开启
            if (NSGameData.GameData.Instance.IsMainRoleCreated() == false)
            {
                return true;
            }

            int rate = GetCurrentRate(type);

            return IsOpenWithRate(rate, out tip);
        }


        public static object[] IsOpenWithRateNoOut(int rate)
        {
            object[] ret = new object[2];
            string tip = string.Empty ;

            bool open = IsOpenWithRate(rate, out tip);

            ret[0] = open;
            ret[1] = tip;

            return ret;

        }

        public static bool IsOpenWithRate(int rate, out string tip)
        {

            tip = string.Empty;

            // Rates other than 2 and 3, including out-of-range values, are checked against the x1
            // open level.
            eOpenLevelType openLevelType = eOpenLevelType.BATTLE_RATE_X1;
            if (rate == 1)
            {
                openLevelType = eOpenLevelType.BATTLE_RATE_X1;
            }
            else if (rate == 2)
            {
                openLevelType = eOpenLevelType.BATTLE_RATE_X2;
            }
            else if (rate == 3)
            {
                openLevelType = eOpenLevelType.BATTLE_RATE_X3;
            }

            // 是否达到开放等级
            bool isPerfectMode = OpenLevelLimitHelper.instance.CheckOpenIsTips(openLevelType, false);

            bool formulaOpen = false;
            // privilegeRate is the highest speed the player's privileges allow; any rate at or
            // below it counts as open.
            int privilegeRate = Privilege.PrivilegeDataMgr.GetIntVal<Privilege.GeneralPrivilegeNames>(Privilege.GeneralPrivilegeNames.speedMaxRate, out formulaOpen, 1,false);


            // 是否满足vip条件
            bool isOk = rate <= privilegeRate;


            // 没有满足特Vip 条件
            if (isPerfectMode == false && isOk == false)
            {
                CONFIG_openLevelLimit.openLevelLimit openLevel = CONFIG_openLevelLimit.openLevelLimit.GetByKey(((int)openLevelType).ToString());


                List<PrivilegeCfg> cfgList = VipCfgHelper.Instance.GetPrivilegeCfgList();

                PrivilegeCfg vipLevelCfg = null;

                // 找到对应的特权配置
                for (int i = 0; i < cfgList.Count; i++)
                {
                    if (cfgList[i].battleRate == rate)
                    {
                        vipLevelCfg = cfgList[i];
                        break;
                    }
                }

                if (vipLevelCfg == null)
                {
                    // TIP_1 is filled with the minimum level and the rate; TIP_2 below gets the
                    // minimum level, the vip value and the rate.
                    tip = string.Format(ChineseCfgHelper.instance.GetString("BATTLE_RATE_TIP_1"), openLevel.minLevel,rate);

                }
                else
                {
                    tip = string.Format(ChineseCfgHelper.instance.GetString("BATTLE_RATE_TIP_2"), openLevel.minLevel,vipLevelCfg.vip, rate);
                }


                return false;
            }


            return true;

        }

        /// <summary>
        /// 应用倍速
        /// </summary>
        /// <param name="type">类型</param>
        /// <param name="rate">设置的值</param>
        public static void Apply(int type, string rate)
        {
            // The string is stored unchecked. ChangeRate looks it up in the config, while
            // GetCurrentRate maps any value other than "1", "2" or "3" to 1.
            m_BattleRateControlLogic.SaveRateSetting(type, rate);
            m_BattleRateControlLogic.ChangeRate(type);
        }

        /// <summary>
        /// Reapplies the stored rate without changing it.
        /// </summary>
        public static void Apply(int type)
        {
            m_BattleRateControlLogic.ChangeRate(type);
        }
        
        public static int GetCurrentRate(int type)
        {
            string ret = m_BattleRateControlLogic.RecoverRateSetting(type);

            if (ret.Equals("1"))
            {
                return 1;
            }
            else if (ret.Equals("2"))
            {
                return 2;
            }
            else if (ret.Equals("3"))
            {
                return 3;
            }
            // Any other stored value counts as 1, including an unknown string saved through Apply.
            return 1;

        }

        public static void Clean ()
        {
            // Restores normal speed regardless of the stored setting.
            Time.timeScale = 1.0f;
        }

        private BattleRateControlLogic()
        {
            m_LevelTypeDic = new Dictionary<int, int>();

            m_LevelTypeDic.Add(0, 1);
            m_LevelTypeDic.Add(1, 1);
        }

        private void SaveRateSetting(int type, string value)
        {
            // Before a main role exists the key uses "test" in place of the user id.
            string userId = "test";

            if (m_LevelTypeDic.ContainsKey(type))
            {
                type = m_LevelTypeDic[type];
            }

            if (NSGameData.GameData.Instance.IsMainRoleCreated() == true)
            {
                userId = NSGameData.GameData.MainRole.UserId;
            }
            PlayerPrefs.SetString(string.Format("{0}_{1}_RateControl", userId, type), value);
        }

        private string RecoverRateSetting(int type)
        {
            string userId = "test";
            if (m_LevelTypeDic.ContainsKey(type))
            {
                type = m_LevelTypeDic[type];
            }
            if (NSGameData.GameData.Instance.IsMainRoleCreated() == true)
            {
                userId = NSGameData.GameData.MainRole.UserId;
            }
            // Defaults to "1" when nothing has been stored. Example: type 0 for user U reads
            // "U_1_RateControl".
            return PlayerPrefs.GetString(string.Format("{0}_{1}_RateControl", userId, type), "1");
        }

        private void ChangeRate(int type)
        {
            string ret = RecoverRateSetting(type);

            CONFIG_battleRateCfg.battleRateCfg cfg = CONFIG_battleRateCfg.battleRateCfg.GetByKey(ret);

            // Without a config row for the stored string, Time.timeScale keeps its current value.
            if (cfg == null)
            {
                return;
            }

            // The scale comes from the config's realRate, not from the rate number itself.
            Time.timeScale = cfg.realRate ;

        }
    }
}
