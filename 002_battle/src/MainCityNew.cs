/*
 * Shows the current lineup as 3D models in the main city and runs their idle animations. Init
 * finds the five position anchors, wires their clicks and creates the slot tables. RefreshHeroes
 * then reads the saved "copy" lineup, rebuilds the models in slots 0–4 whose hero changed, and
 * sets each empty slot's effects. Each slot loops on its own: DelayStandby waits a random time,
 * then cross-fades into a special clip and queues the animator. Update waits until that clip is
 * playing, then schedules the stand clip and the next wait. Every timer handle from AsynUITask.Run
 * is chained onto actionCancel.
 */
using UnityEngine;
using System.Collections.Generic;

public class MainCityNew : MonoBehaviour {

	/// <summary>
	/// Set by Init; until then OnEnable does nothing, because dicTransform has no keys yet and
	/// indexing it would throw KeyNotFoundException.
	/// </summary>
	private bool haveInit = false;
	private Transform MainPlayerPos;
	private Transform Hero1Pos;
	private Transform Hero2Pos;
	private Transform Hero3Pos;
	private Transform Hero4Pos;

	/// <summary>
	/// Multicast delegate built from every AsynUITask.Run result, so one DoOnceNull call reaches
	/// all pending timers at once.
	/// </summary>
	private System.Action actionCancel;
	/// <summary>
	/// Animators already cross-faded into win or standby, keyed by slot 0–5, waiting for Update to
	/// see that state become current.
	/// </summary>
	private List<KeyValuePair<int, Animator>> listPlayingStandby = new List<KeyValuePair<int, Animator>>();
	/// <summary>
	/// Slot 0 is the main role, 1–4 are heroes and 5 is the "magic" child of slot 0's model; null
	/// means nothing to animate.
	/// </summary>
	public Dictionary<int, Transform> dicTransform = new Dictionary<int, Transform>();
	/// <summary>
	/// UUID shown in slots 0–4, or "empty"; compared against the new lineup to decide which models
	/// to rebuild.
	/// </summary>
	public Dictionary<int, string> dicHeroId = new Dictionary<int, string>();

	// 0主角1英雄1...
	private Dictionary<int, float> dicRandomTimeForAnimation = new Dictionary<int, float>();
	/// <summary>
	/// Float Random.Range with these bounds gives waits between 13 and 35 seconds.
	/// </summary>
	private float minTime = 13f;
	private float maxTime = 35f;
	/// <summary>
	/// Used as Animator.CrossFade's normalized transition duration, a tenth of the source state's
	/// length.
	/// </summary>
	private float crossfade = 0.1f;
	private string m_otherStand = "stand";
	private string m_mainStand = "mainstand";
	private string m_standby = "standby";
	private string m_win = "win";
	private string m_idle = "idle";

	void Update()
	{
		// Polled every frame because during a crossfade the layer-0 current state still reports
		// the old clip until the transition finishes.
		if (listPlayingStandby.Count == 0)
		{
			return;
		}
		for (int i = 0; i < listPlayingStandby.Count; i++)
		{
			var kp = listPlayingStandby[i];
			AnimatorStateInfo nextStateInfo = kp.Value.GetCurrentAnimatorStateInfo(0);
			string keyName = string.Empty;
			// Slot 0 plays win and every other slot, including the magic object in slot 5, plays
			// standby, matching what DelayStandby cross-fades into.
			if (kp.Key == 0)
			{
				keyName = m_win;
			}
			else
			{
				keyName = m_standby;
			}
			if (nextStateInfo.IsName(keyName))
			{
				// The return is scheduled length seconds after the frame the state was first seen;
				// for example, a 2.5-second win clip returns to stand 2.5 seconds later.
				float time = nextStateInfo.length;
				actionCancel += MultiTasks.AsynUITask.Run(time, () =>
				{
					string clipName = string.Empty;
					// Returns to mainstand for slot 0, idle for slot 5 and stand for slots 1–4,
					// and then DelayStandby starts the next random wait, so the cycle repeats.
					if (kp.Key == 0)
					{
						clipName = m_mainStand;
					}
					else if (kp.Key == 5)
					{
						clipName = m_idle;
					}
					else
					{
						clipName = m_otherStand;
					}

					kp.Value.CrossFade(clipName, crossfade);
					DelayStandby(kp.Key);
				});
				// i-- makes the loop revisit this index, which now holds the next entry; without
				// it, that entry would be skipped this frame.
				listPlayingStandby.RemoveAt(i);
				i--;
			}
		}
	}

