/// <summary>
/// One row of the error table, holding a single text field.
/// </summary>
public class ErrorCfg
{
    public string chinese;
}
