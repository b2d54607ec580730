/*******************************
**    Buff创建器，根据不同类型创建不同BUFF。
********************************/
using System;
using System.Collections.Generic;
using UnityEngine;
namespace battle
{
    /// <summary>
    /// Maps each eBuffType to a constructor for the buff class that handles it. Callers reach it
    /// through the lazily created shared instance.
    /// </summary>
    public class BuffFactory
    {
        /// <summary>
        /// Despite the name, every entry is a constructor call, so each request returns a new buff
        /// object and nothing is pooled.
        /// </summary>
        private Dictionary<eBuffType, Func<BaseBuff>> m_BuffCache; 

        /// <summary>
        /// Dictionary.Add throws on a repeated key, so each eBuffType can be registered only once
        /// here. Several types share one class, and the class is told its exact type later through
        /// Init.
        /// </summary>
        public BuffFactory()
        {
            m_BuffCache = new Dictionary<eBuffType, Func<BaseBuff>>();

            // DEFAULT is also the fallback that BufferFactory returns for types with no entry.
            m_BuffCache.Add(eBuffType.DEFAULT, () => {
                return new BaseBuff();
            });

            // REDUCE_HP and REDUCE_SP both build DamageBuff; the same pattern holds for the HP and
            // SP recovery types.
            m_BuffCache.Add(eBuffType.REDUCE_HP, () => {

                return new DamageBuff();
            });

            m_BuffCache.Add(eBuffType.REDUCE_SP, () => {
                return new DamageBuff();
            });

            m_BuffCache.Add(eBuffType.RECOVER_HP, () => {
                return new RecoverBuff();
            });

            m_BuffCache.Add(eBuffType.RECOVER_SP, () => {
                return new RecoverBuff();
            });
            
            m_BuffCache.Add(eBuffType.PER_RECOVER_HP, () => {
                return new RecoverBuff();
            });

            // The physical, magic and full immunity types all build ImmuneBuff.
            m_BuffCache.Add(eBuffType.IMMUNE_PHYSICAL_ATTACK, () => {
                return new ImmuneBuff();
            });

            m_BuffCache.Add(eBuffType.IMMUNE_MAGIC_ATTACK, () => {
                return new ImmuneBuff();
            });

            m_BuffCache.Add(eBuffType.IMMUNE, () => {
                return new ImmuneBuff();
            });

            m_BuffCache.Add(eBuffType.SHIELD_ATTACK, () => {
                return new ShieldBuff();
            });

            m_BuffCache.Add(eBuffType.DIZZY, () => {
                return new DizzyBuff();
            });

            m_BuffCache.Add(eBuffType.SOLID, () => {
                return new SolidBuff();
            });

            m_BuffCache.Add(eBuffType.INCREASE_ABILITY, () => {
                return new StrongBuff();
            });

            m_BuffCache.Add(eBuffType.LOW_DOWN_PROPERTY, () => {
                return new WeakBuff();
            });

            m_BuffCache.Add(eBuffType.SILENCE, () => {
                return new SilenceBuff();
            });

            m_BuffCache.Add(eBuffType.INVISIBLE, () => {
                return new InvisibleBuff();
            });

            m_BuffCache.Add(eBuffType.VISIBLE, () => {
                return new VisibleBuff();
            });

            m_BuffCache.Add(eBuffType.PURE, () => {
                return new PureBuff();
            });

            m_BuffCache.Add(eBuffType.PUZZLE, () => {
                return new PuzzleBuff();
            });

            m_BuffCache.Add(eBuffType.LAUGHED, () => {
                return new LaughedBuff();
            });

            m_BuffCache.Add(eBuffType.TRANSFORM, () => {
                return new TransformBuff();
            });
            m_BuffCache.Add(eBuffType.RIVIVAL, () => {
                return new RivivalBuff();
            });

            m_BuffCache.Add(eBuffType.INTERRUPT, () => {
                return new InterruptBuff();
            });

            m_BuffCache.Add(eBuffType.HARDSTRAIGHT, () => {
                return new HardStraightBuff();
            });

            m_BuffCache.Add(eBuffType.INVINCIBLE, () => {
                return new InvincibleBuff();
            });
            
            m_BuffCache.Add(eBuffType.SCALE, ()=>{
                return new ScaleBuff();
            });

            m_BuffCache.Add(eBuffType.PER_CUT_HURT, () => {
                return new PerHurtCutBuff();
            });

            // Both defence reductions build PerCutDefenseBuff. BuffLogicControl reads
            // PER_REDUCE_PDEFENCE and PER_REDUCE_MDEFENCE as separate calculations, applying one
            // to physiqueDef and the other to spiritDef.
            m_BuffCache.Add(eBuffType.PER_REDUCE_PDEFENCE, () => {
                return new PerCutDefenseBuff();
            });
            
            m_BuffCache.Add(eBuffType.PER_REDUCE_MDEFENCE, () => {
                return new PerCutDefenseBuff();
            });
            
            m_BuffCache.Add(eBuffType.EXTERN_ATTACK, () => {
                return new ExternDamageBuff();
            });

            m_BuffCache.Add(eBuffType.CRITICAL, () => {
                return new CriticalBuff();
            });

            // Both vampire kinds build VampireBuff and differ only in the type given to Init.
            m_BuffCache.Add(eBuffType.VampireHpValue, () => {
                return new VampireBuff();
            });

            m_BuffCache.Add(eBuffType.VampireDamagePercent, () => {
                return new VampireBuff();
            });

            m_BuffCache.Add(eBuffType.REDUCE_ATTACK, () => {
                return new ReduceAttackBuff();
            });

            m_BuffCache.Add(eBuffType.VampireGold, () => {
                return new VampireGoldBuff();
            });

            m_BuffCache.Add(eBuffType.FLAG, () => {
                return new FlagBuff();
            });

            m_BuffCache.Add(eBuffType.LETHARGY, () => {
                return new LethargyBuff();
            });

            m_BuffCache.Add(eBuffType.CullingBlade, () => {
                return new CullingBladeBuff();
            });
        }

        /// <summary>
        /// Created on first access and reused afterwards, so the registration in the constructor
        /// runs once.
        /// </summary>
        public static BuffFactory instance
        {
            get
            {
                if (m_Instance == null)
                {
                    m_Instance = new BuffFactory();
                }
                return m_Instance;
            }
        }

        private static BuffFactory m_Instance;

        /// <summary>
        /// An unregistered type logs an error and yields a plain BaseBuff instead of null. A bad
        /// config type therefore still produces a buff, just one with base behaviour.
        /// </summary>
        public BaseBuff BufferFactory(eBuffType buffType) {
            if (m_BuffCache.ContainsKey(buffType))
                return m_BuffCache[buffType]();
            Debug.LogError(string.Format("[该类型的BUFFER不存在，请检查配置！Buffer类型 = {0}]", buffType));
            return m_BuffCache[eBuffType.DEFAULT]();
        }
    }
}
