/*
 * Holds one combatant's battle attributes by name instead of in fields. The constructor registers
 * every attribute with a key, a default value and a type in a BeanEncoderNoFields, and each
 * property reads or writes that encoder through its key constant. Getters unbox the stored object
 * with a cast, so a key must always hold a boxed value of exactly the property's type.
 * CalcuPercent derives the health, energy and attack-speed ratios from the stored totals.
 * SetMagicState and then SetMagic fill in the magic bar's cap, per-event rates and starting fill
 * from a MagicCfg, which is kept for later lookup.
 */
using System.Collections.Generic;
using UnityEngine;

namespace battle
{
    // 取了些代码去掉feild修饰, 同时要映射回原本的feild,避免动态绑定系统无法获取feild名
    public class FightForce
    {    
        /// <summary>
        /// Each constant is the key under which its attribute lives in the encoder. It must match
        /// the string registered in the constructor, and the getter and setter share the constant
        /// so they cannot drift apart.
        /// </summary>
        private const string modeIdStr = "modeId";
        private const string careerTypeStr = "careerType";
        private const string starLevelStr = "starLevel";
        private const string levelStr = "level";
        private const string qualityIdStr = "qualityId";
        private const string curLifeStr = "curLife";
        private const string curEnergyStr = "curEnergy";

        /// <summary>
        /// Timing and accuracy keys: reactionTime and hardStraight are registered as floats and hit
        /// and dodge as ints, and each getter casts to that same type.
        /// </summary>
        private const string reactionTimeStr = "reactionTime";
        private const string hardStraightStr = "hardStraight";
        private const string hitStr = "hit";
        private const string dodgeStr = "dodge";

        /// <summary>
        /// Growth keys, all registered as int; this class only stores them and applies no growth
        /// itself.
        /// </summary>
        private const string lifeGrowUpStr = "lifeGrowUp";
        private const string pAttackGrowUpStr = "pAttackGrowUp";
        private const string sAttackGrowUpStr = "sAttackGrowUp";
        private const string physicqueDefGrowUpStr = "physicqueDefGrowUp";
        private const string spiritDefGrowUpStr = "spiritDefGrowUp";

        /// <summary>
        /// Base stat keys. life is the only long among them, matching curLife, so both of those
        /// getters unbox to long.
        /// </summary>
        private const string lifeStr = "life";
        private const string energyStr = "energy";
        private const string physiqueAttackStr = "physiqueAttack";
        private const string spiritAttackStr = "spiritAttack";
        private const string physiqueDefStr = "physiqueDef";
        private const string spiritDefStr = "spiritDef";

        private const string exemptPhysiqueDefStr = "exemptPhysiqueDef";
        private const string exemptSpiritDefStr = "exemptSpiritDef";
        private const string attackVampireStr = "attackVampire";
        private const string criticalStr = "critical";
        private const string criticalHurtStr = "criticalHurt";
        private const string toughnessStr = "toughness";
        private const string lifeReceiveStr = "lifeReceive";
        private const string energyReceiveStr = "energyReceive";
        private const string energyTransStr = "energyTrans";
        private const string cutHurtStr = "cutHurt";
        private const string cutCritHurtStr = "cutCritHurt";
        private const string resistStr = "resist";
        private const string addCureStr = "addCure";
        private const string cutCureStr = "cutCure";
        private const string treatStrengthenStr = "treatStrengthen";
        private const string attackEnergyStr = "attackEnergy";
        private const string beatenEnergyStr = "beatenEnergy";
        private const string struckEnergyStr = "struckEnergy";
        private const string energyPerSecondStr = "energyPerSecond";
        private const string attackTypeStr = "attackType";

        /// <summary>
        /// Float keys for movement and attack geometry, all registered with a 0f default.
        /// </summary>
        private const string attackDistanceStr = "attackDistance";
        private const string attackSpeedStr = "attackSpeed";
        private const string moveSpeedStr = "moveSpeed";
        private const string attackHurtStr = "attackHurt";
        private const string volumeRadiusStr = "volumeRadius";
        private const string doHurtStr = "doHurt";

