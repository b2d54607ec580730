/*
 * Translates shortened JSON keys and values back to their original strings. NewInstance returns
 * the shared pass-through instance unless the static open flag is set and the sync message carries
 * optMap text, which DataSynHelper.ToObject turns into a new instance marked as having a map.
 * Lookups return the original for a known short form and the input otherwise.
 */
using System.Collections.Generic;
using LitJson;
using UnityEngine;

public class JsonOpt
{
    private static bool open = false;
    /// <summary>
    /// hasMap stays false here, so lookups return their input unchanged.
    /// </summary>
    private static JsonOpt noOptInstance = new JsonOpt();

    private Dictionary<string, string> oriShortMap = new Dictionary<string, string>();
    private Dictionary<string, string> shortOriMap;
    private bool hasMap = false;

    public static JsonOpt NewNoOpt()
    {
        return noOptInstance;
    }

    public static JsonOpt NewInstance(DataSyn.MsgDataSyn msgDataSyn)
    {
        if (!open)
        {
            return noOptInstance;
        }
        
        var optMap = msgDataSyn.optMap;
        var customOpt = new JsonOpt();
        if (string.IsNullOrEmpty(optMap))
        {
            customOpt = noOptInstance;
        }
        else
        {
            customOpt = DataSynHelper.ToObject<JsonOpt>(optMap, noOptInstance);
            customOpt.hasMap = true;
        }

        return customOpt;
    }

    // jsonData一定要去缩写
    public string GetOriValue(JsonData jsonData)
    {
        var shortStr = jsonData.ToString();
        var oriStr = getOriStr(shortStr);
        return oriStr;
    }

    public string GetOriKey(string shortValue)
    {
        return getOriStr(shortValue);
    }

    private string getOriStr(string shortStr)
    {
        if (!hasMap)
        {
            return shortStr;
        }
        // The reverse table is built once, on first lookup; two originals sharing one short form
        // make Add throw ArgumentException.
        if (shortOriMap == null)
        {
            shortOriMap = new Dictionary<string, string>();
            foreach (var ori in oriShortMap.Keys)
            {
                var shortValue = oriShortMap[ori];
                shortOriMap.Add(shortValue, ori);
            }
        }

        var oriStr = shortStr;
        if (shortOriMap.ContainsKey(shortStr))
        {
            oriStr = shortOriMap[shortStr];
        }

        return oriStr;
    }
}
