/*
 * Holds one synced value of type T and the version of the last applied message. Syn either
 * replaces the value with the first entry of the message, or resets it to default on removal.
 * Other operation types change only the version. The version starts at -10, and a logout event
 * sets it back to -10 without clearing the value.
 */
using System;
using DataSyn;
using static Main;
using UIEventSystem;
using UnityEngine;

public class SynDataSingleHolder<T>
{
    private int version = -10;
    private T m_Item;

    public SynDataSingleHolder()
    {
        UIEventMgr.Register(GameMainEvent.OnLogout.ToString(), (type, name) =>
        {
            if (type.Equals(GameMainEvent.OnLogout.ToString()))
            {
                this.version = -10;
            }
        });
    }

    public T get()
    {
        return m_Item;
    }

    public int getVersion()
    {
        return version;
    }

    public bool Syn(MsgDataSyn msgDataSyn)
    {
        var result = false;
        try
        {
            var jsonOpt = JsonOpt.NewInstance(msgDataSyn);
            var synDataList = msgDataSyn.SynData;
            eSynOpType synOpType = msgDataSyn.synOpType;
            switch (synOpType)
            {
                case eSynOpType.SOT_UpdateSingle:
                    updateSingle(synDataList[0], jsonOpt);
                    break;
                case eSynOpType.SOT_RemoveSingle:
                    // The first entry is read even though removal ignores it, so an empty SynData
                    // list throws here and Syn returns false.
                    RemoveSingle(synDataList[0], jsonOpt);
                    break;
            }

            version = msgDataSyn.version;
            result = true;
        }
        catch (Exception ex)
        {
            // The message text is fixed and does not name T.
            Debug.LogError("THolder[SynRoleBaseItem] error, ex:" + ex.Message);
        }

        return result;
    }

    private void updateSingle(SynData synData, JsonOpt jsonOpt)
    {
        T item = DataSynHelper.ToObject<T>(synData.jsonData, jsonOpt);
        m_Item = item;
    }

    private void RemoveSingle(SynData synData, JsonOpt jsonOpt)
    {
        m_Item = default(T);
    }
}
