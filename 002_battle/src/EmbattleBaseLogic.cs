/*
 * Drives a formation screen on which the player picks up to five role entries, with the main role
 * kept in the first slot. Init opens the view, wires the view's buttons to virtual callbacks and
 * then runs the InitData hook, which subclasses fill, often through InitDefaultData, along with
 * the role panel, filters and formation key. Touching a hero and auto-picking both edit
 * m_SelectList, then refresh the role panel, stance scene and total fight. m_CurrentEmbattlePos
 * holds the active position tab and goes back to NONE on close, logout or view destruction, so the
 * next tab callback is not skipped by its guard.
 */
using System;
using System.Collections.Generic;
using BattleCommon;
using battle;
using static Main;
using NSGameData;
using UIEventSystem;
using UnityEngine;
using GameFramework;

public abstract class EmbattleBaseLogic
{
    /// <summary>
    /// Set by InitView and cleared by the logout and view-destroy handlers, so the callbacks below
    /// expect it to be non-null while the screen is open.
    /// </summary>
    public EmbattleView m_EmbattleView;
	protected EmbattlePositionEnum m_CurrentEmbattlePos;
	/// <summary>
	/// Deep copy taken in InitView, so edits made while arranging do not reach GameData's own hero
	/// list.
	/// </summary>
	protected List <tagRoleData> m_AllHeroListCopy;
	/// <summary>
	/// Current formation; slot 0 is expected to be the main role, because IsSelectRole reads
	/// m_SelectList[0] without a count check.
	/// </summary>
	protected List <tagRoleData> m_SelectList;
	protected int m_CopyType;
	private Action cancelAction;
	/// <summary>
	/// Filled lazily by GetEmbattleRoleInfoList and reset to null by InitView; AutoEmbattleCallback
	/// reads it, so a role panel must be built before auto-pick runs.
	/// </summary>
	private List <tagRoleData> m_CanEmbattleHeroList;

	// The working copy of the hero list under the name the subclasses read it by.
	protected List <tagRoleData> eva {
		get { return this.m_AllHeroListCopy; }
	}

	public EmbattleBaseLogic ()
	{
		this.m_SelectList = new List <tagRoleData> ();
		// cancelAction gathers what both Register calls return; on logout the handler clears the
		// view state and passes that combined delegate to DoOnceNull.
		this.cancelAction += UIEventSystem.UIEventMgr.Register (GameMainEvent.OnLogout.ToString (), delegate(string typ, object arg) {
			this.m_EmbattleView = null;
			this.m_CurrentEmbattlePos = EmbattlePositionEnum.NONE;
			this.cancelAction.DoOnceNull ();
		});
		// A destroyed view only clears the view reference and the tab, so the registrations stay
		// in place for the next time the screen opens.
		this.cancelAction += UIEventSystem.UIEventMgr.Register (EmbattleViewDestroyEvent.ViewDestroy.ToString (), delegate(string a, object b) {
			this.m_EmbattleView = null;
			this.m_CurrentEmbattlePos = EmbattlePositionEnum.NONE;
		});
	}

	/// <summary>
	/// Order matters here: the cache registers its magic listener first, the copy type is stored
	/// before any hook reads it, and InitData runs only after InitView has made the view.
	/// </summary>
	public void Init (int copyType = -1)
	{
		EmbattleDataCache.Instance.Init ();
		this.m_CopyType = copyType;
		if (!this.InitView ()) {
			return;
		}
		this.InitData ();
	}

	protected virtual void InitData ()
	{
	}

	protected void InitDefaultData ()
	{
		// The saved formation is restored first so that the role panel built by AllHeroCallback
		// can mark the selected heroes.
		this.InitEmbattlePostionScene ();
		this.AllHeroCallback ();
		this.SetMagicAttribute (null);
	}

	protected virtual void InitEmbattlePostionScene ()
	{
		this.m_SelectList = this.RevertBattleFormation ();
		this.SetTotalFight (this.m_SelectList);
		this.UpdateStanceAndFetter (this.m_SelectList, null);
	}

