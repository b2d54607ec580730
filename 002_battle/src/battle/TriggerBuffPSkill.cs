/*
 * Passive skill type whose Trigger override has an empty body, so triggering it changes nothing.
 */
namespace battle
{
    public class TriggerBuffPSkill : BasePassiveSkill
    {
        public override void Trigger(Character triggerUnit)
        {

        }
    }
}
