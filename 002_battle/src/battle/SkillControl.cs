/*
 * Holds a unit's skills in a SkillBox and routes each request by skill type to the matching slot
 * in the box. When the battle-start event fires, the registered handler switches on the box's
 * start and begin-battle skill states. It also sets the normal attack's CD count to its original
 * CD time. CanDoSkill decides whether an effect has a usable target. Heal and SAT_ADDN effects
 * pass at once; any other effect needs an opposing unit in range that is alive, visible and
 * attackable. The owning Character supplies fight data and position.
 */
using UnityEngine;
using CONFIG_battle;
using System.Collections.Generic;

namespace battle
{
    public class SkillControl
    {
        private SkillBox _skillBox;
        private Character _character;

        public SkillControl(Character character)
        {
            _character = character;
            _skillBox = new SkillBox();

            //register listener
            BattleEventRegisterControl.Register(BattleEvent.IN_BATTLE.ToString(), (type, arg) =>
                {
                    // The handler reads the _skillBox field when the event fires, so a box
                    // installed later with SetSkillBox is the one affected.
                    _skillBox.SetStartSkillState(true);
                    _skillBox.SetBeginBattleSkillState(true);
                    SkillCfgWraper normal = _skillBox.GetNormal();
                    if(normal != null)
                    {
                      normal.SetCDCount(normal.GetOriginalCDTime());
                    }
            });
        }

        #region skill
        /// <summary>
        /// Any type without a case in this switch is ignored, and its wrapper is not stored.
        /// </summary>
        public void AddSkill(SkillType type, SkillCfgWraper wraper)
        {
            switch (type)
            {
                case SkillType.NormalAttack:
                    // Only the normal attack takes a speed factor. The factor comes from the
                    // owner's fight force data, so that data must already be set when a normal
                    // attack is added.
                    wraper.SetSkillSpeed(_character.fightForceControl.Data.NormalAttackSpeedFactor);
                    _skillBox.AddNormal(wraper);
                    break;
                case SkillType.UniqueSkill:
                    _skillBox.AddUnique(wraper);
                    break;
                case SkillType.AutoSkill:
                    _skillBox.AddAuto(wraper);
                    break;
                case SkillType.MagicSkill:
                    _skillBox.AddMagic(wraper);
                    break;
                case SkillType.EnterSkill:
                    _skillBox.AddEnter(wraper);
                    break;
                case SkillType.DieSkill:
                    _skillBox.AddDie(wraper);
                    break;
                case SkillType.PassiveSkill:
                    _skillBox.AddPassive(wraper);
                    break;
                case SkillType.StartSkill:
                    _skillBox.AddStart(wraper);
                    break;
                case SkillType.BeginBattleSkill:
                    _skillBox.AddBeginBattle(wraper);
                    break;
            }
        }

        /// <summary>
        /// PassiveSkill has no case here, so it and any other unlisted type return null.
        /// </summary>
        public SkillCfgWraper GetSkillWithType(SkillType type)
        {
            SkillCfgWraper wrap = null;
            switch (type)
            {
                case SkillType.NormalAttack:
                    wrap = _skillBox.GetNormal();
                    break;
                case SkillType.UniqueSkill:
                    wrap = _skillBox.GetUnique();
                    break;
                case SkillType.AutoSkill:
                    wrap = _skillBox.GetAutoSkill();
                    break;
                case SkillType.MagicSkill:
                    wrap = _skillBox.GetMagicSkill();
                    break;
                case SkillType.EnterSkill:
                    wrap = _skillBox.GetEnterSkill();
                    break;
                case SkillType.DieSkill:
                    wrap = _skillBox.GetDieSkill();
                    break;
                case SkillType.StartSkill:
                    wrap = _skillBox.GetStartSkill();
                    break;
                case SkillType.BeginBattleSkill:
                    wrap = _skillBox.GetBeginBattleSkill();
                    break;
            }

            return wrap;
        }

        /// <summary>
        /// Only AutoSkill has a list form. Every other type returns null, so callers must check for
        /// null.
        /// </summary>
        public List<SkillCfgWraper> GetSkillsWithType(SkillType type)
        {
            switch (type)
            {
                case SkillType.AutoSkill:
                    return this._skillBox.GetAutoSkillList();
            }
            return null;
        }

        public void CleanAllSkill()
        {
            _skillBox.ClearAllSkill();
        }

        public SkillBox GetSkillBox()
        {
            return _skillBox;
        }

        /// <summary>
        /// Replaces the box outright, so skills held by the previous box can no longer be reached
        /// through this control.
        /// </summary>
        public void SetSkillBox(SkillBox box)
        {
            _skillBox = box;
        }

        public void SetCurrent(SkillCfgWraper wraper)
        {
            _skillBox.SetCurrent(wraper);
        }

        public SkillCfgWraper GetCurrent()
        {
            return _skillBox.GetCurrent();
        }

        public bool CanDoSkill(skillEffect skillEffect)
        {
            if (skillEffect == null)
            {
                return false;
            }

            bool isHealSkill = skillEffect.Type == (int)SkillActionType.SAT_CURE;
            bool isAddNSkill = skillEffect.Type == (int)SkillActionType.SAT_ADDN;
            // Heal and SAT_ADDN effects skip the target check and are allowed.
            if (isHealSkill || isAddNSkill)
            {
                return true;
            }

            // The filter drops dead and hidden opponents before any distance test.
            List<Character> unitList = PlayerMgr.Instance.GetOpposeUnitList(
                _character,
                true,
                delegate(Character unit)
                {
                    if (unit.IsDie() || unit.IsHide)
                    {
                        return false;
                    }

                    return true;
                }
            );

            // The loop walks backwards so RemoveAt never shifts an index it has not visited yet.
            // It stops at the first unit, counting from the end, that is closer than
            // FindTargetDistance and attackable. Every unit after that one is removed, and earlier
            // entries are not checked. Example: for [A, B, C] with C out of range and B in range,
            // C is removed, the loop breaks at B, and the result is true.
            for (int i = unitList.Count - 1; i >= 0; i--)
            {
                float distance = Vector3.Distance(_character.transform.position, unitList[i].transform.position);
                if (distance < skillEffect.FindTargetDistance && CharacterStatusPool.Instance.IsAttackable(unitList[i]))
                {
                    break;
                }

                unitList.RemoveAt(i);
            }

            // The list is non-empty only if the loop broke on a valid unit; otherwise every entry
            // was removed.
            return unitList.Count > 0;
        }

        public void ActiveSkill(string skillId)
        {
            _skillBox.ActiveSkill(skillId);
        }
        #endregion
    }
}
