/*
 * Holds plot steps loaded from a JSON config file. PlotCfgHelper reads
 * Assets/Config/plot/<name>.json through ConfigMgr, maps each element onto a PlotCfg with
 * LitJson's JsonMapper, and keys the results by stepId in one dictionary on a lazily created
 * shared instance. Field initializers in PlotCfg serve as the defaults for any property absent
 * from a JSON element. Each load replaces the whole dictionary, so only the most recently loaded
 * plot file is available.
 */
using LitJson;
using UnityEngine;
using System.Collections.Generic;
using BattleCommon;


public class PlotCfg
{
    public int stepId = 1;
    public int delayTime;
    public int guideId;
    /// <summary>
    /// Positions, camera values and times are kept as text, for example "0,0" or "0.5", and are not
    /// parsed in this file.
    /// </summary>
    public string posId = "0,0";
    public eDirection modelDictionary = eDirection.Left;
    public eBattleResult result;
    public eBattleOrder battleOrder = eBattleOrder.EnergyFull;
    public bool isBossMode = false;
    public int leftModelId = 0;
    public BattleCommon.ePlayerType leftModelType = 0;
    public string leftSayText;

    public string modelId = string.Empty;
    public string modelName = string.Empty;
    public string modelMark = "1";
    public BattleCommon.ePlayerType playType = BattleCommon.ePlayerType.Hero;
    public ePlayerCamp modelCamp;
    public eActionType actionType = eActionType.Speak;
    public eSayDirection sayDictionary = eSayDirection.Left;
    public int isShowSkip = 1;
    public string sayText = string.Empty;
    public int sayDelayTime = 0;
    public string soundName = string.Empty;
    public string actionName = string.Empty;
    public string effectName = string.Empty;
    public string effectBind = string.Empty;
    public string effectPostion = "0,0";
    public string skillName = string.Empty;
    public string movedesPosId = "0,0";
    public int effectDelayTime = 0;
    public int playAngle;
    public string cameraPX = "0";
    public string cameraPY = "0";
    public string cameraPZ = "0";
    public string cameraRX = "0";
    public string cameraRY = "0";
    public string cameraRZ = "0";
    public string cameraTweenTime = "0.5";
    public string blankScreenTime = "0.5";
    public bool use3DMode = false;
    public string continueTime = "0.0";
    public string hideChangeTime = "0.5";
    public string cameraAnimationTime = "0.0";
    public string cameraAnimationName = string.Empty;
    public bool isStopLastFrame = false;
    public bool isInstant = true;
    public bool roleModelIsInBattle = true;
    public DynamicTextCfg dynamicTextCfg;
    public double emptyTime = 0.0;
    public string cameraSize = "1.2";

    public string animationFile = string.Empty;

    public bool sUse3DMode = false;
    public string sModelId = string.Empty;
    public string sModelName = string.Empty;
    public string sModelMark = "1";
    public BattleCommon.ePlayerType sModelType = BattleCommon.ePlayerType.Hero;
    public string sActionName = string.Empty;
    public eSayDirection sSayDictionary = eSayDirection.Left;
    public bool canNotSkip = false;
    public bool noneStopGame = false;
    public string sCameraSize = "1.2";
    public int rightModelId = 0;
    public BattleCommon.ePlayerType rightModelType = 0;
    public string rightSayText;
    public int showCharCount = 10;
    public int showTime = 2500;
    public string fontStyle = "MYSH";
    public int fontSize = 18;
    public string fontColor = "ffffff";
    public int fontPaddingY = 0;
    public string assistHeadPic; //援助头像
    public string assistNamePic;//援助名字
    public eSoundType soundType;
    public string soundManPath; //语音资源路径-男
    public string soundWomanPath; //语音资源路径-女
    public override string ToString()
    {
        // The hash code tells apart instances with the same stepId in log output.
        return string.Format("PlotCfg[{0}],stepId={1},delayTime={2},actionType={3}", GetHashCode(), stepId, delayTime, actionType);
    }
}
public class PlotCfgHelper
{

    private Dictionary<int, PlotCfg> _dictionary = new Dictionary<int, PlotCfg>();
    public PlotCfgHelper() { }

    private static PlotCfgHelper m_instance = null;

    static PlotCfgHelper()
    {
    }

    /// <summary>
    /// The instance is created on first access; the public constructor still allows separate
    /// instances with their own dictionaries.
    /// </summary>
    public static PlotCfgHelper Instance
    {

        get
        {
            if (m_instance == null)
            {
                m_instance = new PlotCfgHelper();
            }
            return m_instance;
        }
    }

    /// <summary>
    /// Returns false when ConfigMgr yields no data, leaving the previous dictionary in place;
    /// otherwise it replaces the dictionary and returns true.
    /// </summary>
    public bool LoadPlotConfig(string fileName)
    {
        JsonData jdata = ConfigMgr.instance.LoadConfig("Assets/Config/plot/" + fileName + ".json");
        if (jdata == null)
        {
            return false;
        }
        InitPlotCfg(jdata);
        return !(jdata == null);
    }



    public void InitPlotCfg(JsonData jsonData)
    {
        // A fresh dictionary is made on each call, so steps from a previously loaded file never
        // mix in, and a caller still holding the old one from GetPlotList keeps its old contents.
        _dictionary = new Dictionary<int, PlotCfg>();
        for (int i = 0; i < jsonData.Count; i++)
        {
            JsonData item = jsonData[i];
            PlotCfg plotCfg = JsonMapper.ToObject<PlotCfg>(item.ToJson());
            // A repeated stepId overwrites the earlier entry: elements with stepIds 1, 2, 1 yield
            // two entries, with step 1 taken from the third element.
            if (_dictionary.ContainsKey(plotCfg.stepId))
            {
                _dictionary[plotCfg.stepId] = plotCfg;
            }
            else
            {
                _dictionary.Add(plotCfg.stepId, plotCfg);
            }
        }
    }
	
    public Dictionary<int, PlotCfg> GetPlotList()
	{
	     return _dictionary;
	}
	
    /// <summary>
    /// Uses the dictionary indexer, so an unknown stepId throws KeyNotFoundException instead of
    /// returning null.
    /// </summary>
    public PlotCfg GetPlotCfg(int stepId)
    {
        return GetPlotList()[stepId];
    }

	
}
