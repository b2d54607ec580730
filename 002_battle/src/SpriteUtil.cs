/*
 * Maps game data to NGUI sprite names, atlases and textures. Most methods look up a config by id
 * through a helper singleton and return one of its fields, falling back to a fixed default or an
 * empty string when the config is missing; others map enum values through switches. The setter
 * methods write the result straight onto a UISprite, UITexture or GameObject. The item lookups
 * report missing configs through GameUtil.ConfigErrorLog.
 */
using System;
using LitJson;
using UnityEngine;
using NSGameData;


public static class SpriteUtil
{
	#region 玩家sprite名称
	public static string GetPlayer()
	{
		// Only eSex.men gets the "_01" variant; every other value falls through to "hero_end".
		eSex sex = GameData.MainRole.Sex;
		if (sex == eSex.men)
		{
            return "hero_end_01";
		}
		return "hero_end";
	}
	#endregion

	#region 物品品质
	/// <summary>
	/// 获得物品的背景框
	/// </summary>
	/// <returns></returns>
	public static string GetGoodsQuality(int type)
	{
        // The quality type selects a COMMON quality entry, whose background sprite name is
        // returned.
        return BaseQualityInfo.Instance(type, QualityInfoType.COMMON).GetColortBG();
	}

	/// <summary>
	/// 英雄头像
	/// </summary>
	/// <param name="heroId"></param>
	/// <returns></returns>
	public static string GetHeroHead(string heroId)
	{
        CONFIG_role.RoleCfg cfg = RoleCfgHelper.instance.GetCfg(heroId);
        // An unknown heroId yields an empty sprite name rather than a default icon.
        if (cfg != null)
            return cfg.battleIcon;

        return string.Empty;
	}

    /// <summary>
    /// 英雄品质
    /// </summary>
    public static string GetHeroQuality(string quality)
    {
        RoleQualityCfg cfg = RoleQualityCfgHelper.instance.GetCfg(quality);

        // A quality id without config falls back to type 0 before the background lookup.
        int type = cfg != null ? cfg.quality : 0;

        return BaseQualityInfo.Instance(type, QualityInfoType.COMMON).GetColortBG();       
    }

    /// <summary>
    /// 英雄品质
    /// </summary>
    public static string GetHeroQuality(eHeroQuality quality)
    {
        // The enum value is used directly as the quality type, so this overload ends in the same
        // lookup as the string one.
        int type = (int)quality;

        return BaseQualityInfo.Instance(type, QualityInfoType.COMMON).GetColortBG();       
    }

    /// <summary>
    /// 巨人攻击模式
    /// </summary>
    /// <param name="attackType"></param>
    /// <returns></returns>
    public static string GetMagicAttackType(int attackType)
    {
        string spriteStr = string.Empty;
        // Unit types other than the two attack kinds leave the name empty.
        switch (attackType)
        {
            case (int)eBattleUnitType.Battle_MonsterType_ATTACK:
                spriteStr = "Gongji_00";
                break;
            case (int)eBattleUnitType.Battle_MonsterType_MAGIC_ATTACK:
                spriteStr = "Gongji_01";
                break;
        }
        return spriteStr;
    }

    /// <summary>
    /// 巨人攻击属性
    /// </summary>
    public static string GetMagicAttrIcon(int attrId)
    {
        string spriteStr = "ecT_BaoShi_1";
        // Ids outside the two listed gem types keep the initial name.
        switch (attrId)
        {
            case (int)eGemType.Diamond:
                spriteStr = "ect_BaoShi_1";
                break;
            case (int)eGemType.SoulAnimal:
                spriteStr = "ect_BaoShi_1";
                break;
        }
        return spriteStr;
    }

    public static string GetMonsterQuality(string colorId)
    {
        RoleQualityColorCfg qualityColorCfg = RoleQualityColorCfgHelper.instance.GetCfg(colorId);

        // A missing color config gives an empty name.
        return qualityColorCfg == null ? string.Empty : qualityColorCfg.QualityBG;

    }

    /// <summary>
    /// 怪物头像
    /// </summary>
    public static string GetMonsterHead(string id, bool isOpen)
    {
        string spriteStr = id + "_map";
        // Example: id "1001" with isOpen false gives "1001_map_grey"; with isOpen true it gives
        // "1001_map".
        spriteStr += !isOpen ? "_grey" : string.Empty;
        return spriteStr;
    }

