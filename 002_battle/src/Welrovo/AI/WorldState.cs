namespace Welrovo.AI
{
    /// <summary>
    /// The world as the planner sees it, handed to a compound task's decomposition functions and
    /// to its Success and Failed hooks.
    /// </summary>
    public class WorldState
    {
    }
}
