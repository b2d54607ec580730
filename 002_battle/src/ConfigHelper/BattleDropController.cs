/*
 * Adapts the static Drop table to the ConfigController base: Load, UnLoad and CreateByMeta forward
 * to Drop, and name reports the table's CSV path, so the table can be handled through the base
 * type.
 */
using System;
using CONFIG_battle;
using LumenWorks.Framework.IO.Csv;
using CODE_BattleDrop = global::CONFIG_battle.Drop;
namespace ConfigHelper
{
    /// <summary>
    /// 对应表格Assets/Config/battle/Drop.csv
    /// </summary>
    class battleDropController : ConfigController
    {
        public battleDropController()
            : base()
        {
        }

        public override void Load()
        {
            CODE_BattleDrop.Load();
        }

        public override void UnLoad()
        {
            CODE_BattleDrop.UnLoad();
        }

        /// <summary>
        /// Returns Drop.cfgfilename, the same path that Drop.CreateByMeta(oneLine) reads by
        /// default.
        /// </summary>
        public override string name
        {
            get
            {
                return CODE_BattleDrop.cfgfilename;
            }
        }

        public override void CreateByMeta(string configName, Action<string[], CsvReader, int> oneLine)
        {
            CODE_BattleDrop.CreateByMeta(configName, oneLine);
        }
    }
}
