/*
 * Handles a fighter's death. Execute reports the death to the battle event and trigger systems,
 * counts it, removes the unit from the player roster and dismisses magic when one side has no
 * survivors, then cleans the character and plays the death animation. From death the only edges
 * are BackToLife, back to idle, and StateFinish, into the terminal finish state. tranfer remembers
 * which of these fired so that Exit can tell them apart.
 */
using System.Collections.Generic;

namespace battle
{
    public class StateDie : IStateBase
    {
        public StateDie()
        {
        }

        private static readonly StateDie instance = new StateDie();
        public  static StateDie Instance
        {
            get
            {
                return instance;
            }
        }

        private List<FSMTransition> transitionList = null;
        /// <summary>
        /// Event of the most recent matched transfer; it starts as Die and unmatched events leave
        /// it unchanged.
        /// </summary>
        private CharacterEvent lastTransferEvent = CharacterEvent.Die;

        public IStateBase tranfer(CharacterEvent battleEvent)
        {
            if (null == this.transitionList)
            {
                this.transitionList = new List<FSMTransition>();
                this.transitionList.Add(new FSMTransition(Instance, CharacterEvent.BackToLife, StateIdle.Instance));
                this.transitionList.Add(new FSMTransition(Instance, CharacterEvent.StateFinish, StateFinish.Instance));
            }
            IStateBase t = null;
            for (int i = 0; i < this.transitionList.Count; ++i)
            {
                if (this.transitionList[i].getBattleEvent() == battleEvent   )
                {
                    t = this.transitionList[i].getNextState();
                    this.lastTransferEvent = battleEvent;
                    break;
                }
            }

            return t;
        }

        public  bool Enter(AnimatorControl role)
        {
            return true;
        }

        public void Execute(AnimatorControl role)
        {
            Character agent = role.GetParent();
            BattleEventControl.MemberDead(agent);
            TriggerDataControl.SendRoleDeadEvent(agent);
            CharacterStatusPool.Instance.AddDieCount();
            PlayerMgr.Instance.RemoveUnit(agent);
            // Checked only after RemoveUnit. If the owned side is all dead, every magic is
            // dismissed; otherwise, if the opposing side is all dead, only the main player's magic
            // is dismissed.
            if (PlayerMgr.Instance.IsAllianceAllDie(BattleCommon.ePlayerCamp.OWNED))
            {
                MagicMgr.Instance.DismissAllMagic();
            }
            else if (PlayerMgr.Instance.IsAllianceAllDie(BattleCommon.ePlayerCamp.INVERT))
            {
                MagicMgr.Instance.DismissMagic(PlayerMgr.Instance.GetMainPlayer());
            }
            // Clean and DoDie run last, after every notification above has used the agent.
            agent.Clean();
            role.DoDie();
        }

        public  bool Exit(AnimatorControl role)
        {
            // The boss-dead flag is set on leaving death to finish, not on entering it.
            if (role.GetParent().m_playerType == BattleCommon.ePlayerType.BOSS
                && this.lastTransferEvent == CharacterEvent.StateFinish)
            {
                BattleInfo.Instance.IsBossDead = true;
            }
            return true;
        }

        public CharacterEvent getState()
        {
            return CharacterEvent.Die;
        }
    }
}
