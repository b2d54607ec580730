/*
 * Static helpers for battle views. They register battle-event callbacks tied to one character,
 * decide whether a unit portrait may be clicked, and bind the pause button. They also drive a boss
 * health display made of several bars. UpdateBossStatus is the entry point for that display: it
 * sets the front slider and the fore and back sprites from BattleInfo.m_BossHpSpriteList, then
 * eases a trailing back slider toward the front value.
 */
using UnityEngine;
namespace battle
{
    public class BattleViewUtil
    {
        /// <summary>
        /// 注册强制释放绝技事件
        /// </summary>
        /// <param name="target"></param>
        /// <param name="go"></param>
        public static void RegisterForceFullSkillEvent(Character target, GameObject go)
        {
            // The callback returns if go is null or destroyed, or if the event's character is not
            // target. It adds UnscaledTimeParticleControl only when it is absent, so repeated
            // events never stack components.
            BattleEventRegisterControl.Register(BattleUIEvent.FORCE_FULL_SKILL.ToString(), (arg1, arg2) =>
             {
                 if (!go)
                 {
                     return;
                 }
                 var character = arg2 as Character;
                 if (target != character)
                 {
                     return;
                 }
                 //英雄大招时间流逝暂停
                 UnscaledTimeParticleControl timeDisable = go.GetComponent<UnscaledTimeParticleControl>();
                 if (!timeDisable)
                 {
                     go.AddComponent<UnscaledTimeParticleControl>();
                 }              
             });
        }

        public static void RegisterInBattleEvent(Character target)
        {
            // The IN_BATTLE event enables proactive skills for target; RegisterOutBattleEvent sets
            // the same status to false on OUT_BATTLE.
            BattleEventRegisterControl.Register(BattleEvent.IN_BATTLE.ToString(), (type, arg) =>
            {
                target.NotifyStatusEvent(StatusEventType.CAN_RELEASE_PROACTIVE_SKILL, (object)true);
            });
        }

        public static void RegisterOutBattleEvent(Character target)
        {
            BattleEventRegisterControl.Register(BattleEvent.OUT_BATTLE.ToString(), (type, arg) =>
            {
                target.NotifyStatusEvent(StatusEventType.CAN_RELEASE_PROACTIVE_SKILL, (object)false);
            });
        }

        public static bool CanClickUnitIcon(Character unit)
        {
            // A timeScale of 0 means the game is paused, so clicks are refused then, as well as
            // for a null or dead unit.
            if (Time.timeScale == 0f || unit == null || unit.IsDie())
            {
                return false;
            }

            if (BattleInfo.Instance.ForceAutoFight)
            {
                return false;
            }

            if (unit.m_status != BattleEnums.eUnitBattleStatus.Inbattle)
            {
                return false;
            }

            return true;
        }

        private static void ShowBattlePauseView()
        {
            UIBattleMgr.instance.PauseGame();
            // The game is paused before the view opens, and its continue button is wired to
            // RecoverGame.
            UIBattlePauseView red = UIBattlePauseView.Show();
            red.SetContinueBtnEvent(UIBattleMgr.instance.RecoverGame);
        }

        public static void SetPauseButtonEvent(UIButton pauseButton)
        {
            CopyCfg cfgData = CopyCfgHelper.Instance.GetCopyCfg(BattleInfo.Instance.CopyID);
            // The handler is bound only when the copy config does not hide the button
            // (hidePauseButton not 1) and the pause feature is open; otherwise nothing is bound
            // here.
            bool hidePauseButton = cfgData.hidePauseButton == 1;
            if (!hidePauseButton && OpenLevelLimitHelper.instance.CheckOpenIsTips(eOpenLevelType.PAUSE_BATTLE, false))
            {
                GameFramework.UIUtility.SetButtonEventDelegate(pauseButton, ShowBattlePauseView, true);
            }
        }

