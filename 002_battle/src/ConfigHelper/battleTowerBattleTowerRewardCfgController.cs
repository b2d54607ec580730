/*
 * Adapts BattleTowerRewardCfg to ConfigController by forwarding Load, UnLoad and CreateByMeta to
 * its static methods; name matches that class's cfgfilename constant.
 */
namespace ConfigHelper
{
/// <summary>
/// configcontroller of Asset/Config/battleTower/BattleTowerRewardCfg.csv
/// </summary>
class battleTowerBattleTowerRewardCfgController : ConfigController
{
    public battleTowerBattleTowerRewardCfgController()
    {
    }
    public override void  Load()
    {
        CONFIG_battleTower.BattleTowerRewardCfg.Load();
    }
    
    public override void  UnLoad()
    {
        // The dictionary that UnLoad hands back is dropped.
        CONFIG_battleTower.BattleTowerRewardCfg.UnLoad();
    }
    
    public override string  name
    {
        get { return "Assets/Config/battleTower/BattleTowerRewardCfg.csv"; }
    }

    public override void CreateByMeta(string configName, System.Action<string[],LumenWorks.Framework.IO.Csv.CsvReader,int> oneLine)
    {
        // Reads whichever file configName names, not necessarily the path in name.
        CONFIG_battleTower.BattleTowerRewardCfg.CreateByMeta(configName,oneLine);
    }
}
}
