/*
 * Adapts BattleTowerFloorCfg to ConfigController: Load, UnLoad and CreateByMeta forward straight
 * to that class's static methods, and name reports the CSV asset path.
 */
namespace ConfigHelper
{
/// <summary>
/// configcontroller of Asset/Config/battleTower/BattleTowerFloorCfg.csv
/// </summary>
class battleTowerBattleTowerFloorCfgController : ConfigController
{
    public battleTowerBattleTowerFloorCfgController()
    {
    }
    public override void  Load()
    {
        CONFIG_battleTower.BattleTowerFloorCfg.Load();
    }
    
    public override void  UnLoad()
    {
        // The dictionary returned by UnLoad is discarded here.
        CONFIG_battleTower.BattleTowerFloorCfg.UnLoad();
    }
    
    public override string  name
    {
        get { return "Assets/Config/battleTower/BattleTowerFloorCfg.csv"; }
    }

    public override void CreateByMeta(string configName, System.Action<string[],LumenWorks.Framework.IO.Csv.CsvReader,int> oneLine)
    {
        CONFIG_battleTower.BattleTowerFloorCfg.CreateByMeta(configName,oneLine);
    }
}
}
