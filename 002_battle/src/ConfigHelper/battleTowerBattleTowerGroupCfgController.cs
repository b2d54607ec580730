/*
 * Exposes BattleTowerGroupCfg through ConfigController by forwarding Load, UnLoad and CreateByMeta
 * to its static methods; name is the same path as that class's cfgfilename constant.
 */
namespace ConfigHelper
{
/// <summary>
/// configcontroller of Asset/Config/battleTower/BattleTowerGroupCfg.csv
/// </summary>
class battleTowerBattleTowerGroupCfgController : ConfigController
{
    public battleTowerBattleTowerGroupCfgController()
    {
    }
    public override void  Load()
    {
        CONFIG_battleTower.BattleTowerGroupCfg.Load();
    }
    
    public override void  UnLoad()
    {
        CONFIG_battleTower.BattleTowerGroupCfg.UnLoad();
    }
    
    public override string  name
    {
        get { return "Assets/Config/battleTower/BattleTowerGroupCfg.csv"; }
    }

    public override void CreateByMeta(string configName, System.Action<string[],LumenWorks.Framework.IO.Csv.CsvReader,int> oneLine)
    {
        // configName is passed through unchanged, so the file read is whatever the caller names,
        // not necessarily the path in name.
        CONFIG_battleTower.BattleTowerGroupCfg.CreateByMeta(configName,oneLine);
    }
}
}