	protected bool InitView ()
	{
		// Close resets the tab to NONE, so the AllHeroCallback that follows is not swallowed by
		// its own same-tab guard.
		this.Close ();
		this.m_AllHeroListCopy = DeepCopyUtil.ReflectionCopy <List <tagRoleData>> (GameData.Instance.getAllHeroList ().ToList <tagRoleData> ());
		// Cleared so that the next GetEmbattleRoleInfoList rebuilds the auto-pick candidates from
		// the fresh copy.
		this.m_CanEmbattleHeroList = null;
		this.m_EmbattleView = EmbattleView.Show ();
		this.m_EmbattleView.SetBackCallback (delegate {
			this.BackCallback ();
		});
		this.m_EmbattleView.SetTouchHeroModelCallback (delegate(string templateId) {
			this.TouchHeroModelCallback (templateId);
		});
		this.m_EmbattleView.SetAllHeroCallback (new EventDelegate.Callback (this.AllHeroCallback));
		this.m_EmbattleView.SetFrontHeroCallback (new EventDelegate.Callback (this.FrontHeroCallback));
		this.m_EmbattleView.SetMiddleHeroCallback (new EventDelegate.Callback (this.MiddleHeroCallback));
		this.m_EmbattleView.SetBackHeroCallback (new EventDelegate.Callback (this.BackHeroCallback));
		this.m_EmbattleView.SetMagicChangeCallback (new EventDelegate.Callback (this.MagicChangeCallback));
		this.m_EmbattleView.SetLeftHeroCallback (new EventDelegate.Callback (this.LeftHeroCallback));
		this.m_EmbattleView.SetRightHeroCallback (new EventDelegate.Callback (this.RightHeroCallback));
		// The formation is saved before BeginBattleCallback runs; Save itself skips the request
		// when nothing changed.
		this.m_EmbattleView.ActiveBeginBattleBtn (delegate {
			EmbattleFormationLogic.Save (this.m_SelectList, this.GetPositionType (), this.GetPositionKey (), null, null);
			this.BeginBattleCallback ();
		});
		this.m_EmbattleView.ActiveAutoEmbattleBtn (new EventDelegate.Callback (this.AutoEmbattleCallback));
		return true;
	}

	/// <summary>
	/// A hero is kept only when both the position filter and limitFunc accept it, and the input
	/// order is kept; a null limitFunc accepts everyone.
	/// </summary>
	protected List <tagRoleData> GetHeroListWithStance (List <tagRoleData> allHeroList, EmbattlePositionEnum position, HeroConditionLimit limitFunc = null)
	{
		if (limitFunc == null) {
			limitFunc = ((tagRoleData roleData) => true);
		}
		HeroConditionLimit conditionDelegate = this.GetConditionDelegate (position);
		List <tagRoleData> list = new List <tagRoleData> ();
		for (int i = 0; i < allHeroList.Count; i++) {
			if (conditionDelegate (allHeroList [i]) && limitFunc (allHeroList [i])) {
				list.Add (allHeroList [i]);
			}
		}
		return list;
	}

	protected HeroConditionLimit GetConditionDelegate (EmbattlePositionEnum position)
	{
		HeroConditionLimit result = null;
		switch (position) {
		// ALL and any other value, NONE included, accept every role.
		case EmbattlePositionEnum.ALL:
			result = ((tagRoleData roleData) => true);
			break;
		case EmbattlePositionEnum.FRONT:
			result = ((tagRoleData roleData) => roleData.IsFront ());
			break;
		case EmbattlePositionEnum.MIDDLE:
			result = ((tagRoleData roleData) => roleData.IsMiddle ());
			break;
		case EmbattlePositionEnum.BACK:
			result = ((tagRoleData roleData) => roleData.IsRear ());
			break;
		default:
			result = ((tagRoleData roleData) => true);
			break;
		}
		return result;
	}

    public virtual void Close()
    {
        m_CurrentEmbattlePos = EmbattlePositionEnum.NONE;
    }

