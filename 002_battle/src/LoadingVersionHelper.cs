/*
 * Keeps a lazily created singleton and offers a static lookup of the LoadingVersion row with key
 * 1001, which triggers LoadingVersion.Load and returns null when that row is absent.
 */
using UnityEngine;
using CONFIG_LoadingVersion;

/*
 * 用于处理加载版本号的信息
 */ 
public class LoadingVersionHelper
{


    private static LoadingVersionHelper _ins;
    
    public static LoadingVersionHelper Instance
    {
        get
        {
            if (_ins == null)
            {
                _ins = new LoadingVersionHelper();
            }
            return _ins;
        }
    }

	public static LoadingVersion GetVersionInfoCfg()
	{
		return LoadingVersion.GetByKey (1001);
	}

}
