/*
 * Drives the main hero's portrait and magic button in the battle HUD. Init looks up the main
 * player; if there is none, or it is dead, Init hides the parent and binds nothing. Otherwise it
 * binds the HP and SP sliders, the energy effects and click handlers, then subscribes to three
 * status events. Each Update mirrors HP and SP and switches the portrait's full-energy effect as
 * SP reaches or leaves 100%. The status callbacks set the two can-release flags that gate clicks
 * and effects, and HandleMainCharDeadUI grays the icons and removes the subscriptions.
 */
using UnityEngine;
using System;
using GameFramework;

public class UIMainHeroComponent
{
    GameObject m_Parent;

    battle.Character m_MainHero;
    /// <summary>
    /// These start at -1, so the first RefreshProcess sees any non-negative percentage as a change
    /// and writes the slider.
    /// </summary>
    float m_MainCharHPSliderValue = -1;
    float m_MainCharSPSliderValue = -1;

    UISlider m_MainCharHPSlider;
    UISlider m_MainCharSPSlider;

    UISprite m_MagicProgress;
    UITexture m_MagicIcon;

    /// <summary>
    /// Guards ActiveMainIconButton and DeactiveMainIconButton so the effect and the tip only toggle
    /// when the state actually changes.
    /// </summary>
    bool m_IsFullEnergy = false;
    /// <summary>
    /// Both flags start true and change only through the status event handlers; they gate clicks
    /// and effect updates.
    /// </summary>
    bool m_CanReleaseUniqueSkill = true;
    bool m_CanReleaseMagicSkill = true;

    UITexture m_MainIcon;
    UISprite m_QualityIcon;
    UIEnergyEffect m_SpEffect;
    UIEnergyEffect m_MagicEffect;
    UILabel m_MagicTimeLabel;
    string m_sBtnSkillName;
    string m_sBtnMagicName;
    public GameObject m_MagicObject;

    private GameObject headGo;
    private Action actionCancel;
    private ViewID m_viewID;

    /// <summary>
    /// init
    /// </summary>
    /// <param name="parent"></param>
    public void Init(GameObject parent,ViewID viewID)
    {
        // The view id is stored first because initChar and initMagic pass it on when loading
        // icons.
        m_viewID = viewID;
        // headGo is the anchor for the release-skill tip that ActiveMainIconButton shows.
        headGo = parent.FindCom("Head");
        m_MainHero = battle.PlayerMgr.Instance.GetMainPlayer();
        // With no hero, or a dead one, the parent is hidden and every widget field stays unset, so
        // Update exits on the hero check.
        if (m_MainHero == null || m_MainHero.IsDie())
        {
            parent.SetActive(false);
            return;
        }
        m_Parent = parent;
        parent.SetActive(true);

        // The widgets are bound before the handlers are added, because those handlers reach
        // m_SpEffect and m_MagicEffect.
        initChar(parent);
        initMagic(parent);

        // The proactive event forwards the same argument to both other handlers, so it sets the
        // unique-skill and magic states together.
        m_MainHero.AddStatusEvent(battle.StatusEventType.CAN_RELEASE_PROACTIVE_SKILL, SetProactiveSkillState);
        m_MainHero.AddStatusEvent(battle.StatusEventType.CAN_RELEASE_UNIQUE_SKILL, SetUniqueSkillState);
        m_MainHero.AddStatusEvent(battle.StatusEventType.CAN_RELEASE_MAGIC_SKILL, SetMagicSkillState);
        battle.BattleViewUtil.RegisterForceFullSkillEvent(m_MainHero, m_Parent);
        battle.BattleViewUtil.RegisterInBattleEvent(m_MainHero);
        battle.BattleViewUtil.RegisterOutBattleEvent(m_MainHero);
    }

