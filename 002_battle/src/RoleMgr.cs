/*
 * Answers hero questions for the UI from GameData and the config tables: ordered hero lists, which
 * heroes can wear or compose a given equipment, currency balances, job icon names, player model
 * creation and refunds of enhancement material. It also holds red-dot state. CheckCanWear sets
 * bWear and CalcSummomList maintains summonList; both are driven by UpdateRedTip and updateShowRed
 * and read by isShowRed. Two static model-id lists are rebuilt from the full hero list and then
 * grown one id at a time. The combined role lists put the main role at index 0, ahead of the
 * heroes sorted by CompareHas.
 */
using System.Collections.Generic;
using NSGameData;
using CONFIG_role;

public class RoleMgr
{
    public const int MAX_STAR = 7;
    /// <summary>
    /// True when at least one role has an equipment slot that can be composed or worn. Only
    /// CheckCanWear writes it; isShowRed reads it.
    /// </summary>
    private bool bWear = false;
    /// <summary>
    /// 召唤列表
    /// </summary>
    private List<int> summonList = new List<int>();

    /// <summary>
    /// Gate read by updateShowRed: while it is true, CheckCanWear is not rerun there.
    /// </summary>
    public bool isCurrRedShow = false;

    public static RoleMgr Instance
    {
        get
        {
            return SingletonPool.Get<RoleMgr>();
        }
    }

    /// <summary>
    /// 获取可进行装备操作的英雄(吸收、升级)
    /// </summary>
    public static List<string> ActivateRoleCfgIds
    {
        get
        {
            List<string> roleList = new List<string>();
            roleList.Add(GameData.MainRole.TemplateId);//占位
            List<tagRoleData> all = ActivateHeroList;
            foreach (tagRoleData d in all)
            {
                roleList.Add(d.TemplateId);
            }
            return roleList;
        }
    }

    /// <summary>
    /// 获取所有英雄列表
    /// </summary>
    public static List<tagRoleData> AllActivateRoleDataList
    {
        get
        {
            // This is the same ordering as ActivateRoleCfgIds, but it holds role data instead of
            // template ids.
            List<tagRoleData> roleList = new List<tagRoleData>();
            roleList.Add(GameData.Instance.GetHeroByTempId(GameData.MainRole.TemplateId));
            List<tagRoleData> all = ActivateHeroList;
            roleList.AddRange(all);

            return roleList;
        }
    }

    /// <summary>
    /// 获取英雄列表
    /// </summary>
    public static List<tagRoleData> ActivateHeroList
    {
        get
        {
            // The list is copied before sorting, so the sort does not reorder the source
            // collection.
            List<tagRoleData> all = CollectionExtension.ToList<tagRoleData>(GameData.Instance.getAllHeroList());
            all.Sort(CompareHas);
            return all;
        }
    }

    /// <summary>
    /// Returns the level of the first hero whose ModelID matches, or 0 when none does. The id is
    /// parsed on each iteration, so a non-numeric string throws on the first hero.
    /// </summary>
    public int getHeroLevelByModerId(string moderId)
    {
        IEnumerable<tagRoleData> all = GameData.Instance.getAllHeroList();
        foreach (tagRoleData d in all)
        {
            if (d.ModelID == int.Parse(moderId))
            {
                return d.Level;
            }
        }

        return 0;
    }

    public bool isShowRed()
    {
        // Returns true when equipment can be worn or composed, or when any hero is ready to
        // summon.
        if (bWear || summonList.Count > 0)
            return true;
        return false;
    }

    /// <summary>
    /// 获取角色列表,可穿戴
    /// </summary>
    public List<tagRoleData> GetRoleIdsByCanWearId(int equipId)
    {
        List<string> all = ActivateRoleCfgIds;
        List<tagRoleData> result = new List<tagRoleData>();
        for (int i = 0; i < all.Count; i++)
        {
            tagRoleData role = GameData.Instance.GetHeroByTempId(all[i]);
            bool isHave = role.IsHaveEquip(equipId);
            if (isHave)
            {
                continue;
            }
            List<int> equipList = ICfgHelper<RoleQualityCfgHelper, RoleQualityCfg>.instance.GetEquipList(role.QualityId);
            for (int j = 0; j < equipList.Count; j++)
            {
                if (equipId != equipList[j])
                {
                    continue;
                }
                HeroEquipCfg cfg = ItemCfgHelper.instance.getHeroEquipCfg(equipId);
                if (role.Level >= cfg.level)
                {
                    result.Add(role);
                    // Stop at the first matching slot so the role is added once.
                    break;
                }
            }
        }
        return result;
    }