        private const string NormalAttackRangeStr = "NormalAttackRange";
        private const string SpPercentStr = "SpPercent";
        private const string HpPercentStr = "HpPercent";
        private const string MagicPercentStr = "MagicPercent";
        private const string NormalAttackSpeedFactorStr = "NormalAttackSpeedFactor";
        private const string MaxMagicPointStr = "MaxMagicPoint";
        private const string MagicDeltaValueStr = "MagicDeltaValue";
        private const string MagicReceiveValueStr = "MagicReceiveValue";

        /// <summary>
        /// Keys registered after the magic entries; their getters unbox to int.
        /// </summary>
        private const string initEnergyStr = "initEnergy";
        private const string energyAfterReleaseStr = "energyAfterRelease";

        /// <summary>
        /// Sole storage for every attribute. It is created once in the constructor and never
        /// replaced, so every property accessor depends on it being assigned before it runs.
        /// </summary>
        private BeanEncoderNoFields beanEncoder;

        /// <summary>
        /// Not part of the encoder and not initialised in this class, so it stays null until a
        /// caller assigns a list.
        /// </summary>
        public List<int> energyTransFactorList;
        /// <summary>
        /// Builds the registry of attributes, then seeds the few values that should not start at
        /// their registered default.
        /// </summary>
        public FightForce()
        {
            // Each entry pairs a key with its starting value and declared type. The list is handed
            // to the encoder in this order, and every property below needs its key to be present
            // here.
            List<BeanEncoderNoFieldsMember> members = new List<BeanEncoderNoFieldsMember>();
            members.Add(new BeanEncoderNoFieldsMember(modeIdStr, 0, typeof(int)));
            members.Add(new BeanEncoderNoFieldsMember(careerTypeStr, 0, typeof(int)));
            members.Add(new BeanEncoderNoFieldsMember(starLevelStr, 0, typeof(int)));
            members.Add(new BeanEncoderNoFieldsMember(levelStr, 0, typeof(int)));
            // The only string attribute; it is registered with an empty string as its default
            // instead of null.
            members.Add(new BeanEncoderNoFieldsMember(qualityIdStr, string.Empty, typeof(string)));
            members.Add(new BeanEncoderNoFieldsMember(curLifeStr, 0, typeof(long)));
            members.Add(new BeanEncoderNoFieldsMember(curEnergyStr, 0, typeof(int)));

            members.Add(new BeanEncoderNoFieldsMember(reactionTimeStr, 0f, typeof(float)));
            members.Add(new BeanEncoderNoFieldsMember(hardStraightStr, 0f, typeof(float)));
            members.Add(new BeanEncoderNoFieldsMember(hitStr, 0, typeof(int)));
            members.Add(new BeanEncoderNoFieldsMember(dodgeStr, 0, typeof(int)));

            members.Add(new BeanEncoderNoFieldsMember(lifeGrowUpStr, 0, typeof(int)));
            members.Add(new BeanEncoderNoFieldsMember(pAttackGrowUpStr, 0, typeof(int)));
            members.Add(new BeanEncoderNoFieldsMember(sAttackGrowUpStr, 0, typeof(int)));
            members.Add(new BeanEncoderNoFieldsMember(physicqueDefGrowUpStr, 0, typeof(int)));
            members.Add(new BeanEncoderNoFieldsMember(spiritDefGrowUpStr, 0, typeof(int)));

            members.Add(new BeanEncoderNoFieldsMember(lifeStr, 0, typeof(long)));
            members.Add(new BeanEncoderNoFieldsMember(energyStr, 0, typeof(int)));
            members.Add(new BeanEncoderNoFieldsMember(physiqueAttackStr, 0, typeof(int)));
            members.Add(new BeanEncoderNoFieldsMember(spiritAttackStr, 0, typeof(int)));
            members.Add(new BeanEncoderNoFieldsMember(physiqueDefStr, 0, typeof(int)));
            members.Add(new BeanEncoderNoFieldsMember(spiritDefStr, 0, typeof(int)));
            members.Add(new BeanEncoderNoFieldsMember(exemptPhysiqueDefStr, 0, typeof(int)));
            members.Add(new BeanEncoderNoFieldsMember(exemptSpiritDefStr, 0, typeof(int)));
            members.Add(new BeanEncoderNoFieldsMember(attackVampireStr, 0, typeof(int)));
            members.Add(new BeanEncoderNoFieldsMember(criticalStr, 0, typeof(int)));
            members.Add(new BeanEncoderNoFieldsMember(criticalHurtStr, 0, typeof(int)));
            members.Add(new BeanEncoderNoFieldsMember(toughnessStr, 0, typeof(int)));
            members.Add(new BeanEncoderNoFieldsMember(lifeReceiveStr, 0, typeof(int)));
            members.Add(new BeanEncoderNoFieldsMember(energyReceiveStr, 0, typeof(int)));
            members.Add(new BeanEncoderNoFieldsMember(energyTransStr, 0, typeof(int)));
            members.Add(new BeanEncoderNoFieldsMember(cutHurtStr, 0, typeof(int)));
            members.Add(new BeanEncoderNoFieldsMember(cutCritHurtStr, 0, typeof(int)));
            members.Add(new BeanEncoderNoFieldsMember(resistStr, 0, typeof(int)));
            members.Add(new BeanEncoderNoFieldsMember(addCureStr, 0, typeof(int)));
            members.Add(new BeanEncoderNoFieldsMember(cutCureStr, 0, typeof(int)));
            members.Add(new BeanEncoderNoFieldsMember(treatStrengthenStr, 0, typeof(int)));
            members.Add(new BeanEncoderNoFieldsMember(attackEnergyStr, 0, typeof(int)));
            members.Add(new BeanEncoderNoFieldsMember(beatenEnergyStr, 0, typeof(int)));
            members.Add(new BeanEncoderNoFieldsMember(struckEnergyStr, 0, typeof(int)));
            members.Add(new BeanEncoderNoFieldsMember(energyPerSecondStr, 0, typeof(int)));
            members.Add(new BeanEncoderNoFieldsMember(attackTypeStr, 0, typeof(int)));

            members.Add(new BeanEncoderNoFieldsMember(attackDistanceStr, 0f, typeof(float)));
            members.Add(new BeanEncoderNoFieldsMember(attackSpeedStr, 0f, typeof(float)));
            members.Add(new BeanEncoderNoFieldsMember(moveSpeedStr, 0f, typeof(float)));
            members.Add(new BeanEncoderNoFieldsMember(attackHurtStr, 0f, typeof(float)));
            members.Add(new BeanEncoderNoFieldsMember(volumeRadiusStr, 0f, typeof(float)));
            members.Add(new BeanEncoderNoFieldsMember(doHurtStr, 0f, typeof(float)));

            // Derived float entries: SpPercent, HpPercent, NormalAttackSpeedFactor and the three
            // magic values are overwritten by the constructor, CalcuPercent, SetMagicState or
            // SetMagic, so the 0f given here only lasts until then.
            members.Add(new BeanEncoderNoFieldsMember(NormalAttackRangeStr, 0f, typeof(float)));
            members.Add(new BeanEncoderNoFieldsMember(SpPercentStr, 0f, typeof(float)));
            members.Add(new BeanEncoderNoFieldsMember(HpPercentStr, 0f, typeof(float)));
            members.Add(new BeanEncoderNoFieldsMember(MagicPercentStr, 0f, typeof(float)));
            members.Add(new BeanEncoderNoFieldsMember(NormalAttackSpeedFactorStr, 0f, typeof(float)));
            members.Add(new BeanEncoderNoFieldsMember(MaxMagicPointStr, 0f, typeof(float)));
            members.Add(new BeanEncoderNoFieldsMember(MagicDeltaValueStr, 0f, typeof(float)));
            members.Add(new BeanEncoderNoFieldsMember(MagicReceiveValueStr, 0f, typeof(float)));

            members.Add(new BeanEncoderNoFieldsMember(initEnergyStr, 0f, typeof(int)));
            members.Add(new BeanEncoderNoFieldsMember(energyAfterReleaseStr, 0f, typeof(int)));

            // No property can be used before this line, because every accessor dereferences
            // beanEncoder.
            beanEncoder = new BeanEncoderNoFields(members);
            // These assignments go through the property setters, so they must stay below the
            // encoder's creation; moved above it, they would dereference a null encoder.
            curEnergy = 0;
            // The health ratio starts at 1 (full) while the energy and magic ratios start empty.
            // CalcuPercent later overwrites the first two from the actual totals.
            HpPercent = 1f;
            SpPercent = 0f;
            MagicPercent = 0f;
        }
        /// <summary>
        /// Identifier stored as an int. Like every property below, it passes straight through to
        /// the encoder with no validation of the value.
        /// </summary>
        public int modeId
        {
            get
            {
                // The returned object is unboxed with a cast, and C# unboxing needs the stored
                // value to be exactly an int. Setting this key with another numeric type would
                // make this getter throw InvalidCastException.
                return (int)beanEncoder.GetValue(modeIdStr);
            }

            set
            {
                beanEncoder.SetValue(modeIdStr, value);
            }

        }

