/// <summary>
/// Holds the experience for each level. On reload, the helper stores on each row the running total
/// of player and hero upgrade experience up to and including that level.
/// </summary>
public class LevelCfg {
	public int level;
	public int playerUpgradeExp;
	public int heroUpgradeExp;

	public long playerFullExp;
	public long heroFullExp;

	public int getUpgradeExp(bool isplayer){
		if (isplayer) {
			return playerUpgradeExp;
		}
		return heroUpgradeExp;
	}
}

public class LevelCfgHelper : ICfgHelper<LevelCfgHelper, LevelCfg> {
	
	public override void ReLoad ()
	{
		LoadByPath(ConfigMgr.instance.m_LevelCfg);

		//缓存各等级的累计经验
		InitFullExp();
	}

	private void InitFullExp()
	{
		// Walks keys 1 to the row count in order. A missing level is logged and skipped, so it
		// adds nothing to later totals. For example, costs of 100 then 200 give totals of 100 and
		// 300.
		int maxLevel = cfgDictionary.Count;
		long playerfull = 0;
		long heroFull = 0;

		for (int i = 1; i <= maxLevel; i++) {
			LevelCfg cfg = GetCfg (i.ToString ());
			if (cfg == null) {
				GameDebug.LogWithFormat (GameDebug.LogLevel.ERROR,"{1} missing level:{0}",i,ConfigMgr.instance.m_LevelCfg);
				continue;
			}
			playerfull = playerfull + cfg.playerUpgradeExp;
			heroFull = heroFull + cfg.heroUpgradeExp;
			cfg.playerFullExp = playerfull;
			cfg.heroFullExp = heroFull;
		}

	}

	public LevelCfg GetLevelCfg(int level, bool isShowTip = true) 
	{
		LevelCfg outdata = GetCfg(level.ToString());

		if (outdata == null) {
			if(isShowTip) GameUtil.ShowError("配置表LevelCfg 不存在等级=" + level);	
			return null;
		}

		return outdata;
	}
}
