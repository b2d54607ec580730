/*
 * Static helpers for magic items: placing a magic's 3D model under a UI parent, building sorted
 * lists of owned magics from the bag with the role's battle magic, working out combat power from
 * three config tables, and reading costs from configs. Most lists are built by scanning GameData's
 * E_MAGIC items, looking up each item's MagicCfg by modelId and branching on magicType: entries of
 * type 1 carry composeNeedNum and composeItemID, and entries of type 2 read a per-item aptitude.
 * Cost strings are "id_num" pairs that GetItemsByString and GetSmeltItemsByString parse into
 * TagItemInfo lists.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using ItemBag;
using LuaInterface;
using MultiTasks;
using NSGameData;
using UnityEngine;

public class MagicUtil
{
    /// <summary>
    /// Destroys the parent's current children, loads the prefab for modelId and attaches it hidden
    /// at the local origin. It places the parent from the MagicCamera config, or from fixed
    /// defaults if that config is missing, and sets the whole model to the UI layer. At the end of
    /// the frame it plays "stand" and shows the model. The returned object is still inactive when
    /// this method returns.
    /// </summary>
    public static GameObject AddMagicModel(UIWidget widget, int modelId,
        Transform parent, bool clip = false, int depth = 1000)
    {
        // Unity's Destroy takes effect only at the end of the frame, so childCount does not change
        // during the loop and every index stays valid.
        int childCount = parent.childCount;
        for (int i = 0; i < childCount; i++)
        {
            var child = parent.GetChild(i);
            if (null != child)
            {
                GameObject.Destroy(child.gameObject);
            }
        }
        string path = "Assets/Model/Charactor/Prefab/{0}.prefab";
        // For modelId 3005 the path becomes "Assets/Model/Charactor/Prefab/3005.prefab".
        path = string.Format(path, modelId);
        GameObject targetObj = AssetManager.Instance.LoadRes(path, typeof(GameObject), false) as GameObject;
        // The model stays inactive until the end-of-frame callback below turns it on.
        targetObj.SetActive(false);
        targetObj.transform.SetParent(parent);
        targetObj.transform.localPosition = Vector3.zero;
        targetObj.transform.localRotation = Quaternion.identity;
        targetObj.transform.localScale = Vector3.one;
        UIEffectToWidget effectToWidget = targetObj.ReuseOrAdd<UIEffectToWidget>();
        effectToWidget.parentWidget = widget;
        effectToWidget.needClip = clip;
        // The camera config is keyed by the modelId string. The transform is set on the parent, so
        // the scale, position and rotation apply to the whole model. The depth argument is always
        // the parent's local z.
        var magicCamera = ICfgHelper<MagicCameraHelper, MagicCamera>.instance.GetCfg(modelId.ToString());
        if (magicCamera != null)
        {
            parent.transform.localScale = Vector3.one * magicCamera.Scale;
            parent.transform.localPosition = new Vector3(magicCamera.PosX,
                magicCamera.PosY, depth);
            parent.transform.eulerAngles = new Vector3(magicCamera.RotationX,
                magicCamera.RotationY, magicCamera.RotationZ);
        }
        else
        {
            // Default placement: scale 200, local position (-90, -230, depth) and a yaw of -60
            // degrees.
            parent.transform.localScale = Vector3.one * 200f;
            parent.transform.localPosition = new Vector3(-90f, -230f, depth);
            parent.transform.eulerAngles = new Vector3(0f, -60f, 0f);
        }
        // Sets the prefab's full hierarchy to the UI layer so the UI camera can render it.
        int layer = LayerMask.NameToLayer("UI");
        SetAllChildLayer(layer, targetObj);
        AsynUITask.ScheduleOnceEndFrame(() =>
        {
            if (null != targetObj)
            {
                var anim = targetObj.GetComponent<Animator>();
                if (null != anim)
                {
                    anim.Play("stand");
                }
                else
                {
                    GameDebug.Log(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("814").Text + modelId + " ,没有animator组件。。。");
                }
                // Skipped with the animator step when the model was destroyed meanwhile.
                targetObj.SetActive(true);
            }
        }, 9);
        return targetObj;
    }

    /// <summary>
    /// Walks the hierarchy depth first: obj itself first, then each child through the recursive
    /// call, down to the leaves.
    /// </summary>
    public static void SetAllChildLayer(int layer, GameObject obj)
    {
        obj.layer = layer;
        int childCount = obj.transform.childCount;
        if (childCount == 0)
        {
            return;
        }
        for (int i = 0; i < childCount; i++)
        {
            var child = obj.transform.GetChild(i);
            child.gameObject.layer = layer;
            SetAllChildLayer(layer, child.gameObject);
        }
    }

    /// <summary>
    /// Without the flag, returns every magic type config. With selectNone true, a type is kept only
    /// if GetUserMagicByType finds at least one entry for it, and that check scans the whole bag
    /// once per type.
    /// </summary>
    public static List<MagicTypeCfg> GetAllMagicType(bool selectNone = false)
    {
        var typeCfgs = ICfgHelper<MagicTypeCfgHelper, MagicTypeCfg>.instance.GetAllCfg();
        List<MagicTypeCfg> list = new List<MagicTypeCfg>();
        for (int i = 0; i < typeCfgs.Count; i++)
        {
            if (selectNone)
            {
                var temp = GetUserMagicByType((MagicType)typeCfgs[i].Id);
                if (temp.Count > 0)
                {
                    list.Add(typeCfgs[i]);
                }
            }
            else
            {
                list.Add(typeCfgs[i]);
            }
        }
        // Ascending by SortNum; SortNum values 3, 1, 2 come out as 1, 2, 3.
        list.Sort((a, b) => a.SortNum > b.SortNum ? 1 : a.SortNum == b.SortNum ? 0 : -1);
        return list;
    }

    /// <summary>
    /// Returns the magics that can receive levels from magicId: bag items other than the source,
    /// excluding magicType 1, whose level is strictly below the source's. They are sorted by
    /// quality, then level, then aptitude, then modelId, each from high to low. The battle magic is
    /// then put in front if it qualifies.
    /// </summary>
    public static List<tagItemData> GetInheritSelectMagics(string magicId)
    {
        // Used only for its level, which is the upper bound candidates must stay below.
        tagMagicData tData = GameData.Instance.GetMagicByItemID(magicId);
        List<tagItemData> list = new List<tagItemData>();
        var magics = GameData.Instance.GetItemDataByType(EItemTypeDef.E_MAGIC);
        for (int i = 0; i < magics.Count; i++)
        {
            if (null == magics[i])
            {
                continue;
            }
            if (magics[i].id == magicId)
            {
                continue;
            }

            MagicCfg magicCfg = ItemCfgHelper.instance.GetConfig(magics[i].modelId) as MagicCfg;
            if (magicCfg == null)
            {
                // An item whose modelId has no MagicCfg is logged and skipped, because every later
                // check needs the config.
                GameDebug.LogError("服务器法宝数据的modelID ：" + magics[i].modelId + "在配置表中没有");
                continue;
            }

            if (magicCfg.magicType == 1)
            {
                continue;
            }

            // Strict comparison: with a source at level 10, a magic at level 9 is added and one at
            // level 10 is not.
            if (magics[i].GetLevel() < tData.GetLevel())
            {
                list.Add(magics[i]);
            }
        }
        list.Sort((t1, t2) =>
        {
            MagicCfg mt1 = ItemCfgHelper.instance.GetConfig(t1.modelId) as MagicCfg;
            MagicCfg mt2 = ItemCfgHelper.instance.GetConfig(t2.modelId) as MagicCfg;
            if (mt1.quality != mt2.quality)
            {
                // A negated difference sorts descending, so quality 5 comes before quality 3.
                return -(mt1.quality - mt2.quality);
            }

            if (t1.GetLevel() != t2.GetLevel())
            {
                return -(t1.GetLevel() - t2.GetLevel());
            }
            int apt1 = t1.GetAptitude();
            int apt2 = t2.GetAptitude();
            if (apt1 != apt2)
            {
                return -(apt1 - apt2);
            }
            if (t1.modelId != t2.modelId)
            {
                return -(t1.modelId - t2.modelId);
            }
            return 0;
        });
        // The battle magic is checked separately from the bag scan and goes to index 0, ahead of
        // the sorted order.
        if (GameData.MainRole.GetMagic().id != magicId
            && GameData.MainRole.GetMagic().GetLevel() < tData.GetLevel())
        {
            list.Insert(0, GameData.MainRole.GetMagic());
        }
        return list;
    }

    /// <summary>
    /// Builds one type's list in display order: first the battle magic if its config type matches,
    /// then magicType 1 items whose count reaches composeNeedNum, then magicType 2 items, then the
    /// remaining magicType 1 items in bag order. For example, with composeNeedNum 50, an item with
    /// a count of 60 goes in the second group and one with 30 goes last.
    /// </summary>
    public static List<tagItemData> GetUserMagicByType(MagicType type)
    {
        var list = new List<tagItemData>();
        var curDressList = new List<tagItemData>();
        var composeList = new List<tagItemData>();
        var debrisList = new List<tagItemData>();

        var data = GameData.MainRole.GetMagic();
        MagicCfg cfg = ItemCfgHelper.instance.GetConfig(data.modelId) as MagicCfg;
        if (cfg.type == (int)type)
        {
            list.Add(data);
        }
        var magics = GameData.Instance.GetItemDataByType(EItemTypeDef.E_MAGIC);
        for (int i = 0; i < magics.Count; i++)
        {
            if (null == magics[i])
            {
                continue;
            }
            MagicCfg magicCfg = ItemCfgHelper.instance.GetConfig(magics[i].modelId) as MagicCfg;
            if (magicCfg == null)
            {
                continue;
            }

            if (magicCfg.type != (int)type)
            {
                continue;
            }

            if (magicCfg.magicType == 2)
            {
                composeList.Add(magics[i]);
            }
            else if (magicCfg.magicType == 1)
            {
                // composeNeedNum is read from the item's own config, so the threshold can differ
                // for each item.
                if (magics[i].count >= magicCfg.composeNeedNum)
                {
                    curDressList.Add(magics[i]);
                }
                else
                {
                    debrisList.Add(magics[i]);
                }
            }
        }
        // magicType 2 items are sorted by quality, level, aptitude and then modelId, each from
        // high to low.
        composeList.Sort((t1, t2) =>
        {
            MagicCfg mt1 = ItemCfgHelper.instance.GetConfig(t1.modelId) as MagicCfg;
            MagicCfg mt2 = ItemCfgHelper.instance.GetConfig(t2.modelId) as MagicCfg;
            if (mt1.quality != mt2.quality)
            {
                return -(mt1.quality - mt2.quality);
            }
            if (t1.GetLevel() != t2.GetLevel())
            {
                return -(t1.GetLevel() - t2.GetLevel());
            }
            int apt1 = t1.GetAptitude();
            int apt2 = t2.GetAptitude();
            if (apt1 != apt2)
            {
                return -(apt1 - apt2);
            }
            if (t1.modelId != t2.modelId)
            {
                return -(t1.modelId - t2.modelId);
            }
            return 0;
        });
        // Same as the sort above without the level step: quality, then aptitude, then modelId,
        // each from high to low.
        curDressList.Sort((t1, t2) =>
        {
            MagicCfg mt1 = ItemCfgHelper.instance.GetConfig(t1.modelId) as MagicCfg;
            MagicCfg mt2 = ItemCfgHelper.instance.GetConfig(t2.modelId) as MagicCfg;
            if (mt1.quality != mt2.quality)
            {
                return -(mt1.quality - mt2.quality);
            }
            var apt1 = t1.GetAptitude();
            int apt2 = t2.GetAptitude();
            if (apt1 != apt2)
            {
                return -(apt1 - apt2);
            }
            if (t1.modelId != t2.modelId)
            {
                return -(t1.modelId - t2.modelId);
            }
            return 0;
        });
        list.AddRange(curDressList);
        list.AddRange(composeList);
        list.AddRange(debrisList);
        return list;
    }

    /// <summary>
    /// Collects the magic configs of one type whose id also appears in the handbook display config,
    /// and sorts them by ascending id. The sort is needed because Hashtable enumeration order is
    /// not defined.
    /// </summary>
    public static List<MagicCfg> GetCfgMagicListByType(MagicType type)
    {
        List<MagicCfg> list = new List<MagicCfg>();
        var cfgs = ICfgHelper<MagicHandbookDisplayCfgHelper, MagicHandbookDisplay>.instance.GetAllCfg();
        List<int> handbookDisIds = new List<int>();
        for (int i = 0; i < cfgs.Count; i++)
        {
            handbookDisIds.Add(cfgs[i].Id);
        }
        Hashtable magics = ItemCfgHelper.instance.getMagicCfg();
        foreach (DictionaryEntry kvp in magics)
        {
            if (null == kvp.Value)
            {
                continue;
            }
            MagicCfg cfg = kvp.Value as MagicCfg;
            if (cfg == null)
            {
                continue;
            }
            if (cfg.type != (int)type)
            {
                continue;
            }
            // List.Contains is a linear search, so this step costs the number of handbook rows for
            // each magic config.
            if (handbookDisIds.Contains(cfg.id))
            {
                list.Add(cfg);
            }
        }
        list.Sort((m1, m2) => m1.id - m2.id);
        return list;
    }

    /// <summary>
    /// Returns round((active1 + 5 * passive1) * coefficient + (active2 + 5 * passive2)), using the
    /// rows for level, aptitude and advance. For example, 100, 20, 1.5, 50 and 10 give (100 + 100)
    /// * 1.5 + (50 + 50) = 400. A missing row is logged and counts as zero; without the aptitude
    /// row the coefficient is 0, so the whole level term drops out.
    /// </summary>
    public static int GetMagicFightValue(int level, int aptitude, int advance)
    {
        int sum = 0;
        MagicLevelFighting magicLevFight = ICfgHelper<MagicLevelFightingCfgHelper, MagicLevelFighting>.instance.GetCfg(level.ToString());
        MagicAptitudeFighting magicAptFight = ICfgHelper<MagicAptitudeFightingCfgHelper, MagicAptitudeFighting>.instance.GetCfg(aptitude.ToString());
        MagicQualityFighting magicQuaFight = ICfgHelper<MagicQualityFightingCfgHelper, MagicQualityFighting>.instance.GetCfg(advance.ToString());
        int asf1 = 0;
        int psf1 = 0;
        float MC = 0;
        int asf2 = 0;
        int psf2 = 0;

        if (magicLevFight != null)
        {
            asf1 = magicLevFight.ActiveSkillFighting;
            psf1 = magicLevFight.PassiveSkillFighting;
        }
        else
        {
            GameDebug.LogError(string.Format("法宝等级战力配置没有等级为{0}的配置", level));
        }

        if (magicAptFight != null)
        {
            MC = magicAptFight.Coefficient;
        }
        else
        {
            GameDebug.LogError(string.Format("法宝资质战力配置没有资质为{0}的配置", aptitude));
        }

        if (magicQuaFight != null)
        {
            asf2 = magicQuaFight.ActiveSkillFighting;
            psf2 = magicQuaFight.PassiveSkillFighting;
        }
        else
        {
            GameDebug.LogError(string.Format("法宝进化等级战力配置没有进化等级为{0}的配置", advance));
        }
        sum = Mathf.RoundToInt((asf1 + psf1 * 5) * MC + (asf2 + psf2 * 5));
        return sum;
    }

    /// <summary>
    /// Checks the battle magic first, then scans the bag in order and returns the first item with a
    /// matching id, or null if none matches.
    /// </summary>
    public static tagItemData GetMagicByID(string id)
    {
        tagItemData data = null;
        if (GameData.MainRole.GetMagic().id == id)
        {
            return GameData.MainRole.GetMagic();
        }
        var magics = GameData.Instance.GetItemDataByType(EItemTypeDef.E_MAGIC);
        for (int i = 0; i < magics.Count; i++)
        {
            if (magics[i].id == id)
            {
                data = magics[i];
                break;
            }
        }
        return data;
    }

    public static MagicType GetMagicTypeByModelID(int modelID)
    {
        var cfg = ItemCfgHelper.instance.GetConfig(modelID) as MagicCfg;
        return (MagicType)cfg.type;
    }

    /// <summary>
    /// Rebuilds the full list for the model's type and searches it for modelId, so the battle magic
    /// and items in every group of that list count as owned.
    /// </summary>
    public static bool CheckMagicGeted(int modelId)
    {
        var cfg = ItemCfgHelper.instance.GetConfig(modelId) as MagicCfg;
        var list = GetUserMagicByType((MagicType)cfg.type);
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].modelId == modelId)
            {
                return true;
            }
        }
        return false;
    }

    public static bool CheckMagicBattle(string id)
    {
        if (id == GameData.MainRole.GetMagic().id)
        {
            return true;
        }
        return false;
    }

    public static int GetPlusAttrValue(SkillCfg skill, int aptitude, int level)
    {
        return ICfgHelper<MagicAptitudeHelper, MagicAptitude>.instance.GetSkillPlus(skill, aptitude, level);
    }

    /// <summary>
    /// Splits the comma-separated passive skill ids and looks each one up as "id_level"; for
    /// example, "1001,1002" at level 3 gives "1001_3" and "1002_3". If the level row is missing, it
    /// logs and falls back to "id_1". A skill with neither row is logged and left out, so the list
    /// can be shorter than the id list.
    /// </summary>
    public static List<SkillCfg> GetPassiveSkills(MagicCfg cfg, int level)
    {
        List<SkillCfg> list = new List<SkillCfg>();
        var skills = cfg.skillId_passive.Split(',');
        for (int i = 0; i < skills.Length; i++)
        {
            var _skill = ICfgHelper<SkillCfgHelper, SkillCfg>.instance.GetCfg(skills[i] + "_" + level);
            if (_skill == null)
            {
                GameDebug.LogError("，法宝的被动技能没有该等级配置。。。技能ID: "
                    + skills[i] + ",等级" + level
                    );
                _skill = ICfgHelper<SkillCfgHelper, SkillCfg>.instance.GetCfg(skills[i] + "_1");
            }

            if (_skill != null)
            {
                list.Add(_skill);
            }
            else
            {
                GameDebug.LogError("各种等级配置后，法宝的被动技能没有该等级配置。。。技能" +
                    "   ");
            }
        }
        return list;
    }

    /// <summary>
    /// Parses Skill_UnLock as comma-separated "skillId_magicModelId" pairs and pairs each level-1
    /// skill description with the named magic's name. Entries with fewer than two parts are
    /// skipped, and only non-empty ones are logged, so an empty field gives an empty list.
    /// </summary>
    public static List<MagicAdvanceData> GetUnLockSkills(MagicCfg cfg)
    {
        List<MagicAdvanceData> list = new List<MagicAdvanceData>();
        var array = cfg.Skill_UnLock.Split(',');
        for (int i = 0; i < array.Length; i++)
        {
            var skillDetail = array[i].Split('_');
            if (skillDetail.Length < 2)
            {
                if (!string.IsNullOrEmpty(array[i]))
                {
                    GameDebug.LogError(string.Format("可解锁技能{0}，的技能解析错误", cfg.Skill_UnLock));
                }
                continue;
            }
            var skillCfg = ICfgHelper<SkillCfgHelper, SkillCfg>.instance.GetCfg(skillDetail[0] + "_1");
            // The magic id is parsed before either config is checked, so a second part that is not
            // a number throws a FormatException here instead of being skipped.
            MagicCfg magicCfg = ItemCfgHelper.instance.GetConfig(int.Parse(skillDetail[1])) as MagicCfg;
            if (skillCfg == null)
            {
                GameDebug.LogError(string.Format("可解锁技能{0}，的技能{1}配置为空",
                     cfg.Skill_UnLock, skillDetail[0]));
                continue;
            }
            if (magicCfg == null)
            {
                GameDebug.LogError(
                    string.Format("可解锁技能{0}，的法宝{1}配置为空",
                    cfg.Skill_UnLock, skillDetail[1]));
                continue;
            }
            list.Add(
                new MagicAdvanceData
                {
                    magicName = magicCfg.name,
                    skillName = skillCfg.desc
                });
        }
        return list;
    }

    /// <summary>
    /// The active skill row is keyed as "skillId_level", in the same scheme as the passive skills,
    /// but with no level-1 fallback.
    /// </summary>
    public static SkillCfg GetActiveSkill(MagicCfg cfg, int level)
    {
        return ICfgHelper<SkillCfgHelper, SkillCfg>.instance.GetCfg(
            cfg.skillId + "_" + level);
    }

    /// <summary>
    /// Finds the freshly composed copy of modelId: the first bag item with that model that is at
    /// level 1, still has its config's firstAptitude, and is not one that MagicMainLogic reports
    /// through CheckMagicInNewCompose. If no item matches, it logs and returns string.Empty.
    /// </summary>
    public static string GetNewMagic(int modelId)
    {
        string resultId = string.Empty;
        var magics = GameData.Instance.GetItemDataByType(EItemTypeDef.E_MAGIC);
        for (int i = 0; i < magics.Count; i++)
        {
            if (magics[i].modelId == modelId)
            {
                if (MagicMainLogic.Instance().CheckMagicInNewCompose(magics[i].id))
                {
                    continue;
                }
                MagicCfg cfg = ItemCfgHelper.instance.GetConfig(modelId) as MagicCfg;
                int aptitude = magics[i].GetAptitude();
                if (magics[i].GetLevel() == 1 && aptitude == cfg.firstAptitude)
                {
                    return magics[i].id;
                }
            }
        }
        GameDebug.LogError("获取不到初始合成法宝：" + modelId);
        return resultId;
    }

    /// <summary>
    /// Item id 1 reads the role's Coin and item id 2 reads its Gold; any other id is counted in the
    /// bag by model id.
    /// </summary>
    public static long GetCostCountOwner(int itemId)
    {
        long owner = 0;
        if (itemId == 1)
        {
            owner = GameData.MainRole.Coin;
        }
        else if (itemId == 2)
        {
            owner = GameData.MainRole.Gold;
        }
        else
        {
            owner = GameData.Instance.GetItemCountByModelId(itemId);
        }
        return owner;
    }

    /// <summary>
    /// Composing always costs item 1, which GetCostCountOwner reads as Coin, in the amount of the
    /// piece config's composeCostCoin.
    /// </summary>
    public static TagItemInfo GetCompseCost(int pieceId)
    {
        var money = new TagItemInfo();
        var compseCfg = ItemCfgHelper.instance.GetConfig(pieceId) as MagicCfg;
        money.itemID = 1;
        money.itemNum = compseCfg.composeCostCoin;
        return money;
    }

    /// <summary>
    /// The level's goodsId string is semicolon-separated, so it goes through GetSmeltItemsByString.
    /// </summary>
    public static List<TagItemInfo> GetUpgradeCost(int level)
    {
        var data = ItemCfgHelper.instance.getMagicExpCfg(level);
        var coin = GetSmeltItemsByString(data.goodsId);
        return coin;
    }

    /// <summary>
    /// The comma-separated goods come first and the money entry is appended last. If the config is
    /// missing, the list is empty.
    /// </summary>
    public static List<TagItemInfo> GetAdvanceCost(int modelId)
    {
        List<TagItemInfo> infos = new List<TagItemInfo>();
        MagicCfg magicCfg = ItemCfgHelper.instance.GetConfig(modelId) as MagicCfg;
        if (magicCfg != null)
        {
            infos.AddRange(GetItemsByString(magicCfg.goods));
            TagItemInfo info = new TagItemInfo();
            info.itemID = magicCfg.upMagicMoneyType;
            info.itemNum = magicCfg.upMagicCost;
            infos.Add(info);
        }
        return infos;
    }

    public static List<TagItemInfo> GetSmeltCost(int aptitude)
    {
        List<TagItemInfo> infos = new List<TagItemInfo>();
        var cfg = ICfgHelper<MagicSmeltMaterialCfgHelper, MagicSmeltMaterial>
            .instance.GetCfgByAptitude(aptitude);
        if (cfg != null)
        {
            infos.AddRange(GetSmeltItemsByString(cfg.Goods));
        }
        return infos;
    }

    /// <summary>
    /// Returns the result of GetInheritCost as object[] { TagItemInfo, int reached level } for
    /// callers that cannot use an out parameter.
    /// </summary>
    public static object[] GetInheritCostNoOut(int sourceLv, int targetLv)
    {
        int level = 0;
        var array = new object[2];
        var tagInfo = MagicUtil.GetInheritCost(sourceLv, targetLv, out level);
        array[0] = tagInfo;
        array[1] = level;
        return array;
    }

    /// <summary>
    /// Adds up the exp of levels 1 to sourceLv - 1, then spends that exp level by level from
    /// targetLv while it covers the current level's exp. The reached level is capped at sourceLv,
    /// and the cost comes from that level's config. For example, with 100 exp per level and
    /// sourceLv 4, the total is 300; starting at targetLv 2 it climbs 2→3→4→5 and is then capped at
    /// 4.
    /// </summary>
    public static TagItemInfo GetInheritCost(int sourceLv, int targetLv, out int targetToLevel)
    {
        TagItemInfo payInfo = new TagItemInfo();
        List<MagicExpCfg> list = new List<MagicExpCfg>();
        int exp = 0;
        for (int i = 1; i < sourceLv; i++)
        {
            var temp = ItemCfgHelper.instance.getMagicExpCfg(i);
            payInfo.itemID = temp.moneyType;
            exp += temp.exp;
            list.Add(temp);
        }
        int newLv = targetLv;
        // Each step needs an exp config row for newLv, so the table must have rows at least up to
        // the level the loop stops at.
        while (exp >= ItemCfgHelper.instance.getMagicExpCfg(newLv).exp)
        {
            exp -= ItemCfgHelper.instance.getMagicExpCfg(newLv).exp;
            newLv += 1;
        }
        if (newLv > sourceLv)
        {
            newLv = sourceLv;
        }
        var newLvCfg = ItemCfgHelper.instance.getMagicExpCfg(newLv);
        payInfo.itemID = newLvCfg.moneyType;
        payInfo.itemNum += newLvCfg.cost;
        targetToLevel = newLv;
        return payInfo;
    }

    /// <summary>
    /// Parses comma-separated "id_num" pairs: "101_2,102_5" gives (101, 2) and (102, 5). Entries
    /// without exactly one underscore are skipped, a part that is not a number throws from
    /// int.Parse, and a null or empty string gives an empty list.
    /// </summary>
    public static List<TagItemInfo> GetItemsByString(string rewards)
    {
        List<TagItemInfo> list = new List<TagItemInfo>();
        if (!string.IsNullOrEmpty(rewards))
        {
            string[] array = rewards.Split(new char[]
            {
                ','
            });
            for (int i = 0; i < array.Length; i++)
            {
                string text = array[i];
                string[] idAndNum = text.Split(new char[]
                {
                    '_'
                });
                if (idAndNum.Length == 2)
                {
                    TagItemInfo item = new TagItemInfo();
                    item.itemID = int.Parse(idAndNum[0]);
                    item.itemNum = int.Parse(idAndNum[1]);
                    list.Add(item);
                }
            }
        }
        return list;
    }

    /// <summary>
    /// Same parsing as GetItemsByString, but pairs are separated by semicolons, as in
    /// "101_2;102_5".
    /// </summary>
    public static List<TagItemInfo> GetSmeltItemsByString(string rewards)
    {
        List<TagItemInfo> list = new List<TagItemInfo>();
        if (!string.IsNullOrEmpty(rewards))
        {
            string[] array = rewards.Split(new char[]
            {
                ';'
            });
            for (int i = 0; i < array.Length; i++)
            {
                string text = array[i];
                string[] idAndNum = text.Split(new char[]
                {
                    '_'
                });
                if (idAndNum.Length == 2)
                {
                    TagItemInfo item = new TagItemInfo();
                    item.itemID = int.Parse(idAndNum[0]);
                    item.itemNum = int.Parse(idAndNum[1]);
                    list.Add(item);
                }
            }
        }
        return list;
    }

    /// <summary>
    /// Builds the list for the battle replace view: the battle magic first, then bag items of
    /// magicType 2 sorted by combat power, then level, each from high to low, then attackType
    /// ascending and quality from high to low. The bag part is capped at 20, so the list holds at
    /// most 21 entries.
    /// </summary>
    public static List<tagItemData> GetCanDressMagic()
    {
        List<tagItemData> list = new List<tagItemData>();

        var curDressList = new List<tagItemData>();

        var data = GameData.MainRole.GetMagic();
        MagicCfg cfg = ItemCfgHelper.instance.GetConfig(data.modelId) as MagicCfg;
        list.Add(data);

        var magics = GameData.Instance.GetItemDataByType(EItemTypeDef.E_MAGIC);
        for (int i = 0; i < magics.Count; i++)
        {
            if (null == magics[i])
            {
                continue;
            }
            MagicCfg magicCfg = ItemCfgHelper.instance.GetConfig(magics[i].modelId) as MagicCfg;
            if (magicCfg == null)
            {
                continue;
            }
            if (magicCfg.magicType == 2)
            {
                curDressList.Add(magics[i]);
            }
        }
        curDressList.Sort((t1, t2) =>
        {
            MagicCfg mt1 = ItemCfgHelper.instance.GetConfig(t1.modelId) as MagicCfg;
            MagicCfg mt2 = ItemCfgHelper.instance.GetConfig(t2.modelId) as MagicCfg;
            // Combat power is recomputed on every comparison, each time with three config lookups,
            // using the config's uplevel as the advance level.
            int firFight = MagicUtil.GetMagicFightValue(t1.GetLevel(), t1.GetAptitude(), mt1.uplevel);
            int secFight = MagicUtil.GetMagicFightValue(t2.GetLevel(), t2.GetAptitude(), mt2.uplevel);
            if (firFight != secFight)
            {
                return secFight - firFight;
            }
            if (t1.GetLevel() != t2.GetLevel())
            {
                return t2.GetLevel() - t1.GetLevel();
            }
            if (mt1.attackType != mt2.attackType)
            {
                return mt1.attackType - mt2.attackType;
            }
            if (mt1.quality != mt2.quality)
            {
                return mt2.quality - mt1.quality;
            }
            return 0;
        });
        // With 25 candidates, RemoveRange(20, 5) keeps the top 20 after sorting.
        if (curDressList.Count > 20)
        {
            curDressList.RemoveRange(20, curDressList.Count - 20);
        }
        list.AddRange(curDressList);
        return list;
    }
}
