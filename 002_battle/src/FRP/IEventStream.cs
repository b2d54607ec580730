namespace FRP
{
    /// <summary>
    /// A stream of any value type, as EventSource keeps them side by side.
    /// </summary>
    public interface IEventStream
    {
    }
}
