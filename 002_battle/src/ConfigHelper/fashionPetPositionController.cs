/*
 * Forwards ConfigController calls to PetPosition's static loading methods, so generic controller
 * code can load, unload or stream this table.
 */
using System;
using LumenWorks.Framework.IO.Csv;
using CONFIG_fashion;

namespace ConfigHelper
{
    class fashionPetPositionController : ConfigController
    {
        public fashionPetPositionController()
        {
        }

        public override void Load()
        {
            PetPosition.Load();
        }

        public override void UnLoad()
        {
            PetPosition.UnLoad();
        }

        /// <summary>
        /// Same path as PetPosition.cfgfilename, written out again rather than referenced.
        /// </summary>
        public override string name { get { return "Assets/Config/fashion/PetPosition.csv"; } }
        public override void CreateByMeta(string configName, Action<string[], CsvReader, int> oneLine)
        {
            PetPosition.CreateByMeta(configName, oneLine);
        }
    }
}
