/*
 * Holds the fields of a patch failure report and serialises them to JSON with LitJson, using the
 * property names as keys.
 */
using System;
using LitJson;

public class PatchFailLog
{
    #region Properties of Object

    public string optype { get; set; }
    public string reason { get; set; }
    public string last_client_version { get; set; }
    public string size_patch { get; set; }
    #endregion

    #region Method

    public string GetJsonValue()
    {
        return JsonMapper.ToJson(this);
    }

    #endregion
}
