/*
 * Battle unit base shared by players, monsters, pets and NPCs. InitData builds the unit's
 * controllers and managers, and collects the renderers of known child meshes together with their
 * materials. It also registers the unit in the status and temp-data pools. OnUpdate ticks skills,
 * fight data, listeners and a one-second interval event every frame. Animator, buffs and UI are
 * ticked only while the unit is not Paused. Show/Hide, magic-object and fashion helpers toggle
 * visuals, and status events are dispatched through statusEventControl. OnDestroy tears down the
 * managers and removes the unit from the pools.
 */
using GameFramework;
using System;
using System.Collections.Generic;
using UIEventSystem;
using UnityEngine;

namespace battle
{
	public class Character : BaseCharacter
	{
		private const float INTERVAL_TIME = 1f;

		/// <summary>
		/// Kept in parallel with listMaterialsOrigin: entry i of both lists belongs to the same
		/// renderer, so they must be added to together.
		/// </summary>
		public List<Renderer> listRender = new List<Renderer>();

		public List<Material[]> listMaterialsOrigin = new List<Material[]>();

		public bool IsHide
		{
			get;
			set;
		}

		public SkillControl skillControl
		{
			get;
			set;
		}

		public TargetControl targetControl
		{
			get;
			set;
		}

		public AnimatorControl animatorControl
		{
			get;
			set;
		}

		public EmbattleControl embattleControl
		{
			get;
			set;
		}

		public FightForceControl fightForceControl
		{
			get;
			set;
		}

		public ListenerControl listenerControl
		{
			get;
			set;
		}

		public RoleStatusControl statusControl
		{
			get;
			set;
		}

		public BuffMgr m_BuffMgr;

		public SkillMgr m_SkillMgr;

		public BattleCommon.ePlayerCamp m_playerCamp;

		public BattleCommon.ePlayerType m_playerType;

		public UIUnit m_UIUnit;

		public BattleEnums.eUnitBattleStatus m_status;

		public float m_DamageValue;

		private List<GameObject> m_FashItemList;

		public GameObject m_Weapon;

		public Transform magicTransform;

		public ArmyMagic magicData;

		protected StatusEventControl statusEventControl;

		/// <summary>
		/// Accumulates frame time toward the one-second period of UpdateTime.
		/// </summary>
		private float _intervalTime = 0f;

		public override void InitData()
		{
			base.InitData();
			this.statusEventControl = new StatusEventControl();
			this.skillControl = new SkillControl(this);
			this.targetControl = new TargetControl(this);
			this.m_SkillMgr = new SkillMgr(this);
			this.embattleControl = new EmbattleControl();
			this.fightForceControl = new FightForceControl();
			this.listenerControl = new ListenerControl();
			this.statusControl = new RoleStatusControl();
			this.AddToRenderList("mesh_body");
			this.AddToRenderList("mesh_body2");
			this.AddToRenderList("Weapon");
			this.AddToRenderList("Weapon2");
			Animator animator = base.gameObject.GetComponent<Animator>();
			if (animator != null)
			{
				// animatorControl stays null for units without an Animator, which makes SendEvent
				// a no-op for them.
				this.animatorControl = new AnimatorControl(animator, base.transform, this);
			}
			this.m_BuffMgr = new BuffMgr(this);
			// Pool registration happens last, after every controller exists; OnDestroy removes the
			// unit from these pools again.
			CharacterStatusPool.Instance.Add(this);
			CharacterStatusPool.Instance.SetAttackable(this, true);
			CharacterTmpDataPool.Instance.Add(this);
			this.IsHide = false;
		}

		private void AddToRenderList(string meshName)
		{
			// A missing child, or a child without a Renderer, is skipped silently, so the lists
			// may hold anywhere from zero to four entries.
			Transform meshTransform = base.transform.FindChildRecursive(meshName, true);
			if (meshTransform != null)
			{
				Renderer meshRenderer = meshTransform.GetComponent<Renderer>();
				if (meshRenderer != null)
				{
					this.listRender.Add(meshRenderer);
					this.listMaterialsOrigin.Add(meshRenderer.materials);
				}
			}
		}

