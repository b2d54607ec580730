/*
 * Holds a weak-network exception type and reason and serialises them to JSON with LitJson.
 */
using System;
using LitJson;

public class WeakNetworkLog
{
    #region Properties of Object

    public string optype { get; set; }
    public string exception_reason { get; set; }

    #endregion

    #region Method
    public string GetJsonValue()
    {
        return JsonMapper.ToJson(this);
    }
    #endregion
}