    /// <summary>
    /// Follows composeItemID links while each config is a PieceCfg. It returns the first id in the
    /// chain whose config is not a piece. For example, piece A composes into piece B and B composes
    /// into equipment E, so the result is E.
    /// </summary>
    private int GetPieceEquip(int pieceId)
    {
        PieceCfg cfg = ItemCfgHelper.instance.GetConfig(pieceId) as PieceCfg;
        int composeItemID = cfg.composeItemID;
        while (cfg != null)
        {
            composeItemID = cfg.composeItemID;
            cfg = ItemCfgHelper.instance.GetConfig(composeItemID) as PieceCfg;
        }
        return composeItemID;
    }

    /// <summary>
    /// 获取角色列表,可融合
    /// </summary>
    public List<tagRoleData> GetRoleIdsByCanComposeId(int equipId)
    {
        // Works like GetRoleIdsByCanWearId, but every check uses the equipment that the piece
        // finally composes into.
        List<string> all = ActivateRoleCfgIds;
        List<tagRoleData> result = new List<tagRoleData>();
        int pieceEquip = GetPieceEquip(equipId);
        for (int i = 0; i < all.Count; i++)
        {
            tagRoleData role = GameData.Instance.GetHeroByTempId(all[i]);
            bool isHave = role.IsHaveEquip(pieceEquip);
            if (isHave)
            {
                continue;
            }
            List<int> equipList = ICfgHelper<RoleQualityCfgHelper, RoleQualityCfg>.instance.GetEquipList(role.QualityId);
            for (int j = 0; j < equipList.Count; j++)
            {
                if (pieceEquip != equipList[j])
                {
                    continue;
                }
                HeroEquipCfg cfg = ItemCfgHelper.instance.getHeroEquipCfg(pieceEquip);
                if (role.Level >= cfg.level)
                {
                    result.Add(role);
                    break;
                }
            }
        }
        return result;
    }

    /// <summary>
    /// Resets bWear, then scans every slot of every role in ActivateRoleCfgIds. It stops at the
    /// first slot whose state is Green_CanCompose or Green_CanWear.
    /// </summary>
    private void CheckCanWear()
    {
        bWear = false;
        List<string> all = ActivateRoleCfgIds;
        for (int i = 0; i < all.Count; i++)
        {
            tagRoleData role = GameData.Instance.GetHeroByTempId(all[i]);
            List<EquipIconData> equiplist = GetEquipIconDataList(all[i]);
            for (int j = 0; j < equiplist.Count; j++)
            {
                EquipIconData equip = equiplist[j];
                if (equip.state == EquipItemState.Green_CanCompose || equip.state == EquipItemState.Green_CanWear)
                {

                    bWear = true;
                    return;
                }
            }
        }
    }

    /// <summary>
    /// Reports whether the model id is already in the cache. An absent id is recorded, so a second
    /// call with the same id returns true.
    /// </summary>
    public static bool isHaveHero(int modeId)
    {
        if (modeIdListCache.IndexOf(modeId) != -1)
        {
            return true;
        }
        else
        {
            modeIdListCache.Add(modeId);
            return false;
        }
    }

    /// <summary>
    /// Rebuilds the cache from the current heroes, which discards ids added earlier by isHaveHero.
    /// </summary>
    public static void UpdateModeIdList()
    {
        modeIdListCache.Clear();
        IEnumerable<tagRoleData> all = GameData.Instance.getAllHeroList();
        foreach (tagRoleData d in all)
        {
            modeIdListCache.Add(d.ModelID);
        }
    }

    /// <summary>
    /// Snapshots current hero model ids. The returned object is the static list itself, so later
    /// AddBeforeId calls show up in it.
    /// </summary>
    public static IEnumerable<int> UpdateBeforModeIdList()
    {
        beforModeIdList.Clear();
       
        IEnumerable<tagRoleData> all = GameData.Instance.getAllHeroList();
        foreach (tagRoleData d in all)
        {
            beforModeIdList.Add(d.ModelID);
        }

        return beforModeIdList;
    }

    public static void AddBeforeId(string id)
    {
        // int.Parse throws on non-numeric input. An id is added only when it is not already
        // present.
        int mId = int.Parse(id);
        if (beforModeIdList.IndexOf(mId) == -1)
        {
            beforModeIdList.Add(mId);
        }
    }

    private static List<int> beforModeIdList = new List<int>();

