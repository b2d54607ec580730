/// <summary>
/// Single event value signalling that a fashion item changed.
/// </summary>
public enum FashionChangedEvent
{
    FashionChanged
}
