/*
 * Provides two stateless singleton handlers for a bullet landing on a character. The assist
 * handler plays the hit effect and heals the target. The attack handler computes damage and
 * settles it in a fixed order: hit trigger, buff changes before the calculation, damage
 * calculation, buff changes after it, effect and sound, energy and vampire handling, damage
 * applied through the current damage mode, the floating number, the damage and kill triggers, then
 * the kill rewards. Both handlers skip a target whose type is not ALLIANCE when
 * CharacterUtil.CanBeAttacked refuses it.
 */
using battle;
using GameFramework;

namespace battle
{
    //治疗目标并播放受击特效
    public class BulletEventAssit : IBulletEvent
    {
        private static readonly BulletEventAssit instance = new BulletEventAssit();
        public static BulletEventAssit Instance { get { return instance; } }

        public void DoEvent(Character attackerP, Character targetP, SkillCfgWraper skillCfgWraper)
        {
            // Characters of type ALLIANCE bypass the CanBeAttacked check; every other type must
            // pass it.
            if (targetP.m_playerType != BattleCommon.ePlayerType.ALLIANCE && !CharacterUtil.CanBeAttacked(targetP, attackerP, skillCfgWraper))
            {
                return;
            }

            var effectCfg = skillCfgWraper.GetEffectCfg();
            targetP.m_SkillMgr.AddEffectHit(attackerP, targetP, effectCfg);

            TriggerDataControl.SendSkillHitEvent(attackerP, skillCfgWraper.SkillId, attackerP, targetP, skillCfgWraper);

            // The heal uses the Data of both sides, whereas the attack path works on DeplicaData.
            int healHitPoint = BattleCalculator.CalculateHpRecover(attackerP.fightForceControl.Data, targetP.fightForceControl.Data, skillCfgWraper);
            DamageUtil.OnRecoverHp(targetP, healHitPoint);
        }
    }

    //造成伤害，如果目标死亡，那么就给攻击方加能量
    public class BulletEventAttack : IBulletEvent
    {
        private static readonly BulletEventAttack instance = new BulletEventAttack();
        public static BulletEventAttack Instance { get { return instance; } }

        public void DoEvent(Character attacker, Character target, SkillCfgWraper skillCfgWraper)
        {
            if (target.m_playerType != BattleCommon.ePlayerType.ALLIANCE && !CharacterUtil.CanBeAttacked(target, attacker, skillCfgWraper))
            {
                return;
            }
            
            TriggerDataControl.SendSkillHitEvent(attacker,skillCfgWraper.SkillId, attacker, target, skillCfgWraper);
            target.NotifyStatusEvent(StatusEventType.ATTACKED, attacker);

            bool isCritical = false;
            // The buffs applied before the calculation act on these DeplicaData objects, not on
            // Data.
            FightForce attackFightForce = attacker.fightForceControl.DeplicaData;  //攻击方的数据
            FightForce beAttackFightForce = target.fightForceControl.DeplicaData;  //被攻击方的数据

            //攻击计算前结算buff对双方数据的影响
            BuffLogicControl.OnBuffAddonBeforeAttackCalculate(attacker, target, attackFightForce, beAttackFightForce);
            //计算攻击方的伤害
            float damageValue = BattleCalculator.CalculateAttack(attackFightForce, attacker.m_playerType, beAttackFightForce, target.m_playerType, skillCfgWraper, ref isCritical);
            // A zero result ends the hit before any attacked trigger, effect, energy change or
            // damage; isCritical is set by reference inside CalculateAttack.
            if (damageValue == 0)
                return;
            doDamage(attacker, target, skillCfgWraper, damageValue, isCritical);
        }

        private void doDamage(Character attacker, Character target, SkillCfgWraper skillCfgWraper, float damageValue, bool isCritical)
        {
            Character beAttackTarget = target;
            // The attacked trigger carries the damage as calculated, before
            // OnBuffAddonAfterAttackCalculate adjusts it.
            TriggerDataControl.SendAttackedEvent(beAttackTarget,skillCfgWraper.SkillId, attacker, beAttackTarget, skillCfgWraper, damageValue, isCritical);

            damageValue = BuffLogicControl.OnBuffAddonAfterAttackCalculate(attacker, beAttackTarget, damageValue);

            var effectCfg = skillCfgWraper.GetEffectCfg();

            //播放伤害特效
            playAttackEffect(attacker, beAttackTarget, effectCfg);

            // The sound callback returns -1 once the target object is gone, 0 while the target is
            // paused, and 1 otherwise.
            if (!string.IsNullOrEmpty(effectCfg.HitSound))
                SoundManager.Instance.PlayProtoSound(effectCfg.HitSound, () =>
                {
                    //如果是游戏物体已经不存在了，立刻销毁
                    if (target == null)
                        return -1;
                    //人物暂停，那么就不会播放声音
                    if (CharacterStatusPool.Instance.GetStatus(target, CharacterStatus.Paused))
                    {
                        return 0;
                    }
                    return 1;
                });

            #region 实际扣血
            float finalHurt = damageValue;
            // Before the stage is cleared, a positive scripted damage for this target's type and
            // model replaces the calculated value. For example, a computed 250 with a scripted 999
            // applies 999, while a scripted 0 keeps the 250.
            if (!BattleInfo.Instance.haveCleared)
            {
                int customHurt = PlotSupport.GetHeroDamage(beAttackTarget.m_playerType, beAttackTarget.ModelId);
                if (customHurt > 0)
                {
                    finalHurt = customHurt;
                }
            }
            // Energy, vampire handling, the damage mode, the floating number and the triggers all
            // receive finalHurt. HandleAttackAfterEvent receives the buff-adjusted damageValue
            // instead.
            HandleAttackBeforeEvent(attacker, beAttackTarget, skillCfgWraper, finalHurt);
            HandleBuffEvent(attacker, beAttackTarget, finalHurt);
            DamageModeControl.GetMode().OnDamage(attacker, beAttackTarget, finalHurt, isCritical);
            #endregion

            #region 扣血伤害UI跳字效果
            // Truncated to int for display, so 123.9 shows as 123.
            UnitUIControl.ShowUnitHpDamage(beAttackTarget, (int)finalHurt, isCritical, null);
            #endregion

            #region Trigger
            SendTriggerDataEvent(attacker, beAttackTarget, skillCfgWraper, finalHurt, isCritical);
            #endregion

            HandleAttackAfterEvent(attacker, beAttackTarget, skillCfgWraper, damageValue);
        }