	void OnEnable()
	{
		if (haveInit)
		{
			// On re-show, draws fresh waits and snaps each existing model in slots 0–4 straight to
			// its stand clip, with no crossfade.
			ResetMotionTime();
			for (int i = 0; i < 5; i++)
			{
				Transform temp = dicTransform[i];
				if (temp != null)
				{
					if (i == 0)
					{
						temp.GetComponent<Animator>().Play(m_mainStand);
					}
					else
					{
						temp.GetComponent<Animator>().Play(m_otherStand);
					}
				}
			}
			// Either shared flag rebuilds slot 0 through RefreshHeroes(true), which also
			// reschedules all six idle timers.
			if (MainViewNewLogic.Instance.fashionHaveChanged)
			{
				FashionHaveChanged();
			}
			if (MainViewNewLogic.Instance.magicHaveChanged)
			{
				MagicHaveChanged();
			}
		}
	}

	/// <summary>
	/// Must run once before RefreshHeroes; a second call throws, because Dictionary.Add rejects
	/// existing keys.
	/// </summary>
	public void Init()
	{
		haveInit = true;
		MainPlayerPos = transform.Find("Player/MainPlayerPos");
		Hero1Pos = transform.Find("Player/Hero1Pos");
		Hero2Pos = transform.Find("Player/Hero2Pos");
		Hero3Pos = transform.Find("Player/Hero3Pos");
		Hero4Pos = transform.Find("Player/Hero4Pos");
		UIEventListener.Get(MainPlayerPos.gameObject).onClick = OnClickMainPlayerPos;
		UIEventListener.Get(Hero1Pos.gameObject).onClick = OnClickHero1Pos;
		UIEventListener.Get(Hero2Pos.gameObject).onClick = OnClickHero2Pos;
		UIEventListener.Get(Hero3Pos.gameObject).onClick = OnClickHero3Pos;
		UIEventListener.Get(Hero4Pos.gameObject).onClick = OnClickHero4Pos;

		InitEmptyDic(dicHeroId);

		// Slots start with no model; RefreshHeroes fills 0–4 from the lineup and 5 from slot 0's
		// model.
		dicTransform.Add(0, null);
		dicTransform.Add(1, null);
		dicTransform.Add(2, null);
		dicTransform.Add(3, null);
		dicTransform.Add(4, null);
		dicTransform.Add(5, null);

		// Each slot draws its own first wait, so the six idle animations do not start together.
		dicRandomTimeForAnimation.Add(0, UnityEngine.Random.Range(minTime, maxTime));
		dicRandomTimeForAnimation.Add(1, UnityEngine.Random.Range(minTime, maxTime));
		dicRandomTimeForAnimation.Add(2, UnityEngine.Random.Range(minTime, maxTime));
		dicRandomTimeForAnimation.Add(3, UnityEngine.Random.Range(minTime, maxTime));
		dicRandomTimeForAnimation.Add(4, UnityEngine.Random.Range(minTime, maxTime));
		dicRandomTimeForAnimation.Add(5, UnityEngine.Random.Range(minTime, maxTime));
	}

	private void InitEmptyDic(Dictionary<int, string> dic)
	{
		// "empty" is the no-hero marker that RefreshHeroes and the click handlers test for; only
		// fresh dictionaries can be passed here, because Add throws on existing keys.
		dic.Add(0, "empty");
		dic.Add(1, "empty");
		dic.Add(2, "empty");
		dic.Add(3, "empty");
		dic.Add(4, "empty");
	}

	void OnDisable()
	{
		actionCancel.DoOnceNull();
	}

	private void ResetMotionTime()
	{
		// Uses the indexer rather than Add, so it can run on every enable once Init has created
		// the keys.
		dicRandomTimeForAnimation[0] = UnityEngine.Random.Range(minTime, maxTime);
		dicRandomTimeForAnimation[1] = UnityEngine.Random.Range(minTime, maxTime);
		dicRandomTimeForAnimation[2] = UnityEngine.Random.Range(minTime, maxTime);
		dicRandomTimeForAnimation[3] = UnityEngine.Random.Range(minTime, maxTime);
		dicRandomTimeForAnimation[4] = UnityEngine.Random.Range(minTime, maxTime);
		dicRandomTimeForAnimation[5] = UnityEngine.Random.Range(minTime, maxTime);
	}