        public int careerType
        {
            get
            {
                return (int)beanEncoder.GetValue(careerTypeStr);
            }

            set
            {
                beanEncoder.SetValue(careerTypeStr, value);
            }

        }

        public int starLevel
        {
            get
            {
                return (int)beanEncoder.GetValue(starLevelStr);
            }

            set
            {
                beanEncoder.SetValue(starLevelStr, value);
            }

        }

        public int level
        {
            get
            {
                return (int)beanEncoder.GetValue(levelStr);
            }

            set
            {
                beanEncoder.SetValue(levelStr, value);
            }

        }

        public string qualityId
        {
            get
            {
                // This is a reference cast, so a stored null comes back as null instead of
                // throwing.
                return (string)beanEncoder.GetValue(qualityIdStr);
            }

            set
            {
                beanEncoder.SetValue(qualityIdStr, value);
            }

        }

        /// <summary>
        /// Current health, stored as a long like life. CalcuPercent divides it by life to get
        /// HpPercent; for example, 750 of 1000 gives 0.75.
        /// </summary>
        public long curLife
        {
            get
            {
                return (long)beanEncoder.GetValue(curLifeStr);
            }

            set
            {
                beanEncoder.SetValue(curLifeStr, value);
            }
        }

        /// <summary>
        /// Current energy. The constructor sets it to 0, and CalcuPercent divides it by energy to
        /// give SpPercent.
        /// </summary>
        public int curEnergy
        {
            get
            {
                return (int)beanEncoder.GetValue(curEnergyStr);
            }

            set
            {
                beanEncoder.SetValue(curEnergyStr, value);
            }
        }

