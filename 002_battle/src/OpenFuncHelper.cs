/// <summary>
/// Config helper for OpenFuncCfg: ReLoad loads from ConfigMgr's m_Openfunc path, and GetPath
/// returns an entry's IsOpen text or an empty string for an unknown id.
/// </summary>
public class OpenFuncHelper : ICfgHelper<OpenFuncHelper, OpenFuncCfg>
{ 
	#region Constructors and Destructors
	#endregion
	
	#region Public Methods
	public override void ReLoad()
	{
		LoadByPath(ConfigMgr.instance.m_Openfunc);
	}
    public string GetPath(string id)
    {
        OpenFuncCfg OpenFuncCfg = GetCfg(id);
        if (OpenFuncCfg == null)
        {
            return string.Empty;
        }
        return OpenFuncCfg.IsOpen;
    }
    #endregion
}
