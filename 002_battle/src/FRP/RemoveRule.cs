namespace FRP
{
    /// <summary>
    /// Nesting limits for EventStream.Create: KeepRelevant keeps only the outermost Fire, so a
    /// Fire from inside a subscriber of the same stream is dropped.
    /// </summary>
    public static class RemoveRule
    {
        public const int KeepRelevant = 1;
    }
}
