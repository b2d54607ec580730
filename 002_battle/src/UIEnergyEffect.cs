/*
 * Drives a three-stage full-energy effect from three GameObjects. EnableFullEnergy shows the pre
 * effect, and OnUpdate swaps it for the looping active effect once 0.25 s of unscaled time has
 * passed. DisableFullEnergy(true) plays the disappear effect, which OnUpdate clears 0.25 s later
 * through DeactiveEffect. The owner must call OnUpdate every frame for these timed steps to
 * happen.
 */
using UnityEngine;

using battle;

public class UIEnergyEffect
{
	private const float PreDuration = 0.25f;

	private const float DisappearDuration = 0.25f;

	private GameObject m_SpFullEffect_Active;

	private GameObject m_SpFullEffect_Pre;

	private GameObject m_SpFullEffect_Disappear;

	private float m_TimeCount;

	private UIEnergyEffect.EnergyStatus m_status;

	/// <summary>
	/// All three objects must be non-null here because SetActive is called on them directly; the
	/// later methods instead test them with Unity's object check.
	/// </summary>
	public UIEnergyEffect(GameObject preEffect, GameObject activeEffect, GameObject disappearEffect)
	{
		this.m_SpFullEffect_Pre = preEffect;
		this.m_SpFullEffect_Pre.SetActive(false);
		this.m_SpFullEffect_Active = activeEffect;
		this.m_SpFullEffect_Active.SetActive(false);
		this.m_SpFullEffect_Disappear = disappearEffect;
		this.m_SpFullEffect_Disappear.SetActive(false);
		this.m_status = UIEnergyEffect.EnergyStatus.None;
		this.m_TimeCount = 0f;
	}

	public void EnableFullEnergy()
	{
		if (this.m_SpFullEffect_Pre)
		{
			this.m_SpFullEffect_Pre.SetActive(true);
		}
		this.m_status = UIEnergyEffect.EnergyStatus.Pre_Launch;
		this.m_TimeCount = 0f;
	}

	private void activeEffect()
	{
		if (this.m_SpFullEffect_Active)
		{
			this.m_SpFullEffect_Active.SetActive(true);
		}
		if (this.m_SpFullEffect_Pre)
		{
			this.m_SpFullEffect_Pre.SetActive(false);
		}
		if (this.m_SpFullEffect_Disappear)
		{
			this.m_SpFullEffect_Disappear.SetActive(false);
		}
		this.m_status = UIEnergyEffect.EnergyStatus.Active;
	}

	/// <summary>
	/// With false, the active and disappear objects are hidden, but the status and timer are left
	/// as they are.
	/// </summary>
	public void DisableFullEnergy(bool isDisable)
	{
		if (this.m_SpFullEffect_Active)
		{
			this.m_SpFullEffect_Active.SetActive(false);
		}
		if (this.m_SpFullEffect_Disappear)
		{
			this.m_SpFullEffect_Disappear.SetActive(isDisable);
		}
		if (isDisable)
		{
			this.m_status = UIEnergyEffect.EnergyStatus.Disappear;
			this.m_TimeCount = 0f;
		}
	}

	public void OnUpdate()
	{
		switch (this.m_status)
		{
		case UIEnergyEffect.EnergyStatus.Pre_Launch:
			this.m_TimeCount += Time.unscaledDeltaTime;
			// The swap waits while every enemy is dead, so the effect stays in the pre stage after
			// the enemy side is wiped out.
			if (this.m_TimeCount > 0.25f && !PlayerMgr.Instance.IsAllianceAllDie(BattleCommon.ePlayerCamp.Enemy))
			{
				this.activeEffect();
			}
			break;
		case UIEnergyEffect.EnergyStatus.Disappear:
			this.m_TimeCount += Time.unscaledDeltaTime;
			if (this.m_TimeCount > 0.25f)
			{
				this.DeactiveEffect();
			}
			break;
		}
	}

	public void DeactiveEffect()
	{
		if (this.m_SpFullEffect_Pre)
		{
			this.m_SpFullEffect_Pre.SetActive(false);
		}
		if (this.m_SpFullEffect_Active)
		{
			this.m_SpFullEffect_Active.SetActive(false);
		}
		if (this.m_SpFullEffect_Disappear)
		{
			this.m_SpFullEffect_Disappear.SetActive(false);
		}
		this.m_status = UIEnergyEffect.EnergyStatus.None;
	}

	private enum EnergyStatus
	{
		None,
		Active,
		Pre_Launch,
		Disappear
	}
}