    private static List<int> modeIdListCache = new List<int>();

    /// <summary>
    /// Equipment changes recompute the wear flag. Soul stone changes update the summon state for
    /// that stone only. Other item types change nothing.
    /// </summary>
    public void UpdateRedTip(bool isGet, int itemId)
    {
        ItemBag.EItemTypeDef type = ItemCfgHelper.GetItemTypeById(itemId);
        if (type == ItemBag.EItemTypeDef.Equip)
        {
            CheckCanWear();
        }
        else if (type == ItemBag.EItemTypeDef.Stone)
        {
            CalcSummomList(itemId);
        }
    }

    public void updateShowRed()
    {
        if (!isCurrRedShow)
        {
            CheckCanWear();
        }
    }

    /// <summary>
    /// 计算可召唤列表,碎片变化时调用
    /// </summary>
    /// <param name="itemId"></param>
    private void CalcSummomList(int itemId)
    {
        // Returns early when the item is not a soul stone, or when no role config matches its
        // target model.
        SoulStoneCfg cfg = ItemCfgHelper.instance.GetConfig(itemId) as SoulStoneCfg;
        if (cfg == null)
        {
            return;
        }
        RoleCfg heroCfg = ICfgHelper<RoleCfgHelper, RoleCfg>.instance.GetByModelId(cfg.composeTargetId.ToString());
        if (heroCfg == null)
        {
            return;
        }
        tagRoleData role = GameData.Instance.GetRoleDataByModelId(cfg.composeTargetId);
        // When the hero is already owned, its pending summon entry is dropped.
        if (role != null)//已融合
        {
            if (summonList.FindIndex(s => { return s == role.ModelID; }) != -1)
            {
                summonList.Remove(role.ModelID);
            }
            return;
        }
        //未融合
        int count = GameData.Instance.GetItemCountByModelId(cfg.id);
        // The entry is added once the stone count reaches the summon cost. For example, count 50
        // with summonNumber 50 adds it. An entry is removed only after the hero is owned; a count
        // that falls back under the cost leaves it in place.
        if (count >= heroCfg.summonNumber && summonList.FindIndex(s => { return s == heroCfg.modelId; }) ==-1)
        {
            summonList.Add(heroCfg.modelId);
        }
    }

    /// <summary>
    /// Comparison for List.Sort. Player data comes first. The remaining heroes are ordered by
    /// fighting power, then level, then quality rank, then star, then model id, each from highest
    /// to lowest.
    /// </summary>
    public static int CompareHas(tagRoleData a, tagRoleData b)
    {
        // The player data always sorts first. If both arguments are tagPlayerData they compare
        // equal.
        if (a is tagPlayerData)
        {
            return b is tagPlayerData ? 0 : -1;
        }
        if (b is tagPlayerData)
        {
            return 1;
        }
        int result = 0;
       
        int aPower = GameData.GetAttrDatabyDataHolder(a.UUID).Fighting;
        int bPower = GameData.GetAttrDatabyDataHolder(b.UUID).Fighting;
        result = SortUtil.CompareDescending(aPower, bPower);
        if (result != 0)
        {
            return result;
        }
        result = SortUtil.CompareDescending(a.Level, b.Level);
        if (result != 0)
        {
            return result;
        }
        else
        {
            // The quality rank is the integer after the first underscore in QualityId. For
            // example, "x_3" gives 3. An id without an underscore throws.
            int aQualityType =int.Parse(a.QualityId.Split(new char[] { '_' })[1]);
            int bQualityType =int.Parse(b.QualityId.Split(new char[] { '_' })[1]);
            result = SortUtil.CompareDescending(aQualityType, bQualityType);
            if (result != 0)
            {
                return result;
            }
            result = SortUtil.CompareDescending(a.Star, b.Star);
            if (result != 0)
            {
                return result;
            }
            else
            {
                return SortUtil.CompareDescending(a.ModelID, b.ModelID);
            }
        }
      
    }

    public static string GetJobSpriteName(int job)
    {
        eCareerType eCareerType = (eCareerType)job;
        return GetJobSpriteName(eCareerType);
    }

