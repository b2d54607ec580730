/*
 * Builds and drives one hero's portrait in the battle HUD. The constructor instantiates the
 * prefab, fills in the icon, quality, stars and HP/SP bars, and subscribes to the hero's
 * proactive-skill status event. updateStatus, called per frame, refreshes the bars and toggles the
 * full-energy state that UIEnergyEffect animates and that shows a release tip. Clicking the
 * portrait casts the hero's unique skill. m_IsFullEnergy and m_CanReleaseProactiveSkill are shared
 * by the update path, the status callback and HeroDie, which grays the portrait and unsubscribes.
 */
using UnityEngine;

namespace battle
{
	public class UIHeroComponent
	{
		private Character       m_Hero;
        /// <summary>
        /// Cached bar values start at -1 so that RefreshProcess writes both sliders on its first
        /// call.
        /// </summary>
        private float m_HpSliderValue = -1f;
        private float m_SPSliderValue = -1f;
        private UISlider        m_HpSlider;
		private UISlider        m_SPSlider;
        private GameObject m_UIHeadImageMainRole;
        private UIEnergyEffect 	m_SpEffect;
		private bool 			m_IsFullEnergy = false;
		private UITexture		m_HeroIcon;
        private UIButton m_HeroBtn;
        private ViewID m_viewID;

        public UIHeroComponent(GameObject pUIRoot, Character pHero, ViewID viewID)
        {
            m_viewID = viewID;

            m_Hero = pHero;

            init(pUIRoot);
            
            // 监听英雄能否施放主动技能状态
			m_Hero.AddStatusEvent(StatusEventType.CAN_RELEASE_PROACTIVE_SKILL, SetProactiveSkillState);
			// These registrations run after init, so the portrait object passed here has already
			// been created if the prefab loaded.
			BattleViewUtil.RegisterForceFullSkillEvent(m_Hero, m_UIHeadImageMainRole);
			BattleViewUtil.RegisterInBattleEvent(m_Hero);
			BattleViewUtil.RegisterOutBattleEvent(m_Hero);

        }

        /// <summary>
        /// Starts true, so the portrait reacts to SP before any status event arrives;
        /// SetProactiveSkillState updates it afterwards.
        /// </summary>
        private bool m_CanReleaseProactiveSkill = true;

        void init(GameObject pUIRoot) {

            if (m_Hero == null)
            {
                return;
            }

            GameObject resource = AssetManager.Instance.LoadRes("Assets/UIPrefab/battle/PART_battleRoleImage.prefab", typeof(GameObject), false) as GameObject;
            if (resource != null)
            {
                m_UIHeadImageMainRole = GameUtil.AddChild(pUIRoot, resource);
          
                RoleQualityCfg qualityCfg = ICfgHelper<RoleQualityCfgHelper, RoleQualityCfg>.instance.GetCfg(m_Hero.fightForceControl.Data.qualityId);
                if (qualityCfg != null)
                {
                    UISprite btnSprite = m_UIHeadImageMainRole.transform.Find("Background").GetComponent<UISprite>();
                    btnSprite.spriteName = qualityCfg.careerIcon;
                }

                m_HeroBtn = m_UIHeadImageMainRole.transform.Find("Head").GetComponent<UIButton>();
                // The head button is renamed with the hero's model id, so each portrait's button
                // has a name tied to its hero.
                m_HeroBtn.gameObject.name = "Icon_" + m_Hero.ModelId;
				EventDelegate.Add(m_HeroBtn.onClick, HeroUseSkill01);

                GameObject hpGameObject = m_UIHeadImageMainRole.transform.Find("blood").gameObject;
                m_HpSlider = hpGameObject.GetComponent<UISlider>();
                m_HpSlider.value = m_Hero.fightForceControl.Data.HpPercent;

                GameObject spGameObject = m_UIHeadImageMainRole.transform.Find("anger").gameObject;
                m_SPSlider = spGameObject.GetComponent<UISlider>();
                m_SPSlider.value = m_Hero.fightForceControl.Data.SpPercent;

                m_HeroIcon = m_HeroBtn.transform.Find("MainIcon").GetComponent<UITexture>();
			
                CONFIG_role.RoleCfg     role = ICfgHelper<RoleCfgHelper, CONFIG_role.RoleCfg>.instance.GetCfg(m_Hero.TemplateId);
                GameUtil.LoadHeadIcon(m_HeroIcon.gameObject, role.battleIcon, m_viewID);

                GameObject spEffect_open = m_UIHeadImageMainRole.transform.Find("fx_energy_begin").gameObject;
                GameObject spEffect_continue = m_UIHeadImageMainRole.transform.Find("fx_energy").gameObject;
                GameObject spEffect_close = m_UIHeadImageMainRole.transform.Find("fx_energy_end").gameObject;
                m_SpEffect = new UIEnergyEffect(spEffect_open, spEffect_continue, spEffect_close);
                m_IsFullEnergy = false;

                int starNum = m_Hero.fightForceControl.Data.starLevel;
                if (starNum > 0)
                {
                    UIGrid heroGrid = m_UIHeadImageMainRole.transform.Find("StarContainer").GetComponent<UIGrid>();
                    PartStar.UpdateStarShow(heroGrid, starNum, starNum, EStarSizeType.STAR_MIDDLE);
                }

                //设置品阶背景
                m_HeroBtn.transform.Find("Frame").GetComponent<UISprite>().spriteName = SpriteUtil.GetHeroQuality(m_Hero.fightForceControl.Data.qualityId);

            }
            else
            {
                Debug.LogError("No this Prefab");
            }
        }

