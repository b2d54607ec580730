/*
 * Supplies the fields a tip shows for each kind the factory recognises: equipment, fashion items,
 * heroes held in GameData, general items, magic items and their fragments, monsters, fragments and
 * soul stones. Each class looks up its config once in the constructor and keeps it. Getters that
 * read the config return string.Empty when it is missing, so an unknown id gives blank fields.
 * Counts are read from GameData every time a getter runs, so they follow the current inventory.
 * GetModelId reads the config directly and needs it to exist.
 */
using ItemBag;
using NSGameData;

/// <summary>
/// Equipment tip data taken from the hero equipment config.
/// </summary>
class EquipBase : IItemBaseInfo
{
  private HeroEquipCfg cfg;
  public EquipBase(int id)
  {
    cfg = ItemCfgHelper.instance.getHeroEquipCfg(id);
  }

  public string GetShowName()
  {
    return cfg != null ? string.Format("{0}{1}[-]", BaseQualityInfo.Instance(cfg.quality, QualityInfoType.COMMON).GetColor(), cfg.name) : string.Empty;
  }

  public string GetLevelTips()
  {
    return cfg != null ? string.Format(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("190").Text, cfg.level) : string.Empty;
  }

  public string GetCountTips()
  {
    // Fills entry 191 with how many items sharing this config id GameData holds at call time.
    return cfg != null ? string.Format(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("191").Text, GameData.Instance.GetItemCountByModelId(cfg.id)) : string.Empty;
  }

  public string GetShowIcon()
  {
    return cfg != null ? cfg.icon : string.Empty;
  }

  public string GetShowQuality()
  {
    // The quality background comes from GetColortBG, while the name uses GetColor of the same
    // quality.
    return cfg != null ? BaseQualityInfo.Instance(cfg.quality, QualityInfoType.COMMON).GetColortBG() : string.Empty;
  }

  public string GetMoneyIcon()
  {
    // Equip, item, magic and fragment tips pass 1 here; FashionBase passes 2.
    return cfg != null ? SpriteUtil.GetSpecialItemImage(1) : string.Empty;
  }

  public string GetPrice()
  {
    return cfg != null ? cfg.sellPrice.ToString() : string.Empty;
  }

  public string GetItemMark()
  {
    return string.Empty;
  }

  public string GetMagicType()
  {
    return string.Empty;
  }

  public bool IsMonsterMark()
  {
    return false;
  }

  public int GetFightValue()
  {
    return 0;
  }

  public int GetStarLevel()
  {
    return 0;
  }

  public int GetModelId()
  {
    return cfg.id;
  }
}

/// <summary>
/// Fashion special item tip data. parseId keeps the id only when its config was found, so with a
/// missing config it stays 0.
/// </summary>
class FashionBase : IItemBaseInfo
{
  private FashionSpecialItem cfg;
  private int parseId;

  public FashionBase(int id)
  {
    cfg = ItemCfgHelper.instance.GetConfig(id) as FashionSpecialItem;
    if (cfg != null)
    {
      parseId = id;
    }
  }

  public string GetShowName()
  {
    return cfg != null ? string.Format("{0}{1}[-]", BaseQualityInfo.Instance(cfg.quality, QualityInfoType.COMMON).GetColor(), cfg.name) : string.Empty;
  }

  public string GetLevelTips()
  {
    int stageTestId;
    int star;
    // parseFashionSpecialItem derives a stage id and a star value from parseId. A star of -1 picks
    // the fixed text of entry 192, any other star fills entry 193, and a failed parse gives an
    // empty string.
    if (ItemCfgHelper.parseFashionSpecialItem(parseId, out stageTestId, out star))
    {
      if (star == -1)
      {
        return ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("192").Text;
      }
      else
      {
        return string.Format(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("193").Text, star);
      }
    }
    else
    {
      return string.Empty;
    }
  }

  public string GetCountTips()
  {
    // Counts by parseId rather than by a config id, unlike the other item kinds.
    return cfg != null ? string.Format(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("191").Text, GameData.Instance.GetItemCountByModelId(parseId)) : string.Empty;
  }

