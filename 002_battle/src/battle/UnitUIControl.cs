/*
 * Shows floating battle text over units: damage, healing, energy, tone changes, control states,
 * specials and shields, each in its own colour from BattleProperty. The fixed labels are read from
 * text config when the class is first used, so that config must be loaded by then. Most methods
 * take a descriptor text of the form name|S1|S2, which is parsed once and cached. The optional S
 * entries are CharacterEvent names that restrict when the label appears. A zero value, a missing
 * descriptor or a non-matching animator state shows nothing.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using CONFIG_battle;
using CONFIG_role;

namespace battle
{
    // 飘
    public class FlutterInfo
    {
        /// <summary>
        /// Display text taken from the part before the first '|'.
        /// </summary>
        public string name;
        /// <summary>
        /// Animator states in which the label may appear; null means any state.
        /// </summary>
        public List<CharacterEvent> stateList;

        public FlutterInfo()
        {
            name = string.Empty;
            stateList = null;
        }
    }

    public class UnitUIControl
    {
        /// <summary>
        /// Static cache keyed by the whole descriptor text; nothing in this class removes entries.
        /// </summary>
        public static Dictionary<string, FlutterInfo> _flutterCache = new Dictionary<string, FlutterInfo>();

        /// <summary>
        /// These static initialisers run once; each one reads a label text from config by key.
        /// </summary>
        public static string Critical = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("12").Text;//暴击
        public static string DamageReflect = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("13").Text;//反伤
        public static string Vampire = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("14").Text;//吸血
        public static string Immune = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("15").Text;//免伤
        public static string ImmunePa = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("16").Text;//物免伤
        public static string ImmuneMa = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("17").Text;//法免伤
        public static string Avoid = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("18").Text;//闪避
        public static string Energy = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("19").Text;//+气力
        public static string AppendDamage = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("20").Text;//附加伤害

        public static void ShowUnitHpDamage(Character unit, int hurt, bool isCritical, string extText = null)
        {
            if (hurt == 0)
            {
                return;
            }

            // A critical hit with no text falls back to the critical label, so hurt 25 shows that
            // label followed by " -25".
            if (isCritical)
            {
                if (String.IsNullOrEmpty(extText))
                {
                    extText = Critical;
                }
                unit.ShowBubbleLabel(string.Format("{0} -{1}", extText, hurt), BattleProperty.Instance.CriticalColor);
            }
            else
            {
                // Here extText is used as given and may be null. string.Format renders null as
                // empty, giving " -25" for hurt 25.
                unit.ShowBubbleLabel(string.Format("{0} -{1}", extText, hurt), BattleProperty.Instance.HurtColor);
            }

            // The health bar is shown only when the unit has a UI unit.
            if (unit.m_UIUnit != null) unit.m_UIUnit.ShowHpBar();
        }

        public static void ShowUnitHpRecover(Character unit, int recover, string extText = null)
        {
            if (recover == 0)
            {
                return;
            }

            unit.ShowBubbleLabel(string.Format("{0} +{1}", extText, recover), BattleProperty.Instance.HpColor);

            if (unit.m_UIUnit != null) unit.m_UIUnit.ShowHpBar();
        }

        public static void ShowUnitSpDamage(Character unit, int damage, string extText = null)
        {
            if (damage == 0)
            {
                return;
            }

            // Unlike health damage, an empty descriptor here produces no label at all.
            FlutterInfo info = GetFlutterInfo(unit, extText);

            if (info == null)
            {
                return;
            }

            unit.ShowBubbleLabel(string.Format("{0} -{1}", info.name, damage), BattleProperty.Instance.ToneDownColor);
        }

        public static void ShowUnitSpRecover(Character unit, int recover)
        {
            if (recover == 0)
            {
                return;
            }

            // Always uses the fixed energy label, and no state filter applies.
            unit.ShowBubbleLabel(string.Format("{0} +{1}", Energy, recover), BattleProperty.Instance.SpColor);
        }

        public static void ShowUnitToneUp(Character unit, int value, string extText = null)
        {
            if (value == 0)
            {
                return;
            }

            FlutterInfo info = GetFlutterInfo(unit, extText);

            if (info == null)
            {
                return;
            }

            // The value is shown without a sign; tone up and tone down differ only in colour.
            unit.ShowBubbleLabel(string.Format("{0} {1}", info.name, value), BattleProperty.Instance.ToneUpColor);
        }

        public static void ShowUnitToneDown(Character unit, int value, string extText = null)
        {
            if (value == 0)
            {
                return;
            }

            FlutterInfo info = GetFlutterInfo(unit, extText);

            if (info == null)
            {
                return;
            }

            unit.ShowBubbleLabel(string.Format("{0} {1}", info.name, value), BattleProperty.Instance.ToneDownColor);
        }

        public static void ShowUnitControled(Character unit, string extText)
        {
            FlutterInfo info = GetFlutterInfo(unit, extText);

            if (info == null)
            {
                return;
            }

            // Uses a heartbeat label instead of a bubble, and shows no value.
            unit.ShowHeartBeatLabel(info.name, BattleProperty.Instance.ControlColor);
        }

        public static void ShowUnitSpecial(Character unit, string extText)
        {
            // Shows the text as given, with no parsing or state filter.
            unit.ShowHeartBeatLabel(extText, BattleProperty.Instance.SpecialColor);
        }

        public static void ShowUnitShield(Character unit, int value, string extText = null)
        {
            if (value == 0)
            {
                return;
            }

            FlutterInfo info = GetFlutterInfo(unit, extText);

            if (info == null)
            {
                return;
            }

            unit.ShowBubbleLabel(string.Format("{0} -{1}", info.name, value), BattleProperty.Instance.ShieldColor);
        }

        #region Privacy
        private static FlutterInfo GetFlutterInfo(Character unit, string extText)
        {
            if (string.IsNullOrEmpty(extText))
            {
                return null;
            }

            FlutterInfo flutter = null;
            if (_flutterCache.ContainsKey(extText))
            {
                flutter = _flutterCache[extText];
            }
            else
            {
                flutter = new FlutterInfo();
                // Example: "Name|S1|S2" gives the name "Name" and a state list of S1 and S2,
                // parsed by enum name.
                string[] fInfo = extText.Split('|');
                flutter.name = fInfo[0];
                if (fInfo.Length > 1)
                {
                    flutter.stateList = new List<CharacterEvent>();
                    for(int i = 1; i < fInfo.Length; i++)
                    {
                        // Enum.Parse throws on a name that is not a CharacterEvent member. This
                        // happens before the entry is cached, so such a descriptor throws on every
                        // call.
                        CharacterEvent state = (CharacterEvent)System.Enum.Parse(typeof(CharacterEvent), fInfo[i]);
                        flutter.stateList.Add(state);
                    }
                }
                _flutterCache.Add(extText, flutter);
            }

            // When a state list exists, the label is suppressed unless the unit's current animator
            // state is in the list.
            if (flutter.stateList != null && !flutter.stateList.Contains(unit.animatorControl.GetCurrentState()))
            {
                return null;
            }

            return flutter;
        }
        #endregion
    }
}
