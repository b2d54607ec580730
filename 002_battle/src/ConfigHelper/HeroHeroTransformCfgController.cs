/*
 * Connects the generic ConfigController hooks to the static HeroTransformCfg loader, so loading,
 * unloading and row callbacks all go through that class's cache.
 */
namespace ConfigHelper
{
	internal class HeroHeroTransformCfgController : ConfigController
	{
		public HeroHeroTransformCfgController()
		{
		}

		public override void Load()
		{
			CONFIG_Hero.HeroTransformCfg.Load();
		}

		public override void UnLoad()
		{
			CONFIG_Hero.HeroTransformCfg.UnLoad();
		}

		public override string name
		{
			// Matches HeroTransformCfg.cfgfilename.
			get { return "Assets/Config/Hero/heroTransformCfg.csv"; }
		}

		public override void CreateByMeta(string configName, System.Action<string[], LumenWorks.Framework.IO.Csv.CsvReader, int> oneLine)
		{
			CONFIG_Hero.HeroTransformCfg.CreateByMeta(configName, oneLine);
		}
	}
}
