/*
 * Applies its attribute change with changeAbility(true, true) and recovers it with
 * changeAbility(false, false).
 */
namespace battle
{
    public class StrongBuff : AttribBuff
    {
        public StrongBuff() { }

        public override void ExecuteAttribChange()
        {
            changeAbility(true, true);
        }

        public override void RecoverAttrib()
        {
            changeAbility(false, false);
        }
    }
}