    private void initChar(GameObject parent)
    {
        UIButton btn = parent.transform.Find("Head").GetComponent<UIButton>();
        m_sBtnSkillName = btn.gameObject.name;

        // NGUI's EventDelegate.Set replaces any handlers already on onClick, so re-running Init
        // does not stack click callbacks.
        EventDelegate.Set(btn.onClick, DoMainCharUniqueSkill);

        m_MainCharSPSlider = btn.transform.Find("frontLayer/anger").GetComponent<UISlider>();
        m_MainCharHPSlider = btn.transform.Find("frontLayer/blood").GetComponent<UISlider>();

        // The sliders are seeded directly, but the cached values stay at -1, so the first
        // RefreshProcess writes them again.
        m_MainCharHPSlider.value = m_MainHero.fightForceControl.Data.HpPercent;
        m_MainCharSPSlider.value = m_MainHero.fightForceControl.Data.SpPercent;

        GameObject head_fx_begin = btn.transform.Find("fx_energy_begin").gameObject;
        GameObject head_fx = btn.transform.Find("fx_energy").gameObject;
        GameObject head_fx_end = btn.transform.Find("fx_energy_end").gameObject;
        m_SpEffect = new UIEnergyEffect(head_fx_begin, head_fx, head_fx_end);
        // Reset to false so that the first frame with SP at 1 goes through ActiveMainIconButton.
        m_IsFullEnergy = false;
        m_MainIcon = btn.transform.Find("frontLayer/MainIcon").GetComponent<UITexture>();		

        // Clears any gray left on the icon by an earlier HandleMainCharDeadUI.
        GameUtil.GrayTexture(m_MainIcon, false);

        m_QualityIcon = btn.transform.Find("frontLayer/01").GetComponent<UISprite>();

        //加载图标
        CONFIG_role.RoleCfg roleCfg = ICfgHelper<RoleCfgHelper, CONFIG_role.RoleCfg>.instance.GetCfg(m_MainHero.TemplateId);

        // Without a role config, the head icon and the quality frame are left as they are.
        if (null != roleCfg)
        {
            GameUtil.LoadHeadIcon(m_MainIcon.gameObject, roleCfg.imageId, m_viewID);

            RoleQualityCfg qualityCfg = ICfgHelper<RoleQualityCfgHelper, RoleQualityCfg>.instance.GetCfg(m_MainHero.fightForceControl.Data.qualityId);
            // A missing quality config falls back to quality type 0 for the frame colour.
            int qualityType = qualityCfg != null ? qualityCfg.quality : 0;
            m_QualityIcon.spriteName = BaseQualityInfo.Instance(qualityType, QualityInfoType.CIRCLE).GetColortBG();
        }

        int starLevel = m_MainHero.fightForceControl.Data.starLevel;

        // The star container is only updated when starLevel is 1 or more; at 0 it is left
        // untouched.
        if (starLevel >= 1)
        {
            UIGrid starGrid = btn.transform.Find("frontLayer/StarContainer").GetComponent<UIGrid>();
            PartStar.UpdateStarShow(starGrid, starLevel, starLevel, EStarSizeType.STAR_MIDDLE);
        }

        RoleQualityCfg qualityCfg1 = ICfgHelper<RoleQualityCfgHelper, RoleQualityCfg>.instance.GetCfg(m_MainHero.fightForceControl.Data.qualityId);

        // The career icon depends only on the quality config, whether or not the role config was
        // found.
        if (qualityCfg1 != null)
        {
            UISprite icon = parent.transform.FindChild("Head/frontLayer/Foregrou").GetComponent<UISprite>();
            icon.spriteName = qualityCfg1.careerIcon;
        }
    }