        public float reactionTime
        {
            get
            {
                return (float)beanEncoder.GetValue(reactionTimeStr);
            }

            set
            {
                beanEncoder.SetValue(reactionTimeStr, value);
            }

        }

        public float hardStraight
        {
            get
            {
                return (float)beanEncoder.GetValue(hardStraightStr);
            }

            set
            {
                beanEncoder.SetValue(hardStraightStr, value);
            }

        }

        public int hit
        {
            get
            {
                return (int)beanEncoder.GetValue(hitStr);
            }

            set
            {
                beanEncoder.SetValue(hitStr, value);
            }

        }

        public int dodge
        {
            get
            {
                return (int)beanEncoder.GetValue(dodgeStr);
            }

            set
            {
                beanEncoder.SetValue(dodgeStr, value);
            }

        }
        public int lifeGrowUp
        {
            get
            {
                return (int)beanEncoder.GetValue(lifeGrowUpStr);
            }

            set
            {
                beanEncoder.SetValue(lifeGrowUpStr, value);
            }
        }

        public int pAttackGrowUp
        {
            get
            {
                return (int)beanEncoder.GetValue(pAttackGrowUpStr);
            }

            set
            {
                beanEncoder.SetValue(pAttackGrowUpStr, value);
            }

        }

        public int sAttackGrowUp
        {
            get
            {
                return (int)beanEncoder.GetValue(sAttackGrowUpStr);
            }

            set
            {
                beanEncoder.SetValue(sAttackGrowUpStr, value);
            }

        }

