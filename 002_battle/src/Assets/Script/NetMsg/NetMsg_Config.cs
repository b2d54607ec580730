/*
 * Keeps a process-wide map of server-pushed client configs by name, filled by the SyncClientConfig
 * handler that Init registers. Callers can hook one refresh action per config name. When a name
 * first arrives it is only stored; each later arrival overwrites the content and then runs that
 * name's action, if one is set.
 */
using System;
using System.Collections.Generic;
using Common;

namespace Assets.Script.NetMsg
{
    public class NetMsg_Config
    {
        private static Dictionary<String, String> _serverConfigDic = new Dictionary<string, string>();

        /// <summary>
        /// Holds one action per config name; AddAction ignores any later registration for a name
        /// already present.
        /// </summary>
        private static Dictionary<String, Action> _condfiRefActions = new Dictionary<string, Action>();

        public static void Init()
        {
            MessageMonitor.AddMessageEvent((Int32)MsgDef.Command.SyncClientConfig, OnConfigData);
        }

        public static Dictionary<String, String> ServerConfigDic
        {
            get { return _serverConfigDic; }
        }

        public static void AddAction(String fileName, Action action)
        {
            if (!_condfiRefActions.ContainsKey(fileName))
            {
                _condfiRefActions.Add(fileName, action);
            }
        }

        private static void OnConfigData(Int32 nMsgId, Byte[] MsgData)
        {
            var data = ProtobufHelper.DeSerialize<SynCfg.SynCfgResponse>(MsgData);
            // A reply that fails to decode, or that carries no entries, leaves both the map and
            // the actions untouched.
            if (data == null || data.cfg == null || data.cfg.Count == 0)
            {
                return;
            }
            for (int i = 0; i < data.cfg.Count; i++)
            {
                var cfgInfo = data.cfg[i];
                if (_serverConfigDic.ContainsKey(cfgInfo.cfgName))
                {
                    _serverConfigDic[cfgInfo.cfgName] = cfgInfo.cfgContent;
                    if (_condfiRefActions.ContainsKey(cfgInfo.cfgName))
                    {
                        _condfiRefActions[cfgInfo.cfgName]();
                    }
                }
                else
                {
                    // On the first sighting of a name, the content is stored without running its
                    // action, even if one is already registered.
                    _serverConfigDic.Add(cfgInfo.cfgName, cfgInfo.cfgContent);
                }
            }
        }
    }
}
