namespace Welrovo.AI
{
    /// <summary>
    /// A skill an action casts, with its properties.
    /// </summary>
    public class Skill
    {
        private readonly SkillProp mProp;

        public Skill(SkillProp prop)
        {
            mProp = prop;
        }

        public SkillProp GetProp()
        {
            return mProp;
        }
    }
}
