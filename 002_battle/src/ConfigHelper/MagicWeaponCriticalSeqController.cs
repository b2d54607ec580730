/*
 * Wraps the CriticalSeq table in the ConfigController interface: Load, UnLoad and CreateByMeta are
 * forwarded to CriticalSeq's static members, and name repeats the path held in
 * CriticalSeq.cfgfilename.
 */
namespace ConfigHelper
{
    using System;
    using UnityEngine;
    using LumenWorks.Framework.IO.Csv;
    using CONFIG_MagicWeapon;

    internal class MagicWeaponCriticalSeqController : ConfigController
    {
        public MagicWeaponCriticalSeqController()
        {
        }

        public override void Load()
        {
            CriticalSeq.Load();
        }

        public override void UnLoad()
        {
            CriticalSeq.UnLoad();
        }

        public override string name
        {
            get { return @"Assets/Config/MagicWeapon/CriticalSeq.csv"; }
        }

        public override void CreateByMeta(string configName, Action<string[], CsvReader, int> oneLine)
        {
            CriticalSeq.CreateByMeta(configName, oneLine);
        }
    }
}
