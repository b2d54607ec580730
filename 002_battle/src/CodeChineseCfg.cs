/// <summary>
/// One config row exposing a single text value through a read-only property.
/// </summary>
public class CodeChineseCfg
{
    private string text;

    public string Text
    {
        get { return text; }
    }
}
