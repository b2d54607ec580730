/*
 * Applies a server data-sync message about magic items to the main role. SynData deserializes the
 * first entry into tagItemData, using a JsonOpt built from the message, and passes it to
 * GameData.MainRole.SyncMagicData. The message version is stored only when no exception occurs.
 */
using DataSyn;
using NSGameData;
using System.Collections.Generic;
using UnityEngine;

class MagicDataHolder
{
    int version = 0;

    public MagicDataHolder()
    {

    }

    public bool SynData(MsgDataSyn msgDataSyn)
    {
        bool success = false;
        try
        {
            List<SynData> synList = msgDataSyn.SynData;
            eSynOpType synop = msgDataSyn.synOpType;

            JsonOpt jsOpt = JsonOpt.NewInstance(msgDataSyn);
            // Only update and add are acted on, and each reads just synList[0]. Any other op type
            // does nothing but still stores the version and returns true. An empty list throws,
            // and the catch turns that into a false result.
            switch (synop)
            {
                case eSynOpType.E_SYN_UPDATE:
                    updateSingle(synList[0], jsOpt);
                    break;
                case eSynOpType.E_SYN_ADD:
                    addSingle(synList[0], jsOpt);
                    break;
            }

            version = msgDataSyn.version;
            success = true;
        }
        catch (System.Exception ex)
        {
            Debug.LogError("MagicDataHolder[SynItemData] error, ex:" + ex.Message);
        }

        return success;
    }

    private void updateSingle(SynData data, JsonOpt jsonOpt)
    {
        tagItemData obj = DataSynHelper.ToObject<tagItemData>(data.jsonData, jsonOpt);
        if (obj == null)
        {
            return;
        }
        GameData.MainRole.SyncMagicData(obj);
    }

    private void addSingle(SynData data, JsonOpt jsonOpt)
    {
        tagItemData obj = DataSynHelper.ToObject<tagItemData>(data.jsonData, jsonOpt);
        if (obj == null)
        {
            return;
        }
        GameData.MainRole.SyncMagicData(obj);
    }
}
