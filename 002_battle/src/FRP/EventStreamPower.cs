namespace FRP
{
    /// <summary>
    /// A stream that can be both listened to and fired: what EventStream.Create hands out.
    /// </summary>
    public interface EventStreamPower<T> : IEventStream<T>, IEventStreamSink<T>
    {
    }
}