		public int GetHpCount()
		{
			// Every type other than MonsterBox has one bar; a MonsterBox with no config entry also
			// falls back to 1.
			int result = 1;
			if (this.m_playerType != BattleCommon.ePlayerType.MonsterBox)
			{
				return result;
			}
			Monster byId = MonsterCfgMgr.Instance.GetById(this.TemplateId);
			if (byId != null)
			{
				result = byId.HpCount;
			}
			return result;
		}

		public int GetCurrentHpCount()
		{
			int result = 1;
			if (this.m_playerType != BattleCommon.ePlayerType.MonsterBox)
			{
				return result;
			}
			// Maps the HP fraction to the number of bars still showing. With 4 bars the bar size
			// is 0.25: 0.2 gives 1, 0.8 gives 4 (a nearly full top bar), 0.5 divides exactly and
			// gives 2, and 0.6 gives (int)(2.4 + 1) = 3.
			int hpCount = this.GetHpCount();
			float barSize = 1f / (float)hpCount;
			if (this.fightForceControl.Data.HpPercent <= barSize)
			{
				return result;
			}
			if (1f - this.fightForceControl.Data.HpPercent < barSize)
			{
				return this.GetHpCount();
			}
			if (this.fightForceControl.Data.HpPercent % barSize == 0f)
			{
				return (int)(this.fightForceControl.Data.HpPercent / barSize);
			}
			return (int)(this.fightForceControl.Data.HpPercent / barSize + 1f);
		}

		protected override void OnUpdate(float delta)
		{
			base.OnUpdate(delta);
			// Paused is read once, before any updates. Skills, fight data, the interval timer and
			// listeners keep running while paused; only the animator, buffs and UI stop.
			bool status = CharacterStatusPool.Instance.GetStatus(this, CharacterStatus.Paused);
			if (this.m_SkillMgr != null)
			{
				this.m_SkillMgr.OnUpdate();
			}
			this.fightForceControl.Update(delta);
			this.UpdateTime(delta);
			this.listenerControl.Update(delta);
			if (!status)
			{
				if (this.animatorControl != null)
				{
					this.animatorControl.Update(delta);
				}
				if (this.m_BuffMgr != null)
				{
					this.m_BuffMgr.OnUpdate();
				}
				if (this.m_UIUnit != null)
				{
					this.m_UIUnit.OnUpdate();
				}
			}
		}

		public void SendEvent(CharacterEvent eventP)
		{
			if (this.animatorControl != null)
			{
				this.animatorControl.TakeEvent(eventP);
			}
		}

		public void DoMagicObjHideAnimation()
		{
			if (this.magicTransform != null)
			{
				this.magicTransform.GetComponent<Animator>().Play("skill01", 0);
				// The effect is loaded only when no child named magicFX exists, so repeated calls
				// do not stack effects. DestroyMagicFX finds it again by that same name.
				MagicCfg magicCfg = ItemCfgHelper.instance.GetConfig(this.magicData.ModelId) as MagicCfg;
				if (this.magicTransform.FindChild("magicFX") == null)
				{
					GameObject gameObject = AssetManager.Instance.LoadRes(magicCfg.magicRelease, typeof(GameObject), false) as GameObject;
					gameObject.name = "magicFX";
					gameObject.transform.parent = this.magicTransform;
					gameObject.transform.localRotation = Quaternion.identity;
					gameObject.transform.localPosition = Vector3.zero;
					gameObject.transform.localScale = Vector3.one;
				}
			}
		}

		private void DestroyMagicFX()
		{
			if (this.magicTransform != null && this.magicTransform.FindChild("magicFX") != null)
			{
				UnityEngine.Object.Destroy(this.magicTransform.FindChild("magicFX").gameObject);
			}
		}

		public void HideMagicObj()
		{
			if (this.magicTransform != null)
			{
				this.DestroyMagicFX();
				this.magicTransform.gameObject.SetActive(false);
			}
		}