        public int physicqueDefGrowUp
        {
            get
            {
                return (int)beanEncoder.GetValue(physicqueDefGrowUpStr);
            }

            set
            {
                beanEncoder.SetValue(physicqueDefGrowUpStr, value);
            }

        }

        public int spiritDefGrowUp
        {
            get
            {
                return (int)beanEncoder.GetValue(spiritDefGrowUpStr);
            }

            set
            {
                beanEncoder.SetValue(spiritDefGrowUpStr, value);
            }
        }

        /// <summary>
        /// Maximum health and the denominator of HpPercent. If it is 0 when CalcuPercent runs,
        /// float division yields NaN for a curLife of 0 and infinity for a non-zero curLife, with
        /// no exception.
        /// </summary>
        public long life
        {
            get
            {
                return (long)beanEncoder.GetValue(lifeStr);
            }

            set
            {
                beanEncoder.SetValue(lifeStr, value);
            }
        }

        /// <summary>
        /// Maximum energy and the denominator of SpPercent. A value of zero gives NaN or infinity
        /// there in the same way as life.
        /// </summary>
        public int energy
        {
            get
            {
                return (int)beanEncoder.GetValue(energyStr);
            }

            set
            {
                beanEncoder.SetValue(energyStr, value);
            }
        }

        public int physiqueAttack
        {
            get
            {
                return (int)beanEncoder.GetValue(physiqueAttackStr);
            }

            set
            {
                beanEncoder.SetValue(physiqueAttackStr, value);
            }
        }

        public int spiritAttack
        {
            get
            {
                return (int)beanEncoder.GetValue(spiritAttackStr);
            }

            set
            {
                beanEncoder.SetValue(spiritAttackStr, value);
            }
        }

        public int physiqueDef
        {
            get
            {
                return (int)beanEncoder.GetValue(physiqueDefStr);
            }

            set
            {
                beanEncoder.SetValue(physiqueDefStr, value);
            }
        }

        public int spiritDef
        {
            get
            {
                return (int)beanEncoder.GetValue(spiritDefStr);
            }

            set
            {
                beanEncoder.SetValue(spiritDefStr, value);
            }
        }

        public int exemptPhysiqueDef
        {
            get
            {
                return (int)beanEncoder.GetValue(exemptPhysiqueDefStr);
            }

            set
            {
                beanEncoder.SetValue(exemptPhysiqueDefStr, value);
            }
        }

        public int exemptSpiritDef
        {
            get
            {
                return (int)beanEncoder.GetValue(exemptSpiritDefStr);
            }

            set
            {
                beanEncoder.SetValue(exemptSpiritDefStr, value);
            }
        }

        public int attackVampire
        {
            get
            {
                return (int)beanEncoder.GetValue(attackVampireStr);
            }

            set
            {
                beanEncoder.SetValue(attackVampireStr, value);
            }
        }

        public int critical
        {
            get
            {
                return (int)beanEncoder.GetValue(criticalStr);
            }

            set
            {
                beanEncoder.SetValue(criticalStr, value);
            }
        }

        public int criticalHurt
        {
            get
            {
                return (int)beanEncoder.GetValue(criticalHurtStr);
            }

            set
            {
                beanEncoder.SetValue(criticalHurtStr, value);
            }
        }

        public int toughness
        {
            get
            {
                return (int)beanEncoder.GetValue(toughnessStr);
            }

            set
            {
                beanEncoder.SetValue(toughnessStr, value);
            }
        }