	// 更新阵容上的英雄
	public void RefreshHeroes(bool forceRefreshMainRole = false)
	{
		// Example: a saved lineup of three roles fills slots 0–2 in sorted order and leaves 3–4
		// "empty".
		Dictionary<int, string> heroCanUse = new Dictionary<int, string>();	// 当前阵容上的英雄
		InitEmptyDic(heroCanUse);
		// Reads the saved lineup under the same type and key "copy" that the lineup editor saves to.
		EmbattlePositionInfo positionInfo = NSGameData.GameData.Instance.GetEmbattlePositionInfo((int)BattleCommon.eBattlePositionType.copy, "copy");
		// With no saved lineup, only the main role is shown, in slot 0.
		if (positionInfo == null || positionInfo.PosList == null)
		{
			tagRoleData mainData = NSGameData.GameData.MainRole;
			heroCanUse[0] = mainData.UUID;
		}
		else
		{
			List<tagRoleData> RoleList = new List<tagRoleData>();

			for (int i = 0; i < positionInfo.PosList.Count; i++)
			{
				EmbattleHeroPosition FixedPos = positionInfo.PosList[i];
				tagRoleData rd = NSGameData.GameData.Instance.GetRoleDataByUUID(FixedPos.HeroId);
				RoleList.Add(rd);
			}

			// Roles go to slots by sorted index, not by saved position; entries past index 4 add
			// keys that the loop below ignores.
			RoleList.Sort(RoleMgr.CompareHas);

			for (int i = 0; i < RoleList.Count; i++)
			{
				tagRoleData rd = RoleList[i];
				heroCanUse[i] = rd.UUID;
			}
		}

		for (int i = 0; i < 5; i++)
		{
			string heroID = heroCanUse[i];
			string oldID = dicHeroId[i];
			// A slot is rebuilt only if its UUID changed, or for slot 0 when forced; for example,
			// old {A,B,…} and new {A,C,…} rebuild only slot 1.
			if (!heroID.Equals(oldID) || (forceRefreshMainRole && i == 0))
			{
				if (dicTransform[i] != null)
				{
					GameObject.Destroy(dicTransform[i].gameObject);
				}

				dicHeroId[i] = heroID;
				if (heroID.Equals("empty"))
				{
					dicTransform[i] = null;
				}
				else
				{
					// CreateModelInPos returns null when the template has no role config, leaving
					// the ID recorded but no model.
					Transform heroT = CreateModelInPos(heroID, i);
					dicTransform[i] = heroT;
				}
			}
			// Runs on every call: an empty slot shows FXNoHero (state 1) when CheckCanAddHero
			// allows it and FXHaveHero (state 2) otherwise, and an occupied slot hides both.
			if (heroID.Equals("empty"))
			{
				ShowNoHeroFx(i, CheckCanAddHero(i) ? 1 : 2);
			}
			else
			{
				ShowNoHeroFx(i, 0);
			}
		}
		// Re-read on every call, because slot 0's model may just have been replaced.
		dicTransform[5] = (dicTransform[0].FindChild("magic"));
		// Old handles go to DoOnceNull and the queue is cleared before all six slots get new
		// waits.
		actionCancel.DoOnceNull();
		listPlayingStandby.Clear();
		DelayStandby(0);
		DelayStandby(1);
		DelayStandby(2);
		DelayStandby(3);
		DelayStandby(4);
		DelayStandby(5);
	}

	private void DelayStandby(int id)
	{
		// The stored wait is used now and replaced at once, so each cycle of a slot gets a
		// different delay.
		float time = dicRandomTimeForAnimation[id];
		dicRandomTimeForAnimation[id] = UnityEngine.Random.Range(minTime, maxTime);
		actionCancel += MultiTasks.AsynUITask.Run(time, () =>
		{
			// Checked when the timer fires rather than when it is scheduled; a null slot just ends
			// its cycle until the next RefreshHeroes.
			if (dicTransform[id] == null)
			{
				return;
			}
			Animator didAnimator = null;
			if (id == 5)
			{
				didAnimator = dicTransform[id].GetComponent<Animator>();
			}
			else
			{
				didAnimator = dicTransform[id].GetComponent<Animator>();
			}

			string keyName = string.Empty;
			if (id == 0)
			{
				keyName = m_win;
			}
			else
			{
				keyName = m_standby;
			}
			didAnimator.CrossFade(keyName, crossfade);
			var kp = new KeyValuePair<int, Animator>(id, didAnimator);
			listPlayingStandby.Add(kp);
		});
	}