        public void updateStatus()
        {
            if (!m_Hero || m_Hero.IsDie())
            {
                return;
            }

            // Nothing updates while a monster is playing its entrance, not even the bars.
            if (CharacterStatusPool.Instance.AnyMonsterEntering())   // 有怪物正在播放入场动画
            {
                return;
            }

            RefreshProcess();
            // 如果不能施放主动技能，则后面的逻辑一概不用处理
            if (!m_CanReleaseProactiveSkill) 
            { 
                return; 
            }

            // The effect is ticked and toggled only while some opponent is alive. Full energy
            // switches on only when SpPercent is exactly 1 and switches off below 1. For example,
            // SP rising from 0.98 to 1 calls ActivedIconButton, which starts the 0.25 s pre
            // effect. SP then dropping to 0.3 after a cast calls DeactivedIconButton(true), which
            // plays the disappear effect.
            if (!PlayerMgr.Instance.OpposeAllDie(m_Hero))
            {
                m_SpEffect.OnUpdate();
                if (m_IsFullEnergy)
                {
                    if (m_Hero.fightForceControl.Data.SpPercent < 1f)
                    {
                        DeactivedIconButton(true);
                    }
                }
                else
                {
                    if (m_Hero.fightForceControl.Data.SpPercent == 1f)
                    {
                        ActivedIconButton();
                    }
                }
            }

        }

        public void RefreshProcess()
        {
            if (!m_Hero || m_Hero.IsDie())
            {
                return;
            }

            float curHpPercent = m_Hero.fightForceControl.Data.HpPercent;
            float curSpPercent = m_Hero.fightForceControl.Data.SpPercent;

            // Each slider is written only when its percent has changed since the last write.
            if (curHpPercent != m_HpSliderValue)
            {
                m_HpSliderValue = curHpPercent;
                m_HpSlider.value = curHpPercent;
            }
            if (curSpPercent != m_SPSliderValue)
            {
                m_SPSliderValue = curSpPercent;
                m_SPSlider.value = curSpPercent;
            }
        }
        public void HeroUseSkill01()
        {
			if (!BattleViewUtil.CanClickUnitIcon(m_Hero))
			{
				return;
			}
            if (!m_CanReleaseProactiveSkill) { 
                return;
            }

            // In the demo test mode the skill fires regardless of SP; in every other mode SP must
            // be full, at 1.
            if (BattleInfo.Instance.battleMode == eBattleMode.PVE_DEMO_TEST)
            {
                BehaviourCommandControl.ExecuteUniqueSkillCommand(m_Hero);
            }
            else
            {
                if (m_Hero.fightForceControl.Data.SpPercent < 1f)
                {
                    return;
                }
                BehaviourCommandControl.ExecuteUniqueSkillCommand(m_Hero);
            }
        }