        public int lifeReceive
        {
            get
            {
                return (int)beanEncoder.GetValue(lifeReceiveStr);
            }

            set
            {
                beanEncoder.SetValue(lifeReceiveStr, value);
            }
        }

        public int energyReceive
        {
            get
            {
                return (int)beanEncoder.GetValue(energyReceiveStr);
            }

            set
            {
                beanEncoder.SetValue(energyReceiveStr, value);
            }
        }

        public int energyTrans
        {
            get
            {
                return (int)beanEncoder.GetValue(energyTransStr);
            }

            set
            {
                beanEncoder.SetValue(energyTransStr, value);
            }
        }

        public int cutHurt
        {
            get
            {
                return (int)beanEncoder.GetValue(cutHurtStr);
            }

            set
            {
                beanEncoder.SetValue(cutHurtStr, value);
            }
        }

        public int cutCritHurt
        {
            get
            {
                return (int)beanEncoder.GetValue(cutCritHurtStr);
            }

            set
            {
                beanEncoder.SetValue(cutCritHurtStr, value);
            }
        }

        public int resist
        {
            get
            {
                return (int)beanEncoder.GetValue(resistStr);
            }

            set
            {
                beanEncoder.SetValue(resistStr, value);
            }
        }

        public int addCure
        {
            get
            {
                return (int)beanEncoder.GetValue(addCureStr);
            }

            set
            {
                beanEncoder.SetValue(addCureStr, value);
            }
        }

        public int cutCure
        {
            get
            {
                return (int)beanEncoder.GetValue(cutCureStr);
            }

            set
            {
                beanEncoder.SetValue(cutCureStr, value);
            }
        }

        public int treatStrengthen
        {
            get
            {
                return (int)beanEncoder.GetValue(treatStrengthenStr);
            }

            set
            {
                beanEncoder.SetValue(treatStrengthenStr, value);
            }
        }

        public int attackEnergy
        {
            get
            {
                return (int)beanEncoder.GetValue(attackEnergyStr);
            }

            set
            {
                beanEncoder.SetValue(attackEnergyStr, value);
            }
        }

        public int beatenEnergy
        {
            get
            {
                return (int)beanEncoder.GetValue(beatenEnergyStr);
            }

            set
            {
                beanEncoder.SetValue(beatenEnergyStr, value);
            }
        }

        public int struckEnergy
        {
            get
            {
                return (int)beanEncoder.GetValue(struckEnergyStr);
            }

            set
            {
                beanEncoder.SetValue(struckEnergyStr, value);
            }
        }

        public int energyPerSecond
        {
            get
            {
                return (int)beanEncoder.GetValue(energyPerSecondStr);
            }

            set
            {
                beanEncoder.SetValue(energyPerSecondStr, value);
            }
        }

        public int attackType
        {
            get
            {
                return (int)beanEncoder.GetValue(attackTypeStr);
            }

            set
            {
                beanEncoder.SetValue(attackTypeStr, value);
            }
        }

        public float attackDistance
        {
            get
            {
                return (float)beanEncoder.GetValue(attackDistanceStr);
            }

            set
            {
                beanEncoder.SetValue(attackDistanceStr, value);
            }
        }

        /// <summary>
        /// Raw attack speed that CalcuPercent scales by 3000 and clamps into
        /// NormalAttackSpeedFactor. Changing it has no effect on that factor until CalcuPercent is
        /// called again.
        /// </summary>
        public float attackSpeed
        {
            get
            {
                return (float)beanEncoder.GetValue(attackSpeedStr);
            }

            set
            {
                beanEncoder.SetValue(attackSpeedStr, value);
            }
        }

        public float moveSpeed
        {
            get
            {
                return (float)beanEncoder.GetValue(moveSpeedStr);
            }

            set
            {
                beanEncoder.SetValue(moveSpeedStr, value);
            }
        }

