/*
 * Loads the mode-setting table from the path ConfigMgr provides, on construction and again on
 * ReLoad, and looks up rows by the integer text of an EModelSetting value.
 */
using UnityEngine;

// 模式全局表
public class ModelSettingHelper : ICfgHelper<ModelSettingHelper,ModelSettingCfg>
{
	public ModelSettingHelper ()
	{
        LoadByPath(ConfigMgr.instance.m_ModelSetting);
	}

	public override void ReLoad ()
	{
        LoadByPath(ConfigMgr.instance.m_ModelSetting);
	}

   /// <summary>
   ///得到相应编号的数据
   /// </summary>
	public ModelSettingCfg GetConfig(EModelSetting key)
	{
		int _key = (int)key;
		ModelSettingCfg _cfg = GetCfg(_key.ToString());
		if(_cfg == null)
		{
			UIMsgBox.Show("ModelSetting 表没有id为" +  key + "的数据" ,"!@#$%^&*()",eMsgBoxType.MB_OK,null,null);
			return null;
		}
		return _cfg;
	}
    /// <summary>
    ///加载相应模式背景
    /// </summary>
    public UnityEngine.Texture getTexture(EModelSetting key)
    {
        ModelSettingCfg _cfg = GetConfig(key);
        // GetConfig has already shown a message box for a missing row; with no row or an empty
        // bgName, a new empty Texture is returned instead of null.
        if (_cfg != null && _cfg.bgName != string.Empty)
        {
            UnityEngine.Texture _Texture = (UnityEngine.Texture) AssetManager.Instance.LoadRes(_cfg.bgName, typeof(UnityEngine.Texture));
            
            return _Texture;
        }
        return new UnityEngine.Texture();
    }
}
