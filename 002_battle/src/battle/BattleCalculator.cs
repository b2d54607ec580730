/*
 * Works out what happens on one battle hit. One roll stores dodge, critical or nothing in the
 * shared static RTP_State. The damage and healing formulas then read that state through IsCritical
 * instead of rolling again, so the roll for a hit must come before its formula. Damage takes an
 * attack value and a defense value chosen per skill type by the nested AtkAndDefFormula table, and
 * then applies level scaling when a monster is involved, hurt modifiers, a critical multiplier, a
 * minimum-damage floor and a random spread. Buff hit chance is a separate formula over the same
 * FightForce stats.
 */
using System;
using UnityEngine;
using NSGameData;

namespace battle
{
    public class BattleCalculator
    {
        /// <summary>
        /// These rates turn stat points into probabilities or multipliers. For example, 2000
        /// critical times 0.00025 gives a 0.5 crit band. CriticalRate is also reused to scale
        /// criticalHurt in the crit damage multiplier.
        /// </summary>
        const float CriticalRate = 0.00025f;
        const float CriticalPromotRate = 0.00033f;
        const float CutCriticalRate = 0.00033f;
        const float ToughnessRate = 0.000083f;
        const float HitPercentRate = 0.000079f;
        const float AvoidRate = 0.000207f;

        //轮盘-无效果
        public const byte RTP_None = 0;
        //轮盘-闪避
        public const byte RTP_Avoid = 1;
        //轮盘-暴击
        public const byte RTP_Critical = 2;

        //当前轮盘暴击状态
        public static byte RTP_State = RTP_None;

        /// <summary>
        /// Any bullet type other than ATTACK or ASSIST leaves RTP_State as the previous roll set
        /// it.
        /// </summary>
        public static void CalculateRoundTableProbability(SkillEffectEnum.eBulletType bulletType, FightForce attackerForce, FightForce targetForce)
        {
            switch (bulletType)
            {
                case SkillEffectEnum.eBulletType.ATTACK:
                    CalculateAttackRoundTableProbability(attackerForce, targetForce);
                    break;
                case SkillEffectEnum.eBulletType.ASSIST:
                    CalculateCureRoundTableProbability(attackerForce, targetForce);
                    break;
            }
        }

        /// <summary>
        /// One roll decides the outcome. With dodge 1000 and hit 1000, the dodge band is 0.207 -
        /// 0.079 = 0.128. With critical 2000 and toughness 1200, the crit band ends at 0.128 + 0.5
        /// - 0.0996 = 0.5284, so a roll of 0.3 gives a critical.
        /// </summary>
        static void CalculateAttackRoundTableProbability(FightForce attackerForce, FightForce targetForce)
        {
            if (attackerForce == null || targetForce == null)
            {
                RTP_State = RTP_None;
                return;
            }

            float rate = BattleUtil.Random01();
            // Hit is subtracted from dodge, so this value goes negative when hit outweighs dodge,
            // and then no roll of zero or more can dodge.
            float avoidRate = AvoidRate * targetForce.dodge - HitPercentRate * attackerForce.hit;
            if (rate < avoidRate)
            {
                RTP_State = RTP_Avoid;
                return;
            }

            // Crit band starts where the dodge band ends, so one roll decides both and a dodge
            // rules out a crit. A negative avoidRate is an empty dodge band, so the crit band
            // starts at 0.
            float critRate = Mathf.Max(avoidRate, 0f) + CriticalRate * attackerForce.critical - ToughnessRate * targetForce.toughness;
            if (rate < critRate)
            {
                RTP_State = RTP_Critical;
                return;
            }

            RTP_State = RTP_None;
        }

        /// <summary>
        /// Healing has no dodge band, so the crit band starts at 0. With critical 2000 and
        /// toughness 0, a roll below 0.5 gives a critical.
        /// </summary>
        static void CalculateCureRoundTableProbability(FightForce attackerForce, FightForce targetForce)
        {
            if (attackerForce == null || targetForce == null)
            {
                RTP_State = RTP_None;
                return;
            }

            float rate = BattleUtil.Random01();
            float critRate = CriticalRate * attackerForce.critical - ToughnessRate * targetForce.toughness;
            if (rate < critRate)
            {
                RTP_State = RTP_Critical;
                return;
            }

            RTP_State = RTP_None;
        }