	public static string GetHeroJob(int heroJob)
	{
		string spriteName = string.Empty;
		// Jobs not listed return an empty name; MALE_WARRIOR and YELLOW_WOMAN share one sprite.
		switch (heroJob)
		{
		case (int)eHeroJob.MALE_WARRIOR:
            spriteName = "JiaoBiao_FuShi";
			break;
		case (int)eHeroJob.MALE_MAGE:
			spriteName = "JiaoBiao_LiShi";
			break;
        case (int)eHeroJob.YELLOW_WOMAN:
            spriteName = "JiaoBiao_FuShi";
            break;
        case (int)eHeroJob.ELVES_L:
            spriteName = "JiaoBiao_JiSi";
            break;
        case (int)eHeroJob.ELVES_F:
            spriteName = "JiaoBiao_XingZhe";
            break;
        }
		return spriteName;
	}

	public static string GetHeroCamp(int heroJob)
	{
		string sprteiName = string.Empty;
		// Only four jobs have a camp sprite; any other value returns an empty name.
		switch (heroJob)
		{
        case (int)eHeroJob.MALE_WARRIOR:
            sprteiName = "JiaoBiao_Jin";
            break;
        case (int)eHeroJob.MALE_MAGE:
            sprteiName = "JiaoBiao_Kun";
            break;
        case (int)eHeroJob.ELVES_F:
            sprteiName = "JiaoBiao_Lai";
            break;
        case (int)eHeroJob.ELVES_L:
            sprteiName = "JiaoBiao_Gu";
            break;
		}
		return sprteiName;
	}

	/// <summary>
	/// 设置头像
	/// </summary>
	public static void SetHeadImageByID(UISprite sprite, string imageID)
	{
		// Both values come from the same head config; without one, the atlas becomes null while
		// the name falls back to the default head sprite.
		sprite.atlas = GetHeadImageAtlas(imageID);
		sprite.spriteName = GetHeadImage(imageID);
	}


	/// <summary>
	/// 获得头像
	/// </summary>
	/// <param name="imageId"></param>
	/// <returns></returns>
	public static string GetHeadImage(string imageId)
	{
		string spriteName = "Role_Head/head_hero";
        // Unknown image ids keep the default sprite name set above.
        var cfg = HeadCfgHelper.GetHeadCfgByImageId(imageId);
		if (cfg != null)
		{
			spriteName = cfg.spriteName;
		}
		return spriteName;
	}

	public static UIAtlas GetHeadImageAtlas(string imageId)
	{
        var cfg = HeadCfgHelper.GetHeadCfgByImageId(imageId);
		if (cfg != null)
		{
			return UIAtlasUtil.Create(cfg.atlas);
		}
		return null;
	}

	public static Texture GetHeadImageTexture(string imageId)
	{
        var cfg = HeadCfgHelper.GetHeadCfgByImageId(imageId);
		if (cfg == null)
		{
			// A missing config gives an empty Texture object, so callers always get a non-null
			// value.
			return new Texture();
		}
        // The config's sprite name plus ".png" is used as the resource path.
        return AssetManager.Instance.LoadRes(cfg.spriteName + ".png", typeof(Texture)) as Texture;
	}

    /// <summary>
    /// Extension on GameObject; does nothing when the config is missing or the object has no
    /// UITexture. The load result is cast to Texture2D, so a resource of another type assigns null.
    /// </summary>
    public static void SetHeadImage(this GameObject iconGO, string headImage)
    {
        var cfg = HeadCfgHelper.GetHeadCfgByImageId(headImage);
        if (cfg != null)
        {
            Texture2D texture = AssetManager.Instance.LoadRes(cfg.spriteName + ".png", typeof(object)) as Texture2D;
            UITexture iconTexture = iconGO.GetComponent<UITexture>();
            if (iconTexture != null)
                iconTexture.mainTexture = texture;
        }
    }

	/// <summary>
	/// 设置头像上的框
	/// </summary>
	/// <param name="boxSprite"></param>
	/// <param name="imageId"></param>
	public static void SetHeadFrameImage(this UISprite boxSprite, string imageId)
	{
		if (boxSprite == null)
		{
			return;
		}
        var cfg = HeadBoxCfgHelper.GetHeadBoxByImageId(imageId);
		if (cfg != null)
		{
			var atlas = UIAtlasUtil.Create(cfg.atlas);
			// The atlas is replaced only when its name differs from the configured one, leaving a
			// matching atlas untouched.
			if (!boxSprite.atlas.name.Equals(atlas.name))
            { 
				boxSprite.atlas = atlas;
            }
		}
		// Without a config, the sprite name falls back to "bg_ShouYe_head" on whatever atlas the
		// sprite already has.
		string spriteName = "bg_ShouYe_head";
		if (cfg != null)
		{
			spriteName = cfg.spriteName;
		}
		boxSprite.spriteName = spriteName;
	}

