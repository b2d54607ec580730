/// <summary>
/// One row of the version table, looked up by its string id.
/// </summary>
public class VersionConfig
{
    //编号
    public string id;
    //值
    public string value;
}