        public float attackHurt
        {
            get
            {
                return (float)beanEncoder.GetValue(attackHurtStr);
            }

            set
            {
                beanEncoder.SetValue(attackHurtStr, value);
            }
        }

        public float volumeRadius
        {
            get
            {
                return (float)beanEncoder.GetValue(volumeRadiusStr);
            }

            set
            {
                beanEncoder.SetValue(volumeRadiusStr, value);
            }
        }

        public float doHurt
        {
            get
            {
                return (float)beanEncoder.GetValue(doHurtStr);
            }

            set
            {
                beanEncoder.SetValue(doHurtStr, value);
            }
        }
        public int initEnergy
        {
            get
            {
                return (int)beanEncoder.GetValue(initEnergyStr);
            }

            set
            {
                beanEncoder.SetValue(initEnergyStr, value);
            }
        }
    
        public int energyAfterRelease
        {
            get
            {
                return (int)beanEncoder.GetValue(energyAfterReleaseStr);
            }

            set
            {
                beanEncoder.SetValue(energyAfterReleaseStr, value);
            }
        }
        /// <summary>
        /// Stored only: unlike the other capitalised float entries, no method in this class derives
        /// it.
        /// </summary>
        public float NormalAttackRange
        {
            get
            {
                return (float)beanEncoder.GetValue(NormalAttackRangeStr);
            }

            set
            {
                beanEncoder.SetValue(NormalAttackRangeStr, value);
            }
        }

        /// <summary>
        /// Energy ratio curEnergy/energy, written by CalcuPercent; the constructor starts it at 0.
        /// </summary>
        public float SpPercent
        {
            get
            {
                return (float)beanEncoder.GetValue(SpPercentStr);
            }

            set
            {
                beanEncoder.SetValue(SpPercentStr, value);
            }
        }

        /// <summary>
        /// Health ratio curLife/life, written by CalcuPercent; the constructor starts it at 1.
        /// Nothing here clamps it, so a curLife above life gives a value over 1.
        /// </summary>
        public float HpPercent
        {
            get
            {
                return (float)beanEncoder.GetValue(HpPercentStr);
            }

            set
            {
                beanEncoder.SetValue(HpPercentStr, value);
            }
        }

        /// <summary>
        /// Magic bar fill. SetMagic clamps it to 0..1 when it sets it, but this public setter
        /// applies no clamp.
        /// </summary>
        public float MagicPercent
        {
            get
            {
                return (float)beanEncoder.GetValue(MagicPercentStr);
            }

            set
            {
                beanEncoder.SetValue(MagicPercentStr, value);
            }
        }

        /// <summary>
        /// Attack-speed multiplier computed by CalcuPercent. When it comes from there, it lies
        /// between 0.2 and 5.
        /// </summary>
        public float NormalAttackSpeedFactor
        {
            get
            {
                return (float)beanEncoder.GetValue(NormalAttackSpeedFactorStr);
            }

            set
            {
                beanEncoder.SetValue(NormalAttackSpeedFactorStr, value);
            }
        }

        /// <summary>
        /// Magic bar capacity, set to 1000 or 0 by SetMagicState. SetMagic treats any value of 0 or
        /// less as having no magic bar.
        /// </summary>
        public float MaxMagicPoint
        {
            get
            {
                return (float)beanEncoder.GetValue(MaxMagicPointStr);
            }

            set
            {
                beanEncoder.SetValue(MaxMagicPointStr, value);
            }
        }

        /// <summary>
        /// Per-event fill fraction that SetMagic derives from the config's energyReceive. It is
        /// already divided by the cap, so it is in bar-fraction units.
        /// </summary>
        public float MagicDeltaValue
        {
            get
            {
                return (float)beanEncoder.GetValue(MagicDeltaValueStr);
            }

            set
            {
                beanEncoder.SetValue(MagicDeltaValueStr, value);
            }
        }

