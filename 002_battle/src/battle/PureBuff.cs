/*
 * On each loop trigger, asks the target's buff manager to disable the buff group whose number is
 * parsed from BuffValue. Triggers are skipped when the Unity target object is null or destroyed.
 */
namespace battle
{
    public class PureBuff : BaseBuff
    {
        private int m_Group;
        public PureBuff()
        {
        }

        protected override void OnEnable()
        {
            base.OnEnable();
            m_Group = int.Parse(m_BufferCfg.BuffValue);

        }

        public override void OnTriggerInLoop()
        {
            if (!m_TargetUnit)
            {
                return;
            }
            PureUnitBuff(m_Group);
        }

        private void PureUnitBuff(int pure)
        {
            m_TargetUnit.m_BuffMgr.DisableGroupBuffers(pure);
        }    

    }
}