    private void initMagic(GameObject parent)
    {
        m_MagicObject = parent.transform.Find("Magic").gameObject;

        // When no magic is equipped, the magic object is hidden and the magic fields stay null;
        // the null checks in StartMagicTime, UpdateMagicUI, ActiveMagicButton and
        // DeactiveMagicButton allow for this.
        if (!battle.UIBattleMgr.instance.IsEquipMagic)
        {
            m_MagicObject.SetActive(false);
            return;
        }

        MagicCfg magicCfg = null;               

        // The magic widgets are bound only if the hero has a skill of type MagicSkill.
        if (m_MagicObject != null && m_MainHero.skillControl.GetSkillWithType(battle.SkillType.MagicSkill) != null)
        {            
            UIButton btnMagic = null;
            m_MagicProgress = m_MagicObject.transform.Find("bg/Highlight").GetComponent<UISprite>();
            m_MagicTimeLabel = m_MagicObject.transform.Find("MagicButton/frontLayer/MagicTimer/TimerLabel").GetComponent<UILabel>();
            ArmyMagic armyMagic = null;
            // The magic item comes from our team's main role data, and its ModelId selects the
            // MagicCfg.
            battle.BattleRoleData mainRole = battle.BattleRoleControl.Instance.GetMainPlayerByOurTeam();
            if (mainRole != null) armyMagic = mainRole.MagicData;
            if (battle.GameObjectHelper.notNull(armyMagic))
            {
                magicCfg = ItemCfgHelper.instance.GetConfig(armyMagic.ModelId) as MagicCfg;
            }
            else
            {
                armyMagic = null;
            }

            // The button, its click handler, the icon and the quality frame are set up only when a
            // MagicCfg was found.
            if (magicCfg != null)
            {
                btnMagic = m_MagicObject.transform.Find("MagicButton").GetComponent<UIButton>();
                m_sBtnMagicName = btnMagic.gameObject.name;

                if (btnMagic != null)
                {
                    EventDelegate.Set(btnMagic.onClick, DoMagic);
                }

                GameUtil.LoadHeadIcon(m_MagicObject.FindCom("MagicButton/frontLayer/MagicIcon"), magicCfg.icon, m_viewID);
                   
                m_MagicIcon = m_MagicObject.FindThenScript<UITexture>("MagicButton/frontLayer/MagicIcon");
                GameUtil.GrayTexture(m_MagicIcon, false);

                UISprite sp = m_MagicObject.transform.Find("MagicButton/frontLayer/Box").GetComponent<UISprite>();
                sp.spriteName = BaseQualityInfo.Instance((int)magicCfg.quality, QualityInfoType.COMMON).GetColortBG();                                
            }
            // The effect is built only when the button was found, so a non-null m_MagicEffect
            // means a MagicCfg existed.
            if (btnMagic != null)
            {
                GameObject magic_fx_begin = btnMagic.gameObject.transform.Find("fx_energy_begin").gameObject;
                GameObject magic_fx = btnMagic.gameObject.transform.Find("fx_energy").gameObject;
                GameObject magic_fx_end = btnMagic.gameObject.transform.Find("fx_energy_end").gameObject;
                m_MagicEffect = new UIEnergyEffect(magic_fx_begin, magic_fx, magic_fx_end);
            }
            
        }
    }

    /// <summary>
    /// Shows the timer label's parent, so the whole timer container appears.
    /// </summary>
    public void StartMagicTime()
    {
        if (m_MagicTimeLabel != null)
        {
            m_MagicTimeLabel.transform.parent.gameObject.SetActive(true);
        }
    }

    public void CloseMagicTime()
    {
        if (m_MagicTimeLabel != null)
        {
            m_MagicTimeLabel.transform.parent.gameObject.SetActive(false);
        }
    }

    public void UpdateMagicTime(int nTimeCount)
    {
        m_MagicTimeLabel.text = nTimeCount.ToString();
    }
    /// <summary>
    /// update
    /// </summary>
    public void Update()
    {
        updateStatus();
    }

    /// <summary>
    /// Runs each frame: it refreshes the sliders, then animates whichever effects are currently
    /// allowed.
    /// </summary>
    private void updateStatus()        
    {
        if (m_MainHero == null || m_MainHero.IsDie())
        {
            return;
        }

        // While any monster is entering, the whole HUD refresh is skipped, including the sliders.
        if (battle.CharacterStatusPool.Instance.AnyMonsterEntering())
        {
            return;
        }

        RefreshProcess();

        if (m_CanReleaseMagicSkill)
        {
            if (m_MagicEffect != null)
            {
                m_MagicEffect.OnUpdate();
            }
        }

        if (m_CanReleaseUniqueSkill)
        {
            // The full-energy flag flips on exact values: SP at exactly 1f activates the portrait;
            // a later drop, for example to 0.4, deactivates it and plays the end effect; 0.999
            // never activates it.
            m_SpEffect.OnUpdate();

            if (m_IsFullEnergy)
            {
                if (m_MainHero.fightForceControl.Data.SpPercent < 1f)
                {
                    DeactiveMainIconButton(true);
                }
            }
            else
            {
                if (m_MainHero.fightForceControl.Data.SpPercent == 1f)
                {
                    ActiveMainIconButton();
                }
            }
        }
    }