  public string GetShowIcon()
  {
    // A female main role gets femaleIcon when it is set. If it is empty, a warning is logged and
    // the shared icon is used, as for every other role.
    eSex sex = GameData.MainRole.Sex;
    if (sex == eSex.women && cfg != null)
    {
      if(!string.IsNullOrEmpty(cfg.femaleIcon))
      {
        return cfg.femaleIcon;
      }
      else
      {
        GameDebug.LogWithFormat(GameDebug.LogLevel.WARNING, "没有配置女性时装提示框tips图标");
      }
    }

    return cfg != null ? cfg.icon : string.Empty;
  }

  public string GetShowQuality()
  {
    return cfg != null ? BaseQualityInfo.Instance(cfg.quality, QualityInfoType.COMMON).GetColortBG() : string.Empty;
  }

  public string GetMoneyIcon()
  {
    return cfg != null ? SpriteUtil.GetSpecialItemImage(2) : string.Empty;
  }

  public string GetPrice()
  {
    return cfg != null ? cfg.sellPrice.ToString() : string.Empty;
  }

  public string GetItemMark()
  {
    return string.Empty;
  }

  public string GetMagicType()
  {
    return string.Empty;
  }

  public bool IsMonsterMark()
  {
    return false;
  }

  public int GetFightValue()
  {
    return 0;
  }

  public int GetStarLevel()
  {
    return 0;
  }

  public int GetModelId()
  {
    return cfg.id;
  }
}

/// <summary>
/// Tip data for a hero held in GameData under the given model id. If none is held, hero and cfg
/// both stay null and every string getter returns empty.
/// </summary>
class HeroBase : IItemBaseInfo
{
  private CONFIG_role.RoleCfg cfg;
  private tagRoleData hero;

  public HeroBase(int id)
  {
    hero = GameData.Instance.GetHeroByModelID(id);
    if (hero != null)
    {
      // The role config is found through the held hero's template id, not looked up by the model
      // id directly.
      cfg = ICfgHelper<RoleCfgHelper, CONFIG_role.RoleCfg>.instance.GetByTemplateID(hero.TemplateId);
    }
  }

  public string GetShowName()
  {
    if (hero == null)
    {
      return string.Empty;
    }
    RoleQualityCfg quialityCfg = ICfgHelper<RoleQualityCfgHelper, RoleQualityCfg>.instance.GetCfg(hero.QualityId);
    // The name color comes from the hero's own quality id, with a fixed tag when no quality config
    // exists.
    string strColor = quialityCfg != null ? BaseQualityInfo.Instance(quialityCfg.quality, QualityInfoType.COMMON).GetColor() : "[ffffff]";
    return cfg != null ? string.Format("{0}{1}[-]", strColor, cfg.name) : string.Empty;
  }

  public string GetLevelTips()
  {
    // Shows the held hero's current level through entry 194, the same entry MonsterBase fills with
    // the monster's level.
    return hero != null ? string.Format(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("194").Text, hero.Level) : string.Empty;
  }

  public string GetCountTips()
  {
    return string.Empty;
  }

  public string GetShowIcon()
  {
    return cfg != null ? cfg.battleIcon : string.Empty;
  }

  public string GetShowQuality()
  {
    // cfg is set only when hero was found, so a non-null cfg implies hero is non-null here.
    return cfg != null ? SpriteUtil.GetHeroQuality(hero.QualityId) : string.Empty;
  }

  public string GetMoneyIcon()
  {
    return string.Empty;
  }

  public string GetPrice()
  {
    return string.Empty;
  }

  public string GetItemMark()
  {
    return string.Empty;
  }

  public string GetMagicType()
  {
    return string.Empty;
  }

  public bool IsMonsterMark()
  {
    return false;
  }

  public int GetFightValue()
  {
    return 0;
  }

  public int GetStarLevel()
  {
    return 0;
  }

  public int GetModelId()
  {
    return cfg.modelId;
  }
}

/// <summary>
/// Generic item tip data from the base item config; it has no level line.
/// </summary>
class ItemBase : IItemBaseInfo
{
  private BaseItemCfg cfg;

  public ItemBase(int id)
  {
    cfg = ItemCfgHelper.instance.GetConfig(id);
  }

  public string GetShowName()
  {
    return cfg != null ? string.Format("{0}{1}[-]", BaseQualityInfo.Instance(cfg.quality, QualityInfoType.COMMON).GetColor(), cfg.name) : string.Empty;
  }

  public string GetLevelTips()
  {
    return string.Empty;
  }

  public string GetCountTips()
  {
    return cfg != null ? string.Format(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("191").Text, GameData.Instance.GetItemCountByModelId(cfg.id)) : string.Empty;
  }

