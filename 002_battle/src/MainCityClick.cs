/*
 * Registers the main city's clickable buildings and turns a click on one into opening its screen.
 * The manager constructor finds the fixed buildings under the scene node, stores each as a
 * CityData keyed by eCityType, and gives every one the same press and click handlers;
 * AddCityObject and DelCityObject change that map later. A click resolves the object to its type
 * and checks the open level or group membership. It then opens the screen at once or first walks
 * the hero to a configured position. The chosen type waits in currentCityType until OpenBuildingUI
 * consumes it.
 */
using System;
using System.Collections.Generic;
using MultiTasks;
using UIEventSystem;
using UnityEngine;
/// <summary>
/// Read-only description of one building: its scene object, whether it can be used at all, its city
/// type, and the open level that gates it, where the default NONE means no gate.
/// </summary>
public class CityData{
	public readonly GameObject go;
	public readonly bool isOpen;
	public readonly eCityType cityType;
	public readonly eOpenLevelType levelType;		
	public CityData(GameObject _clickObject, bool _isOpen, eCityType _cityType,eOpenLevelType mLevelType = eOpenLevelType.NONE){
		go = _clickObject;
		isOpen = _isOpen;
		cityType = _cityType;
		levelType = mLevelType;
	}
}
public class MainCityBuildingMgr{

	// 建筑类型
	private GameObject m_guildBuilding, m_secretAreaBuilding, m_shopBuilding, m_GambleBuilding, m_activityBuilding, m_arenaBuilding,
		m_careerWarriorBuilding, m_careerSwordsBuilding, m_careerMagicBuilding, m_careerPriestBuilding,
		m_GuildBossBuilding,m_GuildInstanceBuilding;
	/// <summary>
	/// Set by setClickGuideCallBack and cleared after a single use in OpenBuildingUI.
	/// </summary>
	public Action<GameObject> m_ClickBuildingUI;
    
	/// <summary>
	/// Type chosen by the last accepted click; OpenBuildingUI reads it and resets it to NONE.
	/// </summary>
	eCityType currentCityType;

	private GameObject m_pressBuilding;
	private Dictionary<eCityType, CityData> m_cityHash;
	
