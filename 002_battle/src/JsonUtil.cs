using LitJson;

/// <summary>
/// Builds config objects from parsed JSON: the public fields and properties of T are filled from
/// the members of the same name.
/// </summary>
public static class JsonUtil
{
    public static T ToObject<T>(JsonData jsonData)
    {
        return JsonMapper.ToObject<T>(jsonData.ToJson());
    }
}
