/*
 * Loads one CSV of UI view settings into memory, one PrefabMap per row keyed by integer view id,
 * and serves lookups by id. PrefabMapHelper is a lazily created singleton whose constructor does
 * the first load. ReLoad replaces the whole dictionary, so lists returned earlier by GetAllCfg
 * keep the old rows. PrefabMap exposes its fields through getters only.
 */
using System.Collections.Generic;
using System;
using System.Linq;

public class PrefabMap
{
    private int viewID;					//界面ID
    private string viewName;                                       //界面名
    private string path;					//路径

    private byte isShowTopBar;					//是否展示主界面的Topbar
    private byte isShowSliderMenu;				//是否展示主界面sideleft and sideright
    private byte isShowChatView;				//是否展示Chatview
    private byte levelPriority;				//UI等级
    private string luaPath;				//Lua路径
    private byte isEnable;					//是否激活

    public PrefabMap()
    {

    }

    public int ViewID
    {
        get
        {
            return this.viewID;
        }
    }

    public String Path
    {
        get
        {
            return this.path;
        }
    }

    public byte IsShowTopBar
    {
        get
        {
            return this.isShowTopBar;
        }
    }

    public byte IsShowSliderMenu
    {
        get
        {
            return this.isShowSliderMenu;
        }
    }

    public byte IsShowChatView
    {
        get
        {
            return this.isShowChatView;
        }
    }

    public byte LevelPriority
    {
        get
        {
            return this.levelPriority;
        }
    }

    public String LuaPath
    {
        get
        {
            return this.luaPath;
        }
    }

    public byte IsEnable
    {
        get
        {
            return this.isEnable;
        }
    }
    public string ViewName
    {
        get
        {
            return this.viewName;
        }
    }

   
}

public class PrefabMapHelper
{
    private const string mapPath = "Assets/Config/UIResource/PrefabMap.csv";
    //static map:<view_id,PrefabMap>
    protected Dictionary<int, PrefabMap> cfgDictionary = new Dictionary<int, PrefabMap>();

    public PrefabMapHelper()
    {
        ReLoad();
    }

    private static PrefabMapHelper m_Instance;

    /// <summary>
    /// Created on first access, which also triggers the CSV load.
    /// </summary>
    public static PrefabMapHelper Instance
    {
        get
        {
            if (m_Instance == null)
            {
                m_Instance = new PrefabMapHelper();
            }
            return m_Instance;
        }
    }

    public void ReLoad()
    {
        if (cfgDictionary.Count > 0)
        {
            cfgDictionary.Clear();
        }
        // The dictionary is replaced by the loader's result, so the Clear above only affects the
        // old instance.
        cfgDictionary = CfgCsvHelper.loadIntKeyCsv<PrefabMap>(mapPath, null); 
    }

    public PrefabMap GetCfg(int key)
    {
        // Unknown ids return null rather than throwing, so callers must check the result.
        if (!this.cfgDictionary.ContainsKey(key))
        {
            return null;
        }
        return this.cfgDictionary[key];
    }

    public List<PrefabMap> GetAllCfg()
    {
        // Builds a new list on each call, so changing it does not touch the cache; the order
        // follows dictionary enumeration.
        return this.cfgDictionary.Values.ToList<PrefabMap>();
    }
}