	public MainCityBuildingMgr(GameObject cityObject)
	{
		m_cityHash = new Dictionary<eCityType, CityData>();		
		var building = cityObject.FindCom("ScenesBuilding/main city/scene");

		m_guildBuilding = building.FindCom("Guild_Building");//公会
		m_secretAreaBuilding = building.FindCom("SecretArea_Building");//护符
		m_shopBuilding = building.FindCom("Shop_Building");				//商店
		m_GambleBuilding = building.FindCom("Altar_Building");					//垂钓
		m_activityBuilding = building.FindCom("Activity_Building");		//诺亚方舟
		m_arenaBuilding = building.FindCom("Arena_Building");			//神武殿	(巅峰之都)
		

		//build 职业神殿
        m_careerWarriorBuilding = building.FindCom("Warrior_Building");
        m_careerSwordsBuilding = building.FindCom("Swords_Building");
        m_careerMagicBuilding = building.FindCom("Magic_Building");
        m_careerPriestBuilding = building.FindCom("Priest_Building");

		//公会地宫building
		m_GuildBossBuilding = building.FindCom("Guild_Boss");
		m_GuildInstanceBuilding = building.FindCom("Guild_Instance");

		

		m_cityHash = new Dictionary<eCityType, CityData>();

		// Eleven buildings are registered, all with isOpen true; the four career temples share the
		// WORSHIP level and GuildBoss uses the GUILD level.
		m_cityHash.Add(eCityType.Guild, new CityData(m_guildBuilding, true, eCityType.Guild, eOpenLevelType.GUILD));
		m_cityHash.Add(eCityType.SecretArea, new CityData(m_secretAreaBuilding, true, eCityType.SecretArea, eOpenLevelType.SECRET_AREA));
		m_cityHash.Add(eCityType.Shop, new CityData(m_shopBuilding, true, eCityType.Shop, eOpenLevelType.SHOP));
		m_cityHash.Add(eCityType.Gamble, new CityData(m_GambleBuilding, true, eCityType.Gamble, eOpenLevelType.GAMBLE));
		m_cityHash.Add(eCityType.Activity, new CityData(m_activityBuilding, true, eCityType.Activity, eOpenLevelType.TRIAL2));
		m_cityHash.Add(eCityType.Arena, new CityData(m_arenaBuilding, true, eCityType.Arena, eOpenLevelType.ARENA));
        m_cityHash.Add(eCityType.CareerWarrior, new CityData(m_careerWarriorBuilding, true, eCityType.CareerWarrior,eOpenLevelType.WORSHIP));
        m_cityHash.Add(eCityType.CareerSwordsMan, new CityData(m_careerSwordsBuilding, true, eCityType.CareerSwordsMan, eOpenLevelType.WORSHIP));
        m_cityHash.Add(eCityType.CareerMagic, new CityData(m_careerMagicBuilding, true, eCityType.CareerMagic, eOpenLevelType.WORSHIP));
        m_cityHash.Add(eCityType.CareerPriest, new CityData(m_careerPriestBuilding, true, eCityType.CareerPriest, eOpenLevelType.WORSHIP));
        m_cityHash.Add(eCityType.GuildBoss, new CityData(m_GuildBossBuilding, true, eCityType.GuildBoss,eOpenLevelType.GUILD));

        // Captured by the one press handler shared by all buildings, so only the latest
        // highlight's undo action is held.
        var DeHighLight = default(Action);
		hightLight = ((go, state)=> {
            GameDebug.LogWithFormat(GameDebug.LogLevel.NONE, "onPress,name={0},state={1}", go.name, state);
		    // A press highlights only while the main mask is not shown; a release, or a press
		    // while the mask is shown, passes the held undo action to DoOnceNull.
		    if (state && !UIMainMask.IsShow()) {
		        DeHighLight = MainCityShaderMgr.instance.HighLight(go);
                GameDebug.LogWithFormat(GameDebug.LogLevel.NONE, "HighLight name={0},state={1}", go.name, state);
            }else
                DeHighLight.DoOnceNull();
        });
		
		onClick = ((go)=>{
            // While the main mask is shown, a click is only logged.
            if (!UIMainMask.IsShow()) {
                GameFramework.SoundManager.Instance.PlayEffectSound("Assets/Sounds/UI/UI_click.mp3");
				OnClickBuilding(go);
			}	
            GameDebug.LogWithFormat(GameDebug.LogLevel.NONE, "onClick,name={0}", go.name);
		});
        // 给city[] 加上UIEventListener 事件
        foreach (var item in m_cityHash) {
			var lisenter = item.Value.go.GetEvtListener ();
			lisenter.onPress = hightLight;
			lisenter.onClick = onClick;
		}
	}
	public void setClickGuideCallBack(Action<GameObject> callBack)
	{
		m_ClickBuildingUI = callBack;
	}

    Action cancelOpenBuildingUI;
    public void OpenBuildingUI()
	{
        cancelOpenBuildingUI.DoOnceNull();
        UIMainMask.HideView();
        var ty = currentCityType;
        // Reset before opening, so if both the hero's arrival and the fallback timer call this
        // method, the second call reaches the NONE case and returns.
        currentCityType = eCityType.NONE;

		try 
		{
			//打开界面
			switch (ty) {
				case eCityType.NONE:
					return;
				case eCityType.MainHero:
                    RoleLogic.Show();
					break;
				case eCityType.Guild:
                    GroupMainLogic.ShowGuildEntry();
					break;
				case eCityType.SecretArea:
                    GroupSecretEntryLogic.Show();

					break;
				case eCityType.Shop:
                    StoreMgr.instance.ShowStoreView(eStoreType.General);
					break;
				case eCityType.Gamble:
                    GambleCity.instance.Show();

					break;
				case eCityType.Activity:
					PVEEntryLogic.show();
					break;
				case eCityType.Arena:
					UIPVPEntry.Show(false);
					break;
                
				case eCityType.CareerWarrior:
					UIWorshipLogic.instance.Show(eCareerType.Warrior);
					break;
				case eCityType.CareerSwordsMan:
					UIWorshipLogic.instance.Show(eCareerType.SwordsMan);
					break;
				case eCityType.CareerMagic:
					UIWorshipLogic.instance.Show(eCareerType.Magican);
					break;
				case eCityType.CareerPriest:
					UIWorshipLogic.instance.Show(eCareerType.Priest);
					break;

                // 神秘商店 ， 添加了商店类型 secret
				case eCityType.SecretStore: // 跨界交流
                    //打开商店
                    StoreMgr.instance.ShowStoreView(eStoreType.Secret, true);
					break;
				case eCityType.BlackmarkStore://公会勋章商店
                    StoreMgr.instance.ShowStoreView(eStoreType.Blackmark, true);
				    break;
				case eCityType.GuildBoss://公会地宫
					GroupCopyMainLogic.ShowGroupCopyUI();
					break;
			}
			// Skipped when the switch returned early on NONE; otherwise the guide callback gets
			// the clicked object once and is then cleared.
			if (m_ClickBuildingUI != null)
			{
				m_ClickBuildingUI(clickObject);
				m_ClickBuildingUI = null;
			}
		} catch(Exception e) {
			// An exception from opening a screen is logged here and does not reach the click
			// handler.
			GameDebug.LogException (e, "打开窗口报错");
		}
    }

