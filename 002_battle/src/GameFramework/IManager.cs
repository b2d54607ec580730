namespace GameFramework
{
    /// <summary>
    /// Marks the components that AppFacade keeps by name (AddManager / GetManager).
    /// </summary>
    public interface IManager
    {
    }
}
