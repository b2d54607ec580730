/*
 * Lazily creates one shared dictionary of main-city title data keyed by city type; UIMainCityTitle
 * reads it and stores title objects in it. Construction seeds eleven fixed entries, five of them
 * with red-point types. Career names and sprites can be set by career, and entries can be added,
 * replaced or removed. MainTitleData combines each entry's runtime state with config looked up by
 * its city type to decide display text, career, visibility and picture mode.
 */
using UnityEngine;
using System.Collections.Generic;
using CONFIG_RedPoint;


public class UIMainTitleRule{
    /// <summary>
    /// Created on the first read of instance.
    /// </summary>
    private static UIMainTitleRule _instance;
    /// <summary>
    /// 动态数据
    /// </summary>
    private Dictionary<eCityType, MainTitleData> _dicTitleData;


    private UIMainTitleRule() {
        InitTitleData();
    }
    public static UIMainTitleRule instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new UIMainTitleRule();
            }
            return _instance;
        }
    }

    private void InitTitleData()
    {
        _dicTitleData = new Dictionary<eCityType, MainTitleData>();
        // Dictionary.Add throws on a duplicate key, so each city type appears once.
        _dicTitleData.Add(
            eCityType.Guild,
            new MainTitleData(
                eCityType.Guild,
                RedPointMap.RedPointType.HOME_WINDOW_GROUP));
        // Entries built with the one-argument constructor keep hotPoint at the enum's default
        // value.
        _dicTitleData.Add(eCityType.SecretArea, new MainTitleData(eCityType.SecretArea));
        _dicTitleData.Add(
            eCityType.Shop,
            new MainTitleData(
                eCityType.Shop,
                RedPointMap.RedPointType.HOME_WINDOW_STORE));
        _dicTitleData.Add(
            eCityType.Gamble,
            new MainTitleData(
                eCityType.Gamble,
                RedPointMap.RedPointType.HOME_WINDOW_FISHING_STAGE));
        _dicTitleData.Add(
            eCityType.Activity,
            new MainTitleData(
                eCityType.Activity,
                RedPointMap.RedPointType.HOME_WINDOW_PVE));
        _dicTitleData.Add(eCityType.Arena, new MainTitleData(eCityType.Arena,RedPointMap.RedPointType.HOME_WINDOW_ARENA));
        _dicTitleData.Add(eCityType.CareerWarrior, new MainTitleData(eCityType.CareerWarrior));
        _dicTitleData.Add(eCityType.CareerSwordsMan, new MainTitleData(eCityType.CareerSwordsMan));
        _dicTitleData.Add(eCityType.CareerMagic, new MainTitleData(eCityType.CareerMagic));
        _dicTitleData.Add(eCityType.CareerPriest, new MainTitleData(eCityType.CareerPriest));
        _dicTitleData.Add(eCityType.GuildBoss, new MainTitleData(eCityType.GuildBoss));
    }

    /// <summary>
    /// Maps the four careers to their city types; any other career gives eCityType.NONE.
    /// </summary>
    public static eCityType GetCityType(eCareerType careerType)
    {
        var cityType = eCityType.NONE;
        switch (careerType)
        {
            case eCareerType.Warrior:
                cityType = eCityType.CareerWarrior;
                break;
            case eCareerType.SwordsMan:
                cityType = eCityType.CareerSwordsMan;
                break;
            case eCareerType.Magican:
                cityType = eCityType.CareerMagic;
                break;
            case eCareerType.Priest:
                cityType = eCityType.CareerPriest;
                break;
        }

        return cityType;
    }

    /// <summary>
    /// Sets the spriteTitle sprite only when the career's title object exists; other careers change
    /// nothing.
    /// </summary>
    public void SetTitlePic(eCareerType careerType)
    {
        MainTitleData titleData = null;
        var unlockSprName = string.Empty;
        switch (careerType)
        {
            case eCareerType.Warrior:
                titleData = _dicTitleData[eCityType.CareerWarrior];

                unlockSprName = "StrAlex";
                break;
            case eCareerType.SwordsMan:
                titleData = _dicTitleData[eCityType.CareerSwordsMan];

                unlockSprName = "StrWalker";
                break;
            case eCareerType.Magican:
                titleData = _dicTitleData[eCityType.CareerMagic];

                unlockSprName = "strWarlock";
                break;
            case eCareerType.Priest:
                titleData = _dicTitleData[eCityType.CareerPriest];

                unlockSprName = "StrShooter";
                break;
        }

        if (titleData != null)
        {
            UISprite spt = null;
            var titleObj = titleData.titleGo;
            if (titleObj != null)
            {
                spt = titleObj.transform.FindChild("spriteTitle").GetComponent<UISprite>();
            }
            if (spt != null)
                spt.spriteName  = unlockSprName;

        }
    }

    /// <summary>
    /// Stores a name only for career titles, whose titleName getter returns this stored value
    /// instead of config text.
    /// </summary>
    public void SetCareerTitleName(eCareerType careerType, string titleName)
    {
        MainTitleData titleData = null;
        switch (careerType)
        {
            case eCareerType.Warrior:
                titleData = _dicTitleData[eCityType.CareerWarrior];
                break;
            case eCareerType.SwordsMan:
                titleData = _dicTitleData[eCityType.CareerSwordsMan];
                break;
            case eCareerType.Magican:
                titleData = _dicTitleData[eCityType.CareerMagic];
                break;
            case eCareerType.Priest:
                titleData = _dicTitleData[eCityType.CareerPriest];
                break;
        }
        if (titleData != null)
        {
            titleData.titleName = titleName;
        }
    }

    /// <summary>
    /// Replacing an entry destroys the old title object first, so the scene never keeps an orphaned
    /// title.
    /// </summary>
    public void AddTitle(eCityType cityType, MainTitleData titleData)
    {
        if (_dicTitleData.ContainsKey(cityType))
        {
            GameObject.Destroy(_dicTitleData[cityType].titleGo);
            _dicTitleData[cityType] = titleData;
        }
        else
            _dicTitleData.Add(cityType, titleData);
    }

    /// <summary>
    /// A city type that is not present is ignored.
    /// </summary>
    public void RemoveTitle(eCityType cityType)
    {
        var dic = GetMainTitleDic();
        if (dic.ContainsKey(cityType))
        {
            MainTitleData data = GetMainTitleDic()[cityType];
            if (data.titleGo != null) GameObject.Destroy(data.titleGo);
            dic.Remove(cityType);
        }
    }

    /// <summary>
    /// Throws KeyNotFoundException for an absent city type.
    /// </summary>
    public MainTitleData GetMainTitleData(eCityType cityType)
    {
        return _dicTitleData[cityType];
    }
    /// <summary>
    /// Returns the live dictionary, so any change a caller makes is seen by every user.
    /// </summary>
    public Dictionary<eCityType, MainTitleData> GetMainTitleDic()
    {
        return _dicTitleData;
    }
}