        /// <summary>
        /// Can be called with any character; only this component's own hero is acted on.
        /// </summary>
        public void HeroDie(Character hero)
        {
            if (m_Hero == hero)
            {
                // No disappear effect is played on death. The bars are forced to zero because
                // RefreshProcess stops updating dead heroes.
                DeactivedIconButton(false);
                m_HpSlider.value = 0f;
                m_SPSlider.value = 0f;

                if (m_SpEffect != null)
                {
                    m_SpEffect.DeactiveEffect();
                }
                GameUtil.GrayTexture(m_HeroIcon);
                // After unsubscribing, later status events no longer reach this portrait through
                // SetProactiveSkillState.
                m_Hero.RemoveStatusEvent(StatusEventType.CAN_RELEASE_PROACTIVE_SKILL, SetProactiveSkillState);
            }
        }

        public void DeactivedIconButton(bool isPlayEndEffect)
        {
            // The m_IsFullEnergy guard makes this method and ActivedIconButton idempotent, so the
            // effect and tip switch only on a real state change.
            if (!m_IsFullEnergy)
            {
                return;
            }
            m_IsFullEnergy = false;
            SetIconState(false, isPlayEndEffect);
			ReleaseSkillTipsLogic.Instance.HideTips(m_Hero.ModelId);
        }

        public void ActivedIconButton()
        {
            if (m_IsFullEnergy)
            {
                return;
            }
            m_IsFullEnergy = true;
            SetIconState(true);
            // The tip is keyed by model id and anchored to the portrait; DeactivedIconButton hides
            // it using the same id.
            ReleaseSkillTipsLogic.Instance.ShowView(m_UIHeadImageMainRole, m_Hero.ModelId);
        }

        /// <summary>
        /// isDisable matters only when deactivating. True plays the disappear effect; false only
        /// hides the active and disappear objects.
        /// </summary>
        private void SetIconState(bool active, bool isDisable = true)
        {
            if (active)
            {
                m_SpEffect.EnableFullEnergy();
            }
            else
            {
                m_SpEffect.DisableFullEnergy(isDisable);
            }
        }

        /// <summary>
        /// Status callback that reads obj[0] as the new can-release flag. A repeat of the current
        /// value is ignored. Turning the flag off, or turning it on while SP is below 1, drops full
        /// energy without the end effect. Turning it on at full SP activates it at once. Always
        /// returns null.
        /// </summary>
        private object SetProactiveSkillState(object[] obj)
        {
            if (obj == null || m_Hero.IsDie()) { return null; }
            bool canRelease = (bool)obj[0];
            if (m_CanReleaseProactiveSkill == canRelease) { return null; }
            m_CanReleaseProactiveSkill = canRelease;

            if (m_Hero.fightForceControl.Data.SpPercent < 1f || !canRelease)
            {
                DeactivedIconButton(false);
                return null;
            }

            ActivedIconButton();

            return null;
        }

        /// <summary>
        /// 设置英雄头像组件的显示/隐藏
        /// </summary>
        /// <param name="show"></param>
        public void SetHeroComponentShow(bool show = true)
        {
            // Uses Unity's object check, so nothing happens if the portrait was never created or
            // has been destroyed.
            if (m_UIHeadImageMainRole)
            {
                m_UIHeadImageMainRole.SetActive(show);
            }
        }

        /// <summary>
        /// 获取英雄id
        /// </summary>
        /// <returns></returns>
        public int GetHeroModelId()
        {
            return m_Hero.ModelId;
        }

        /// <summary>
        /// 修改绑定父物体
        /// </summary>
        /// <param name="parent"></param>
        public void ChangeBindParent(Transform parent)
        {
            // Assigning transform.parent keeps the portrait's world position.
            if (!m_UIHeadImageMainRole) { return;}
            m_UIHeadImageMainRole.transform.parent = parent;
        }
	}
}
