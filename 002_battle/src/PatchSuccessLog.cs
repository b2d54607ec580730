/*
 * Holds the fields of a successful patch report, with download time and size as text, and
 * serialises them to JSON with LitJson.
 */
using System;
using LitJson;

public class PatchSuccessLog
{
     #region Properties of Object
    public string optype { get; set; }
    public string last_client_version { get; set; }
    public string time_download { get; set; }
    public string size_patch { get; set; }
    #endregion

    public string GetJsonValue()
    {
        return JsonMapper.ToJson(this);
    }
 
}
