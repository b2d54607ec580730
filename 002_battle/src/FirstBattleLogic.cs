/*
 * Sets up the scripted opening battle from the story battle config of copy CopyCfgHelper.MOVIE. It
 * picks the player role by the main role's sex, then adds the player at position 0 and the four
 * configured heroes at positions 1 to 4 to our team, each carrying a temporary magic item of the
 * configured ID and level. It then fills BattleInfo with the copy, plot level, memory setting,
 * prologue mode and scene type, and suppresses the result screen. A Lua implementation of
 * InitData, when one is present, replaces all of this.
 */
using System.Collections.Generic;
using battle;

public class FirstBattleLogic
{
	public FirstBattleLogic()
	{
	}
	
	public static void InitData()
	{
		if(CSharpFunctionToLua.Check("FirstBattleLogic", "InitData"))
		{
			CSharpFunctionToLua.CallLuaFunction("FirstBattleLogic", "InitData");
			return;
		}
		int copyId = CopyCfgHelper.MOVIE;
		StoryBattleCfg cfg = ICfgHelper<StoryBattleCfgHelper,StoryBattleCfg>.instance.GetStoryBattleCfg(copyId+"");
		CopyCfg copyCfg = CopyCfgHelper.Instance.GetCopyCfg(copyId);
		CONFIG_role.RoleCfg playerCfg;
		// Sex 0 selects femaleID; any other value selects maleID.
		if ((int)NSGameData.GameData.MainRole.Sex == 0)
		{
			playerCfg = ICfgHelper<RoleCfgHelper, CONFIG_role.RoleCfg>.instance.GetCfg(cfg.femaleID);
		}
		else
		{
			playerCfg = ICfgHelper<RoleCfgHelper, CONFIG_role.RoleCfg>.instance.GetCfg(cfg.maleID);
		}

		SetPlayerData(playerCfg, cfg.magicID, cfg.magicLevel);

		List<CONFIG_role.RoleCfg> heroList = new List<CONFIG_role.RoleCfg>();

		// Heroes are added in hero1 to hero4 order, which sets their positions 1 to 4.
		heroList.Add(ICfgHelper<RoleCfgHelper, CONFIG_role.RoleCfg>.instance.GetCfg(cfg.hero1ID));
		heroList.Add(ICfgHelper<RoleCfgHelper, CONFIG_role.RoleCfg>.instance.GetCfg(cfg.hero2ID));
		heroList.Add(ICfgHelper<RoleCfgHelper, CONFIG_role.RoleCfg>.instance.GetCfg(cfg.hero3ID));
		heroList.Add(ICfgHelper<RoleCfgHelper, CONFIG_role.RoleCfg>.instance.GetCfg(cfg.hero4ID));

		SetHeroData(heroList, cfg.magicID, cfg.magicLevel);
		BattleInfo.Instance.CopyID = copyId;
		BattleInfo.Instance.NoNeedShowBattleResult = true;

        BattleInfo.Instance.PlotDesc = copyCfg.storyLevel;

        BattleInfo.Instance.LowSetting = SpecialEvent.LowMem;

        BattleInfo.Instance.battleMode = eBattleMode.PROLOGRE_PVE;
        BattleInfo.Instance.SceneType = (BattleSceneType)copyCfg.battleType;
	}

    private static void SetPlayerData(CONFIG_role.RoleCfg playerCfg, int magicId, int magicLevel )
    {
        tagMagicData magicData = tagMagicData.CreateMagicItem(magicId, magicLevel, ItemBag.EItemAttributeType.EIAT_TEMP);
        BattleRoleData ourPerson = new BattleRoleData(playerCfg, true, 0, CreatePlayerFightForce(playerCfg), magicData);
        BattleRoleControl.Instance.AddRoleDataToOurTeam(0, ourPerson);
    }

   

    static void SetHeroData(List<CONFIG_role.RoleCfg> heroList, int magicId, int magicLevel)
    {
        // A single magic item object is created here and passed to every hero in the list, while
        // the player gets a separate one in SetPlayerData.
        tagMagicData magicData = tagMagicData.CreateMagicItem(magicId, magicLevel, ItemBag.EItemAttributeType.EIAT_TEMP);
        int heroPosIndex = 1;
        for (int i = 0; i < heroList.Count; i++)
        {
            CONFIG_role.RoleCfg cfg = heroList[i];
            BattleRoleData data = new BattleRoleData(cfg, false, heroPosIndex, CreateHeroFightForce(cfg), magicData);
            BattleRoleControl.Instance.AddRoleDataToOurTeam(0, data);
            heroPosIndex++;
        }

        
    }

    /// <summary>
    /// The player and hero fight forces come from the same factory call.
    /// </summary>
    private static FightForce CreatePlayerFightForce(CONFIG_role.RoleCfg roleCfg)
    {
        FightForce fightForce = FightForceFactory.CreateRoleFightForce(roleCfg);
        return fightForce;
    }

    static FightForce CreateHeroFightForce(CONFIG_role.RoleCfg roleCfg)
    {
        FightForce fightForce = FightForceFactory.CreateRoleFightForce(roleCfg);
        return fightForce;
    }
}
