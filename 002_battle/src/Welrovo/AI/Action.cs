namespace Welrovo.AI
{
    /// <summary>
    /// One step of an actor's behaviour list: a move or a skill cast.
    /// </summary>
    public class Action
    {
        public enum BehaviourType
        {
            MoveToPos,
            MoveToTarget,
            SpellSkill,
        }

        public BehaviourType mType;

        /// <summary>
        /// The skill cast by a SpellSkill step.
        /// </summary>
        public Skill mSkill;
    }
}
