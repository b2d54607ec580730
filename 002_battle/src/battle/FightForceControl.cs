/*
 * Keeps a unit's FightForce stats and moves its current HP, energy (SP) and magic values, each
 * clamped and mirrored as a 0–1 percent. Stats grow by adding a FightForce or AttributeCfg onto
 * the data and recomputing its percents. Update adds one tick of energy and magic per accumulated
 * second, but only between the IN_BATTLE and OUT_BATTLE events registered in the constructor.
 * GetDamagePercent turns a damage value into a percent of max life and scales it by a factor
 * chosen from the unit's current life band.
 */
using UnityEngine;

namespace battle
{
    public class FightForceControl
    {
        private FightForce _data;

        public FightForce Data
        {
            get { return _data; }
            set { _data = value; }
        }

        private FightForce _deplicateData;

        public FightForce DeplicaData
        {
            get
            {
                // Every read passes _data and the single reused _deplicateData instance to
                // DeepCopyUtil.ReflectionCopy, and the same instance is returned each time.
                DeepCopyUtil.ReflectionCopy(_data, _deplicateData);
                return _deplicateData;
            }
        }

        public FightForceControl()
        {
            _data = new FightForce();
            _deplicateData = new FightForce();
            
            // Until IN_BATTLE fires, Update is a no-op, so no energy or magic accrues outside
            // battle.
            BattleEventRegisterControl.Register(BattleEvent.IN_BATTLE.ToString(), (arg1, arg2) =>
            {
                _isInBattle = true;
            });
            BattleEventRegisterControl.Register(BattleEvent.OUT_BATTLE.ToString(), (arg1, arg2) =>
            {
                _isInBattle = false;
            });
        }

        public void PlusFightForce(FightForce plusFightForce)
        {
            if (plusFightForce == null)
            {
                return;
            }

            // _data is replaced by the util's result, not changed in place, and CalcuPercent then
            // recomputes the percent fields from the new totals.
            _data = BeanOperationUtil.PlusAllPropertyValue(_data, plusFightForce) as FightForce;
            _data.CalcuPercent();
        }

        public void PlusFightForce(AttributeCfg cfg)
        {
            if (cfg == null)
            {
                return;
            }

            _data = BeanOperationUtil.PlusAllPropertyValue(_data, cfg) as FightForce;
            _data.CalcuPercent();
        }

        private const float m_IncreaseTime = 1;
        private float m_TotalTime = 0;
        /// <summary>
        /// This flag is set only by the battle event handlers registered in the constructor.
        /// </summary>
        private bool _isInBattle = false;

        public void Update(float delta)
        {
            if (!_isInBattle)
            {
                return;
            }
            m_TotalTime += delta;
            if (m_TotalTime >= m_IncreaseTime)
            {
                // Only one tick runs per call and the remainder carries over; with a delta of 0.4,
                // the third call reaches 1.2, ticks once and keeps 0.2.
                m_TotalTime -= 1;
                UpdateSp(_data.energyPerSecond);
                UpdateMagic(_data.MagicDeltaValue);
            }
        }

        public void UpdateMagic(float value)
        {
            // A unit without a magic pool is left unchanged.
            if (_data.MaxMagicPoint <= 0) return;
            _data.MagicPercent += value;
            // The percent is capped at 1; for example 0.9 plus 0.25 gives 1.
            _data.MagicPercent = (_data.MagicPercent >= 1) ? 1 : _data.MagicPercent;
        }

        public void UpdateMagic(int value)
        {
            if (_data.MaxMagicPoint <= 0) return;
            // An absolute amount is turned into a share of MaxMagicPoint and then passed to the
            // float overload.
            float deltaValue = value/_data.MaxMagicPoint;
            UpdateMagic(deltaValue);
        }