        public static bool IsVoid
        {
            get { return RTP_State == RTP_Avoid; }
        }

        public static bool IsCritical
        {
            get { return RTP_State == RTP_Critical; }
        }

        /// <summary>
        /// Maps each skill type to a function that returns the attacker's attack value and the
        /// target's effective defense.
        /// </summary>
        class AtkAndDefFormula
        {
            private System.Collections.Generic.Dictionary<SkillType, Func<FightForce, BattleCommon.ePlayerType, FightForce, BattleCommon.ePlayerType, FP.Tuple<int, float>>> getAtkAndDefMap = new System.Collections.Generic.Dictionary<SkillType, Func<FightForce, BattleCommon.ePlayerType, FightForce, BattleCommon.ePlayerType, FP.Tuple<int, float>>>();

            public static AtkAndDefFormula Instance
            {
                get { return SingletonPool.Get<AtkAndDefFormula>(); }
            }
            /// <summary>
            /// Only MagicSkill reads the magic config. Every other registered type uses the
            /// attacker's own attackType. Dictionary.Add throws on a repeated key, so each
            /// SkillType can be registered only once.
            /// </summary>
            public AtkAndDefFormula()
            {
                //魔法
                getAtkAndDefMap.Add(SkillType.MagicSkill, GetMagicAtkAndDef);
                //物理
                getAtkAndDefMap.Add(SkillType.NormalAttack, GetOtherAtkAndDef);
                //其余技能
                getAtkAndDefMap.Add(SkillType.UniqueSkill, GetOtherAtkAndDef);
                getAtkAndDefMap.Add(SkillType.AutoSkill, GetOtherAtkAndDef);
                getAtkAndDefMap.Add(SkillType.EnterSkill, GetOtherAtkAndDef);
                getAtkAndDefMap.Add(SkillType.DieSkill, GetOtherAtkAndDef);
                getAtkAndDefMap.Add(SkillType.PassiveSkill, GetOtherAtkAndDef);
                getAtkAndDefMap.Add(SkillType.StartSkill, GetOtherAtkAndDef);
                getAtkAndDefMap.Add(SkillType.BeginBattleSkill, GetOtherAtkAndDef);
            }

            /// <summary>
            /// 获得攻击者攻击值和受击者防御值
            /// 攻击者：物理技能取，物理攻击，魔法技能取，魔法攻击
            /// 受击者：物理技能取，物理防御，魔法技能取，魔法防御
            /// </summary>
            public FP.Tuple<int, float> GetAtkAndDef(SkillType skillType, FightForce attackerForce, BattleCommon.ePlayerType attackType, FightForce targetForce, BattleCommon.ePlayerType targetType)
            {
                // An unregistered skill type yields attack 0 and defense 0, so its damage comes
                // mostly from SkillDamage and ExtraDamage.
                if (!getAtkAndDefMap.ContainsKey(skillType))
                {
                    return new FP.Tuple<int, float>(0, 0);
                }
                return getAtkAndDefMap[skillType].Invoke(attackerForce, attackType, targetForce, targetType);
            }
            /// <summary>
            /// 技能类型为魔法/技能
            /// </summary>
            private FP.Tuple<int, float> GetMagicAtkAndDef(FightForce attackerForce, BattleCommon.ePlayerType attackType, FightForce targetForce, BattleCommon.ePlayerType targetType)
            {
                // If FightForceMagicCfg is null, this returns 0 and 0. Otherwise the stat pair is
                // chosen by the config's attackType, not the attacker's. Defense is reduced by the
                // attacker's exemption: spiritDef 300 minus exemptSpiritDef 100 gives 200. The
                // result can go negative, which then adds damage.
                float exDef = 0;
                int attack = 0;
                var magicCfg = attackerForce.FightForceMagicCfg;
                if (magicCfg != null)
                {
                    //需要判断技能以哪种属性攻击，防御以哪种属性抵挡
                    if (magicCfg.attackType == (int)BattleCommon.eSkillAttackType.Spirit)
                    {
                        attack = attackerForce.spiritAttack;
                        exDef = (targetForce.spiritDef - attackerForce.exemptSpiritDef);
                    }
                    else
                    {
                        attack = attackerForce.physiqueAttack;
                        exDef = (targetForce.physiqueDef - attackerForce.exemptPhysiqueDef);
                    }
                }
                return new FP.Tuple<int, float>(attack, exDef);
            }
            /// <summary>
            /// 技能类型非魔法
            /// </summary>
            private FP.Tuple<int, float> GetOtherAtkAndDef(FightForce attackerForce, BattleCommon.ePlayerType attackType, FightForce targetForce, BattleCommon.ePlayerType targetType)
            {
                float exDef = 0;
                int attack = 0;
                // Any attackType value other than Spirit falls through to the physique stats.
                if (attackerForce.attackType == (int)BattleCommon.eSkillAttackType.Spirit)
                {
                    attack = attackerForce.spiritAttack;
                    exDef = (targetForce.spiritDef - attackerForce.exemptSpiritDef);
                }
                else
                {
                    attack = attackerForce.physiqueAttack;
                    exDef = (targetForce.physiqueDef - attackerForce.exemptPhysiqueDef);
                }
                return new FP.Tuple<int, float>(attack, exDef);
            }
        }