    /// <summary>
    /// Builds a job icon sprite name from the main role's star, not the hero's own star. For
    /// example, Warrior at star 3 gives "JiaoBiao_LiShi_03". The None job has no star suffix, and
    /// an unlisted job yields an empty string.
    /// </summary>
    public static string GetJobSpriteName(eCareerType heroJob)
    {
        string result = string.Empty;
        int star = GameData.MainRole.Star;
        switch (heroJob)
        {
            case eCareerType.None:
                result = "JiaoBiao_Chu";
                break;
            case eCareerType.Magican:
                result = "JiaoBiao_ShuShi_0" + star;
                break;
            case eCareerType.Warrior:
                result = "JiaoBiao_LiShi_0" + star;
                break;
            case eCareerType.Priest:
                result = "JiaoBiao_JiSi_0" + star;
                break;
            case eCareerType.SwordsMan:
                result = "JiaoBiao_XingZhe_0" + star;
                break;
        }
        return result;

    }

    /// <summary>
    /// Maps a special item type to the main role's current balance. Guild coin is 0 without a
    /// group, and unlisted types return 0.
    /// </summary>
    public static long GetReward(eSpecialItemId type)
    {
        tagPlayerData data = GameData.MainRole;
        long result = 0;
        switch (type)
        {
            case eSpecialItemId.Coin:
                result = data.Coin;
                break;
            case eSpecialItemId.Gold:
                result = data.Gold;
                break;
            case eSpecialItemId.PlayerExp:
                result = data.CurExp;
                break;
            case eSpecialItemId.ArenaCoin:
                result = data.ArenaCoin;
                break;
            case eSpecialItemId.BraveCoin:
                result = data.TowerCoin;
                break;
            case eSpecialItemId.GuildCoin:
                UserGroupData groupData = UserGroupDataHolder.Instance.get();
                if (groupData != null)
                {
                    result = groupData.Contribution;
                }
                else
                {
                    result = 0;
                }
                break;
            case eSpecialItemId.Power:
                result = data.Power;
                break;
            case eSpecialItemId.UnendingWarCoin:
                // Unlike the other cases, this one reads its value from MagicFamDataHolder rather
                // than the player data.
                result = MagicFamDataHolder.Instance.getFirstData().SecretGold;
                break;
            case eSpecialItemId.PeakArenaCoin:
                result = data.PeakArenaCoin;
                break;
            case eSpecialItemId.WAKEN_PIECE:
                result = data.WakenPiece;
                break;
            case eSpecialItemId.WAKEN_KEY:
                result = data.WakenKey;
                break;
            case eSpecialItemId.HONOUR_COIN:
                result = data.HonourCoin;
                break;
        }
        return result;
    }

    public static string GetRoleQualityId(string tempId)
    {
        tagRoleData role = GameData.Instance.GetHeroByTempId(tempId);
        string qualityId = string.Empty;
        if (role != null)
        {
            qualityId = role.QualityId;
        }
        else
        {
            RoleCfg cfg = ICfgHelper<RoleCfgHelper, RoleCfg>.instance.GetCfg(tempId);
            if (cfg != null)
            {
                qualityId = cfg.qualityId;
            }
        }
        return qualityId;
    }

    //获取角色对应的装备数据
    public static List<EquipIconData> GetEquipIconDataList(string roleId)
    {
        List<EquipIconData> iconDataList = new List<EquipIconData>();

        string roleQualityId = GetRoleQualityId(roleId);
        if (roleQualityId.Equals(string.Empty))
        {
            return iconDataList;
        }
        List<int> equipList = ICfgHelper<RoleQualityCfgHelper, RoleQualityCfg>.instance.GetEquipList(roleQualityId);
        for (int i = 0; i < equipList.Count; i++)
        {
            int itemId = equipList[i];
            EquipIconData data = new EquipIconData(itemId, i, roleId);
            iconDataList.Add(data);
        }

        if (equipList.Count == 0)
        {
            for (int i = 0; i < 6; i++)
            {
                var data = new EquipIconData(0, i, EquipItemState.None);
                iconDataList.Add(data);
            }
        }
        return iconDataList;
    }


    //载入玩家模型
    public static UnityEngine.GameObject PlayerModel(UnityEngine.GameObject parent, ViewID viewId = ViewID.Invaild)
    {
        FashionService.FashionUsed usedesg = FashionMgr.GetFashionUsed();
        int modelid = usedesg.GetMainRoleModelId();
        var magic = GameData.MainRole.GetMagic();
        var fUrlBuilder = new System.Text.StringBuilder();
        fUrlBuilder.Append("Assets/Model/Charactor/Prefab/");
        fUrlBuilder.Append(modelid);
        fUrlBuilder.Append(".prefab");

        // The model comes from a pool. The magic model and wing fashion are attached, and any
        // existing pet is deleted before a pet is created for the given view.
        UnityEngine.GameObject player = ModelCreater.CreatModelFromPool(parent, modelid);
        ModelCreater.CreateMagicModel(player, magic.modelId);
        ModelCreater.CreateWingFashion(player, usedesg);
        ModelCreater.DeletePet(player);
        // With the default ViewID.Invaild, the model is shown without a pet.
        if (viewId != ViewID.Invaild)
        {
            ModelCreater.CreatePet(usedesg, player, viewId);
        }
        return player;
    }