        private void HandleBuffEvent(Character attacker, Character target, float damageValue)
        {
            // Vampire buffs run only for a live attacker that has a buff manager; the flat and
            // percent vampire buffs both receive the final damage.
            if (!attacker || attacker.m_BuffMgr == null)
            {
                return;
            }
            //吸血buff
            if (attacker.statusControl.IsVampire())
            {
                attacker.m_BuffMgr.CalculateControl.Execute(eBuffType.VampireHpValue, damageValue);
                attacker.m_BuffMgr.CalculateControl.Execute(eBuffType.VampireDamagePercent, damageValue);
            }
        }

        private void HandleAttackBeforeEvent(Character attacker, Character target, SkillCfgWraper skillCfgWraper, float damageValue)
        {
            // Attack energy is restored only for skills that are not UniqueSkill. Afterwards the
            // target always gains the beatenEnergy value read from the attacker's data.
            if (skillCfgWraper.m_SkillType != SkillType.UniqueSkill)
            {
                //只有普通技能命中的时候能量才自动回复
                EnergyUtil.OnRecoverSp(attacker, attacker.fightForceControl.Data.attackEnergy);
            }
            //被击中者的被击回能量
            EnergyUtil.OnRecoverSp(target, attacker.fightForceControl.Data.beatenEnergy);
            //吸血效果
            if (skillCfgWraper.GetEffectCfg().Vampire == 1 && attacker.fightForceControl.Data.attackVampire > 0)
            {
                DamageUtil.OnRecoverHp(attacker, attacker.fightForceControl.Data.attackVampire, UnitUIControl.Vampire);
            }
            //受伤害落能量
            int rate = target.fightForceControl.GetDamagePercent((int)damageValue);
            if (rate > 0)
            {
                EnergyUtil.OnRecoverSp(target, target.fightForceControl.Data.energyTrans * rate);
            }
        }

        private void HandleAttackAfterEvent(Character attacker, Character target, SkillCfgWraper skillCfgWraper, float damageValue)
        {
            // Kill rewards apply only when the target is dead after the damage. The attacker gets
            // struck energy and the effect's energy recovery, and the main player of the
            // attacker's camp, if there is one, gets the magic recovery.
            if (target.IsDie())
            {
                EnergyUtil.OnRecoverSp(attacker, attacker.fightForceControl.Data.struckEnergy, true);
                EnergyUtil.OnRecoverSp(attacker, skillCfgWraper.GetEffectCfg().EnergyRecovery, true);
                Character mainPlayer = PlayerMgr.Instance.GetMainPlayWithCamp(attacker.m_playerCamp);
                if (mainPlayer)
                {
                    mainPlayer.fightForceControl.UpdateMagic(skillCfgWraper.GetEffectCfg().MagicEnergyRecovery);
                }
            }
        }

        private void playAttackEffect(Character attackerP, Character targetP, CONFIG_battle.skillEffect skillEffectCfg)
        {
            // Skipped in low settings or when the target is already dead. This runs before the
            // damage is applied, so a target killed by this hit still gets the effect.
            if (BattleInfo.Instance.LowSetting || targetP.IsDie())
                return;
            targetP.m_SkillMgr.AddEffectHit(attackerP, targetP, skillEffectCfg);
        }

        private void SendTriggerDataEvent(Character attacker, Character target, SkillCfgWraper wraper, float finalHurt, bool isCritical)
        {
            TriggerDataControl.SendSkillDamageResultEvent(attacker, wraper.SkillId, attacker, target, wraper, finalHurt, isCritical);
            // The kill trigger follows the damage-result trigger only when the target is dead
            // after the damage.
            if (target.IsDie())
                TriggerDataControl.SendSkillKillTargetEvent(attacker, wraper.SkillId, attacker, target, wraper);
        }

    }
}
