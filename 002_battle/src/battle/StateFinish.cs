/*
 * Terminal state reached from death. Execute sends a DIE status event with no payload, and tranfer
 * returns null for every event, so nothing leads out.
 */
namespace battle
{
    public class StateFinish : IStateBase
    {
        public StateFinish()
        {
        }

        private static readonly StateFinish instance = new StateFinish();

        public  static StateFinish Instance
        {
            get
            {
                return instance;
            }
        }

        public bool Enter(AnimatorControl role)
        {
            return true;
        }

        public void Execute(AnimatorControl role)
        {
            Character agent = role.GetParent();
            agent.NotifyStatusEvent(StatusEventType.DIE , null);
        }

        public  bool Exit(AnimatorControl role)
        {
            return true;
        }

        public IStateBase tranfer(CharacterEvent battleEvent)
        {
            return null;
        }

        /// <summary>
        /// Reports CharacterEvent.None, the only state among these that does.
        /// </summary>
        public CharacterEvent getState()
        {
            return CharacterEvent.None;
        }
    }
}
