namespace Welrovo.AI
{
    /// <summary>
    /// Properties of a skill; the behaviour tips show its Name.
    /// </summary>
    public class SkillProp
    {
        public string Name;
    }
}