        public void UpdateSp(int value)
        {
            // Units without an energy pool are skipped, which also keeps the percent division
            // below away from zero.
            if (_data.energy <= 0)
            {
                return;
            }

            // The value is relative; the clamps below keep curEnergy in 0..energy, so energy 100,
            // current 90 and +25 give 100 and SpPercent 1.
            _data.curEnergy += value;

            if (_data.curEnergy > _data.energy)
            {
                _data.curEnergy = _data.energy;
            }

            if (_data.curEnergy < 0)
            {
                _data.curEnergy = 0;
            }

            _data.SpPercent = _data.curEnergy / (float)_data.energy;
        }

        public void UpdateHp(float value)
        {
            if (_data.life <= 0)
            {
                return;
            }

            // The float is truncated toward zero before it is added, so -2.7 takes off 2 HP.
            _data.curLife += (int)value;

            if (_data.curLife > _data.life)
            {
                _data.curLife = _data.life;
            }

            if (_data.curLife < 0)
            {
                _data.curLife = 0;
            }

            // For example, with life 1000, curLife 900 and a change of +250, curLife becomes 1150,
            // is clamped to 1000, and HpPercent becomes 1.
            _data.HpPercent = _data.curLife / (float)_data.life;
        }

        public void Clean()
        {
            // Only current values and percents are zeroed; maxima such as life and energy stay as
            // they are.
            _data.curLife = 0;
            _data.HpPercent = 0f;
            _data.curEnergy = 0;
            _data.SpPercent = 0f;
            _data.MagicPercent = 0f;
        }

        public void SetHp(long value)
        {
            if (_data.life <= 0)
            {
                return;
            }

            // SetHp is an absolute set, unlike UpdateHp's relative change, but it uses the same
            // clamp to 0..life and the same percent update.
            _data.curLife = value;

            if (_data.curLife > _data.life)
            {
                _data.curLife = _data.life;
            }

            if (_data.curLife < 0)
            {
                _data.curLife = 0;
            }

            _data.HpPercent = _data.curLife / (float)_data.life;
        }

        public void SetSp(int value)
        {
            if (_data.energy <= 0)
            {
                return;
            }

            _data.curEnergy = value;

            if (_data.curEnergy > _data.energy)
            {
                _data.curEnergy = _data.energy;
            }

            if (_data.curEnergy < 0)
            {
                _data.curEnergy = 0;
            }

            _data.SpPercent = _data.curEnergy / (float)_data.energy;
        }

        public void ResetMagicPercent()
        {
            // After a release, magic restarts at the configured energyAfterRelease share of
            // MaxMagicPoint, capped at 1.
            _data.MagicPercent = Mathf.Min(1, _data.FightForceMagicCfg.energyAfterRelease / _data.MaxMagicPoint);
        }
        
        public void ResetSp()
        {
            // After a release, energy restarts at energyAfterRelease and SpPercent follows.
            _data.curEnergy = _data.energyAfterRelease;
            _data.SpPercent = _data.curEnergy / (float)_data.energy;
        }

        public int GetDamagePercent(int damageValue)
        {
            if (_data.life == 0)
            {
                return 0;
            }

            // energyTransFactorList is read as triples of [lower life %, upper life %, factor]; a
            // null list or a length that is not a multiple of 3 gives 0.
            if (_data.energyTransFactorList == null || _data.energyTransFactorList.Count % 3 != 0)
            {
                return 0;
            }

            // Damage is turned into a whole percent of max life; damage 150 against life 1000
            // gives 15.
            int percent = (int)(damageValue * 100 / _data.life);

            int lifePercent = (int)(_data.curLife * 100 / _data.life);
            for (int i = 0; i < _data.energyTransFactorList.Count; i += 3)
            {
                // The first band whose [lower, upper) range holds the current life % wins; with
                // curLife 400 and a triple [0, 50, 2], 15 becomes 30. If no band matches, the
                // plain percent is returned.
                if (lifePercent >= _data.energyTransFactorList[i] && lifePercent < _data.energyTransFactorList[i + 1])
                {
                    percent *= _data.energyTransFactorList[i + 2];

                    break;
                }
            }

            return percent;
        }
    }
}
