/*
 * Exposes the FashionCommonCfg table through ConfigController, forwarding Load, UnLoad and
 * per-line meta reads to that class's static methods.
 */
namespace ConfigHelper
{
	using System;
	using LumenWorks.Framework.IO.Csv;
	using CONFIG_fashion;

	internal class fashionFashionCommonCfgController : ConfigController
	{
        public fashionFashionCommonCfgController()
		{

		}

		public override void Load()
		{
            FashionCommonCfg.Load();
		}

        public override void UnLoad()
        {
            // Clears the cached table so the next Load rebuilds it from the CSV; the old
            // dictionary that UnLoad returns is discarded.
            FashionCommonCfg.UnLoad();
        }

        public override string name
		{
            get
			{
                return "Assets/Config/fashion/FashionCommonCfg.csv";
			}
		}

		public override void CreateByMeta(string configName, Action<string[], CsvReader, int> oneLine)
		{
            FashionCommonCfg.CreateByMeta(configName, oneLine);
		}
	}
}
