namespace Welrovo.AI
{
    /// <summary>
    /// Outcome of a primitive step run on an actor.
    /// </summary>
    public enum State
    {
        Running,
        Success,
        Failed,
    }
}
