
/// <summary>
/// Holds a read-only row pairing an int id with an aptitude value and a growUp string.
/// </summary>
public class MagicAptitude
{
    public readonly int id;
    public readonly int aptitude;
    public readonly string growUp;
}
