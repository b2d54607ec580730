/*
 * Keeps one shared TableSettingData, replaced by SynSettingData from a server sync message and
 * read through SettingData by SettingDataMgr.
 */
using System;

public class SettingDataHolder
{
    private TableSettingData settingData;

    public static readonly SettingDataHolder Instance = new SettingDataHolder();

    public bool SynSettingData(DataSyn.MsgDataSyn msgDataSyn)
    {
        bool bSyn = false;
        try
        {
            JsonOpt jsonOpt = JsonOpt.NewInstance(msgDataSyn);
            // Only the first SynData entry is parsed; if anything here throws, the old settingData
            // stays and false is returned.
            DataSyn.SynData syndata = msgDataSyn.SynData[0];
            settingData = DataSynHelper.ToObject<TableSettingData>(syndata.jsonData, jsonOpt);
            bSyn = true;
        }
        catch (Exception e)
        {
            UnityEngine.Debug.LogError("SecretDataHolder[synSecretAreaUserInfo] error, ex:" + e.Message);
        }

        return bSyn;
    }

    public TableSettingData SettingData { get { return settingData; } }
}
