/*
 * Static command entry points that turn a battle order into a CharacterEvent on one unit. Each
 * method first checks what the order needs, such as a skill of the right type, a successful turn
 * toward a target or forward, a living and visible unit, or a known animation clip. It then
 * prepares the state the event's handlers read: a reset skill CD, a forced clip in
 * CharacterTmpDataPool, run parameters on animatorControl, or death bookkeeping in the UI and
 * damage managers. A command that fails a check returns without sending its event.
 */
using UnityEngine;

namespace battle
{
    public class BehaviourCommandControl
    {
        public static void ExecuteAutoSkillCommand(Character unit)
        {
            var skill = unit.skillControl.GetSkillWithType(SkillType.AutoSkill);
            if (skill == null)
            {
                return;
            }

            // Facing must succeed before anything changes, so a failed turn leaves the skill's CD
            // untouched and the skill still ready for a later try.
            bool ret = unit.targetControl.FaceTarget(skill);
            if (!ret)
            {
                return;
            }
            // The CD restarts from 0 only once the attack is committed; the counter then has to
            // climb past the CD time again before this skill reports ready.
            skill.ResetCD();
            unit.SendEvent(CharacterEvent.AutoSkillAttack);
        }

        public static void ExecuteBeginBattleSkillCommand(Character unit)
        {
            bool ret = unit.targetControl.FaceForward();
            if (!ret)
            {
                return;
            }
            unit.SendEvent(CharacterEvent.BeginBattleSkill);
        }


        public static void ExecuteEnterSkillCommand(Character unit)
        {
            unit.SendEvent(CharacterEvent.Enter);
        }

        public static void ExecuteForcePlayCommand(Character unit, string clip)
        {
            // An unknown clip is dropped here, so nothing is stored in the pool and ForcePlay is
            // not sent.
            if (!unit.animatorControl.containsClip(clip))
            {
                return;
            }

            // The clip is stored per unit before the event goes out, so the ForcePlay handler can
            // read it when it runs.
            CharacterTmpDataPool.Instance.SetForcePlayClip(unit, clip);
            unit.SendEvent(CharacterEvent.ForcePlay);
        }

        public static void ExecuteHideCommand(Character unit)
        {
            unit.SendEvent(CharacterEvent.Hide);
        }

        public static void ExecuteHurtCommand(Character unit)
        {
            unit.SendEvent(CharacterEvent.Hurt);
        }

        public static void ExecuteIdleCommand(Character unit)
        {
            unit.SendEvent(CharacterEvent.ForceIdle);
        }

        public static void ExecuteMagicSkillCommand(Character unit)
        {
            // Dead or hidden units never cast the magic skill; the check runs before any skill
            // lookup.
            if (unit.IsDie() || unit.IsHide)
            {
                return;
            }

            // Returns quietly when the unit has no magic skill before reading its config.
            var magicSkill = unit.skillControl.GetSkillWithType(SkillType.MagicSkill);
            if (magicSkill == null)
            {
                return;
            }
            var skill = magicSkill.GetEffectCfg();
            // CanDoSkill is given the skill's effect config, not the wrapper, and the unit must
            // also have a target.
            if (!unit.skillControl.CanDoSkill(skill) || !unit.targetControl.HasTarget())
            {
                return;
            }

            // The unit turns forward rather than toward its target, and the result of the turn is
            // not checked, so Magic is sent even if the turn fails.
            unit.targetControl.FaceForward();
            unit.SendEvent(CharacterEvent.Magic);
        }


        public static void ExecuteMonsterDieCommand(Character unit)
        {
            // A dying monster feeds magic energy only when magic is equipped and no magic is
            // currently playing.
            if (UIBattleMgr.instance.IsEquipMagic && !MagicMgr.Instance.IsInMagic)
            {
                UIBattleMgr.instance.SpurtMagicEnergy(unit);
            }

            // When the dying unit's whole camp is dead, every icon button is turned off before the
            // death is reported.
            if (PlayerMgr.Instance.IsAllianceAllDie(unit.m_playerCamp))
            {
                UIBattleMgr.instance.DeactivedAllIconButton();
            }

            PlayerMgr.Instance.SendDeathEventToMgr(unit);
            // Damage totals are recorded before the Die event, together with whether this death
            // has no revival.
            DamageSumMgr.Instance.AddCharacterDamageValue(unit, CharacterUtil.IsDieWithOutRivival(unit));
            unit.SendEvent(CharacterEvent.Die);
        }