		public void ShowMagicObj()
		{
			if (this.magicTransform != null)
			{
				// Any leftover effect is removed before the object is shown again in its idle
				// clip.
				this.DestroyMagicFX();
				this.magicTransform.gameObject.SetActive(true);
				this.magicTransform.GetComponent<Animator>().Play("idle", 0);
			}
		}

		public void DoMagicShowAnim()
		{
			if (this.magicTransform != null)
			{
				this.magicTransform.GetComponent<Animator>().Play("skill01", 0);
			}
		}

		public void DoMagicIdle()
		{
			if (this.magicTransform != null)
			{
				this.magicTransform.GetComponent<Animator>().Play("idle", 0);
			}
		}

		public void HideWeapon()
		{
			if (this.m_Weapon == null)
			{
				return;
			}
			this.m_Weapon.SetActive(false);
		}

		public void ShowWeapon()
		{
			if (this.m_Weapon == null)
			{
				return;
			}
			this.m_Weapon.SetActive(true);
		}

		public virtual bool IsDie()
		{
			// Dead at zero or below; revival buffs are not considered here (see
			// CharacterUtil.IsDieWithOutRivival).
			return this.fightForceControl.Data.curLife <= 0L;
		}

		public void PlayHurtAction(float damageValue)
		{
			// Both thresholds compare damage as a fraction of max life. With life 1000 and
			// hardStraight 0.3, a hit of 400 (0.4) force-interrupts the unit and skips the hurt
			// check; a hardStraight of 0 or less disables this.
			bool flag = this.fightForceControl.Data.hardStraight > 0f && damageValue / this.fightForceControl.Data.life >= this.fightForceControl.Data.hardStraight;
			if (flag)
			{
				InterruptSkillMgr.instance.ForceInterrupt(this);
				return;
			}
			// With doHurt 0.1 and life 1000, a hit of 150 qualifies; the Hurt event is sent only
			// if the unit is idle. A doHurt of 0 lets every hit qualify, and a negative value
			// disables it.
			flag = (this.fightForceControl.Data.doHurt >= 0f && damageValue / this.fightForceControl.Data.life >= this.fightForceControl.Data.doHurt);
			if (flag && CharacterStatusPool.Instance.IsIdle(this))
			{
				this.SendEvent(CharacterEvent.Hurt);
			}
		}

		public void ShowBubbleLabel(string content, Color color)
		{
			if (this.m_UIUnit != null)
			{
				this.m_UIUnit.ShowBubbleTips(content, color);
			}
		}

		public void ShowHeartBeatLabel(string content, Color color)
		{
			if (this.m_UIUnit != null)
			{
				this.m_UIUnit.ShowHeartBeatText(content, color);
			}
		}

		public void Show()
		{
			base.gameObject.SetActive(true);
			this.IsHide = false;
			if (this.m_UIUnit != null)
			{
				this.m_UIUnit.Enable();
			}
			// Show/Hide toggle the whole GameObject and also resume or pause the unit's actions;
			// ShowModel/HideModel toggle only ModelObject and leave actions running.
			UnitActionControl.Instance.ResumeUnit(this);
		}

		public void Hide()
		{
			base.gameObject.SetActive(false);
			this.IsHide = true;
			if (this.m_UIUnit != null)
			{
				this.m_UIUnit.Disable();
			}
			UnitActionControl.Instance.PauseUnit(this);
		}

		public void ShowModel()
		{
			if (this.ModelObject)
			{
				this.ModelObject.SetActive(true);
			}
			this.IsHide = false;
			if (this.m_UIUnit != null)
			{
				this.m_UIUnit.Enable();
			}
		}

		public void HideModel()
		{
			if (this.ModelObject)
			{
				this.ModelObject.SetActive(false);
			}
			this.IsHide = true;
			if (this.m_UIUnit != null)
			{
				this.m_UIUnit.Disable();
			}
		}

