/*
 * A damage strategy that also drops gold from enemies in proportion to the damage they take. The
 * constructor reads the FortuneDamage config into three caches keyed by row index: each level in a
 * row's range maps to the index, the index maps to a factor list, and the index maps to a gold
 * cap. OnDamage applies the damage and statistics like the standard mode, then OnGoldHandle turns
 * the hurt into a capped gold amount through banded factors and adds a drop. The drop type differs
 * for critical hits.
 */
using System;
using System.Collections.Generic;

namespace battle
{
    public class FortuneDamageMode : BaseDamageMode
    {
        private const string MODE = "Fortune";

        public FortuneDamageMode()
        {
            _levelCache = new Dictionary<int, int>();
            _factorCache = new Dictionary<int, List<float>>();
            _goldMaxCache = new Dictionary<int, int>();

            // Only rows with a non-empty level advance the index, so skipped rows take no index.
            int index = 0;
            foreach (var item in CONFIG_battle.FortuneDamage.Values())
            {
                if (string.IsNullOrEmpty(item.level))
                {
                    continue;
                }

                // A level "10|20" maps every level from 10 to 20 to this row. Ranges must not
                // overlap between rows, because Dictionary.Add throws on a repeated level.
                string[] levelArray = item.level.Split(new char[1] { '|' });
                int min = int.Parse(levelArray[0]);
                int max = int.Parse(levelArray[1]);
                for (int i = min; i <= max; i++)
                {
                    _levelCache.Add(i, index);
                }

                List<float> list = new List<float>();
                // The factors are read in triples of band minimum, band maximum and factor, which
                // is the layout ComputeGold expects. The list length must be a multiple of three.
                string[] factorArray = item.factor.Split(new char[1] { '|' });
                for (int k = 0; k < factorArray.Length; k++)
                {
                    float factor = float.Parse(factorArray[k]);
                    list.Add(factor);
                }
                _factorCache.Add(index, list);

                _goldMaxCache.Add(index, item.max);

                index++;
            }
        }

        public override void OnDamage(Character attack, Character target, float hurt, bool isCritical)
        {
            this.OnDamage(target, hurt, isCritical);

            StatisticsData.instance.AddUnitDamage(attack, hurt);
            DamageStatistics.Instance.AddDamageData(attack, hurt);
            if (target.IsDie())
            {
                StatisticsData.instance.MarkRoundKill(attack, target, UIBattleMgr.instance.getCurrentRound());
            }
            attack.m_DamageValue += hurt;

            // Gold is computed after the damage and statistics, so a killing blow still pays gold.
            OnGoldHandle(target, hurt, isCritical);

            TriggerDataControl.SendTeamDamageChange(new object[] { attack, target });
        }

        /// <summary>
        /// Unlike the standard mode, this runs no PlotSupport checks and no drop-box check on
        /// death. Enemy RUN_SUMMON units use their own die command.
        /// </summary>
        public override void OnDamage(Character unit, float hurt, bool isCritical)
        {
            if (hurt <= 0)
                return;

            unit.fightForceControl.UpdateHp(-hurt);

            // 播放受击特效
            unit.ShaderControl.OnAttackRender();
            // 受击动作
            unit.PlayHurtAction(hurt);

            TriggerDataControl.SendHPChangeEvent(unit, new object[] { unit });

            if (unit.IsDie())
            {
                if (unit.m_playerCamp == BattleCommon.ePlayerCamp.PLAYER)
                {
                    BehaviourCommandControl.ExecuteRoleDieCommand(unit);
                }
                else if (unit.m_playerCamp == BattleCommon.ePlayerCamp.ENEMY)
                {
                    if (unit.m_playerType == BattleCommon.ePlayerType.RUN_SUMMON)
                    {
                        BehaviourCommandControl.ExecuteRunSummonDieCommand(unit);
                    }
                    else
                    {
                        BehaviourCommandControl.ExecuteMonsterDieCommand(unit);
                    }
                }
            }
        }
        public override string GetMode()
        {
            return FortuneDamageMode.MODE;
        }

        private void OnGoldHandle(Character unit, float hurt, bool isCritical)
        {
            // Only enemy units that are not RUN_SUMMON and whose level falls in a configured range
            // produce gold.
            if (unit.m_playerCamp != BattleCommon.ePlayerCamp.ENEMY)
            {
                return;
            }

            if (unit.m_playerType == BattleCommon.ePlayerType.RUN_SUMMON)
            {
                return;
            }

            // Returns the config row index for the level, or -1 if no row covers it.
            int level = GetKey(unit.fightForceControl.Data.level);
            if (level < 0)
            {
                return;
            }

            int value = ComputeGold(level, hurt);
            // The critical and normal cases differ only in the second argument passed to AddDrop.
            if (isCritical)
            {
                DropBoxMgr.instance.AddDrop(unit, 3, 1, value, 1);
            }
            else
            {
                DropBoxMgr.instance.AddDrop(unit, 2, 1, value, 1);
            }
        }

        private int GetKey(int level)
        {
            if (_levelCache.ContainsKey(level))
            {
                return _levelCache[level];
            }
            return -1;
        }


        /// <summary>
        /// Bands are walked in order and the loop stops at the first band whose minimum is not
        /// below hurt. Example with factors [0,100,0.5, 100,300,0.2] and hurt 200: the first band
        /// gives (100-0)*0.5=50, the second gives (200-100)*0.2=20, so the total is 70. With a cap
        /// of 60 the result is 60, and the int cast drops any fraction.
        /// </summary>
        private int ComputeGold(int key, float hurt)
        {
            float gold = 0f;
            factors = _factorCache[key];
            for (int i = 0; i < factors.Count; i += 3)
            {
                min = factors[i];
                max = factors[i + 1];
                factor = factors[i + 2];

                if (hurt <= min)
                {
                    break;
                }
                if (hurt > max)
                {
                    // A fully passed band adds (max-min)*factor, its width times its factor.
                    gold += (max - min) * factor;
                }
                else
                {
                    gold += (hurt - min) * factor;
                }
            }
            return (int)(gold > _goldMaxCache[key] ? _goldMaxCache[key] : gold);
        }

        private Dictionary<int, int> _levelCache;
        private Dictionary<int, List<float>> _factorCache;
        private Dictionary<int, int> _goldMaxCache;

        /// <summary>
        /// These fields hold the values of the band being processed and are overwritten on every
        /// ComputeGold call.
        /// </summary>
        private List<float> factors;
        private float min;
        private float max;
        private float factor;
    }
}