  public string GetShowIcon()
  {
    return cfg != null ? cfg.icon : string.Empty;
  }

  public string GetShowQuality()
  {
    return cfg != null ? BaseQualityInfo.Instance(cfg.quality, QualityInfoType.COMMON).GetColortBG() : string.Empty;
  }

  public string GetMoneyIcon()
  {
    return cfg != null ? SpriteUtil.GetSpecialItemImage(1) : string.Empty;
  }

  public string GetPrice()
  {
    return cfg != null ? cfg.sellPrice.ToString() : string.Empty;
  }

  public string GetItemMark()
  {
    return string.Empty;
  }

  public string GetMagicType()
  {
    return string.Empty;
  }

  public bool IsMonsterMark()
  {
    return false;
  }

  public int GetFightValue()
  {
    return 0;
  }

  public int GetStarLevel()
  {
    return 0;
  }

  public int GetModelId()
  {
    return cfg.id;
  }
}

/// <summary>
/// Tip data for the magic configs the factory sends here when magicType is 2. It adds an attack
/// type sprite and reports the config's modleId field as its model id.
/// </summary>
class MagicBase : IItemBaseInfo
{
  private MagicCfg cfg;

  public MagicBase(int id)
  {
    cfg = ItemCfgHelper.instance.GetConfig(id) as MagicCfg;
  }

  public string GetShowName()
  {
    return cfg != null ? string.Format("{0}{1}[-]", BaseQualityInfo.Instance(cfg.quality, QualityInfoType.COMMON).GetColor(), cfg.name) : string.Empty;
  }

  public string GetLevelTips()
  {
    // Entry 195 is shown as is, with no level inserted.
    return cfg != null ? ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("195").Text : string.Empty;
  }

  public string GetCountTips()
  {
    return cfg != null ? string.Format(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("191").Text, GameData.Instance.GetItemCountByModelId(cfg.id)) : string.Empty;
  }

  public string GetShowIcon()
  {
    return cfg != null ? cfg.icon : string.Empty;
  }

  public string GetShowQuality()
  {
    return cfg != null ? BaseQualityInfo.Instance(cfg.quality, QualityInfoType.COMMON).GetColortBG() : string.Empty;
  }

  public string GetMoneyIcon()
  {
    return cfg != null ? SpriteUtil.GetSpecialItemImage(1) : string.Empty;
  }

  public string GetPrice()
  {
    return cfg != null ? cfg.sellPrice.ToString() : string.Empty;
  }

  public string GetItemMark()
  {
    return string.Empty;
  }

  public string GetMagicType()
  {
    // Maps the config's attackType to a sprite name through SpriteUtil.
    return cfg != null ? SpriteUtil.GetMagicAttackType(cfg.attackType) : string.Empty;
  }

  public bool IsMonsterMark()
  {
    return false;
  }

  public int GetFightValue()
  {
    return 0;
  }

  public int GetStarLevel()
  {
    return 0;
  }

  public int GetModelId()
  {
    return cfg.modleId;
  }
}

/// <summary>
/// Reads the same MagicCfg as MagicBase but presents it as a fragment: a fragment mark, compose
/// progress in the count, no level line and no attack type.
/// </summary>
class MagicPieceBase : IItemBaseInfo
{
  private MagicCfg cfg;

  public MagicPieceBase(int id)
  {
    cfg = ItemCfgHelper.instance.GetConfig(id) as MagicCfg;
  }

  public string GetShowName()
  {
    return cfg != null ? string.Format("{0}{1}[-]", BaseQualityInfo.Instance(cfg.quality, QualityInfoType.COMMON).GetColor(), cfg.name) : string.Empty;
  }

  public string GetLevelTips()
  {
    return string.Empty;
  }

  public string GetCountTips()
  {
    if (cfg == null)
    {
      return string.Empty;
    }
    int count = GameData.Instance.GetItemCountByModelId(cfg.id);
    // With a compose config, the count shows progress toward it; for example, 3 held and
    // mate1Count 10 gives "(3/10)". Without one, it falls back to entry 191 filled with the count.
    ComposeCfg composeCfg = ItemCfgHelper.instance.GetItemComposeCfg(cfg.id);
    if (composeCfg == null)
    {
      return string.Format(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("191").Text, count);
    }
    else
    {
      return string.Format("({0}/{1})", count, composeCfg.mate1Count);
    }
  }