    /// <summary>
    /// A public entry that can also be called outside Update. It writes a slider only when the
    /// value has changed, so HP staying at 0.5 across frames costs one write.
    /// </summary>
    public void RefreshProcess()
    {
        //主角的血量更新
        if (!m_MainHero || m_MainHero.IsDie()) return;

        float HpPer = m_MainHero.fightForceControl.Data.HpPercent;
        float SpPer = m_MainHero.fightForceControl.Data.SpPercent;

        if (HpPer != m_MainCharHPSliderValue)
        {
            m_MainCharHPSliderValue = HpPer;
            m_MainCharHPSlider.value = HpPer;
        }

        if (SpPer != m_MainCharSPSliderValue)
        {
            m_MainCharSPSliderValue = SpPer;
            m_MainCharSPSlider.value = SpPer;
        }
    }

    public void UpdateMagicUI(float magicPercent)
    {
        if (m_MagicProgress != null)
        {
            m_MagicProgress.fillAmount = magicPercent;
        }
    }

    /// <summary>
    /// Plays the end of the full-energy effect before asking MagicMgr to release; this requires
    /// m_MagicEffect to be set.
    /// </summary>
    private void ExcuteMagic()
    {
        m_MagicEffect.DisableFullEnergy(true);
        battle.MagicMgr.Instance.ReleaseMagic(m_MainHero);
    }

    /// <summary>
    /// The checks run in order: the icon must be clickable and magic allowed. Demo test mode then
    /// skips both the magic point check and the in-progress check. Otherwise at least 1 magic point
    /// is needed and no magic may already be running.
    /// </summary>
    public void DoMagic()
    {
        if (!battle.BattleViewUtil.CanClickUnitIcon(m_MainHero))
        {
            return;
        }

        if (!m_CanReleaseMagicSkill)
        {
            return;
        }

        if (battle.BattleInfo.Instance.battleMode == battle.eBattleMode.PVE_DEMO_TEST)
        {
            ExcuteMagic();
            return;
        }

        if (battle.UIBattleMgr.instance.GetMagicPoint() < 1)            
        {                   
            return;
        }

        if (battle.MagicMgr.Instance.IsMagicDoing(m_MainHero))
        {
            return;
        }

        ExcuteMagic();
    }

    /// <summary>
    /// Like DoMagic: demo test mode skips the SP requirement, and otherwise SP must be at 100%.
    /// </summary>
    public void DoMainCharUniqueSkill()
    {
        if (!battle.BattleViewUtil.CanClickUnitIcon(m_MainHero))
        {
            return;
        }

        if (!m_CanReleaseUniqueSkill)
        {
            return;
        }

        if (battle.BattleInfo.Instance.battleMode == battle.eBattleMode.PVE_DEMO_TEST)
        {
            battle.BehaviourCommandControl.ExecuteUniqueSkillCommand(m_MainHero);
            return;
        }

        if (m_MainHero.fightForceControl.Data.SpPercent < 1f)
        {
            return ;
        }
        battle.BehaviourCommandControl.ExecuteUniqueSkillCommand(m_MainHero);
    }

    public void HandleMainCharDeadUI()
    {
        // Drops the full-energy state without an end effect; this does nothing if the portrait was
        // not full.
        DeactiveMainIconButton(false);
        if (m_MainCharHPSlider)
        {
            // The sliders are zeroed directly; RefreshProcess will not overwrite them afterwards,
            // because it returns early for a dead hero.
            m_MainCharHPSlider.value = 0;
        }
        if (m_MainCharSPSlider)
        {
            m_MainCharSPSlider.value = 0;
        }

        if (m_SpEffect != null)
        {
            m_SpEffect.DeactiveEffect();
        }

        if (m_MagicEffect != null)
        {
            m_MagicEffect.DeactiveEffect();
        }

        GameUtil.GrayTexture(m_MainIcon, true);
        GameUtil.GrayTexture(m_MagicIcon, true);

        // Removes the same three handlers that Init added.
        m_MainHero.RemoveStatusEvent(battle.StatusEventType.CAN_RELEASE_UNIQUE_SKILL, SetUniqueSkillState);
        m_MainHero.RemoveStatusEvent(battle.StatusEventType.CAN_RELEASE_MAGIC_SKILL, SetMagicSkillState);
        m_MainHero.RemoveStatusEvent(battle.StatusEventType.CAN_RELEASE_PROACTIVE_SKILL, SetProactiveSkillState);
    }    