	public virtual void BackCallback ()
	{
		if (this.m_EmbattleView) {
			UIManager.Instance.CloseView (this.m_EmbattleView, null);
		}
		this.m_CurrentEmbattlePos = EmbattlePositionEnum.NONE;
	}

	protected virtual void UpdateRolePanel ()
	{
	}

	public virtual void AllHeroCallback ()
	{
		// Tapping the tab that is already active does nothing, so the view state and role panel
		// are not rebuilt for no change.
		if (this.m_CurrentEmbattlePos == EmbattlePositionEnum.ALL) {
			return;
		}
		this.m_CurrentEmbattlePos = EmbattlePositionEnum.ALL;
		this.m_EmbattleView.ChangeToAllHeroState ();
		this.UpdateRolePanel ();
	}

	public virtual void FrontHeroCallback ()
	{
		if (this.m_CurrentEmbattlePos == EmbattlePositionEnum.FRONT) {
			return;
		}
		this.m_CurrentEmbattlePos = EmbattlePositionEnum.FRONT;
		this.m_EmbattleView.ChangeToFrontHeroState ();
		this.UpdateRolePanel ();
	}

	public virtual void MiddleHeroCallback ()
	{
		if (this.m_CurrentEmbattlePos == EmbattlePositionEnum.MIDDLE) {
			return;
		}
		this.m_CurrentEmbattlePos = EmbattlePositionEnum.MIDDLE;
		this.m_EmbattleView.ChangeToMiddleHeroState ();
		this.UpdateRolePanel ();
	}

	public virtual void BackHeroCallback ()
	{
		if (this.m_CurrentEmbattlePos == EmbattlePositionEnum.BACK) {
			return;
		}
		this.m_CurrentEmbattlePos = EmbattlePositionEnum.BACK;
		this.m_EmbattleView.ChangeToBackHeroState ();
		this.UpdateRolePanel ();
	}

	public virtual void MagicChangeCallback ()
	{
		MagicBattleReplaceLogic.Show (new Action <tagItemData> (this.SetMagicAttribute), null, null, null, null, null);
	}

	public virtual void LeftHeroCallback ()
	{
	}

	public virtual void RightHeroCallback ()
	{
     
	}

	public virtual void BeginBattleCallback ()
	{
	}

	/// <summary>
	/// The main role fills slot 0, then heroes are taken in m_CanEmbattleHeroList order, skipping
	/// searching or dead ones, until the list holds 5; with 7 candidates of which the second is
	/// dead, slots 1 to 4 get candidates 1, 3, 4 and 5.
	/// </summary>
	private void AutoEmbattleCallback ()
	{
		List <tagRoleData> list = new List <tagRoleData> ();
		list.Add (GameData.MainRole);
		int index;
		tagRoleData roleData;
		for (index = 0; index < this.m_CanEmbattleHeroList.Count; index++) {
			roleData = this.m_CanEmbattleHeroList [index];
			if (this.IsSearching (roleData) || this.IsDeath (roleData)) {
				continue;
			}
			list.Add (roleData);
			if (list.Count >= 5) {
				break;
			}
		}
		// movedHeroes holds heroes that are newly added or have moved slot. Each of them plays a voice
		// and refreshes the stance scene with that hero highlighted.
		List <tagRoleData> movedHeroes = new List <tagRoleData> ();
		for (int i = 1; i < list.Count; i++) {
			tagRoleData hero = list [i];
			if (this.m_SelectList.Contains (hero)) {
				if (hero.Position != i) {
					movedHeroes.Add (list [i]);
				}
			} else {
					movedHeroes.Add (list [i]);
			}
			// Position equals the list index, so auto-picked heroes fill slots 1 to 4 in order;
			// the main role's Position is left as it was.
			hero.Position = i;
		}
		// The old list is cleared only after the loop above, which needs its contents for the
		// Contains check.
		this.m_SelectList.Clear ();
		this.m_SelectList = list;
		this.UpdateRolePanel ();
		// Each moved hero gets its own voice and stance refresh, while the total fight is set once
		// at the end.
		for (int j = 0; j < movedHeroes.Count; j++) {
			EmbattleBaseLogic.PlayHeroSound (movedHeroes [j].TemplateId);
			this.UpdateStanceAndFetter (this.m_SelectList, movedHeroes [j]);
		}
		this.SetTotalFight (this.m_SelectList);
	}