  public string GetShowIcon()
  {
    return cfg != null ? cfg.icon : string.Empty;
  }

  public string GetShowQuality()
  {
    return cfg != null ? BaseQualityInfo.Instance(cfg.quality, QualityInfoType.COMMON).GetColortBG() : string.Empty;
  }

  public string GetMoneyIcon()
  {
    return cfg != null ? SpriteUtil.GetSpecialItemImage(1) : string.Empty;
  }

  public string GetPrice()
  {
    return cfg != null ? cfg.sellPrice.ToString() : string.Empty;
  }

  public string GetItemMark()
  {
    // Shares this fixed mark name with PieceBase; soul stones use a different one.
    return "JiaoBiao_SuiPian";
  }

  public string GetMagicType()
  {
    return string.Empty;
  }

  public bool IsMonsterMark()
  {
    return false;
  }

  public int GetFightValue()
  {
    return 0;
  }

  public int GetStarLevel()
  {
    return 0;
  }

  public int GetModelId()
  {
    return cfg.modleId;
  }
}

/// <summary>
/// Monster tip data keyed by the string monster id. isBoss only affects GetCountTips, and
/// IsMonsterMark returns true, unlike every other class in this file.
/// </summary>
class MonsterBase : IItemBaseInfo
{
  private Monster cfg;
  private bool isBoss;

  public MonsterBase(string id, bool isBoss)
  {
    cfg = ICfgHelper<MonsterHelper, Monster>.instance.GetCfg(id);
    this.isBoss = isBoss;
  }

  public string GetShowName()
  {
    // qualityId is stored as text and parsed with int.Parse, which throws when it is not a number.
    return cfg != null ? string.Format("{0}{1}[-]", BaseQualityInfo.Instance(int.Parse(cfg.qualityId), QualityInfoType.COMMON).GetColor(), cfg.name) : string.Empty;
  }

  public string GetLevelTips()
  {
    return cfg != null ? string.Format(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("194").Text, cfg.level) : string.Empty;
  }

  public string GetCountTips()
  {
    // Bosses get a fixed string name whether or not the monster config was found; other monsters
    // get an empty string.
    return isBoss ? "ect_FuBen_BOSS" : string.Empty;
  }

  public string GetShowIcon()
  {
    return cfg != null ? cfg.imageName : string.Empty;
  }

  public string GetShowQuality()
  {
    return cfg != null ? BaseQualityInfo.Instance(int.Parse(cfg.qualityId), QualityInfoType.COMMON).GetColortBG() : string.Empty;
  }

  public string GetMoneyIcon()
  {
    return string.Empty;
  }

  public string GetPrice()
  {
    return string.Empty;
  }

  public string GetItemMark()
  {
    return string.Empty;
  }

  public string GetMagicType()
  {
    return string.Empty;
  }

  public bool IsMonsterMark()
  {
    return true;
  }

  public int GetFightValue()
  {
    return 0;
  }

  public int GetStarLevel()
  {
    return 0;
  }

  public int GetModelId()
  {
    return cfg.modeId;
  }
}

/// <summary>
/// Fragment tip data from PieceCfg; its count follows the same compose-progress rule as
/// MagicPieceBase.
/// </summary>
class PieceBase : IItemBaseInfo
{
  private PieceCfg cfg;

  public PieceBase(int id)
  {
    cfg = ItemCfgHelper.instance.GetConfig(id) as PieceCfg;
  }

  public string GetShowName()
  {
    return cfg != null ? string.Format("{0}{1}[-]", BaseQualityInfo.Instance(cfg.quality, QualityInfoType.COMMON).GetColor(), cfg.name) : string.Empty;
  }

  public string GetLevelTips()
  {
    return string.Empty;
  }

  public string GetCountTips()
  {
    if (cfg == null)
    {
      return string.Empty;
    }
    // Both the held count and the compose config are looked up by the fragment's own id.
    int count = GameData.Instance.GetItemCountByModelId(cfg.id);
    ComposeCfg composeCfg = ItemCfgHelper.instance.GetItemComposeCfg(cfg.id);
    if (composeCfg == null)
    {
      return string.Format(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("191").Text, count);
    }
    else
    {
      return string.Format("({0}/{1})", count, composeCfg.mate1Count);
    }
  }

