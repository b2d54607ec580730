/// <summary>
/// Integer codes for three log kinds: crash, patch finish and patch fail.
/// </summary>
public class eBILogType
{
    public const int CrashLog = 1;
    public const int PatchFinish = 2;
    public const int PatchFail = 3;
}
