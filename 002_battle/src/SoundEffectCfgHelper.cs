/*
 * Maps sound-effect IDs to asset paths. ReLoad fills the table from ConfigMgr's sound-effect
 * config, and GetPath returns the entry's path, or an empty string when the ID has no entry.
 */
using UnityEngine;

public class SoundEffectPathCfg
{
	private int									id;
	private string								path;

	public int Id
	{
		get { return id; } 
	}
	public string Path
	{
		get { return path; } 
	}
}

public class SoundEffectCfgHelper : ICfgHelper<SoundEffectCfgHelper, SoundEffectPathCfg>
{
	public override void ReLoad()
	{
		LoadByPath(ConfigMgr.instance.m_SoundEffectCfg);
    }

	public string GetPath(string id)
	{
		SoundEffectPathCfg cfg = GetCfg(id);
		if (null == cfg)
			return string.Empty;
		return cfg.Path;
	}


}
