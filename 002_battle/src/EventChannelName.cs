/// <summary>
/// The event streams that are made by name. The value given to EventStream.Create is the stream's
/// maximum looping count: how many times a fire may run through it again while it is firing.
/// </summary>
public static class EventChannelName
{
    /// <summary>The chat screen folded or unfolded (true: folded or closed).</summary>
    public const int ChatViewChange = 1;
}
