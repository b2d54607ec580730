/*
 * Applies its attribute change with changeAbility(false, true) and reverts it with the two flags
 * swapped.
 */
namespace battle
{
    public class WeakBuff : AttribBuff
    {
        public override void ExecuteAttribChange()
        {
            changeAbility(false, true);
        }

        public override void RecoverAttrib()
        {
            changeAbility(true, false);
        }
    }
}
