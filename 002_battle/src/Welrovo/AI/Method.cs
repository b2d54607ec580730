namespace Welrovo.AI
{
    /// <summary>
    /// One way of carrying out a compound task, returned by its decomposition functions.
    /// </summary>
    public class Method
    {
    }
}