        public static float CalculateAttack(FightForce attackerForce, BattleCommon.ePlayerType attackType, FightForce targetForce, BattleCommon.ePlayerType targetType, SkillCfgWraper cfg, ref bool isCritical)
        {
            // This early return happens before isCritical is assigned, so the caller's value is
            // left as it was.
            if (targetForce == null || attackerForce == null || cfg == null)
            {
                return 0;
            }

            float damage = 0;
            int lvNum = targetForce.level != 0 ? targetForce.level : 1;
            float param;
            // This stays 0 when no monster is involved.
            float attackRate = 0;

            //判断本次伤害是否暴击
            isCritical = IsCritical;
            float attackFactor = 0;//攻击属性
            float defFactor = 0;//防御属性

            //获得攻击者攻击值和受击者防御值
            FP.Tuple<int, float> atkAndDef = AtkAndDefFormula.Instance.GetAtkAndDef(cfg.m_SkillType, attackerForce, attackType, targetForce, targetType);
            attackFactor = atkAndDef.p1;
            defFactor = atkAndDef.p2;

            //是不是系统提升
            if (CharacterUtil.IsMonster(attackType))
            {
                // A monster attacker gains 5% per level above the main role's level, never less
                // than 0. Level 30 against main role level 25 gives 0.25.
                attackRate = Mathf.Max((attackerForce.level - GameData.MainRole.Level) * 0.05f, 0f);
            }

            if (CharacterUtil.IsMonster(targetType))
            {
                // A monster target can only reduce damage, clamped to -0.95. Main role level 20
                // against target level 30 gives -0.5. If both sides are monsters, this overwrites
                // the attacker's bonus.
                attackRate = Mathf.Max(Math.Min((GameData.MainRole.Level - targetForce.level) * 0.05f, 0f), -0.95f);
            }

            // Example: SkillRate 1.2 × attack 1000 + SkillDamage 100 - defense 500 = 800. Adding
            // ExtraDamage 50 gives 850. With attackHurt 1000 and cutHurt 0 the factor is 1.1,
            // giving 935, and attackRate 0 leaves it at 935.
            damage = (Mathf.Max(cfg.SkillRate * attackFactor + cfg.SkillDamage - defFactor, 0f) + cfg.ExtraDamage) * (1 + (attackerForce.attackHurt - targetForce.cutHurt) / 10000f) * (1f + attackRate);

            if (isCritical)
            {				
                // The multiplier never drops below 1.5. With criticalHurt 0 and cutCritHurt 2000
                // it would be 2 - 0.66 = 1.34, so it becomes 1.5.
                damage *= Mathf.Max(1.5f, 2f + attackerForce.criticalHurt * CriticalRate - targetForce.cutCritHurt * CutCriticalRate);										
            }

            //保底伤害
            if (damage <= attackFactor * 0.2f)
            {
                // When damage falls to 20% of attack or less, it is replaced by a fraction of the
                // attack value.
                if (CharacterUtil.IsMonster(attackType) || CharacterUtil.IsMonster(targetType))
                {
                    float delta = Mathf.Max(attackRate, 0.1f);
                    float param1 = (float)(damage * 0.9 / (attackFactor * cfg.SkillRate + cfg.SkillDamage + defFactor) + 0.1);
                    // Example: attack 1000, attackRate 0.25, damage 150 and a denominator of 2500
                    // give param1 = 0.154. The larger of 0.25 and 0.154 yields 250.
                    damage = attackFactor * Mathf.Max(delta, param1);
                }
                else
                {
                    // Example: attack 1000, SkillRate 1, SkillDamage 0, defense 1500 give (-500 ×
                    // 0.9) / 2500 + 0.1 = -0.08. This is lifted to 0.1, giving damage 100.
                    param = Mathf.Max(0.1f, ((attackFactor * cfg.SkillRate + cfg.SkillDamage - defFactor) * 0.9f) / (attackFactor * cfg.SkillRate + cfg.SkillDamage + defFactor) + 0.1f);
                    damage = (int)attackFactor * param;
                }
            }
            else
            {
                if (CharacterUtil.IsMonster(attackType) || CharacterUtil.IsMonster(targetType))
                {
                    // Above the floor, a monster fight still deals at least attackRate of the
                    // attack value. A negative attackRate makes this bound no higher than 0.
                    damage = Math.Max(damage, attackFactor * attackRate);
                }
            }

            // The spread scales the result to roughly 90% to 105%.
            damage = damage * BattleUtil.Random(90f, 105f) / 100f; //加入随机性

            // A zero denominator in the floor branch can produce NaN. For example, attack,
            // SkillDamage, defense and ExtraDamage all 0 give 0/0, which passes through Mathf.Max
            // unchanged, so the result is forced to 0 here.
            if (float.IsNaN(damage) || float.IsInfinity(damage))
            {
                damage = 0;
            }

            return damage;
        }