        /// <summary>
        /// Derived the same way as MagicDeltaValue, but from the config's struckEnergy.
        /// </summary>
        public float MagicReceiveValue
        {
            get
            {
                return (float)beanEncoder.GetValue(MagicReceiveValueStr);
            }

            set
            {
                beanEncoder.SetValue(MagicReceiveValueStr, value);
            }
        }

        /// <summary>
        /// Recomputes the derived ratios from the current stored totals. Call it after life,
        /// curLife, energy, curEnergy or attackSpeed change, because nothing recalculates them
        /// automatically.
        /// </summary>
        public void CalcuPercent()
        {
            // Both operands are cast to float so the ratio keeps its fraction; integer division
            // would truncate 750/1000 to 0.
            HpPercent = (float)curLife / (float)life;
            SpPercent = (float)curEnergy / (float)energy;
            // attackSpeed/3000 is capped at 4 by Min and then floored at -0.8 by Max before 1 is
            // added. So 1500 gives 1.5, 15000 gives 5 (capped) and -3000 gives 0.2 (floored).
            NormalAttackSpeedFactor = 1 + Mathf.Max(Mathf.Min(attackSpeed / 3000, 4), -0.8f);
        }

        /// <summary>
        /// Turns the magic bar on with a fixed capacity of 1000, or off with 0. It must run before
        /// SetMagic, which skips its calculations when the capacity is not positive.
        /// </summary>
        public void SetMagicState(bool hasMagic)
        {            
            if (hasMagic)
            {
                MaxMagicPoint = 1000;
                return;
            }
            MaxMagicPoint = 0;
        }
        /// <summary>
        /// The config last passed to SetMagic or the FightForceMagicCfg setter; GetMagicCfg and the
        /// property getter read it back.
        /// </summary>
        private MagicCfg _magicCfg;

        /// <summary>
        /// Stores cfg and, when a magic bar exists, converts its energy values into fractions of
        /// MaxMagicPoint. magicPercent is an optional starting fill; any negative value, including
        /// the default -1, means the config's initialEnergy is used instead.
        /// </summary>
        public void SetMagic(MagicCfg cfg, float magicPercent = -1)
        {
            // The config is kept even when the early return below is taken, so GetMagicCfg still
            // returns it for combatants without a bar. In that case a null cfg is stored without
            // error, but with a bar the divisions below would throw NullReferenceException.
            _magicCfg = cfg;
            // With a capacity of 0, the divisions below would divide by zero, so here the rates
            // and fill keep their previous values.
            if (MaxMagicPoint <= 0)
            {
                return;
            }
            // Dividing by the float cap gives a fraction of the bar; for example, an energyReceive
            // of 50 with a cap of 1000 gives 0.05.
            MagicDeltaValue = cfg.energyReceive / MaxMagicPoint;
            MagicReceiveValue = cfg.struckEnergy / MaxMagicPoint;
            // The chosen fill is clamped into 0..1. An initialEnergy of 300 with a cap of 1000
            // gives 0.3, an explicit 1.4 becomes 1, and 0 stays 0.
            MagicPercent = Mathf.Max(0.0f,Mathf.Min(1.0f, magicPercent < 0 ? cfg.initialEnergy / MaxMagicPoint : magicPercent));
        }

        /// <summary>
        /// Returns the same field as the FightForceMagicCfg getter; either may be null before
        /// SetMagic or the setter has run.
        /// </summary>
        public MagicCfg GetMagicCfg()
        {
            return _magicCfg;
        }
        /// <summary>
        /// Writing here replaces the stored config without recomputing MagicDeltaValue,
        /// MagicReceiveValue or MagicPercent; call SetMagic when those must follow the new config.
        /// </summary>
        public MagicCfg FightForceMagicCfg
        {
            get
            {
                return _magicCfg;
            }
            set
            {
                _magicCfg = value;
            }
        }

        /// <summary>
        /// Nested enum whose values are the plain ints 0, 1 and 2. The attackType property stores
        /// an int, and this class never converts between the two.
        /// </summary>
        public enum EAttackType
        {
            Physical = 0,
            Magic = 1,
            ALL = 2,
        }
    }
}