  public string GetShowIcon()
  {
    return cfg != null ? cfg.icon : string.Empty;
  }

  public string GetShowQuality()
  {
    return cfg != null ? BaseQualityInfo.Instance(cfg.quality, QualityInfoType.COMMON).GetColortBG() : string.Empty;
  }

  public string GetMoneyIcon()
  {
    return cfg != null ? SpriteUtil.GetSpecialItemImage(1) : string.Empty;
  }

  public string GetPrice()
  {
    return cfg != null ? cfg.sellPrice.ToString() : string.Empty;
  }

  public string GetItemMark()
  {
    return "JiaoBiao_SuiPian";
  }

  public string GetMagicType()
  {
    return string.Empty;
  }

  public bool IsMonsterMark()
  {
    return false;
  }

  public int GetFightValue()
  {
    return 0;
  }

  public int GetStarLevel()
  {
    return 0;
  }

  public int GetModelId()
  {
    return cfg.id;
  }
}

/// <summary>
/// Soul stone tip data. Its count line compares the stones held with the amount the linked role
/// config asks for.
/// </summary>
class SoulStoneBase : IItemBaseInfo
{
  private SoulStoneCfg cfg;

  public SoulStoneBase(int id)
  {
    cfg = ItemCfgHelper.instance.GetConfig(id) as SoulStoneCfg;
  }

  public string GetShowName()
  {
    return cfg != null ? string.Format("{0}{1}[-]", BaseQualityInfo.Instance(cfg.quality, QualityInfoType.COMMON).GetColor(), cfg.name) : string.Empty;
  }

  public string GetLevelTips()
  {
    return string.Empty;
  }

  public string GetCountTips()
  {
    if (cfg == null)
    {
      return string.Empty;
    }
    CONFIG_role.RoleCfg roleCfg = null;
    // The held count of the stones themselves, which appears in every outcome below.
    int count = GameData.Instance.GetItemCountByModelId(cfg.id);
    bool exist = true;
    // A composeTargetId above 0 names the hero model that the stones point to. A value of 0 or
    // less uses the main role's config instead and leaves exist true.
    int targetModelId = cfg.composeTargetId;
    if (targetModelId > 0)
    {
      tagRoleData role = GameData.Instance.GetHeroByModelID(targetModelId);
      // When the target hero is not held, exist becomes false and the config is found by model id,
      // so summonNumber replaces risingNumber below.
      if (role == null)
      {
        exist = false;

        roleCfg = ICfgHelper<RoleCfgHelper, CONFIG_role.RoleCfg>.instance.GetByModelId(targetModelId.ToString());
      }
      else
      {
        roleCfg = ICfgHelper<RoleCfgHelper, CONFIG_role.RoleCfg>.instance.GetByTemplateID(role.TemplateId);
      }
    }
    else
    {
      roleCfg = ICfgHelper<RoleCfgHelper, CONFIG_role.RoleCfg>.instance.GetByTemplateID(GameData.MainRole.TemplateId);
    }


    // Without a role config or a nextRoleId, only the held count is shown. Otherwise, for example,
    // 12 held for a target that is not held, with summonNumber 30, gives "(12/30)"; a held target
    // uses risingNumber.
    if (roleCfg == null || string.IsNullOrEmpty(roleCfg.nextRoleId))
    {
      return string.Format(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("191").Text, count);
    }
    else
    {
      return string.Format("({0}/{1})", count, exist ? roleCfg.risingNumber : roleCfg.summonNumber);
    }

  }

  public string GetShowIcon()
  {
    return cfg != null ? cfg.icon : string.Empty;
  }

  public string GetShowQuality()
  {
    return cfg != null ? BaseQualityInfo.Instance(cfg.quality, QualityInfoType.COMMON).GetColortBG() : string.Empty;
  }

  public string GetMoneyIcon()
  {
    // Soul stones show no price or money icon.
    return string.Empty;
  }

  public string GetPrice()
  {
    return string.Empty;
  }

  public string GetItemMark()
  {
    return "JiaoBiao_LingHunShi";
  }

  public string GetMagicType()
  {
    return string.Empty;
  }

  public bool IsMonsterMark()
  {
    return false;
  }

  public int GetFightValue()
  {
    return 0;
  }

  public int GetStarLevel()
  {
    return 0;
  }

  public int GetModelId()
  {
    return cfg.id;
  }
}
