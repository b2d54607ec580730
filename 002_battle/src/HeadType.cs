/// <summary>
/// Integer kind constants 0 to 2, with HEAD_NULL (99) marking the empty case.
/// </summary>
public class HeadType{
	public const int HEAD_BASE       = 0;
	public const int HEAD_CAREER     = 1;
    public const int HEAD_MISSION = 2;
    public const int HEAD_NULL = 99;//空
}
