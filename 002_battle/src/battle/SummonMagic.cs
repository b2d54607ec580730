/*
 * Summon-type battle magic driven by MagicMgr. Execute pauses the opposing camp, hides the
 * caster's allies, and schedules the summon's paused creation at 3.9 s, the caster's hiding at 4.2
 * s, and at 5.5 s the summon's activation with the opposing camp resumed. While the summon lives,
 * OnUpdate drains its HP; at zero HP, or on Dismiss, finish removes it and schedules the allies'
 * return and MagicMgr's forced finish, which calls Exit. isCameraEffectOpen is set false in
 * Execute before it is read, so the scene-change branches do not run.
 */
using CONFIG_battle;

namespace battle
{
	public class SummonMagic : IMagic
	{
		private Character m_Owner;
		private magicCfg m_MagicConfig;
		private Character m_SummonUnit;
		private bool isActive;
		private bool isPauseAllEnemy;
		private bool isCameraEffectOpen = true;
		/// <summary>
		/// Seconds gathered toward the next HP drain tick; reset to zero on each tick.
		/// </summary>
		private float timeCount;

		public bool Execute(Character owner, Character target, SkillCfgWraper skillCfgWraper, magicCfg magicConfig)
		{
			var skillCfgId = skillCfgWraper.GetEffectCfg().Id;
			// Leaves an active skill-mask pause before the magic takes over.
			if (SkillMaskStatusMgr.Instance.IsInMask)
			{
				SkillMaskStatusMgr.Instance.DisableSkillPaused();
			}
			m_Owner = owner;
			m_MagicConfig = magicConfig;
			isActive = true;
			isCameraEffectOpen = false;
			if (isCameraEffectOpen)
			{
				scenceChange();
			}
			hideHeroAndPauseEmney();
			// Delays count from this call and are keyed to the owner, so MagicMgr's forced finish
			// or Clean invokes the Actions returned for them.
			MagicMgr.Instance.AddEvent(m_Owner, 3.9f, summon);
			MagicMgr.Instance.AddEvent(m_Owner, 4.2f, hideAndPauseOwner);
			MagicMgr.Instance.AddEvent(m_Owner, 5.5f, summonStartAction);
			return true;
		}

		public void OnUpdate(float deltaTime)
		{
			deduceBlood(deltaTime);
		}

		private void deduceBlood(float deltaTime)
		{
			if (m_SummonUnit == null)
				return;
			timeCount += deltaTime;
			if (timeCount > 0.05f)
			{
				timeCount = 0f;
				// Drains 0.4% of Data.life per tick; for example, at 30 fps two frames pass 0.05
				// s, giving 15 ticks and 6% a second, so a full summon lasts about 16.7 s.
				m_SummonUnit.fightForceControl.UpdateHp(-m_SummonUnit.fightForceControl.Data.life * 0.004f);
				TriggerDataControl.SendHPChangeEvent(m_SummonUnit, m_SummonUnit);
			}
			// Checked on every update, not only on ticks; once finish clears m_SummonUnit, the
			// early return above stops further drain.
			if (m_SummonUnit.fightForceControl.Data.HpPercent <= 0.0f)
			{
				finish();
			}
		}

		public void scenceChange()
		{
			SkillMaskStatusMgr.Instance.ScenceChange(m_Owner);
		}

		private void summon()
		{
			var skillCfgWraper = m_Owner.skillControl.GetSkillWithType(SkillType.MagicSkill);
			// The summon's level follows the owner's magic skill. It starts at the owner's local
			// position and paused, and it joins PlayerMgr's summons.
			m_SummonUnit = SummonCreator.Instance.Create(m_Owner, m_Owner, m_MagicConfig.summonId,
				skillCfgWraper.SkillLevel, null);
			m_SummonUnit.transform.localPosition = m_Owner.transform.localPosition;
			UnitAIControl.Instance.PauseUnit(m_SummonUnit);
			PlayerMgr.Instance.AddSummonUnit(m_SummonUnit);
		}

		private void hideHeroAndPauseEmney()
		{
			isPauseAllEnemy = true;
			// Picks the camp opposite the owner: a Player owner pauses Monster units, and any
			// other owner pauses Player units.
			var ePlayerCamp = m_Owner.m_playerCamp != BattleCommon.ePlayerCamp.Player
				? BattleCommon.ePlayerCamp.Player
				: BattleCommon.ePlayerCamp.Monster;
			UnitActionControl.Instance.PauseOpposeUnits(ePlayerCamp);
			var unitList = PlayerMgr.Instance.GetAllianceUnitList(m_Owner);
			for (int i = 0; i < unitList.Count; i++)
			{
				var unit = unitList[i];
				// Every ally except the caster is hidden, has its effects destroyed and is made
				// unattackable; the caster follows at 4.2 s.
				if (unit != m_Owner)
				{
					unit.Hide();
					unit.m_SkillMgr.DestroyAllEffect();
					CharacterStatusPool.Instance.SetAttackable(unit, false);
				}
			}
		}

