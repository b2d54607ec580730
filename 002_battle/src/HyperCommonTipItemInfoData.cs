/*
 * Builds tip data for hyperlink tips, where the values come from config and the caller's arguments
 * rather than from the player's state. CustomBaseData is a plain holder: builders fill it through
 * set-only properties, and readers get the values back through the IItemBaseInfo getters.
 * EquipCustomBaseData and HeroCustomBaseData look up their config once in the constructor. Their
 * GetCustomBaseData returns null if the config was not found, and otherwise returns a new, filled
 * CustomBaseData on each call.
 */
using ItemBag;

/// <summary>
/// Any field a builder leaves unset keeps its default: null for strings and 0 for ints.
/// </summary>
class CustomBaseData : IItemBaseInfo
{
  private string showName;
  private string levelTips;
  private string countTips;
  private string showIcon;
  private string showQuality;
  private string moneyIcon;
  private string price;
  private string itemMark;
  private string magicType;

  private int fight;
  private int star;
  private int modelId;

  public CustomBaseData()
  {
    
  }

  public int ModelId
  {
    set
    {
      modelId = value;
    }
  }

  public int Fight
  {
    set
    {
      fight = value;
    }
  }

  public int Star
  {
    set
    {
      star = value;
    }
  }

  public string ShowName
  {
    set
    {
      showName = value;
    }
  }

  public string LevelTips
  {
    set
    {
      levelTips = value;
    }
  }

  public string CountTips
  {
    set
    {
      countTips = value;
    }
  }

  public string ShowIcon
  {
    set
    {
      showIcon = value;
    }
  }

  public string ShowQuality
  {
    set
    {
      showQuality = value;
    }
  }

  public string MoneyIcon
  {
    set
    {
      moneyIcon = value;
    }
  }

  public string Price
  {
    set
    {
      price = value;
    }
  }

  public string ItemMark
  {
    set
    {
      itemMark = value;
    }
  }

  public string MagicType
  {
    set
    {
      magicType = value;
    }
  }

  public string GetShowName()
  {
    return showName;
  }

  public string GetLevelTips()
  {
    return levelTips;
  }

  public string GetCountTips()
  {
    return countTips;
  }

  public string GetShowIcon()
  {
    return showIcon;
  }

  public string GetShowQuality()
  {
    return showQuality;
  }

  public string GetMoneyIcon()
  {
    return moneyIcon;
  }

  public string GetPrice()
  {
    return price;
  }

  public string GetItemMark()
  {
    return itemMark;
  }

  public string GetMagicType()
  {
    return magicType;
  }

  public bool IsMonsterMark()
  {
    return false;
  }

  public int GetFightValue()
  {
    return fight;
  }

  public int GetStarLevel()
  {
    return star;
  }

  public int GetModelId()
  {
    return modelId;
  }
}

class EquipCustomBaseData : IHyperBaseData
{
  private HeroEquipCfg cfg;

  public EquipCustomBaseData(int cfgId)
  {
    cfg = ItemCfgHelper.instance.getHeroEquipCfg(cfgId);
  }

  public IItemBaseInfo GetCustomBaseData()
  {
    if (cfg == null)
    {
      return null;
    }

    // Count, price, money icon, mark and magic type are not set here, so they stay null.
    CustomBaseData data = new CustomBaseData();
    data.ShowName = string.Format("{0}{1}[-]", BaseQualityInfo.Instance(cfg.quality, QualityInfoType.COMMON).GetColor(), cfg.name);
    data.ShowIcon = cfg.icon;
    data.ShowQuality = SpriteUtil.GetGoodsQuality(cfg.quality);
    // Appends the level to the text of config entry 196 by concatenation, whereas EquipBase passes
    // the level to its entry as a format argument.
    data.LevelTips = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("196").Text + cfg.level;

    return data;
  }
}

class HeroCustomBaseData : IHyperBaseData
{
  private CONFIG_role.RoleCfg cfg;
  private string qualityId;
  private int level;
  private int star;
  private int fight;

  public HeroCustomBaseData(int modelId, string qualityId, int level, int star = 1, int fight = 0)
  {
    // The role config depends on star as well as model id, so the same id can yield a different
    // config per star; star defaults to 1.
    cfg = ICfgHelper<RoleCfgHelper, CONFIG_role.RoleCfg>.instance.GetByModelIdAndStar(modelId, star);
    this.qualityId = qualityId;
    this.level = level;
    this.star = star;
    this.fight = fight;
  }

  public IItemBaseInfo GetCustomBaseData()
  {
    if (cfg == null)
    {
      return null;
    }
    RoleQualityCfg quialityCfg = ICfgHelper<RoleQualityCfgHelper, RoleQualityCfg>.instance.GetCfg(qualityId);
    // A missing quality config falls back to a fixed color tag instead of failing.
    string strColor = quialityCfg != null ? BaseQualityInfo.Instance(quialityCfg.quality, QualityInfoType.COMMON).GetColor() : "[ffffff]";

    CustomBaseData data = new CustomBaseData();
    data.ShowName = string.Format("{0}{1}[-]", strColor, cfg.name);
    data.ShowIcon = cfg.battleIcon;
    data.ShowQuality = SpriteUtil.GetHeroQuality(qualityId);
    data.LevelTips = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("197").Text + level;
    data.Star = star;
    data.Fight = fight;
    // ModelId comes from the found config, not from the constructor's modelId argument.
    data.ModelId = cfg.modelId;

    return data;
  }
}