/// <summary>
/// Per-building title state: the city type, an optional red-point type, a career name and the title
/// object created by UIMainCityTitle.
/// </summary>
public class MainTitleData
{
    public eCityType cityType;
    public RedPointMap.RedPointType hotPoint;
    private string _titleName;
    public GameObject titleGo = null;

    public MainTitleData(eCityType mCityType)
    {
        this.cityType = mCityType;
    }
    public MainTitleData(eCityType mCityType, RedPointMap.RedPointType mHotPoint)
    {
        this.cityType = mCityType;
        this.hotPoint = mHotPoint;
    }
    /// <summary>
    /// Career titles return the name set through SetCareerTitleName, which may be null; other
    /// titles read the name from config.
    /// </summary>
    public string titleName
    {
        get
        {
            switch (cityType)
            {
                case eCityType.CareerPriest:
                case eCityType.CareerMagic:
                case eCityType.CareerSwordsMan:
                case eCityType.CareerWarrior:
                    return _titleName;
                default:
                    return titleCfg.titleName;
            }
        }
        set { _titleName = value; }
    }
    /// <summary>
    /// Maps the four career city types to their careers; any other type gives None.
    /// </summary>
    public eCareerType careerType
    {
        get
        {
            switch (cityType)
            {
                case eCityType.CareerPriest:
                    return eCareerType.Priest;
                case eCityType.CareerMagic:
                    return eCareerType.Magican;
                case eCityType.CareerSwordsMan:
                    return eCareerType.SwordsMan;
                case eCityType.CareerWarrior:
                    return eCareerType.Warrior;
            }
            return eCareerType.None;
        }
    }
    /// <summary>
    /// Shown when config show is 1 or the name is not empty; for example, a career title with no
    /// name set shows only if config show is 1.
    /// </summary>
    public bool isShow
    {
        get
        {
            return titleCfg.show == 1 || !StringUtils.isEmpty(titleName);
        }
    }
    /// <summary>
    /// Picture mode needs config picture 1, and career titles additionally need an absent worship
    /// info.
    /// </summary>
    public bool isPicture
    {
        get
        {
            var isSysActive = titleCfg.picture == 1;
            var conChecker = careerType == eCareerType.None || UIWorshipDataMgr.instance.GetWorshipInfo() == null;
            return isSysActive && conChecker;
        }
    }
    /// <summary>
    /// Looked up afresh on every access, keyed by the city type's integer value as a string.
    /// </summary>
    public CONFIG_mainCity.title titleCfg
    {
        get
        {
            return CONFIG_mainCity.title.GetByKey(((int)cityType).ToString());
        }
    }
    /// <summary>
    /// Always true, so every title registers for red points.
    /// </summary>
    public bool hasRedPoint()
    {
        return true;
    }
}