		public void hideAndPauseOwner()
		{
			m_Owner.Hide();
			CharacterStatusPool.Instance.SetAttackable(m_Owner, false);
		}

		private void summonStartAction()
		{
			// If the summon was already removed before 5.5 s, nothing is resumed here.
			if (!m_SummonUnit)
				return;
			if (isCameraEffectOpen)
			{
				scenceChangeBack();
				m_SummonUnit.transform.position -= BattlePositionHelper.m_manShowSpace;
			}

			m_SummonUnit.skillControl.GetSkillBox().ActiveAutoSkill();
			UnitAIControl.Instance.ResumeUnit(m_SummonUnit);
			// Cleared so that a later finish does not resume the opposing camp a second time.
			isPauseAllEnemy = false;
			var ePlayerCamp = m_Owner.m_playerCamp != BattleCommon.ePlayerCamp.Player
				? BattleCommon.ePlayerCamp.Player
				: BattleCommon.ePlayerCamp.Monster;
			UnitActionControl.Instance.ResumeOpposeUnits(ePlayerCamp);
			if (m_Owner.m_playerCamp == BattleCommon.ePlayerCamp.Player)
				UIBattleMgr.instance.ActiveSummonMagic(m_SummonUnit);
		}

		public void scenceChangeBack()
		{
			SkillMaskStatusMgr.Instance.ScenceResume(m_Owner);
		}

		private void relocateWushen(Character wushenUnit)
		{
			var posX = m_Owner.gameObject.transform.position.x;
			var posZ = m_Owner.gameObject.transform.position.z;
			BattleOffset battleOffsetConfig = EmbattleMgr.Instance.getBattleOffSet((float)posX, (float)posZ);
			CONFIG_role.RoleCfg wushenRoleCfg =
				ICfgHelper<RoleCfgHelper, CONFIG_role.RoleCfg>.instance
					.GetCfg(wushenUnit.TemplateId);
			if (EmbattlePositionHelper.IsRear(wushenRoleCfg.positionType))
			{
				var posOffert = BattlePositionHelper.GetOffSetOnXDirection(1, wushenRoleCfg.positionType);
				if (CharacterUtil.IsSelfMainPlayer(m_Owner))
				{
					wushenUnit.transform.position += posOffert;
				}
				else
				{
					wushenUnit.transform.position -= posOffert;
				}
			}
		}

		private void finish()
		{
			// Resumes the opposing camp only if summonStartAction has not already done so.
			if (isPauseAllEnemy)
			{
				var ePlayerCamp = m_Owner.m_playerCamp != BattleCommon.ePlayerCamp.Player
					? BattleCommon.ePlayerCamp.Player
					: BattleCommon.ePlayerCamp.Monster;
				UnitActionControl.Instance.ResumeOpposeUnits(ePlayerCamp);
			}
			// isActive makes the teardown run only once, even if Dismiss and HP depletion both
			// happen.
			if (isActive)
			{
				isActive = false;
				dismissWuShen();
				// Allies reappear at 1.8 s, just before MagicMgr's forced finish at 2.0 s exits
				// and removes this magic.
				MagicMgr.Instance.AddEvent(m_Owner, 1.8f, showAllAlliances);
				MagicMgr.Instance.SetupFinish(2.0f, m_Owner);
			}
		}

		public void dismissWuShen()
		{
			if (!m_SummonUnit)
				return;
			// Clearing the field below stops deduceBlood and makes Exit skip the summon.
			PlayerMgr.Instance.RemoveUnit(m_SummonUnit);
			BehaviourCommandControl.ExecuteSummonDieCommand(m_SummonUnit);
			m_SummonUnit = null;
		}

		private void showAllAlliances()
		{
			//显示从战
			var unitmem = PlayerMgr.Instance.GetAllianceUnitList(m_Owner);
			for (int i = 0; i < unitmem.Count; i++)
			{
				var unit = unitmem[i];
				unit.Show();
				CharacterStatusPool.Instance.SetAttackable(unit, true);
			}
			StageEnterMgr.Instance.ReShow(PlayerMgr.Instance.GetPlayerList());
		}

		public void Dismiss()
		{
			finish();
		}

		public void Exit()
		{
			// Destroys a summon that is still alive, for example when Clean exits mid-cast.
			if (m_SummonUnit)
			{
				m_SummonUnit.OnDestroy();
				PlayerMgr.Instance.RemoveUnit(m_SummonUnit);
				m_SummonUnit = null;
			}
			// Mirrors ActiveSummonMagic, which is also called only for Player-camp owners.
			if (m_Owner.m_playerCamp == BattleCommon.ePlayerCamp.Player)
				UIBattleMgr.instance.DeactiveSummonMagic();
		}
	}
}
