/*
 * Exposes the string-keyed FashionEffectCfg table through ConfigController, forwarding Load,
 * UnLoad and per-line meta reads to that class's static methods.
 */
namespace ConfigHelper
{
	using System;
	using LumenWorks.Framework.IO.Csv;
	using CONFIG_fashion;

	internal class fashionFashionEffectCfgController : ConfigController
	{
        public fashionFashionEffectCfgController()
		{

		}

		public override void Load()
		{
            FashionEffectCfg.Load();
		}

        public override void UnLoad()
        {
            FashionEffectCfg.UnLoad();
        }

        public override string name
		{
            get
			{
                // Same path as FashionEffectCfg.cfgfilename, which the table's parameterless
                // CreateByMeta and Load read from.
                return "Assets/Config/fashion/FashionEffectCfg.csv";
			}
		}

		public override void CreateByMeta(string configName, Action<string[], CsvReader, int> oneLine)
		{
            FashionEffectCfg.CreateByMeta(configName, oneLine);
		}
	}
}
