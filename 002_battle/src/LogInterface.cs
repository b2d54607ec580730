/// <summary>
/// Log source with an init call and a getLogValue string accessor.
/// </summary>
public interface LogInterface
{
    void init();
    string getLogValue();
}
