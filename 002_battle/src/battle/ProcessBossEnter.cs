/*
 * Process step for a boss entrance in boss mode. Begin ends at once if boss mode is off, there is
 * no boss or there are no players. Otherwise it hides the players and listens for the boss's ENTER
 * status event, and End removes that listener.
 */
using System;
namespace battle
{
    /// <summary>
    /// BOSS入场
    /// </summary>
    public class ProcessBossEnter : PorcessBase
    {
        private Character _boss;
        public ProcessBossEnter()
        {
            m_ProcessPriority = ProcessPriority.bossEnter;
            BattleEventRegisterControl.Register(BattleEvent.READY.ToString(), BattleReadyEvent);
        }

        public override void Begin()
        {
            base.Begin();

            if (!BattleInfo.Instance.IsBossMode)
            {
                m_ProcessState = EnumProcessState.end;
                return;
            }

            _boss = PlayerMgr.Instance.GetBoss();
            if (!_boss)
            {
                m_ProcessState = EnumProcessState.end;
                return;
            }

            var playerList = PlayerMgr.Instance.GetPlayerList();
            if (playerList.Count <= 0)
            {
                m_ProcessState = EnumProcessState.end;
                return;
            }

            var player = playerList[0];
            // The first player's hidden flag stands for the whole list. It is captured so that a
            // failed entrance re-shows the players only if this step hid them.
            bool playerIsHide = player.IsHide;

            if (!playerIsHide)
            {
                PlayerMgr.Instance.HideMutilUnits(PlayerMgr.Instance.GetPlayerList());
            }

            _boss.AddStatusEvent(StatusEventType.ENTER, (obj) =>
            {
                // obj[0] carries the entrance result as a bool, and a failure ends the step.
                bool enterSucceed = (bool)obj[0];
                if (!enterSucceed)
                {
                    if (!playerIsHide)
                    {
                        PlayerMgr.Instance.ShowMutilUnits(PlayerMgr.Instance.GetPlayerList());
                    }
                    m_ProcessState = EnumProcessState.end;
                }

                return null;
            });

            m_ProcessState = EnumProcessState.running;
        }

        public override void End()
        {
            base.End();

            if (_boss != null)
            {
                _boss.RemoveStatusEvent(StatusEventType.ENTER, null);
            }
        }

        private void BattleReadyEvent(string type, object arg)
        {
            Request();
        }
    }

}
