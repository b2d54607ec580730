/*
 * On enable, shows the control UI and interrupts the target's current skill into HardStraight
 * once. It adds no status and leaves nothing to undo on disable.
 */
using GameFramework;

namespace battle
{
    //打断
    public class InterruptBuff : BaseBuff
    {
        public InterruptBuff()
        {
        }

        protected override void OnEnable()
        {
            UnitUIControl.ShowUnitControled(m_TargetUnit, m_BuffEffect.Name);

            InterruptSkillMgr.instance.BuffInterrupt(m_TargetUnit, eBuffType.INTERRUPT, CharacterStatus.HardStraight, true);
        }


    }
}
