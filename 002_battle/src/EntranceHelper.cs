/*
 * Reload fills the base helper from the configured path, but GetEntranceCfgByViewID reads
 * EntranceCfg's own lazily loaded static table instead.
 */
using CONFIG_entranceConfig;

public class EntranceHelper : ICfgHelper<EntranceHelper, EntranceCfg>
{
	public EntranceHelper() : base()
	{
	}

	public void Reload()
	{
		LoadByPath(ConfigMgr.instance.m_EntranceCfg);
	}

	public EntranceCfg GetEntranceCfgByViewID(ViewID value)
	{
		EntranceCfg mEntranceCfg = EntranceCfg.GetByKey (value);
		return mEntranceCfg;
	}

}
