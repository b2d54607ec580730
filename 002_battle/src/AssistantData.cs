/*
 * Holds a list of assistant event IDs with optional per-event string parameters. CheckInvalid
 * strips Invaild entries in place, and GetParam returns an event's parameter, or null when none is
 * stored.
 */
using System.Collections.Generic;
using GameFramework;
using ConfigHelper;
using CONFIG_Assistant;
using NSGameData;
using UIEventSystem;

public class AssistantData
{
    private List<Assistant.EventID> assistantEvent;
    private Dictionary<Assistant.EventID,string> extraParameters;

    public List<Assistant.EventID> eventID
    {
        get
        {
            return assistantEvent;
        }
    }

    public void CheckInvalid()
    {
        if (assistantEvent== null)
        {
            return;
        }
        // RemoveAll changes the same list that eventID exposes, so callers holding it see the
        // removal.
        assistantEvent.RemoveAll(obj =>  obj== Assistant.EventID.Invaild);
    }
    /// <summary>
    /// 特殊自定义参数：仅用于回调事件处理
    /// </summary>
    public string GetParam(Assistant.EventID id)
    {
        string param=null;
        extraParameters.TryGetValue(id,out param);
        return param;
    }
}
