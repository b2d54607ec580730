namespace EvleTra{
/// <summary>
/// A bullet-stack event stream whose listeners can all be removed at once.
/// </summary>
public interface IEventStream
{
    void RemoveEvent();
}
}
