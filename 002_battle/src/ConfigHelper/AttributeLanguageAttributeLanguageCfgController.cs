/*
 * Adapter that exposes the AttributeLanguageCfg table to AutoConfigMgr. Load, UnLoad and
 * CreateByMeta forward to the static AttributeLanguageCfg methods, and name, the same path as
 * cfgfilename, is the key it is registered under.
 */
using System;
using CONFIG_AttributeLanguage;
using LumenWorks.Framework.IO.Csv;

namespace ConfigHelper
{
    class AttributeLanguageAttributeLanguageCfgController : ConfigController
    {
        public override void Load()
        {
            CONFIG_AttributeLanguage.AttributeLanguageCfg.Load();
        }

        public override void UnLoad()
        {
            CONFIG_AttributeLanguage.AttributeLanguageCfg.UnLoad();
        }

        public override string name
        {
            get { return "Assets/Config/AttributeLanguage/AttributeLanguageCfg.csv"; }
        }

        public override void CreateByMeta(string configName, Action<string[], CsvReader, int> oneLine)
        {
            CONFIG_AttributeLanguage.AttributeLanguageCfg.CreateByMeta(configName, oneLine);
        }
    }
}