    //载入玩家模型(不使用对象池)
    public static UnityEngine.GameObject PlayerModelNotPool(UnityEngine.GameObject parent=null)
    {
        FashionService.FashionUsed usedesg = FashionMgr.GetFashionUsed();
        int modelid = usedesg.GetMainRoleModelId();
        var urlBuilder = new System.Text.StringBuilder();
        urlBuilder.Append("Assets/Model/Charactor/Prefab/");
        urlBuilder.Append(modelid);
        urlBuilder.Append(".prefab");

        // Loads the prefab directly from its asset path instead of from a pool. Only the wing
        // fashion is attached, with no magic model or pet.
        UnityEngine.GameObject model = AssetManager.Instance.LoadRes(urlBuilder.ToString(), typeof(UnityEngine.GameObject), false) as UnityEngine.GameObject;
        if (parent!=null)
        {
            model.transform.parent = parent.transform;
        }
     
        // Re-enables the collider when the prefab has one.
        if (model.GetComponent<UnityEngine.Collider>())
            model.GetComponent<UnityEngine.Collider>().enabled = true;
        ModelCreater.CreateWingFashion(model,usedesg);
        return model;
    }


    //返还强化材料
    public static Dictionary<int, int> backAdvanceMate(List<EquipItem> list)
    {
        // Sums each equipment's current Exp with the needExp of every earlier level in the
        // RoleEquipAttachCfg preId chain. It then converts the total into advancement material
        // using that item's enchantExp.
        Dictionary<int, int> result = new Dictionary<int, int>();
        int totalExp = 0;
        for (int i = 0; i < list.Count; i++)
        {
            ItemBag.EItemTypeDef type = ItemCfgHelper.GetItemTypeById(list[i].ModelId);
            if (type != ItemBag.EItemTypeDef.Equip)
            {
                continue;
            }
            totalExp += list[i].Exp;
            RoleEquipAttachCfg cfg = ICfgHelper<RoleEquipAttachCfgHelper, RoleEquipAttachCfg>.instance.GetConfig(list[i].Level);
            // The loop adds the needExp of each predecessor, including the root one whose preId is
            // 0. It does not add the current level's own needExp.
            while (cfg != null && cfg.preId != 0)//当前level 为nolevel 时 prelevel is 0
            {
                cfg = ICfgHelper<RoleEquipAttachCfgHelper, RoleEquipAttachCfg>.instance.GetConfig(cfg.preId);
                totalExp += cfg.needExp;
            }
        }
        int enchant = 804001;//进阶材料
        BaseItemCfg itemAdvanceCfg = ItemCfgHelper.instance.GetConfig(enchant);
        if (itemAdvanceCfg != null)
        {
            // Integer division drops the remainder. For example, totalExp 250 with enchantExp 100
            // returns 2. When enchantExp is 0, the raw total is used, and a result of 0 adds no
            // entry.
            int backAdvanceMate = itemAdvanceCfg.enchantExp != 0 ? totalExp / itemAdvanceCfg.enchantExp : totalExp;
            if (backAdvanceMate > 0)
            {
                result.Add(enchant, backAdvanceMate);
            }
        }
        return result;
    }

    //获取两个类的字段不同点（返回字段名与差值）
    public static Dictionary<string, int> GetDiffernetial(object source, object source1)
    {
        // Subtracts the two objects field by field. It keeps the names whose difference is
        // positive, and then drops fields that have no attribute name.
        object result = BeanOperationUtil.MinusAllFiledValue(source, source1);
        List<string> keys = BeanOperationUtil.GetPositiveValueDiscription(result, null);
        Dictionary<string, int> dic = new Dictionary<string, int>();
        for (int i = 0; i < keys.Count; i++)
        {
            string proId = GameUtil.GetAttrName(keys[i]);
            if (!proId.Equals(string.Empty))//过滤掉无ID的字段
            {
                int value = (int)BeanOperationUtil.GetValueByName(result, keys[i]);
                dic.Add(keys[i], value);
            }
        }
        return dic;
    }
}
