/*
 * Both handlers react to a failed network attempt in the same way. Each shows a one-button message
 * box with the network tip title and config text "100". Pressing the button calls
 * ResourceUpdateManager.ProcessResUpdate again, so the update flow restarts.
 */
using ICSharpCode.SharpZipLib.Zip;
using System.Diagnostics;

public class ConnectFail
{
    /// <summary>
    /// 连接超时。
    /// </summary>
    public static void UnvalidNetwork()
    {
        UIMsgBox.Show(NetworkConnectorMgr.BadNetworkTip, ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("100").Text, eMsgBoxType.MB_OK, delegate(eMsgBoxType a)
        {
            ResourceUpdateManager.Instance.ProcessResUpdate();
        });
    }

    /// <summary>
    /// 连接服务器失败。
    /// </summary>
    public static void FailToConnectServer()
    {
        // The log line is the only difference from UnvalidNetwork.
        UnityEngine.Debug.Log("--------------FailToConnectServer---------------------------");
        UIMsgBox.Show(NetworkConnectorMgr.BadNetworkTip, ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("100").Text, eMsgBoxType.MB_OK, delegate(eMsgBoxType a)
        {
            ResourceUpdateManager.Instance.ProcessResUpdate();
        });
    }     
}
