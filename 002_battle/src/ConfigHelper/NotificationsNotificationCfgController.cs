/*
 * Wraps the NotificationCfg table in the ConfigController interface: Load, UnLoad and CreateByMeta
 * are forwarded to NotificationCfg's static members, and name repeats the path held in
 * NotificationCfg.cfgfilename.
 */
namespace ConfigHelper
{
    using System;
    using UnityEngine;
    using LumenWorks.Framework.IO.Csv;
    using CONFIG_Notifications;

    internal class NotificationsNotificationCfgController : ConfigController
    {
        public NotificationsNotificationCfgController()
        {
        }

        public override void Load()
        {
            NotificationCfg.Load();
        }

        public override void UnLoad()
        {
            NotificationCfg.UnLoad();
        }

        public override string name
        {
            get { return @"Assets/Config/Notifications/NotificationCfg.csv"; }
        }

        public override void CreateByMeta(string configName, Action<string[], CsvReader, int> oneLine)
        {
            NotificationCfg.CreateByMeta(configName, oneLine);
        }
    }
}