    /// <summary>
    /// Ignored while magic release is disallowed, so an enabled effect always agrees with
    /// m_CanReleaseMagicSkill.
    /// </summary>
    public void ActiveMagicButton()
    {
        if (!m_CanReleaseMagicSkill)
        {
            return;
        }
        if (m_MagicEffect != null)
        {
            m_MagicEffect.EnableFullEnergy();
        }
    }

    public void DeactiveMagicButton(bool isPlayEndEffect)
    {
        if (m_MagicEffect != null)
        {
            m_MagicEffect.DisableFullEnergy(isPlayEndEffect);
        }
    }

    public void ActiveMainIconButton()
    {
        // Calls are idempotent: a repeated activation neither restarts the effect nor re-shows the
        // tip, which is keyed by the hero's ModelId.
        if (m_IsFullEnergy) return;
        m_IsFullEnergy = true;
        SetMainIconState(true, true);
        ReleaseSkillTipsLogic.Instance.ShowView(headGo, m_MainHero.ModelId);
    }

    public void DeactiveMainIconButton(bool isPlayEndEffect)
    {
        if (!m_IsFullEnergy) return;
        m_IsFullEnergy = false;
        SetMainIconState(false, isPlayEndEffect);
        ReleaseSkillTipsLogic.Instance.HideTips(m_MainHero.ModelId);
    }

    /// <summary>
    /// isDiable only matters when active is false, and it is passed on as the play-end-effect
    /// choice.
    /// </summary>
    private void SetMainIconState(bool active, bool isDiable = true)
    {
        if (active)
        {
            m_SpEffect.EnableFullEnergy();
        }
        else
        {
            m_SpEffect.DisableFullEnergy(isDiable);
        }
    }

    private object SetProactiveSkillState(object[] obj)
    {
        SetUniqueSkillState(obj);
        SetMagicSkillState(obj);

        return null;
    }

    private object SetUniqueSkillState(object[] obj)
    {
        // obj[0] must be a bool; a null argument or a dead hero is ignored. The return value only
        // satisfies the event callback signature.
        if ((null == obj) || m_MainHero.IsDie()) return null;

        bool bCanUniqueSkill = (bool)obj[0];

        // An unchanged value returns at once, so repeated events cause no effect churn.
        if (m_CanReleaseUniqueSkill == bCanUniqueSkill)
        {
            return null;
        }

        m_CanReleaseUniqueSkill = bCanUniqueSkill;

        // If the skill becomes allowed while SP is below 1, the icon stays inactive; updateStatus
        // activates it later, once SP reaches exactly 1.
        if (m_MainHero.fightForceControl.Data.SpPercent < 1 || !bCanUniqueSkill)
        {
            DeactiveMainIconButton(false);
        }
        else
        {
            ActiveMainIconButton();
        }

        return null;
    }

    private object SetMagicSkillState(object[] obj)
    {
        if ((null == obj) || m_MainHero.IsDie()) return null;

        // Despite its name, bCanUniqueSkill holds the magic flag here.
        bool bCanUniqueSkill = (bool)obj[0];

        if (m_CanReleaseMagicSkill == bCanUniqueSkill)
        {
            return null;
        }
        
        m_CanReleaseMagicSkill = bCanUniqueSkill;

        // Losing magic, or having fewer than 1 magic point, runs actionCancel through
        // DelegateExtension.DoOnceNull, calls ShowMagicObj and turns the effect off without an end
        // effect.
        if (battle.UIBattleMgr.instance.GetMagicPoint() < 1 || !bCanUniqueSkill)
        {
            DelegateExtension.DoOnceNull(actionCancel);                        
            m_MainHero.ShowMagicObj();
            DeactiveMagicButton(false);            
        }
        else
        {
            ActiveMagicButton();
        }

        return null;
    }
}