        public static void UpdateBossStatus(UILabel hpLabel, UISprite hpFore, UISprite hpBack, UISlider hpSlider, UISlider backHpSlider)
        {
            Character boss = UIBattleMgr.instance.GetBoss();
            if (boss == null)
            {
                return;
            }

            // The front slider is set first, because the trailing comparison below reads its new
            // value.
            SetBossHpSlider(boss, hpLabel, hpSlider);
            SetBossHpFore(boss, hpFore, hpSlider);
            SetBossHpBack(boss, hpBack, hpSlider);
            if (backHpSlider.value > hpSlider.value)
            {
                //怪物如果阵亡之后，倒血速度降低
                if (boss.IsDie())
                {
                    // The back slider closes a fifth of the gap per call after death and a tenth
                    // while alive. Back 0.8 and front 0.6 give 0.76 dead or 0.78 alive.
                    backHpSlider.value -= (backHpSlider.value - hpSlider.value) / 5;
                }
                else
                {
                    backHpSlider.value -= (backHpSlider.value - hpSlider.value) / 10;
                }

            }
            else
            {
                backHpSlider.value = hpSlider.value;
            }
        }

        private static void SetBossHpFore(Character boss, UISprite foreground, UISlider hpSlider)
        {
            if (BattleInfo.Instance.m_BossHpSpriteList == null || BattleInfo.Instance.m_BossHpSpriteList.Count == 0)
            {
                return;
            }

            // The sprite index is the number of bars lost. hpCount 5 and current 3 give index 2,
            // and the back sprite uses index 3 so the bar beneath shows the next colour.
            int currentHpCount = boss.GetCurrentHpCount();
            int hpCount = boss.GetHpCount();
            if (foreground.spriteName == BattleInfo.Instance.m_BossHpSpriteList[hpCount - currentHpCount])
            {
                return;
            }

            foreground.spriteName = BattleInfo.Instance.m_BossHpSpriteList[hpCount - currentHpCount];
        }

        private static void SetBossHpBack(Character boss, UISprite background, UISlider hpSlider)
        {
            if (BattleInfo.Instance.m_BossHpSpriteList == null || BattleInfo.Instance.m_BossHpSpriteList.Count == 0)
            {
                return;
            }

            int currentHpCount = boss.GetCurrentHpCount();
            int hpCount = boss.GetHpCount();
            if (background.spriteName == BattleInfo.Instance.m_BossHpSpriteList[hpCount - currentHpCount + 1])
            {
                return;
            }

            background.spriteName = BattleInfo.Instance.m_BossHpSpriteList[hpCount - currentHpCount + 1];
        }

        private static void SetBossHpSlider(Character boss, UILabel hpLabel, UISlider hpSlider)
        {
            // A single bar or an empty sprite list falls back to the plain health percent.
            if (boss.GetHpCount() == 1 || BattleInfo.Instance.m_BossHpSpriteList.Count == 0)
            {
                hpSlider.value = boss.fightForceControl.Data.HpPercent;
                return;
            }
            if (boss.IsDie())
            {
                hpSlider.value = 0;
            }
            else
            {
                // Each bar holds an equal share of life. Life 1000 with 4 bars gives 250; curLife
                // 600 means damage 400, so 400 % 250 = 150 and the slider shows 1 - 150/250 = 0.4.
                float singleLife = boss.fightForceControl.Data.life / boss.GetHpCount();
                float tempLife = boss.fightForceControl.Data.life - boss.fightForceControl.Data.curLife;//总伤害
                float singleHp = tempLife % singleLife;//当前条
                float tempValue = 1.0f - singleHp / singleLife;
                if (hpSlider.value != tempValue)
                {
                    hpSlider.value = tempValue;
                }
            }

            // The count label is hidden on the last bar; otherwise three remaining bars show "x
            // 3".
            if (boss.GetCurrentHpCount() == 1)
            {
                hpLabel.gameObject.SetActive(false);
            }
            else
            {
                hpLabel.text = "x " + boss.GetCurrentHpCount();
            }
        }
    }
}
