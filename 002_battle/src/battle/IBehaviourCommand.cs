/*
 * Base command whose overridable Execute does nothing by default.
 */
namespace battle
{
    public class IBehaviourCommand
    {
        public virtual void Execute(){
        }
    }
}
