/// <summary>
/// Stars a cleared copy level earns, 0 to 3; the value is the star count.
/// </summary>
public enum StarLevel
{
    NONE = 0,
    ONE = 1,
    TWO = 2,
    THREE = 3,
}