		public override void OnDestroy()
		{
			base.OnDestroy();
			if (this.m_BuffMgr != null)
			{
				// Managers are nulled after teardown, so the null checks in OnUpdate and Clean
				// skip them from then on.
				this.m_BuffMgr.DisableAllBuffers();
				this.m_BuffMgr = null;
			}
			if (this.m_SkillMgr != null)
			{
				this.m_SkillMgr.DestroyAllEffect();
				this.m_SkillMgr = null;
			}
			if (this.m_UIUnit != null)
			{
				UIUnitMgr.instance.DestroyUnitUI(this.m_UIUnit);
				this.m_UIUnit = null;
			}
			AutoAttackAgentPool.Instance.Remove(this);
			CharacterStatusPool.Instance.Remove(this);
			CharacterTmpDataPool.Instance.Remove(this);
		}

		/// <summary>
		/// Resets combat state while keeping the managers and pool entries, unlike OnDestroy.
		/// fightForceControl must already exist, so InitData has to have run.
		/// </summary>
		public override void Clean()
		{
			base.Clean();
			this.fightForceControl.Clean();
			if (this.m_BuffMgr != null)
			{
				this.m_BuffMgr.DisableAllBuffers();
			}
			if (this.m_SkillMgr != null)
			{
				this.m_SkillMgr.DestroySelfToTargetEffect();
			}
		}

		public void AddFashionItem(GameObject fashionItem)
		{
			if (this.m_FashItemList == null)
			{
				this.m_FashItemList = new List<GameObject>();
			}
			// Duplicates are ignored, so each fashion item gets at most one crossfade per call.
			if (this.m_FashItemList.Contains(fashionItem))
			{
				return;
			}
			this.m_FashItemList.Add(fashionItem);
		}

		public void PlayFashionRun()
		{
			if (this.m_FashItemList == null || this.m_FashItemList.Count == 0)
			{
				return;
			}
			for (int i = 0; i < this.m_FashItemList.Count; i++)
			{
				if (this.m_FashItemList[i].GetComponent<Animator>() != null)
				{
					// A zero-length crossfade switches the clip immediately from its start; items
					// without an Animator are skipped.
					this.m_FashItemList[i].GetComponent<Animator>().CrossFade("run", 0f, -1, 0f);
				}
			}
		}

		public void PlayFashionIdle()
		{
			if (this.m_FashItemList == null || this.m_FashItemList.Count == 0)
			{
				return;
			}
			for (int i = 0; i < this.m_FashItemList.Count; i++)
			{
				if (this.m_FashItemList[i].GetComponent<Animator>() != null)
				{
					this.m_FashItemList[i].GetComponent<Animator>().CrossFade("idle", 0f, -1, 0f);
				}
			}
		}

		public void AddStatusEvent(StatusEventType type, Func<object[], object> eventAction)
		{
			if (this.statusEventControl == null)
			{
				return;
			}
			this.statusEventControl.AddEventWithStatusType(type, eventAction);
		}

		public void RemoveStatusEvent(StatusEventType type, Func<object[], object> eventAction = null)
		{
			if (this.statusEventControl == null)
			{
				return;
			}
			// A null handler removes every handler for the type; otherwise only the matching one
			// is removed.
			if (eventAction == null)
			{
				this.statusEventControl.RemoveAllEventWithStatusType(type);
			}
			else
			{
				this.statusEventControl.RemoveEventWithStatusType(type, eventAction);
			}
		}

		public object NotifyStatusEvent(StatusEventType type, params object[] obj)
		{
			if (this.statusEventControl == null)
			{
				// Returns null when no control exists, the same value a caller sees when no
				// handler produced a result.
				return null;
			}
			return this.statusEventControl.ExecuteEventWithStatusType(type, obj);
		}

		private void UpdateTime(float delta)
		{
			// With 0.4-second frames the counter goes 0.4, 0.8, 1.2, and the next frame fires with
			// 1f and resets to 0. The overshoot and the firing frame's delta are dropped, so
			// events come slightly more than one second apart.
			if (this._intervalTime >= 1f)
			{
				this._intervalTime = 0f;
				TriggerDataControl.SendIntervalTimeEvent(this, new object[]
				{
					1f,
					this
				});
			}
			else
			{
				this._intervalTime += delta;
			}
		}
	}
}
