/*
 * Wraps the CriticalEnhance table in the ConfigController interface: Load, UnLoad and CreateByMeta
 * are forwarded to CriticalEnhance's static members, and name returns that table's CSV path as a
 * literal.
 */
namespace ConfigHelper
{
    using System;
    using UnityEngine;
    using LumenWorks.Framework.IO.Csv;
    using CONFIG_MagicWeapon;

    internal class MagicWeaponCriticalEnhanceController : ConfigController
    {
        public MagicWeaponCriticalEnhanceController()
        {
        }

        public override void Load()
        {
            CriticalEnhance.Load();
        }

        public override void UnLoad()
        {
            CriticalEnhance.UnLoad();
        }

        public override string name
        {
            get { return @"Assets/Config/MagicWeapon/CriticalEnhance.csv"; }
        }

        public override void CreateByMeta(string configName, Action<string[], CsvReader, int> oneLine)
        {
            CriticalEnhance.CreateByMeta(configName, oneLine);
        }
    }
}
