/// <summary>
/// Contract for reading a target object's value from LitJson data with options, and for writing the
/// target out as a JSON string.
/// </summary>
public interface IFieldJson
{
    void FromJson(object target, LitJson.JsonData jsonData, JsonOpt jsonOpt);

    string ToJson(object target);
}
