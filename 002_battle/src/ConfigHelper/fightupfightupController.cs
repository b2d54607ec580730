/*
 * Forwards the ConfigController load, unload and per-row CreateByMeta calls to the static members
 * of CONFIG_fightup.fightup, and reports its file path as the name.
 */
namespace ConfigHelper
{
	internal class fightupfightupController : ConfigController
	{
		public fightupfightupController()
		{
		}

		public override void Load()
		{
			CONFIG_fightup.fightup.Load();
		}

		public override void UnLoad()
		{
			CONFIG_fightup.fightup.UnLoad();
		}

		public override string name
		{
			get { return "Assets/Config/fightup/fightup.csv"; }
		}

		public override void CreateByMeta(string configName, System.Action<string[], LumenWorks.Framework.IO.Csv.CsvReader, int> oneLine)
		{
			CONFIG_fightup.fightup.CreateByMeta(configName, oneLine);
		}
	}
}
