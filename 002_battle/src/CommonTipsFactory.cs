/*
 * Picks which tip data object to build for an id. Monster ids go straight to monster types. Every
 * other id is parsed to an integer and classified by ParseId2TipsType, and the kind it returns
 * selects a concrete IItemBaseInfo, ITipsContent or custom base-data builder. The three public
 * methods share that classification but map its kinds differently, and each returns null for a
 * kind it has no branch for. The class holds no state and is reached through GetInstance.
 */
using ItemBag;
class CommonTipsFactory
{
  private CommonTipsFactory(){}
  /// <summary>
  /// Created eagerly; with the private constructor, GetInstance is the only way to reach the
  /// factory.
  /// </summary>
  private static CommonTipsFactory instance = new CommonTipsFactory();
  public static CommonTipsFactory GetInstance()
  {
    return instance;
  }


  /// <summary>
  /// type is only compared with Monster; for any other value the kind comes from the numeric id.
  /// Currency, and any kind without a branch below, falls through to the final null.
  /// </summary>
  public IItemBaseInfo GetItemBaseInfo(string id, TipsType type = TipsType.NONE, bool isBoss = false)
  {
    if (type == TipsType.Monster)
    {
      return new MonsterBase(id, isBoss);
    }
    else
    {
      int itemId = 0;
      // A non-numeric id leaves itemId at 0 after TryParse, and that 0 is then classified like any
      // other id.
      int.TryParse(id, out itemId);
      // This fashion check runs before ParseId2TipsType, which tests the hero id range first. So a
      // fashion special id yields FashionBase here whatever range it falls in.
      if (ItemCfgHelper.isFashionSpecialItem(itemId))
      {
        return new FashionBase(itemId);
      }
      TipsType soucreType = ParseId2TipsType(itemId);
      if (soucreType == TipsType.NONE)
      {
        return null;
      }
      else if (soucreType == TipsType.Piece)
      {
        return new PieceBase(itemId);
      }
      else if (soucreType == TipsType.Equip)
      {
        return new EquipBase(itemId);
      }
      else if (soucreType == TipsType.Hero)
      {
        return new HeroBase(itemId);
      }
      else if (soucreType == TipsType.ItemBase)
      {
        return new ItemBase(itemId);
      }
      else if (soucreType == TipsType.Magic)
      {
        MagicCfg magicCfg = ItemCfgHelper.instance.GetConfig(itemId) as MagicCfg;
        if (magicCfg == null)
        {
          return null;
        }
        else
        {
          // magicType 2 builds MagicBase and any other value builds MagicPieceBase;
          // GetHyperItemBaseInfo splits on the same value.
          if (magicCfg.magicType == 2)
          {
            return new MagicBase(itemId);
          }
          else
          {
            return new MagicPieceBase(itemId);
          }
        }
      }
      else if (soucreType == TipsType.SoulStone)
      {
        return new SoulStoneBase(itemId);
      }
    }
    return null;
  }

  public ITipsContent GetTipsContent(string id, int level = 0, TipsType type = TipsType.NONE, bool isBoss = false)
  {
    if (type == TipsType.Monster)
    {
      return new MonsterTips(id, isBoss);
    }
    else
    {
      int itemId = 0;
      int.TryParse(id, out itemId);
      TipsType sourceType = ParseId2TipsType(itemId);
      if (sourceType == TipsType.NONE)
      {
        return null;
      }
      if (sourceType == TipsType.Fashion)
      {
        return new FashionTips(itemId);
      }
      else if (sourceType == TipsType.Equip)
      {
        return new EquipTips(itemId);
      }
      else if (sourceType == TipsType.Magic)
      {
        return new MagicTips(itemId, level);
      }
      else if (sourceType == TipsType.Hero)
      {
        return new HeroTips(itemId);
      }
      else
      {
        // Piece, SoulStone, Currency and ItemBase kinds all share ItemCommonTips.
        return new ItemCommonTips(itemId);
      }
    }
  }

  /// <summary>
  /// Builds display data from config plus the caller's level, quality, star and fight values. Only
  /// the Equip, Hero, ItemBase and Magic kinds have a branch, so Piece, SoulStone, Fashion and
  /// Currency return null. The Equip and Hero builders also return null when their config is
  /// missing.
  /// </summary>
  public IItemBaseInfo GetHyperItemBaseInfo(string id, int level = 0, string qualityId = "", int star = 1, int fight = 0)
  {
    int itemId = 0;
    int.TryParse(id, out itemId);
    TipsType sourceType = ParseId2TipsType(itemId);
    if (sourceType == TipsType.NONE)
    {
      return null;
    }
    if (sourceType == TipsType.Equip)
    {
      EquipCustomBaseData equipData = new EquipCustomBaseData(itemId);
      return equipData.GetCustomBaseData();
    }
    else if (sourceType == TipsType.Hero)
    {
      HeroCustomBaseData heroData = new HeroCustomBaseData(itemId, qualityId, level, star, fight);
      return heroData.GetCustomBaseData();
    }
    else if (sourceType == TipsType.ItemBase)
    {
      ItemCustomBaseData itemData = new ItemCustomBaseData(itemId);
      return itemData.GetCustomBaseData();
    }
    else if (sourceType == TipsType.Magic)
    {
      MagicCfg magicCfg = ItemCfgHelper.instance.GetConfig(itemId) as MagicCfg;
      if (magicCfg == null)
      {
        return null;
      }
      else if (magicCfg.magicType == 2)
      {
        MagicCustomBaseData magicData = new MagicCustomBaseData(itemId, level);
        return magicData.GetCustomBaseData();
      }
      else
      {
        MagicPieceCustomBaseData piceData = new MagicPieceCustomBaseData(itemId);
        return piceData.GetCustomBaseData();
      }
    }

    return null;
  }

  private TipsType ParseId2TipsType(int id)
  {
    // Ids 21 to 300000 are treated as heroes before any config lookup. For example, 50 gives Hero,
    // while 300001 goes on to the fashion and item-type checks.
    if (id > 20 && id <= 300000)
    {
      return TipsType.Hero;
    }

    if (ItemCfgHelper.isFashionSpecialItem(id))
    {
      return TipsType.Fashion;
    }
    EItemTypeDef type = ItemCfgHelper.GetItemTypeById(id);
    // An Error item type is the only route to NONE, which each public method turns into null.
    if (type == EItemTypeDef.Error)
    {
      return TipsType.NONE;
    }
    else
    {
      if (type == EItemTypeDef.Equip)
      {
        return TipsType.Equip;
      }
      else if (type == EItemTypeDef.Magic)
      {
        return TipsType.Magic;
      }
      else if (type == EItemTypeDef.Role)
      {
        return TipsType.Hero;
      }
      else if (type == EItemTypeDef.Fragment)
      {
        return TipsType.Piece;
      }
      else if (type == EItemTypeDef.HolyStone)
      {
        return TipsType.SoulStone;
      }
      else if (type == EItemTypeDef.Currency)
      {
        return TipsType.Currency;
      }
      else
      {
        return TipsType.ItemBase;
      }
    }
  }
}
