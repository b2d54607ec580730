
/*
 * A lightweight battle unit. It replaces the base setup with only skill, buff, listener,
 * fight-force, shader and status parts and joins only the status pool. It never counts as dead,
 * ticks only those parts, and reports itself expired once its lifetime passes a minimum with no
 * skills or buffs left.
 */
namespace battle
{
	public class NpcCharacter : Character
	{
		public float liveTimeCount;

		public float minAliveTime = 10f;

		public override void InitData()
		{
			this.TemplateId = string.Empty;
			this.m_SkillMgr = new SkillMgr(this);
			this.m_BuffMgr = new BuffMgr(this);
			this.listenerControl = new ListenerControl();
			this.fightForceControl = new FightForceControl();
			this.statusControl = new RoleStatusControl();
			this._shaderControl = new ShaderControl(null);
			CharacterStatusPool.Instance.Add(this);
			this.m_status = BattleEnums.eUnitBattleStatus.Inbattle;
		}

		protected override void OnUpdate(float delta)
		{
			this.liveTimeCount += delta;
			if (this.m_SkillMgr != null)
			{
				this.m_SkillMgr.OnUpdate();
			}
			if (this.m_BuffMgr != null)
			{
				this.m_BuffMgr.OnUpdate();
			}
			if (this.listenerControl != null)
			{
				this.listenerControl.Update(delta);
			}
		}

		public bool IsExpired()
		{
			// With the default 10-second minimum, a unit at 11 seconds that still has an active
			// buff is not expired. A missing manager counts as expired at once.
			return this.m_SkillMgr == null || this.m_BuffMgr == null || (this.liveTimeCount > this.minAliveTime && this.m_SkillMgr.IsEmpty() && this.m_BuffMgr.IsEmpty());
		}

		public override bool IsDie()
		{
			return false;
		}

		/// <summary>
		/// The base teardown is not called; the unit leaves only the status pool, which is the only
		/// pool InitData added it to.
		/// </summary>
		public override void OnDestroy()
		{
			if (this.m_BuffMgr != null)
			{
				this.m_BuffMgr.DisableAllBuffers();
			}
			if (this.m_SkillMgr != null)
			{
				this.m_SkillMgr.DestroyAllEffect();
			}
			CharacterStatusPool.Instance.Remove(this);
		}
	}
}