    private void DoOpenBuilding(eCityType ty) {

        // The config key is the enum's integer value as a string, so a type with value 3 looks up
        // "3".
        var id = ((int)ty).ToString();
        var npc = CONFIG_mainCity.cityPostion.GetByKey(id);
        if (npc != null && npc.walk == 1) {
            // 英雄过去
            var pos = new Vector3(npc.posX, npc.posY, npc.posZ);
            cancelOpenBuildingUI.DoOnceNull();
            // With walk set to 1, OpenBuildingUI is the callback for RunToNPC and also for this
            // timer with delay 2, so the screen opens even if the hero never arrives.
            cancelOpenBuildingUI = MultiTasks.AsynUITask.Run(2, () => {
                cancelOpenBuildingUI = null; OpenBuildingUI();
            });
            MainCityHeroMove.instance.RunToNPC(pos, OpenBuildingUI);
            UIEventSystem.UIEventMgr.Raise(MainCityEvents.PlayerMoveToBuilder.ToString(), pos);
        }
        else {
            // With no walking entry, the click position is raised as an event and the screen opens
            // at once.
            UIEventSystem.UIEventMgr.Raise(UIMainView.MainViewEvents.ClickNpc.ToString(), clickObject.transform.position);
            OpenBuildingUI();
        }
    }
    GameObject clickObject;	
    public void OnClickBuilding(GameObject clickObject)
	{
        if (clickObject == null) {
            return;
        }
        this.clickObject = clickObject;
        var cityType = GetCityTypeByGameObject(clickObject);
        if (cityType == eCityType.NONE) {
            return;
        }
        // The type came from a scan of this same dictionary, so the indexer finds it.
        var type = m_cityHash[cityType];
        if (type == null) {
            return;
        }

        currentCityType = type.cityType;
        // Activity is gated by the role's level against the PVE open level, SecretArea by open
        // level and group membership, and every other type by its registered levelType with a tip.
        if (type.isOpen) {
            if (type.cityType == eCityType.Activity)
            {
                int openLevel= PVEEntryLogic.getMineOpenLevel();
                if (NSGameData.GameData.MainRole.Level>=openLevel)
                {
                    DoOpenBuilding(type.cityType);
                }
                else
                {
                    // The tip is built from two configured texts with the required level placed
                    // between them.
                    UIMsgTips.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("361").Text+openLevel+ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("993").Text);
                }
            }
            else if (type.cityType == eCityType.SecretArea)
            {
                OpenGroupSecret(type);
            }
            else if(isOpenLevel(type.levelType))
            {
                DoOpenBuilding(type.cityType);
            }
		} else {
            GameUtil.FunctionNotOpen();
		}
	}

    void OpenGroupSecret(CityData cityData)
    {
        // The open level must pass first; a player without a group then gets a message instead of
        // the screen.
        if (!isOpenLevel(cityData.levelType)) return;
        if (!UserGroupDataHolder.Instance.hasGroup())
        {
            UIMsgTips.Show(GroupSecretUtil.GroupCheck);
            return;
        }
        DoOpenBuilding(cityData.cityType);
    }


    /// <summary>
    /// Checks without showing tips; level is used only for Activity, and other types are mapped to
    /// an open-level type and checked.
    /// </summary>
    public static bool isBuilderOpen(eCityType type, int level) {
        if (type == eCityType.Activity) {
            var openLevel = PVEEntryLogic.getMineOpenLevel();
            return level >= openLevel;
        }
        var key = ConverCityTypeToLevelType(type);
        return isOpenLevel(key,false);
    }

    private static eOpenLevelType ConverCityTypeToLevelType(eCityType type) {
        switch (type) {
            case eCityType.Guild:
                return eOpenLevelType.GUILD;
            case eCityType.SecretArea:
                return eOpenLevelType.SECRET_AREA;
            case eCityType.Shop:
                return eOpenLevelType.SHOP;
            case eCityType.Gamble:
                // Gamble and Activity map to NONE here, which isOpenLevel treats as open.
                return eOpenLevelType.NONE;
            case eCityType.Activity:
                return eOpenLevelType.NONE;
            case eCityType.Arena:
                return eOpenLevelType.ARENA;
            case eCityType.SecretStore: // 跨界交流
                return eOpenLevelType.SECRET_SHOP;
            case eCityType.BlackmarkStore://公会勋章商店
                return eOpenLevelType.Blackmark_SHOP;
            case eCityType.CareerWarrior:
            case eCityType.CareerSwordsMan:
            case eCityType.CareerMagic:
            case eCityType.CareerPriest:
                return eOpenLevelType.WORSHIP;
            case eCityType.GuildBoss:
                return eOpenLevelType.GUILD;
            default:
                return eOpenLevelType.NONE;
        }
    }

    private static bool isOpenLevel(eOpenLevelType levelType,bool isShowTip = true) {
        // NONE skips the OpenLevelLimitHelper query and counts as open.
        if (levelType == eOpenLevelType.NONE) {
            return true;
        }
		return OpenLevelLimitHelper.instance.CheckOpenIsTips (levelType,isShowTip);
    }
	
    public eCityType GetCityTypeByGameObject(GameObject go) {
        // Linear scan that returns the first entry whose object matches, or NONE when none does.
        foreach (var item in m_cityHash) {
            if(item.Value.go == go) {
                return item.Value.cityType;
            }
        }
        return eCityType.NONE;
    }

    public GameObject GetGameObjectByCityType(eCityType cityType)
    {

        foreach (var item in m_cityHash)
        {
            if (item.Value.cityType == cityType)
            {
                return item.Value.go;
            }
        }

		return null;

    }

	// 增加城镇物体(比如神秘紫陆公输)
    public void AddCityObject(eCityType cityType, CityData cityData)
    {
        if (cityData == null || cityData.go == null)
        {
            return;
        }

        // A type already present is overwritten, so the newer object takes its slot.
        if (!m_cityHash.ContainsKey(cityType))
        {
            m_cityHash.Add(cityType, cityData);
        }
        else {
            m_cityHash[cityType] = cityData;
        }

        var lisenter = cityData.go.GetEvtListener();
        lisenter.onPress = hightLight;
        lisenter.onClick = onClick;

        GameDebug.LogWithFormat(GameDebug.LogLevel.NONE, "AddCityObject,cityType={0},name={1}", cityType, cityData.go.name);

    }

	// 删除城镇物体(比如神秘紫陆公输)
    public void DelCityObject(eCityType cityType)
    {
        // Deleting an absent type does nothing except log.
        if (m_cityHash.ContainsKey(cityType))
        {
            m_cityHash.Remove(cityType);
        }
        GameDebug.LogWithFormat(GameDebug.LogLevel.NONE, "DelCityObject,cityType={0}", cityType);
    }

	public bool IsHasCityObject(eCityType type)
	{
		return m_cityHash.ContainsKey(type);
	}

	UIEventListener.BoolDelegate hightLight;

	Action<GameObject> onClick;
}