        /// <summary>
        /// 计算治疗技能
        /// </summary>
        public static int CalculateHpRecover(FightForce attackerForce, FightForce targetForce, SkillCfgWraper cfg)
        {
            if (attackerForce == null || targetForce == null || cfg == null)
            {
                return 0;
            }

            int attack = 0;
            if (attackerForce.attackType == (int)BattleCommon.eSkillAttackType.Spirit)
            {
                attack = attackerForce.spiritAttack;
            }
            else
            {
                attack = attackerForce.physiqueAttack;
            }
            float heal = 0;			
            float param = cfg.SkillRate;
            heal = (param * attack + cfg.ExtraDamage) * (1 + attackerForce.treatStrengthen / 100f + (targetForce.addCure - targetForce.cutCure) / 10000f);
            // This reads the state left by the last roll, which for healing comes from
            // CalculateCureRoundTableProbability.
            if (IsCritical)
            {
                heal = heal * Mathf.Max(1.5f, 2f + attackerForce.criticalHurt * CriticalRate);
            }
            return (int)heal;
        }
        /// <summary>
        /// 计算BUFF生效概率
        /// </summary>
        public static bool CalculateBuffActivePercent(BufferCfg cfg, int buffLv, FightForce targetForce)
        {
            if (cfg == null)
            {
                return false;
            }

            //如果buff命不中率为0，则直接生效
            if (cfg.BaseHitRate <= 0f)
            {
                return true;
            }

            if (targetForce == null)
            {
                return true;
            }

            // Example: BaseHitRate 0.6, buffLv 10, target level 12 and LvParam 0.05 give 0.5. With
            // resist 200 and ResistParam 0.001 the factor is 0.8, so the buff applies when the
            // roll is below 0.4.
            float rate = (float)((cfg.BaseHitRate + (buffLv - targetForce.level) * cfg.LvParam) * (1 - targetForce.resist * cfg.ResistParam));
            if (BattleUtil.Random01() < rate)
            {
                return true;
            }
            return false;
        }
    }
}
