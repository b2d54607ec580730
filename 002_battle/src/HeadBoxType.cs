/// <summary>
/// Integer kind constants; getMin, getMax and getValidCount describe the range 0 to 3 (four
/// values), which excludes NULL (99).
/// </summary>
public class HeadBoxType{
	public const int HEADBOX_DEFAULT= 0;
	public const int HEADBOX_BASE   = 1;
    public const int HEADBOX_MISSION = 2;
    public const int HEADBOX_FASHION = 3;
    public const int NULL = 99;//空


    public static int getMin() {
        return 0;
    }

    public static int getMax() {
        return 3;
    }

    public static int getValidCount() {
        return 4;
    }
}