	/// <summary>
	/// When fewer than 5 are selected, the player confirms first. eligibleCount counts the eligible heroes in
	/// the game's list. leftOutCount = eligibleCount - selected + 1; for example, 4 eligible and 3 selected gives 2
	/// heroes left out.
	/// </summary>
	protected void DefaultBeginBattleCallback (Action sureAction, Func <tagRoleData, bool> conditionAction = null)
	{
		if (this.m_SelectList.Count < 5) {
			string text = string.Empty;
			int eligibleCount = 0;
			using (IEnumerator <tagRoleData> enumerator = GameData.Instance.getAllHeroList ().GetEnumerator ()) {
				while (enumerator.MoveNext ()) {
					tagRoleData current = enumerator.Current;
					if (conditionAction == null || conditionAction (current)) {
						eligibleCount++;
					}
				}
			}
			int leftOutCount = eligibleCount - this.m_SelectList.Count + 1;
			// With 3 eligible and 4 selected, leftOutCount is 0 and text stays empty, so
			// sureAction runs without a prompt; with more than 4 eligible the prompt shows
			// whatever the count.
			if (eligibleCount <= 4 && leftOutCount > 0) {
				text = string.Format (CommonConst.EMBATTLE_TIPS_XX_HERO_NOT_GO_TO_BATTLE, leftOutCount);
			} else if (eligibleCount > 4) {
				text = CommonConst.EMBATTLE_TIPS_NOT_ENOUGH_5_HERO;
			}
			if (text != string.Empty) {
				UIMsgBox msgBox = UIMsgBox.Show (text, CommonConst.TIPS_PROMPT, eMsgBoxType.MB_YESNO, null, null);
				// Only the right button starts the battle; closing the box any other way leaves
				// sureAction uncalled.
				msgBox.SetRightBtnClickedDelegate (delegate(GameObject go) {
					sureAction ();
				});
				return;
			}
		}
		sureAction ();
	}

	protected void DefaultBeginBattleCallback (int levelId, Action sureAction, Func <tagRoleData, bool> conditionAction = null)
	{
		// A level that is not open shows a tip and stops before the five-hero check, so sureAction
		// is not called.
		if (!CopyDataMgr.Instance.IsOpenLevel (levelId)) {
			UIMsgTips.Show (CommonConst.COPY_STAGE_NO_OPEN);
			return;
		}
		this.DefaultBeginBattleCallback (sureAction, conditionAction);
	}

	public virtual void TouchHeroCallback (tagRoleData roleData)
	{
		this.DefaultTouchHeroCallback (roleData, this.m_SelectList, null);
	}

	/// <summary>
	/// The main role cannot be toggled; any other hero is added when there is room and addAction
	/// agrees, or removed when already selected.
	/// </summary>
	protected void DefaultTouchHeroCallback (tagRoleData roleData, List <tagRoleData> selectList, Func <bool> addAction = null)
	{
		if (GameData.Instance.IsMainRole (roleData.UUID)) {
			UIMsgTips.Show (CommonConst.EMBATTLE_TIPS_PLAYER_MUST_BATTLE);
			return;
		}
		int index = 0;
		tagRoleData selectRoleData = null;
		// IsSelectRole searches m_SelectList, and its index is then used on selectList, so callers
		// are expected to pass m_SelectList itself.
		if (!this.IsSelectRole (roleData.TemplateId, out index, null)) {
			if (selectList.Count >= 5) {
				UIMsgTips.Show (CommonConst.EMBATTLE_TIPS_ROLE_NUM_MORE_THAN_MAX);
				return;
			}
			if (addAction != null && !addAction ()) {
				return;
			}
			// The new hero takes the lowest free slot from 1 to 4; with heroes at 1 and 3 it gets
			// 2.
			roleData.Position = EmbattleFormationLogic.GetNextPositionIndex (selectList);
			selectList.Add (roleData);
			selectRoleData = roleData;
			EmbattleBaseLogic.PlayHeroSound (roleData.TemplateId);
		} else {
			selectList.RemoveAt (index);
		}
		this.UpdateRolePanel ();
		// selectRoleData stays null after a removal, so the stance scene is redrawn with no hero
		// highlighted.
		this.UpdateStanceAndFetter (selectList, selectRoleData);
		this.SetTotalFight (selectList);
	}

