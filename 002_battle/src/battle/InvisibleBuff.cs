/*
 * Hides the target's model when the loop phase starts and shows it again when the buff is
 * disabled.
 */
namespace battle
{
    public class InvisibleBuff : BaseBuff
    {
        public InvisibleBuff() { }

        protected override void OnLoopStart()
        {
            m_TargetUnit.HideModel();
        }

        protected override void OnDisable()
        {
            m_TargetUnit.ShowModel();
        }
    }
}
