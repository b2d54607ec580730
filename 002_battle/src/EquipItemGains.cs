/*
 * Defines the ways an item can be obtained (shop, trial, level copy and a free-text entry), each
 * implementing IEquipItemGainData so that a list of them can be filtered by IsOpen and sorted.
 * DiffTypeSortId orders the kinds against each other, using numbers read once from ItemSortCfg.
 * InnerTypeSort orders entries of the same kind. GainType names the kind without type checks.
 */
using GameFramework;
using UnityEngine;
using config;

public class EquipItemGainDataSortId
{
    /// <summary>
    /// Read from sort config keys "1" to "4" when the class is first used; these plain static
    /// fields keep those values afterwards.
    /// </summary>
    public static int shop = ICfgHelper<ItemSortCfgHelper, ItemSortCfg>.instance.GetCfg("1").sortNum;
    public static int trial = ICfgHelper<ItemSortCfgHelper, ItemSortCfg>.instance.GetCfg("2").sortNum;
    public static int copy = ICfgHelper<ItemSortCfgHelper, ItemSortCfg>.instance.GetCfg("3").sortNum;
    public static int unlink = ICfgHelper<ItemSortCfgHelper, ItemSortCfg>.instance.GetCfg("4").sortNum;
}
public class EquipItemGainDataTrial : IEquipItemGainData
{
    //试炼类型
    private int trialType;

    //试炼难度
    private int difficulty;

    //子Id
    private int subId;

    public EquipItemGainDataTrial(int trialType, int difficulty, int subId)
    {
        this.trialType = trialType;
        this.difficulty = difficulty;
        this.subId = subId;
    }
    public int TrialType
    {
        get
        {
            return trialType;
        }
    }

    public int Difficulty
    {
        get
        {
            return difficulty;
        }
    }

    public int SubId
    {
        get
        {
            return subId;
        }
    }

    /// <summary>
    /// Maps difficulty 1 to 6 to Roman numeral characters; any other value gives an empty string.
    /// </summary>
    public string DifficultyRoman
    {
        get
        {
            string difficultyStr = string.Empty;
            switch (difficulty)
            {
                case 1:
                    difficultyStr = "Ⅰ";
                    break;
                case 2:
                    difficultyStr = "Ⅱ";
                    break;
                case 3:
                    difficultyStr = "Ⅲ";
                    break;
                case 4:
                    difficultyStr = "Ⅳ";
                    break;
                case 5:
                    difficultyStr = "Ⅴ";
                    break;
                case 6:
                    difficultyStr = "Ⅵ";
                    break;
            }

            return difficultyStr;
        }
    }

    /// <summary>
    /// Delegates to the checker that the factory returns for the trial type, passing the type,
    /// difficulty and sub id.
    /// </summary>
    public bool IsOpen
    {
        get
        {
            IPVEEntryCheck pveCheck = PVEEntryCheckFactory.GetInstance(trialType);



            bool isOk = pveCheck.IsOpen(trialType, difficulty, subId);

            return isOk;
        }
    }

    /// <summary>
    /// All trial entries share one sort number, so they sort together against other kinds.
    /// </summary>
    public int DiffTypeSortId
    {
        get
        {
            return EquipItemGainDataSortId.trial;
        }
    }

    /// <summary>
    /// Constant 1 whatever the argument, so no order is defined between two trial entries.
    /// </summary>
    public int InnerTypeSort(IEquipItemGainData arg)
    {
        return 1;
    }

    public EquipItemGainType GainType
    {
        get
        {
            return EquipItemGainType.Trial;
        }
    }

}
public class EquipItemGainDataShop : IEquipItemGainData
{
    //商店
    private int shopType;

    public EquipItemGainDataShop(int shopType)
    {
        this.shopType = shopType;
    }

    public int ShopType
    {
        get
        {
            return shopType;
        }
    }

    public bool IsOpen
    {
        get
        {
            // The stored shop type is cast to eStoreType for StoreLogic.
            var isOK = StoreLogic.CheckCanOpenStore((eStoreType)shopType);

            return isOK;
        }
    }

    public int DiffTypeSortId
    {
        get
        {
            return EquipItemGainDataSortId.shop;
        }
    }

    public int InnerTypeSort(IEquipItemGainData arg)
    {
        return 1;
    }

    public EquipItemGainType GainType
    {
        get
        {
            return EquipItemGainType.Shop;
        }
    }

}
public class EquipItemGainDataCopy : IEquipItemGainData
{
    //副本内Id
    private int copyId;

    public EquipItemGainDataCopy(int copyId)
    {
        this.copyId = copyId;
    }

    public int CopyId
    {
        get
        {
            return copyId;
        }
    }

    public bool IsOpen
    {
        get
        {
            bool isOK = CopyDataMgr.Instance.IsOpenLevel(copyId);

            return isOK;
        }
    }

    public int DiffTypeSortId
    {
        get
        {
            return EquipItemGainDataSortId.copy;
        }
    }

    /// <summary>
    /// Compares by the level type in each copy's config, then by copy id. arg is cast with as and
    /// read directly, so it must be a copy entry. Example: equal level types with ids 105 and 103
    /// give 2, so this entry sorts after.
    /// </summary>
    public int InnerTypeSort(IEquipItemGainData arg)
    {
        EquipItemGainDataCopy argCopy = arg as EquipItemGainDataCopy;
        int curLevelType = CopyCfgHelper.Instance.GetCopyCfg(copyId).levelType;
        int argLevelType = CopyCfgHelper.Instance.GetCopyCfg(argCopy.CopyId).levelType;
        int result = curLevelType - argLevelType;
        if (result == 0)
        {
            return copyId - argCopy.CopyId;
        }
        return result;
    }

    public EquipItemGainType GainType
    {
        get
        {
            return EquipItemGainType.Copy;
        }
    }

}
public class EquipItemGainDataUnlink : IEquipItemGainData
{
    private string desc;

    public string Desc
    {
        get { return desc; }
        set { desc = value; }
    }


    public EquipItemGainDataUnlink(string desc)
    {
        this.desc = desc;
    }

    /// <summary>
    /// Always open; the entry carries only a description string.
    /// </summary>
    public bool IsOpen
    {
        get
        {
            return true;
        }
    }

    public int DiffTypeSortId
    {
        get
        {
            return EquipItemGainDataSortId.unlink;
        }
    }

    public int InnerTypeSort(IEquipItemGainData arg)
    {
        return -1;
    }

    public EquipItemGainType GainType
    {
        get
        {
            return EquipItemGainType.Unlink;
        }
    }
}