	/// <summary>
	/// The main role is matched by template id first; other ids are looked up in GameData, not in
	/// the copied list, and unknown ids are ignored.
	/// </summary>
	public virtual void TouchHeroModelCallback (string templateId)
	{
		tagPlayerData mainRole = GameData.MainRole;
		if (mainRole != null && mainRole.TemplateId.Equals (templateId)) {
			this.TouchHeroCallback (mainRole);
			return;
		}
		tagRoleData heroByTempId = GameData.Instance.GetHeroByTempId (templateId);
		if (heroByTempId != null) {
			this.TouchHeroCallback (heroByTempId);
		}
	}

	protected virtual void SetMagicAttribute (tagItemData magic = null)
	{
		// Whatever magic is passed, the view shows the main role's current magic item.
		tagItemData magic2 = GameData.MainRole.GetMagic ();
		this.m_EmbattleView.SetMagicAttribute (magic2);
	}

	public static void PlayHeroSound (string templateId)
	{
		string roleSound = PathUtil.GetRoleSound (templateId);
		// Roles with no sound path play nothing.
		if (string.IsNullOrEmpty (roleSound)) {
			return;
		}
		SoundManager.Instance.PlayVoiceSound (roleSound, CONFIG_Sound.SoundPriority.SoundType.ROLE_SHOW_SOUND, true);
	}

	protected virtual void SetTotalFight (List <tagRoleData> roleDataList)
	{
		int baseFight = this.GetBaseFight (roleDataList);
		this.m_EmbattleView.SetTotalFight (baseFight);
	}

	/// <summary>
	/// Sums each role's Fighting by UUID; heroes at 1200 and 800 give 2000, and an empty list gives
	/// 0.
	/// </summary>
	protected int GetBaseFight (List <tagRoleData> roleDataList)
	{
		int totalFight = 0;
		for (int i = 0; i < roleDataList.Count; i++) {
			totalFight += GameData.GetAttrDatabyDataHolder (roleDataList [i].UUID).Fighting;
		}
		return totalFight;
	}

	protected virtual void UpdateStanceAndFetter (List <tagRoleData> roleDataList, tagRoleData selectRoleData = null)
	{
		// The battle offsets are worked out from the whole list, so one hero added or removed can
		// move the others in the scene.
		this.m_EmbattleView.UpdateEmbattleStanceScene (roleDataList, selectRoleData, BattleOffsetUtil.GetRoleBattleOffset (roleDataList));
	}

	/// <summary>
	/// This and GetPositionKey together pick the saved formation that Save and Revert use;
	/// subclasses override them to keep separate formations.
	/// </summary>
	protected virtual BattleCommon.eBattlePositionType GetPositionType ()
	{
		return BattleCommon.eBattlePositionType.PosType_Default;
	}

	protected virtual string GetPositionKey ()
	{
		return "default";
	}

	protected virtual List <tagRoleData> RevertBattleFormation ()
	{
		return EmbattleFormationLogic.Revert (this.GetPositionType (), this.GetPositionKey (), GameData.MainRole.UUID);
	}

    protected virtual bool IsSelectRole(string templateId)
    {
        int index = 0;
        return IsSelectRole(templateId, out index, null);
    }

