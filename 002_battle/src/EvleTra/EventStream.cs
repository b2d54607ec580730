using System;

namespace EvleTra{
/// <summary>
/// The event stream of a bullet stack: RemoveEvent drops every listener.
/// </summary>
public class EventStream<T> : IEventStream
{
    private Action<T> listeners;

    public void RemoveEvent()
    {
        listeners = null;
    }
}
}