	private bool CheckCanAddHero(int pos)
	{
		int heroCount = NSGameData.GameData.Instance.GetHeroCount();
		// Example: with 3 owned heroes, positions 0–2 return true and 3–4 return false.
		if (heroCount - 1 >= pos)
		{
			return true;
		}
		return false;
	}
	// 在特定位置创建模型(0为主角 1位置为英雄1...4为英雄4)
	private Transform  CreateModelInPos(string heroID, int pos)
	{
		// A missing role config returns null before any object is made; any pos other than 0–3
		// falls through to Hero4Pos.
		tagRoleData rd = NSGameData.GameData.Instance.GetRoleDataByUUID(heroID);
		CONFIG_role.RoleCfg roleCfg = ICfgHelper<RoleCfgHelper, CONFIG_role.RoleCfg>.instance.GetCfg(rd.TemplateId);
		if (roleCfg == null)
		{
			return null;
		}

        Transform modelT = null;
		Transform parent = null;

		if (pos == 0)
		{
			parent = MainPlayerPos.FindChild("Hero");
		}
		else if (pos == 1)
		{
			parent = Hero1Pos.FindChild("Hero");
		}
		else if (pos == 2)
		{
			parent = Hero2Pos.FindChild("Hero");
		}
		else if (pos == 3)
		{
			parent = Hero3Pos.FindChild("Hero");
		}
		else
		{
			parent = Hero4Pos.FindChild("Hero");
		}

		modelT = CreateModel(roleCfg.modelId, parent);
		InitModelAttribute(modelT);

		Animator animator = modelT.GetComponent<Animator>();
		// Root motion is off, so playing clips does not move the model away from its anchor.
		animator.applyRootMotion = false;
		if (pos == 0)
		{
			animator.Play(m_mainStand);
		}
		else
		{
			animator.Play(m_otherStand);
		}

		return modelT;
	}

	private void ShowNoHeroFx(int pos, int state)
	{
		GameObject fxNoHero = null;
		GameObject fxHaveHero = null;
		if (pos == 0)
		{
			fxNoHero = MainPlayerPos.FindChild("FXNoHero").gameObject;
			fxHaveHero = MainPlayerPos.FindChild("FXHaveHero").gameObject;
		}
		else if (pos == 1)
		{
			fxNoHero = Hero1Pos.FindChild("FXNoHero").gameObject;
			fxHaveHero = Hero1Pos.FindChild("FXHaveHero").gameObject;
		}
		else if (pos == 2)
		{
			fxNoHero = Hero2Pos.FindChild("FXNoHero").gameObject;
			fxHaveHero = Hero2Pos.FindChild("FXHaveHero").gameObject;
		}
		else if (pos == 3)
		{
			fxNoHero = Hero3Pos.FindChild("FXNoHero").gameObject;
			fxHaveHero = Hero3Pos.FindChild("FXHaveHero").gameObject;
		}
		else if (pos == 4)
		{
			fxNoHero = Hero4Pos.FindChild("FXNoHero").gameObject;
			fxHaveHero = Hero4Pos.FindChild("FXHaveHero").gameObject;
		}
		// State 0 hides both effects, 1 shows only FXNoHero and 2 shows only FXHaveHero.
		if (state == 0)
		{
			fxNoHero.SetActive(false);
			fxHaveHero.SetActive(false);
		}
		else if (state == 1)
		{
			fxNoHero.SetActive(true);
			fxHaveHero.SetActive(false);
		}
		else if (state == 2)
		{
			fxNoHero.SetActive(false);
			fxHaveHero.SetActive(true);
		}
	}

	private void InitModelAttribute(Transform modelObject)
	{
		// Resets rotation and scale relative to the anchor, so the anchor alone sets facing and
		// size.
		modelObject.localRotation = Quaternion.identity;
		modelObject.localScale = Vector3.one;
	}