    /// <summary>
    /// A match on slot 0 returns true with index 0 and skips selectAction; a later match sets
    /// index, unless selectAction returns false, in which case the result is false and index stays
    /// 0.
    /// </summary>
    protected bool IsSelectRole(string templateId, out int index, Func<bool> selectAction = null)
    {
        index = 0;
        if (templateId == m_SelectList[0].TemplateId)
        {
            return true;
        }
        for (int i = 1; i < m_SelectList.Count; i++)
        {
            if (m_SelectList[i].TemplateId == templateId)
            {
                if ((selectAction != null) && !selectAction())
                {
                    return false;
                }
                index = i;
                return true;
            }
        }
        return false;
    }

    protected virtual bool IsShowHP()
    {
        return false;
    }

    /// <summary>
    /// The base class treats nobody as dead or searching, so auto-pick skips no one unless a
    /// subclass overrides these.
    /// </summary>
    protected virtual bool IsDeath(tagRoleData roleData)
    {
        return false;
    }

    protected virtual bool IsSearching(tagRoleData roleData)
    {
        return false;
    }

	protected virtual EmbattleTeamEnum GetBelongTeam (tagRoleData roleData)
	{
		return EmbattleTeamEnum.NO_TEAM;
	}

	/// <summary>
	/// Returns null when the player fails the position filter, so callers must handle a missing
	/// entry.
	/// </summary>
	protected virtual EmbattleRoleInfo GetPlayerRoleInfo (tagPlayerData playerData, EmbattlePositionEnum position, CurAttrData curAttrData = null)
	{
		if (this.GetConditionDelegate (position) (playerData)) {
			return new EmbattleRoleInfo (playerData, this.IsSelectRole (playerData.TemplateId), new EmbattleRoleInfo.TouchHeroDelegate (this.TouchHeroCallback), this.GetBelongTeam (playerData), this.IsShowHP (), this.IsDeath (playerData), this.IsSearching (playerData), curAttrData);
		}
		return null;
	}

	protected virtual List <EmbattleRoleInfo> GetEmbattleRoleInfoList (List <tagRoleData> allHeroList, EmbattlePositionEnum position, HeroConditionLimit limitFunc = null, Dictionary <string, CurAttrData> curAttrDataList = null)
	{
		List <EmbattleRoleInfo> list = new List <EmbattleRoleInfo> ();
		List <tagRoleData> heroListWithStance = this.GetHeroListWithStance (allHeroList, position, limitFunc);
		// Entries are sorted with RoleMgr.CompareHas before the infos are built, so the panel
		// order follows that comparison.
		heroListWithStance.Sort (new Comparison <tagRoleData> (RoleMgr.CompareHas));
		for (int i = 0; i < heroListWithStance.Count; i++) {
			tagRoleData hero = heroListWithStance [i];
			CurAttrData curAttrData = null;
			// Attribute data is optional and matched by UUID; heroes with no entry get null.
			if (curAttrDataList != null && curAttrDataList.ContainsKey (hero.UUID)) {
				curAttrData = curAttrDataList [hero.UUID];
			}
			list.Add (new EmbattleRoleInfo (hero, this.IsSelectRole (hero.TemplateId), new EmbattleRoleInfo.TouchHeroDelegate (this.TouchHeroCallback), this.GetBelongTeam (hero), this.IsShowHP (), this.IsDeath (hero), this.IsSearching (hero), curAttrData));
		}
		// Built once after each InitView, with ALL positions and the same limitFunc, so auto-pick
		// draws from every allowed hero whichever tab is active.
		if (this.m_CanEmbattleHeroList == null) {
			this.m_CanEmbattleHeroList = this.GetHeroListWithStance (allHeroList, EmbattlePositionEnum.ALL, limitFunc);
			this.m_CanEmbattleHeroList.Sort (new Comparison <tagRoleData> (RoleMgr.CompareHas));
		}
		return list;
	}

	public delegate bool HeroConditionLimit (tagRoleData roleData);
}