	public static UIAtlas GetHeadFrameImageAtlas(string imageId)
	{
        var cfg = HeadBoxCfgHelper.GetHeadBoxByImageId(imageId);
		if (cfg != null)
		{
			return UIAtlasUtil.Create(cfg.atlas);
		}
		return null;
	}
	#endregion
    /// <summary>
    /// 获得特殊道具的图片名
    /// </summary>
    /// <param name="type"> 8000 - 8099 功能类道具 8100 - 8199 大turn资源类 8200 - 8399 宝箱消化物品 8400 - 8499 资源中转道具</param>
    /// <returns></returns>
    public static string GetSpecialItemImage(int type)
    {
        // The cast yields null when the id exists but belongs to another item config type, which
        // is logged like a missing id.
        SpecialItemCfg cfg = ItemCfgHelper.instance.GetConfig(type) as SpecialItemCfg;
        if (cfg == null)
        {
            GameUtil.ConfigErrorLog("SpecialItemCfg没有ID为" + type + "的数据");
            return string.Empty;
        }
        // Example: "Item/potion" becomes "potion"; the 5 strips exactly the "Item/" prefix.
        // GetSpecialIconImagePath does the same, while GetSpecialItemImagePath keeps the prefix.
        if (cfg.icon.StartsWith("Item/")) return cfg.icon.Substring(5);
        return cfg.icon;
    }

    public static string GetSpecialItemImagePath(int type)
    {
        SpecialItemCfg cfg = ItemCfgHelper.instance.GetConfig(type) as SpecialItemCfg;
        if (cfg == null)
        {
            GameUtil.ConfigErrorLog("SpecialItemCfg没有ID为" + type + "的数据");
            return string.Empty;
        }
        return cfg.icon;
    }

    public static string GetSpecialIconImagePath(int type)
    {
        SpecialItemCfg cfg = ItemCfgHelper.instance.GetConfig(type) as SpecialItemCfg;
        if (cfg == null)
        {
            GameUtil.ConfigErrorLog("SpecialItemCfg没有ID为" + type + "的数据");
            return string.Empty;
        }
        if (cfg.icon.StartsWith("Item/")) return cfg.icon.Substring(5);
        return cfg.icon;
    }

    /// <summary>
    /// 根据物品ID,设置对应的sprite
    /// </summary>
    /// <param name="id">物品ID</param>
    /// <param name="sprite">需要更改的sprite</param>
    /// <returns>返回是否成功</returns>
    public static bool setSpriteByID(int id, UISprite sprite)
    {
        string report = string.Empty;
        BaseItemCfg data = ItemCfgHelper.instance.GetConfig(id);
        if (data == null)
        {
            report = "BaseItemCfg没有ID为" + id + "的数据";
            GameUtil.ConfigErrorLog(report);
            return false;
        }
        // The name is set before the atlas loads, so if the atlas fails the sprite carries the new
        // name with its previous atlas.
        sprite.spriteName = data.icon;
        // The atlas path is built from the config's atlas name, e.g. "Common" becomes
        // "Assets/UIPrefab/Textures/Common.prefab".
        UIAtlas atlas = UIAtlasUtil.Create("Assets/UIPrefab/Textures/" + data.atlas+ ".prefab");
        if (atlas == null)
        {
            report = "  load atlas error:    " + "Assets/UIPrefab/Textures/" + data.atlas + ".prefab";
            GameUtil.ConfigErrorLog(report);
            return false;
        }
        sprite.atlas = atlas;
        return true;
    }
    //获取职业图标
    public static string GetCareerIcon(string qualityId)
    {
        // Default career icon for quality ids without a config.
        string careerIconStr = "JiaoBiao_Chu";
        RoleQualityCfg roleQualityInfo = RoleQualityCfgHelper.instance.GetCfg(qualityId);
        if (roleQualityInfo==null)
        {
            return careerIconStr;
        }
        return roleQualityInfo.careerIcon;
    }
    //获取职业名字
    public static string GetCareerName(string qualityId)
    {
        // The fallback text is read from entry "73" before the lookup, even when the config is
        // found.
        string careerName = CodeChineseHelper.instance.GetCfg("73").Text;
        RoleQualityCfg roleQualityInfo = RoleQualityCfgHelper.instance.GetCfg(qualityId);
        if (roleQualityInfo == null)
        {
            return careerName;
        }

        return roleQualityInfo.careerName;
    }
}