	private Transform CreateModel(int modelId, Transform parent)
	{
		GameObject modelObject = null;
		// The main role's own model id goes through RoleMgr.PlayerModel; any other id comes from
		// the model pool.
		if (modelId == NSGameData.GameData.MainRole.ModelID)
		{
			modelObject = RoleMgr.PlayerModel(parent.gameObject, ViewID.MainView);
		}
		else
		{
			modelObject = ModelCreater.CreatModelFromPool(parent.gameObject, modelId);
		}

		// Unity's bool conversion also treats destroyed objects as missing.
		if (!modelObject)
		{
			return null;
		}

		// The shadow is parented under the model's "bind_root" child, or under the model root if
		// there is none, at local zero.
		GameObject shadowOrigin = AssetManager.Instance.LoadRes("Assets/Effect/Prefab/Common/shadow.prefab", typeof(GameObject), false) as GameObject;
		GameObject shadowObject = shadowOrigin;
		GameObject findObject = modelObject.FindCom("bind_root");
		findObject = findObject ?? modelObject;
		Transform parentShadow = findObject.transform;
		shadowObject.transform.parent = parentShadow;
		shadowObject.name += "_special";
		shadowObject.transform.localPosition = Vector3.zero;

		BoxCollider boxCollider = modelObject.GetComponent<BoxCollider>();
		if (boxCollider != null)
			boxCollider.enabled = false;

		var layer = LayerMask.NameToLayer("Default");
		NGUITools.SetChildLayer(modelObject.transform, layer);
		return modelObject.transform;
	}

	private void FashionHaveChanged()
	{
		RefreshHeroes(true);
		// Cleared after the rebuild so the next enable does not rebuild again.
		MainViewNewLogic.Instance.fashionHaveChanged = false;
	}

	private void MagicHaveChanged()
	{
		RefreshHeroes(true);
		MainViewNewLogic.Instance.magicHaveChanged = false;
	}

	void OnClickMainPlayerPos(GameObject sender)
	{
		GameFramework.SoundManager.Instance.PlayEffectSound("Assets/Sounds/UI/UI_click.mp3", true, false);
		// An empty slot opens the lineup editor only if CheckCanAddHero allows it; an occupied
		// slot opens the role view for its template.
		if (dicHeroId[0].Equals("empty"))
		{
			if (CheckCanAddHero(0))
				MainViewEmbattleLogic.ShowView();
		}
		else
		{
			tagRoleData roleData = NSGameData.GameData.Instance.GetRoleDataByUUID(dicHeroId[0]);
			RoleLogic.Show(roleData.TemplateId);
		}
	}

	void OnClickHero1Pos(GameObject sender)
	{
		GameFramework.SoundManager.Instance.PlayEffectSound("Assets/Sounds/UI/UI_click.mp3", true, false);
		// Same logic as the main slot handler, applied to slot 1; slots 2–4 follow.
		if (dicHeroId[1].Equals("empty"))
		{
			if (CheckCanAddHero(1))
				MainViewEmbattleLogic.ShowView();
		}
		else
		{
			tagRoleData roleData = NSGameData.GameData.Instance.GetRoleDataByUUID(dicHeroId[1]);
			RoleLogic.Show(roleData.TemplateId);
		}
	}

	void OnClickHero2Pos(GameObject sender)
	{
		GameFramework.SoundManager.Instance.PlayEffectSound("Assets/Sounds/UI/UI_click.mp3", true, false);
		if (dicHeroId[2].Equals("empty"))
		{
			if (CheckCanAddHero(2))
				MainViewEmbattleLogic.ShowView();
		}
		else
		{
			tagRoleData roleData = NSGameData.GameData.Instance.GetRoleDataByUUID(dicHeroId[2]);
			RoleLogic.Show(roleData.TemplateId);
		}
	}

	void OnClickHero3Pos(GameObject sender)
	{
		GameFramework.SoundManager.Instance.PlayEffectSound("Assets/Sounds/UI/UI_click.mp3", true, false);
		if (dicHeroId[3].Equals("empty"))
		{
			if (CheckCanAddHero(3))
				MainViewEmbattleLogic.ShowView();
		}
		else
		{
			tagRoleData roleData = NSGameData.GameData.Instance.GetRoleDataByUUID(dicHeroId[3]);
			RoleLogic.Show(roleData.TemplateId);
		}
	}

	void OnClickHero4Pos(GameObject sender)
	{
		GameFramework.SoundManager.Instance.PlayEffectSound("Assets/Sounds/UI/UI_click.mp3", true, false);
		if (dicHeroId[4].Equals("empty"))
		{
			if (CheckCanAddHero(4))
				MainViewEmbattleLogic.ShowView();
		}
		else
		{
			tagRoleData roleData = NSGameData.GameData.Instance.GetRoleDataByUUID(dicHeroId[4]);
			RoleLogic.Show(roleData.TemplateId);
		}
	}
}