        public static void ExecuteNormalAttackCommand(Character unit)
        {
            var skill = unit.skillControl.GetSkillWithType(SkillType.NormalAttack);
            if (skill == null)
            {
                return;
            }
         
            bool ret = unit.targetControl.FaceTarget(skill);
            if (!ret)
            {
                return;
            }
           
            skill.ResetCD();
            unit.SendEvent(CharacterEvent.NormalAttack);
        }


        public static void ExecuteRoleDieCommand(Character unit)
        {
            // The local main player's death and any other hero's death use different UI handlers.
            if (CharacterUtil.IsSelfMainPlayer(unit))
            {
                UIBattleMgr.instance.HandleMainCharDeadUI();
            }
            else
            {
                UIBattleMgr.instance.HandleHeroDeadUI(unit);
            }

            // The LEFT camp's main player gets its MagicReceiveValue whatever camp the dead unit
            // is in; the Unity bool check skips a missing or destroyed character.
            Character mainChar = PlayerMgr.Instance.GetMainPlayWithCamp(BattleCommon.ePlayerCamp.LEFT);
            if (mainChar)
            {
                mainChar.fightForceControl.UpdateMagic(mainChar.fightForceControl.Data.MagicReceiveValue);
            }

            DamageSumMgr.Instance.AddCharacterDamageValue(unit, CharacterUtil.IsDieWithOutRivival(unit));

            unit.SendEvent(CharacterEvent.Die);
        }

        public static void ExecuteRunCommand(Character unit, Vector3 runTargetPos)
        {
            // The target given by the caller is replaced by the result of
            // BattleUtil.GetXAxisDistance from the unit's current position before it is handed on.
            runTargetPos = BattleUtil.GetXAxisDistance(unit.transform.position, runTargetPos);

            // Speed, mode and target are set before Run is sent, so the run state starts with a
            // full set of movement parameters; the speed comes from the unit's moveSpeed.
            unit.animatorControl.SetRunSpeed(unit.fightForceControl.Data.moveSpeed);
            unit.animatorControl.SetRunMoveType(MoveControl.MoveType.MOVE_TO_POSITION);
            unit.animatorControl.SetRunTargetPosition(runTargetPos);

            unit.SendEvent(CharacterEvent.Run);
        }

        public static void ExecuteRunSummonDieCommand(Character unit)
        {
            // The unit is cleaned before the Die event is sent; this body is the same as
            // ExecuteSummonDieCommand.
            unit.Clean();
            unit.SendEvent(CharacterEvent.Die);
        }


        public static void ExecuteStartSkillCommand(Character unit)
        {
            bool ret = unit.targetControl.FaceForward();
            if (!ret)
            {
                return;
            }

            unit.SendEvent(CharacterEvent.BattleStartSkill);
        }

        public static void ExecuteStopCommand(Character unit)
        {
            unit.SendEvent(CharacterEvent.Stop);
        }

        public static void ExecuteSummonDieCommand(Character unit)
        {
            unit.Clean();
            unit.SendEvent(CharacterEvent.Die);
        }

        public static void ExecuteSummmonRunCommand(Character unit, Vector3 direction, float speed)
        {
            // Unlike ExecuteRunCommand, the caller supplies the speed and a direction, and the
            // unit moves along that direction with no end point.
            unit.animatorControl.SetRunSpeed(speed);
            unit.animatorControl.SetRunMoveType(MoveControl.MoveType.MOVE_TO_DIRECTION);
            unit.animatorControl.SetRunDirection(direction);

            unit.SendEvent(CharacterEvent.Run);
        }

        public static void ExecuteUniqueSkillCommand(Character unit)
        {
            if (unit.IsDie() || unit.IsHide)
            {
                return;
            }
            var skill = unit.skillControl.GetSkillWithType(SkillType.UniqueSkill);
            if (skill == null)
            {
                return;
            }
            // As with magic, CanDoSkill gets the effect config and a target is required.
            if (!unit.skillControl.CanDoSkill(skill.GetEffectCfg()) || !unit.targetControl.HasTarget())
            {
                return;
            }

            // The result of facing is ignored and the CD is not reset here, unlike the normal and
            // auto attack commands.
            unit.targetControl.FaceTarget(skill);

            unit.SendEvent(CharacterEvent.UniqueSkillAttack);
        }

        public static void ExecuteWinCommand(Character unit)
        {
            // Buffs are switched off only when the unit has a buff manager; Win is sent either
            // way.
            if (unit.m_BuffMgr != null)
            {
                unit.m_BuffMgr.DisableAllBuffers();
            }
            unit.SendEvent(CharacterEvent.Win);
        }
    }
}
