/*
 * Shows the bond (fetter) list for one hero in the role panel. HeroFetterPanelData picks the
 * fetters from config and game data: the main role gets magic and fix-equip fetters, and other
 * heroes get hero-and-hero and fix-equip fetters. HeroFetterPanel.UpdateView hides its pooled rows
 * and fills one description row and one fetter row per entry, builds the icons for the fetter's
 * type, then sets text, level and colors. A fetter that was just activated or upgraded is animated
 * after a short delay. FetterDescSplit splits attribute text for display, and
 * FetterMagicEquipConditionCfgHelper indexes condition configs by hero and sub type.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using GameFramework;
using CSProtocol;
using CONFIG_role;
using System;

/// <summary>
/// 英雄羁绊界面
/// </summary>
public class HeroFetterPanel : MonoBehaviour
{
    /// <summary>
    /// Prefabs for the two pooled rows: one description row under tableDesc and one fetter row
    /// under tableFetter per fetter, created on demand by GetDescCache and GetFetterCache.
    /// </summary>
    const string descPrefab = "Assets/UIPrefab/MainCity/RoleInfo/Role/Base/Part_FetterDesc.prefab";
    const string fetterPrefab = "Assets/UIPrefab/MainCity/RoleInfo/Role/Base/Part_Fetter.prefab";

    #region
    public const string ColorYellow = "[FF7200]";
    public const string ColorGreen = "[7DFF00]";
    public const string ColorGrey = "[898989]";
    public const string ColorWhite = "[E9E9E9]";
    public const string ColorBlack = "[000000]";
    #endregion

    /// <summary>
    /// 提示Lv1解锁标签
    /// </summary>
    UILabel lableTitle;
    /// <summary>
    /// Desc的Table,每个Desc只有一行
    /// </summary>
    UITable tableDesc;
    /// <summary>
    /// 每个羁绊item的Table，每行可能有1~2个
    /// </summary>
    UITable tableFetter;
    /// <summary>
    /// 切换羁绊时，重置列表位置
    /// </summary>
    UIScrollView scrollView;
    /// <summary>
    /// 文本提示，解锁提示
    /// </summary>
    UILabel labelUnlock;

    /// <summary>
    /// 动态描述缓存
    /// </summary>
    List<GameObject> cacheDesc = new List<GameObject>();
    /// <summary>
    /// 动态羁绊item缓存
    /// </summary>
    List<GameObject> cacheFetter = new List<GameObject>();

    Coroutine colorCoroutine;

    /// <summary>
    /// Child paths must match the panel prefab's hierarchy. lableTitle also serves as the activity
    /// probe in NotActive.
    /// </summary>
    void Awake()
    {
        lableTitle = gameObject.FindCom("Tips").GetComponent<UILabel>();
        tableDesc = gameObject.FindCom("Table").GetComponent<UITable>();
        tableFetter = gameObject.FindCom("Scroll View/Table").GetComponent<UITable>();
        scrollView = gameObject.FindCom("Scroll View").GetComponent<UIScrollView>();
        labelUnlock = gameObject.FindCom("UnLock").GetComponent<UILabel>();
    }

    /// <summary>
    /// Destroys every pooled row and empties both caches, so after re-enabling, the next update
    /// builds rows from the prefabs again instead of reusing them.
    /// </summary>
    void OnDisable()
    {
        DestroyView();
    }

    /// <summary>
    /// True before Awake has found the tips label, or while that label is inactive in the
    /// hierarchy. UpdateView then does nothing, so data pushed while hidden is not shown until
    /// another update arrives.
    /// </summary>
    bool NotActive()
    {
        return lableTitle == null || !lableTitle.gameObject.activeInHierarchy;
    }

    /// <summary>
    /// The order matters. Pending delayed repositions and effect callbacks from the last update are
    /// stopped first so they cannot act on rows about to be reused. All cached rows are then
    /// hidden, and refilling reactivates only as many as the new list needs. Extra rows stay
    /// hidden.
    /// </summary>
    public void UpdateView(HeroFetterPanelData viewData)
    {
        if(NotActive())
        {
            return;
        }

        // This also cancels any pending ShowEffect callback, so its ShowedEffectInRolePanel
        // notification is not sent and the effect plays again on the next update.
        StopAllCoroutines();
        HideGameObject();
        SetDescAndFetter(viewData);
    }

    /// <summary>
    /// Fills the row's icon table according to the fetter type. A type not matched here leaves the
    /// table empty.
    /// </summary>
    void SetFetterInfo(IBaseFetter anFetter, PartFettersItem partFettersItem)
    {
        switch (anFetter.GetFetterType())
        {
            case FetterType.HeroAndHero:
                SetFetterHeroAndHero(partFettersItem, anFetter);
                break;
            case FetterType.HeroAndMagic:
                SetFetterHeroAndMagic(partFettersItem, anFetter);
                break;
            case FetterType.HeroAndFixEquip:
                SetFetterHeroAndFixEquip(partFettersItem, anFetter);
                break;
        }
    }

    /// <summary>
    /// Index i uses pooled description row i and fetter row i, so both always describe the same
    /// fetter. With an empty list, no row is reactivated and only the unlock label shows.
    /// Afterwards the description table repositions now, the scroll view resets, and the fetter
    /// table repositions at end of frame through DelayReposition2.
    /// </summary>
    void SetDescAndFetter(HeroFetterPanelData viewData)
    {
        var fetterInfo = viewData.GetFetterInfo();
        labelUnlock.gameObject.SetActive(fetterInfo.Count == 0);
        for (int i = 0; i < fetterInfo.Count; i++)
        {
            IBaseFetter baseFetter = fetterInfo[i];
            var fetterDesc = GetDescCache(i);
            var fetterItem = GetFetterCache(i);

            // SetFetterDesc writes the real level first. SetFetterColor may then overwrite it with
            // Lv.0 or the previous level for the animated case, so these calls must keep this
            // order.
            SetFetterInfo(baseFetter, fetterItem);
            SetFetterDesc(fetterDesc, fetterItem, baseFetter);
            SetFetterColor(fetterDesc, fetterItem, baseFetter);
        }

        tableDesc.repositionNow = true;
        scrollView.ResetPosition();
        StartCoroutine("DelayReposition2");
    }

    /// <summary>
    /// Adds a hero icon followed by one fix-equip icon. If Norm or FixEquipCfg is missing, it logs
    /// and returns before adding anything, leaving that row's icon table empty.
    /// </summary>
    void SetFetterHeroAndFixEquip(PartFettersItem partFettersItem, IBaseFetter anFetter)
    {
        var heroAndFixEquipFetter = anFetter as FetterHeroAndFixEquip;
        if(heroAndFixEquipFetter.Norm == null || heroAndFixEquipFetter.FixEquipCfg == null)
        {
            GameDebug.LogError(string.Format("神器数据异常,配置为空:{0}；数据为空:{1}",heroAndFixEquipFetter.Norm == null,heroAndFixEquipFetter.FixEquipCfg == null));
            return;
        }

        // 英雄头像
        GameObject heroItem = UIUtility.AddChildToTarget(partFettersItem.fTabel.gameObject, UIPoolManager.Instance.GetUIPrefab("Assets/UIPrefab/MainCity/RoleInfo/Role/Base/Part_FettersHeroItem.prefab", ViewID.UI_MainViewNew));
        var heroFetterItem = heroItem.AddComponent<PartFettersHeroItem>();
        // A hero the player doesn't own comes back null. It is then shown gray at Lv 1 with 0
        // stars, and config is looked up at star 1 with the config quality. Example: an unowned
        // hero gives heroLv 1, heroStar 1 for the lookup, and star 0 displayed.
        var fixEquipHero = NSGameData.GameData.Instance.GetHeroByModelID(heroAndFixEquipFetter.Cfg.HeroModelID);
        int heroLv = fixEquipHero != null ? fixEquipHero.Level : 1;
        int heroStar = fixEquipHero != null ? fixEquipHero.StarLevel : 1;

        var model = heroAndFixEquipFetter.Cfg.HeroModelID;
        var star = fixEquipHero != null ? fixEquipHero.StarLevel : 0;
        var cfg = ICfgHelper<RoleCfgHelper, RoleCfg>.instance.GetByModelIdAndStar(model, heroStar);
        // Uses the owned hero's own name only when the hero object is a tagPlayerData. Otherwise
        // it uses the config name.
        var name =fixEquipHero == null || !(fixEquipHero is tagPlayerData) ? cfg.name : fixEquipHero.Name;
        var quality = fixEquipHero != null ? fixEquipHero.QualityId : cfg.qualityId;

        SetHeroIcon(fixEquipHero == null, heroFetterItem, cfg.battleIcon, quality, name, star, heroLv);

        // 神器头像
        GameObject targetFixIconItem = UIUtility.AddChildToTarget(partFettersItem.fTabel.gameObject, UIPoolManager.Instance.GetUIPrefab("Assets/UIPrefab/MainCity/RoleInfo/Role/Base/Part_FettersFixEquipItem.prefab", ViewID.UI_MainViewNew));
        SetFixEquipIcon(targetFixIconItem, heroAndFixEquipFetter);

        // Unlike the other two fetter types, which flag repositionNow at once, this row's icon
        // table is repositioned at end of frame.
        StartCoroutine("DelayReposition", partFettersItem.fTabel);
    }

    /// <summary>
    /// Waits for the end of the frame before flagging the given table for reposition. It is started
    /// by name so StopAllCoroutines in UpdateView can cancel it.
    /// </summary>
    IEnumerator DelayReposition(UITable table)
    {
        yield return new WaitForEndOfFrame();
        table.repositionNow = true;
    }

    /// <summary>
    /// Same deferral for the main fetter table, started once per SetDescAndFetter after all rows
    /// are filled.
    /// </summary>
    IEnumerator DelayReposition2()
    {
        yield return new WaitForEndOfFrame();
        tableFetter.repositionNow = true;
    }

    /// <summary>
    /// The main role's icon always comes first, then one magic icon per non-empty id in MagicIds.
    /// Empty entries are skipped. A non-numeric id makes int.Parse throw before later icons are
    /// added.
    /// </summary>
    void SetFetterHeroAndMagic(PartFettersItem partFettersItem, IBaseFetter anFetter)
    {
        FetterHeroAndMagic heroAndMagicFetter = anFetter as FetterHeroAndMagic;

        SetMainRoleIcon(partFettersItem.fTabel.gameObject);

        for (int i = 0; i < heroAndMagicFetter.MagicIds.Length; i++)
        {
            string magicIdStr = heroAndMagicFetter.MagicIds[i];
            if(string.IsNullOrEmpty(magicIdStr))
            {
                continue;
            }

            GameObject magicItem = UIUtility.AddChildToTarget(partFettersItem.fTabel.gameObject, UIPoolManager.Instance.GetUIPrefab("Assets/UIPrefab/MainCity/RoleInfo/Role/Base/Part_FettersMagicItem.prefab", ViewID.UI_MainViewNew));

            int id = int.Parse(magicIdStr);
            SetMagicIcon(magicItem, id, heroAndMagicFetter);
        }
        partFettersItem.fTabel.repositionNow = true;
    }

    /// <summary>
    /// Hero ids come from the base config's fettersHeroId string. Each hero not found in game data
    /// gets a gray icon at Lv 1 with 0 stars, as in the fix-equip case.
    /// </summary>
    void SetFetterHeroAndHero(PartFettersItem partFettersItem, IBaseFetter anFetter)
    {
        FetterHeroAndHero heroAndHeroFetter = anFetter as FetterHeroAndHero;
        List<int> heroId = FettersHelper.ParseStr2List(heroAndHeroFetter.GetFetterBaseCfg().fettersHeroId);
        int hCnt = heroId.Count;

        //英雄与英雄
        for (int i = 0; i < hCnt; i++)
        {
            GameObject heroItem = UIUtility.AddChildToTarget(partFettersItem.fTabel.gameObject,
                UIPoolManager.Instance.GetUIPrefab("Assets/UIPrefab/MainCity/RoleInfo/Role/Base/Part_FettersHeroItem.prefab", ViewID.UI_MainViewNew));
            var heroFetterItem = heroItem.AddComponent<PartFettersHeroItem>();
            var hero = NSGameData.GameData.Instance.GetHeroByModelID(heroId[i]);
            int heroLv = hero != null? hero.Level : 1;
            int heroStar = hero != null? hero.StarLevel : 1;
            var star = hero != null? hero.StarLevel : 0;
            var cfg = ICfgHelper<RoleCfgHelper, RoleCfg>.instance.GetByModelIdAndStar(heroId[i], heroStar);
            var quality = hero != null?hero.QualityId : cfg.qualityId;
            SetHeroIcon(hero == null, heroFetterItem, cfg.battleIcon, quality, cfg.name, star, heroLv);
        }

        partFettersItem.fTabel.repositionNow = true;
    }

    /// <summary>
    /// The main role's icon is never gray. The displayed star count comes from Star, while the
    /// config lookup uses StarLevel and ModelID.
    /// </summary>
    void SetMainRoleIcon(GameObject table)
    {
        GameObject mrItem = UIUtility.AddChildToTarget(table,
            UIPoolManager.Instance.GetUIPrefab("Assets/UIPrefab/MainCity/RoleInfo/Role/Base/Part_FettersHeroItem.prefab", ViewID.UI_MainViewNew));
        var hfItem = mrItem.AddComponent<PartFettersHeroItem>();
        var mainRole = NSGameData.GameData.MainRole;

        var cfg = ICfgHelper<RoleCfgHelper, RoleCfg>.instance.GetByModelIdAndStar(mainRole.ModelID,  mainRole.StarLevel);
        // 白名境界，白色底图
        SetHeroIcon(false, hfItem, cfg.battleIcon, mainRole.QualityId, mainRole.Name, mainRole.Star, mainRole.Level);
    }

    /// <summary>
    /// Gray state applies to icon, quality frame, name and stars. The level label is set without
    /// it.
    /// </summary>
    void SetHeroIcon(bool isGray, PartFettersHeroItem heroGO, string image, string quality, string name, int star, int lv)
    {
        heroGO.SetIcon(image, isGray);
        heroGO.SetQuality(SpriteUtil.GetHeroQuality(quality), isGray);
        heroGO.SetName(name, isGray);
        heroGO.SetStar(star, isGray);
        heroGO.SetLevel(lv);
    }

    /// <summary>
    /// The gray state follows whether the whole fetter is active, not whether this one item is
    /// owned. The level comes from the item's Magic_Level extended attribute when present;
    /// otherwise it comes from the config's SubConditionLv, which defaults to 1.
    /// </summary>
    void SetMagicIcon(GameObject magicItem, int magicId, FetterHeroAndMagic magicFetter)
    {
        var itemFetter = magicItem.AddComponent<PartFettersMagicItem>();

        tagItemData mitem = FettersHelper.GetMagicItemByModelId(magicId);

        // 是否装备穿戴
        bool isGray = !magicFetter.IsActive();

        // 当角色穿戴神器后，合并在一起显示，这时候选择该神器，应该显示穿戴神器时的等级
        BaseItemCfg mcfg = ItemCfgHelper.instance.GetConfig(magicId);
        string levelStr = mitem.getExtendAttr(ItemBag.EItemAttributeType.Magic_Level);
        int iLevelStr = levelStr != null? int.Parse(levelStr) : magicFetter.Cfg.SubConditionLv();

        itemFetter.SetIcon(mcfg.icon);
        itemFetter.SetName(mcfg.name);
        itemFetter.SetQuality(BaseQualityInfo.Instance(mcfg.quality, QualityInfoType.COMMON).GetColortBG());
        itemFetter.SetLevel(iLevelStr);
        itemFetter.GrayAll(isGray);
    }

    /// <summary>
    /// Every field comes from the fetter's FixEquipCfg and Norm, which SetFetterHeroAndFixEquip has
    /// already checked for null. This icon is never gray.
    /// </summary>
    void SetFixEquipIcon(GameObject fixEquipItem, FetterHeroAndFixEquip fixEquipFetter)
    {
        var fixEquipIcon = fixEquipItem.AddComponent<PartFettersFixEquipItem>();
        FixEquipCfg cfg = fixEquipFetter.FixEquipCfg;
        fixEquipIcon.SetIcon(cfg.IconId);
        fixEquipIcon.SetName(cfg.Name);
        fixEquipIcon.SetLevel(fixEquipFetter.Norm.Level);
        fixEquipIcon.SetStar(fixEquipFetter.Norm.Star);
        fixEquipIcon.SetQuality(fixEquipFetter.Norm.Quality);
        fixEquipIcon.GrayAll(false);
    }

    /// <summary>
    /// Deletes the rows themselves, not just their contents. Clearing the caches keeps GetDescCache
    /// and GetFetterCache from returning destroyed objects.
    /// </summary>
    void DestroyView()
    {
        GameUtil.DeleteAllChild(tableDesc.transform);
        cacheDesc.Clear();
        GameUtil.DeleteAllChild(tableFetter.transform);
        cacheFetter.Clear();
    }

    /// <summary>
    /// Only deactivates rows so they can be reused by index. Their icon children are cleared later,
    /// in GetFetterCache.
    /// </summary>
    void HideGameObject()
    {
        for(int i = 0; i < cacheDesc.Count; i++)
        {
            cacheDesc[i].SetActive(false);
        }

        for(int i = 0; i < cacheFetter.Count; i++)
        {
            cacheFetter[i].SetActive(false);
        }
    }

    /// <summary>
    /// When the change manager reports an activation or upgrade whose effect hasn't been shown, the
    /// old state is shown first. After 0.5 s the callback plays the effect, shows the current level
    /// in active colors, and tells the manager it was shown, so later updates take the else branch.
    /// Example: an upgrade to Lv 3 shows Lv.2 and then Lv.3.
    /// </summary>
    void SetFetterColor(PartFettersDesc fetterDesc, PartFettersItem fetterItem, IBaseFetter baseFetter)
    {
        fetterItem.ShowEffect(false);
        fetterDesc.ShowEffect(false);

        if (FetterIdChangeMgr.Instance.IsActiveOrUpgradeByNotShowEffect(baseFetter.FetterId()))
        {
            // 第一次激活显示未激活颜色，其他显示升级后的颜色
            if (FetterIdChangeMgr.Instance.IsFirstActiveFetter(baseFetter.FetterId()))
            {
                // A first activation starts from Lv.0 in inactive colors, so the change reads as
                // going from locked to unlocked.
                ChangeLv(fetterDesc, fetterItem, 0);
                fetterItem.ShowUnActiveColor();
                fetterDesc.ShowUnActiveColor();
            }
            else
            {
                ChangeLv(fetterDesc, fetterItem, baseFetter.FetterLv() - 1);
                fetterItem.ShowActiveColor(baseFetter);
                fetterDesc.ShowActiveColor();
            }

            Action showEffectActivity = () =>
            {
                fetterItem.ShowEffect(true);
                fetterDesc.ShowEffect(true);
                ChangeLv(fetterDesc, fetterItem, baseFetter.FetterLv());
                fetterItem.ShowActiveColor(baseFetter);
                fetterDesc.ShowActiveColor();
                FetterIdChangeMgr.Instance.ShowedEffectInRolePanel(baseFetter.FetterId());
            };
            // Started by name, so StopAllCoroutines in UpdateView cancels it.
            StartCoroutine("ShowEffect", showEffectActivity);
        }
        else
        {
            SetColorNoEffect(fetterDesc, fetterItem, baseFetter);
        }
    }
    /// <summary>
    /// 延迟显示等级数值
    /// </summary>
    /// <param name="callback">Callback.</param>
    IEnumerator ShowEffect(Action callback)
    {
        yield return new WaitForSeconds(0.5f);
        callback.Invoke();
    }
    /// <summary>
    /// 羁绊等级变化数值
    /// </summary>
    /// <param name="fetterDesc">Fetter desc.</param>
    /// <param name="fetterItem">Fetter item.</param>
    void ChangeLv(PartFettersDesc fetterDesc, PartFettersItem fetterItem, int lv)
    {
        string fcontent = string.Format("Lv.{0}", lv);
        fetterItem.fLevel.text = fcontent;
        fetterDesc.labelLevel.text = fcontent;
    }
    /// <summary>
    /// 立即显示颜色值
    /// </summary>
    /// <param name="fetterDesc">Fetter desc.</param>
    /// <param name="fetterItem">Fetter item.</param>
    /// <param name="baseFetter">Base fetter.</param>
    void SetColorNoEffect(PartFettersDesc fetterDesc, PartFettersItem fetterItem, IBaseFetter baseFetter)
    {
        if (baseFetter.IsActive())
        {
            fetterItem.ShowActiveColor(baseFetter);
            fetterDesc.ShowActiveColor();
        }
        else
        {
            fetterItem.ShowUnActiveColor();
            fetterDesc.ShowUnActiveColor();
        }
    }

    /// <summary>
    /// Inactive fetters show Lv.0, and their item name gets the text configured under key "818" as
    /// a suffix. The attribute text is split at the full-width colon by FetterDescSplit. The
    /// next-level line is hidden once the fetter is at full level.
    /// </summary>
    void SetFetterDesc(PartFettersDesc fetterDesc, PartFettersItem fetterItem, IBaseFetter baseFetter)
    {
        int lv = baseFetter.IsActive() == true ? baseFetter.FetterLv() : 0;
        string flv = string.Format("Lv.{0}", lv);
        fetterDesc.labelName.text = baseFetter.FetterName();
        fetterDesc.labelLevel.text = flv;

        fetterItem.fName.text = baseFetter.FetterName();
        if(!baseFetter.IsActive())
        {
            fetterItem.fName.text = baseFetter.FetterName()+ICfgHelper<CodeChineseHelper,CodeChineseCfg>.instance.GetCfg("818").Text;
        }
        else
        {
            fetterItem.fName.text = baseFetter.FetterName();
        }
        fetterItem.fLevel.text = flv;
        FetterDescSplit attrDescSplit = new FetterDescSplit(baseFetter);
        fetterItem.fDesc.text = attrDescSplit.AttrDescHead;
        fetterItem.fDescAttr.text = attrDescSplit.AttrDescTail;

        // Clears any gray left on this pooled row from an earlier use.
        GameUtil.GraySprite(fetterItem.gameObject, false);

        fetterItem.fDescNext.text = attrDescSplit.AttrDescNextHead;
        fetterItem.fDescNextAttr.text = attrDescSplit.AttrDescNextTail;
        fetterItem.fDescNext.gameObject.SetActive(!baseFetter.IsFullLv());

        // Repositions the inner description table right away, after both current and next lines
        // have their final text and visibility.
        fetterItem.fDescTable.Reposition();
    }

    /// <summary>
    /// Indices arrive in order 0..n-1 from SetDescAndFetter, so a missing index always equals the
    /// cache count and the new row is appended at that index. Example: with 3 cached rows and 5
    /// fetters, rows 0–2 are reactivated and rows 3 and 4 are created.
    /// </summary>
    PartFettersDesc GetDescCache(int index)
    {
        GameObject go = null;
        if (index >= cacheDesc.Count)
        {
            go = UIUtility.AddChildToTarget(
                tableDesc.gameObject, 
                UIPoolManager.Instance.GetUIPrefab(descPrefab, ViewID.UI_MainViewNew),
                false, ViewID.Invaild);
            go.AddComponent<PartFettersDesc>();
            cacheDesc.Add(go);
        }
        else
        {
            go = cacheDesc[index];
            go.SetActive(true);
        }
        return go.GetComponent<PartFettersDesc>();
    }

    /// <summary>
    /// Same reuse rule as GetDescCache. A reused row also has its icon children deleted, so icons
    /// from the previous fill don't pile up.
    /// </summary>
    PartFettersItem GetFetterCache(int index)
    {
        GameObject go = null;
        if (index >= cacheFetter.Count)
        {
            go = UIUtility.AddChildToTarget(
                tableFetter.gameObject,
                UIPoolManager.Instance.GetUIPrefab(fetterPrefab, ViewID.UI_MainViewNew),
                false, ViewID.Invaild);
            go.AddComponent<PartFettersItem>();
            cacheFetter.Add(go);
        }
        else
        {
            go = cacheFetter[index];
            GameUtil.DeleteAllChild(go.GetComponent<PartFettersItem>().fTabel.transform);
            go.SetActive(true);
        }
        return go.GetComponent<PartFettersItem>();
    }
}

/// <summary>
/// 分割属性描述为用于描述属性显示和文字显示
/// </summary>
public class FetterDescSplit
{
    /// <summary>
    /// Padding put in front of each tail string so the value sits apart from its label.
    /// </summary>
    const string space = "       ";
    string attrDescHead;
    string attrDescTail;
    string attrDescNextHead;
    string attrDescNextTail;

    bool isFullLv;

    bool isActive;

    /// <summary>
    /// Splits at the full-width colon '：' and uses the parts only when there are exactly two.
    /// Example: "Attack：+100" gives head "Attack" and tail "+100". Text with no colon or with two
    /// colons leaves both fields null.
    /// </summary>
    public FetterDescSplit(IBaseFetter baseFetter)
    {
        isFullLv = baseFetter.IsFullLv();
        isActive = baseFetter.IsActive();

        string[] lineDesc = baseFetter.FetterAttrDesc().Split('：');
        if (lineDesc.Length == 2)
        {
            attrDescHead = lineDesc[0];
            attrDescTail = lineDesc[1];
        }

        string[] lineNext = baseFetter.NextFetterDesc().Split('：');
        if (lineNext.Length == 2)
        {
            attrDescNextHead = lineNext[0];
            attrDescNextTail = lineNext[1];
        }
    }

    public string AttrDescHead
    {
        get
        {
            return attrDescHead;
        }
    }

    /// <summary>
    /// When the split failed, the tail is null and only the padding is returned.
    /// </summary>
    public string AttrDescTail
    {
        get
        {
            return space + attrDescTail;
        }
    }

    /// <summary>
    /// Inactive fetters show no next-level line.
    /// </summary>
    public string AttrDescNextHead
    {
        get
        {
            return isActive ? attrDescNextHead : string.Empty;
        }
    }

    /// <summary>
    /// Inactive gives empty text. Full level gives FettersHelper's full-level text. Otherwise it
    /// returns the padded next tail plus the text configured under key "818".
    /// </summary>
    public string AttrDescNextTail
    {
        get
        {
            if(!isActive)
            {
                return string.Empty;
            }
            else if(isFullLv)
            {
                return FettersHelper.ChineseFetterFullLv;
            }
            else
            {
                return space + attrDescNextTail + ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("818").Text; 
            }
        }
    }
}

/// <summary>
/// Holds the hero the panel shows and builds its fetter list. Register and Fire connect data
/// changes to the panel's update method.
/// </summary>
public class HeroFetterPanelData
{
    tagRoleData curHero;
    ViewDataMonitor monitor;

    FetterTarget curFetterTarget;

    public HeroFetterPanelData()
    {
    }

    public tagRoleData CurHero
    {
        get
        {
            return curHero;
        }
        set
        {
            curHero = value;
        }
    }

    public FetterTarget CurFetterTarget
    {

        // Computed on each read from curHero's UUID, so CurHero must be set first.
        get
        {
            return NSGameData.GameData.Instance.IsMainRole(curHero.UUID) ?
                FetterTarget.MainRole : FetterTarget.Hero;
        }
    }

    /// <summary>
    /// Each call creates a new monitor, so this object fires only to the callback from its latest
    /// call. Register must be called before Fire, which uses that monitor.
    /// </summary>
    public void Register(System.Action<HeroFetterPanelData> updateFunc)
    {
        monitor = new ViewDataMonitor();
        monitor.regAction(delegate ()
            {
                updateFunc(this);
            }
        );
    }

    public void Fire()
    {
        monitor.fireUpdate();
    }

    /// <summary>
    /// 从GameData中拿数据
    /// </summary>
    /// <returns></returns>
    public SynHeroFettersData GetSynFetterData()
    {
        // Looks up synced fetter data by the current hero's model ID.
        return NSGameData.GameData.Instance.GetHeroFettersData(curHero.ModelID);
    }

    /// <summary>
    /// 获取英雄与英雄，英雄与神器的羁绊信息
    /// </summary>
    /// <returns></returns>
    public List<IBaseFetter> GetHeroAndHeroFetter()
    {

        List<IBaseFetter> fetterList = new List<IBaseFetter>();

        List<CONFIG_HeroFetters.FettersBaseCfg> tmpFetterList = FettersHelper.GetFettersBaseCfgListByHeroModelId(curHero.ModelID);
        for (int i = 0; i < tmpFetterList.Count; i++)
        {
            IBaseFetter baseFetter = new FetterHeroAndHero(tmpFetterList[i].fettersId);
            fetterList.Add(baseFetter);
        }

        AddFixEquipFetter(fetterList);

        return fetterList;
    }
    /// <summary>
    /// 添加神器信息
    /// </summary>
    /// <param name="fetterList"></param>
    void AddFixEquipFetter(List<IBaseFetter> fetterList)
    {
        List<int> cfgIds = FetterMagicEquipConditionCfgHelper.instance.GetTemplateKey(curHero.ModelID, FetterMagicEquipCfgType.FixEquip);
        for (int i = 0; i < cfgIds.Count; i++)
        {
            string key = FetterMagicEquipConditionCfgHelper.instance.GenDictKey(curHero.ModelID, cfgIds[i]);
            FetterMagicEquipConditionCfg cfg = null;
            int anUniqueId;
            // 装备后的羁绊
            if (MagicEquipFetterDataHolder.Instance.FixEquipFetterDict.ContainsKey(key))
            {
                anUniqueId = MagicEquipFetterDataHolder.Instance.FixEquipFetterDict[key];
                cfg = FetterMagicEquipConditionCfgHelper.instance.GetCfg(anUniqueId.ToString());
            }
            // 装备前的羁绊
            else
            {
                cfg = FetterMagicEquipConditionCfgHelper.instance.GetUnlockCfg(key, FetterMagicEquipCfgType.FixEquip);
            }
            // 构造英雄和神器信息
            IBaseFetter tmpFetter = new FetterHeroAndFixEquip(cfg.UniqueId);
            fetterList.Add(tmpFetter);
        }
    }

    /// <summary>
    /// 添加神器信息
    /// </summary>
    /// <param name="fetterList"></param>
    void AddMagicFetter(List<IBaseFetter> fetterList)
    {
        List<int> cfgIds = FetterMagicEquipConditionCfgHelper.instance.GetTemplateKey(curHero.ModelID, FetterMagicEquipCfgType.Magic);
        for (int i = 0; i < cfgIds.Count; i++)
        {
            string key = FetterMagicEquipConditionCfgHelper.instance.GenDictKey(curHero.ModelID, cfgIds[i]);
            FetterMagicEquipConditionCfg cfg = null;
            int anUniqueId;
            if (MagicEquipFetterDataHolder.Instance.MagicFetterDict.ContainsKey(key))
            {
                anUniqueId = MagicEquipFetterDataHolder.Instance.MagicFetterDict[key];
                cfg = FetterMagicEquipConditionCfgHelper.instance.GetCfg(anUniqueId.ToString());
            }
            else
            {
                cfg = FetterMagicEquipConditionCfgHelper.instance.GetUnlockCfg(key, FetterMagicEquipCfgType.Magic);
            }
            // 构造英雄和神器信息
            IBaseFetter tmpFetter = new FetterHeroAndMagic(cfg.UniqueId);
            fetterList.Add(tmpFetter);
        }
    }

    /// <summary>
    /// 获取主角和神器的羁绊信息
    /// </summary>
    /// <returns></returns>
    public List<IBaseFetter> GetMainRoleAndMagicFetter()
    {
        List<IBaseFetter> fetterList = new List<IBaseFetter>();
        AddMagicFetter(fetterList);
        AddFixEquipFetter(fetterList);

        return fetterList;

    }

    /// <summary>
    /// Decides between the main-role list and the hero list for each call, from the current hero's
    /// UUID.
    /// </summary>
    public List<IBaseFetter> GetFetterInfo()
    {
        if(FetterTarget.MainRole == CurFetterTarget)
        {
            return GetMainRoleAndMagicFetter();
        }
        else
        {
            return GetHeroAndHeroFetter();
        }
    }
}

/// <summary>
/// After a config load, indexes condition configs two ways per type (Magic, or anything else as
/// fix-equip). One index maps "heroModelId_subType" to unique ids; the other maps heroModelId to
/// its distinct sub types.
/// </summary>
public class FetterMagicEquipConditionCfgHelper : ICfgHelper<FetterMagicEquipConditionCfgHelper, FetterMagicEquipConditionCfg>
{
    /// <summary>
    /// 神器convertor
    /// </summary>
    private Dictionary<string, List<int>> magicTypeDict = new Dictionary<string, List<int>>();
    /// <summary>
    /// Same shape as magicTypeDict, holding rows whose Type is not Magic.
    /// </summary>
    private Dictionary<string, List<int>> fixEquipTypeDict = new Dictionary<string, List<int>>();
    /// <summary>
    /// 神器ModelId
    /// </summary>
    private Dictionary<int, List<int>> magicTemplateDict = new Dictionary<int, List<int>>();
    /// <summary>
    /// Same shape as magicTemplateDict, holding rows whose Type is not Magic.
    /// </summary>
    private Dictionary<int, List<int>> fixEquipTemplateDict = new Dictionary<int, List<int>>();

    /// <summary>
    /// The dictionaries are built only after the load, since InitData reads GetAllCfg. InitData
    /// doesn't clear them; the Contains checks keep a repeat load from adding an id or sub type
    /// twice.
    /// </summary>
    public override void ReLoad()
    {
        this.LoadByPath(ConfigMgr.instance.m_FetterMagicEquipConditionCfg, null);
        this.InitData();
    }

    public Dictionary<string, List<int>> MagicTypeDict
    {
        get
        {
            return magicTypeDict;
        }
    }

    public Dictionary<string, List<int>> FixEquipTypeDict
    {
        get
        {
            return fixEquipTypeDict;
        }
    }

    public Dictionary<int, List<int>> MagicTemplateDict
    {
        get
        {
            return magicTemplateDict;
        }
    }

    public Dictionary<int, List<int>> FixEquipTemplateDict
    {
        get
        {
            return fixEquipTemplateDict;
        }
    }

    private void InitData()
    {
        List<FetterMagicEquipConditionCfg> allCfg = GetAllCfg();
        for(int i = 0; i < allCfg.Count; i++)
        {
            FetterMagicEquipConditionCfg tmpCfg =  allCfg[i];
            GenFetterTypeDict(tmpCfg);
            GenFetterTemplateDict(tmpCfg);
        }
    }

    /// <summary>
    /// 生成转换器信息
    /// </summary>
    /// <param name="aCfg"></param>
    private void GenFetterTypeDict(FetterMagicEquipConditionCfg aCfg)
    {
        FetterMagicEquipCfgType anType = (FetterMagicEquipCfgType)aCfg.Type;
        var dict = anType == FetterMagicEquipCfgType.Magic ? magicTypeDict : fixEquipTypeDict;
        string key= GenDictKey(aCfg.HeroModelID, aCfg.SubType);
        if(dict.ContainsKey(key))
        {
            if(!dict[key].Contains(aCfg.UniqueId))
            {
                dict[key].Add(aCfg.UniqueId);
            }
        }
        else
        {
            dict[key] = new List<int>(){aCfg.UniqueId};
        }

    }
    /// <summary>
    /// 生成神器配置模版
    /// </summary>
    /// <param name="aCfg"></param>
    private void GenFetterTemplateDict(FetterMagicEquipConditionCfg aCfg)
    {
        FetterMagicEquipCfgType anType = (FetterMagicEquipCfgType)aCfg.Type;
        var dict = anType == FetterMagicEquipCfgType.Magic ? magicTemplateDict : fixEquipTemplateDict;
        if(dict.ContainsKey(aCfg.HeroModelID))
        {
            if(!dict[aCfg.HeroModelID].Contains(aCfg.SubType))
            {
                dict[aCfg.HeroModelID].Add(aCfg.SubType);
            }
        }
        else
        {
            dict[aCfg.HeroModelID] = new List<int>(){aCfg.SubType};
        }
    }

    /// <summary>
    /// Both the build step and the lookups use this one format, so they must stay in step.
    /// </summary>
    public string GenDictKey(int heroModelId, int subType)
    {
        return string.Format("{0}_{1}", heroModelId, subType);
    }

    /// <summary>
    /// 获得最小的Level神器配置
    /// </summary>
    /// <param name="cfgIDs"></param>
    /// <returns></returns>
    private FetterMagicEquipConditionCfg GetMinimumCfgFromList(List<int> cfgIDs)
    {
        FetterMagicEquipConditionCfg candidateCfg = GetCfg(cfgIDs[0].ToString());

        for(int i = 0; i < cfgIDs.Count; i++)
        {
            FetterMagicEquipConditionCfg tmpCfg = GetCfg(cfgIDs[i].ToString());
            if(tmpCfg.ConditionLevel < candidateCfg.ConditionLevel)
            {
                candidateCfg = tmpCfg;
            }
        }
        return candidateCfg;
    }

    /// <summary>
    /// The key must exist, or the dictionary indexer throws. Keys built from GetTemplateKey's sub
    /// types always exist, because both indexes are filled from the same config rows.
    /// </summary>
    public FetterMagicEquipConditionCfg GetUnlockCfg(string fKey, FetterMagicEquipCfgType cfgType)
    {
        if(cfgType == FetterMagicEquipCfgType.Magic)
        {
            return GetMinimumCfgFromList(magicTypeDict[fKey]);
        }
        else
        {
            return GetMinimumCfgFromList(fixEquipTypeDict[fKey]);
        }
        
    }

    /// <summary>
    /// Returns the stored list itself, so a caller that changes it changes the index. An unknown
    /// hero gets a new empty list.
    /// </summary>
    public List<int> GetTemplateKey(int heroModelId, FetterMagicEquipCfgType cfgType)
    {
        Dictionary<int, List<int>> tmpDict = null;
        if(cfgType == FetterMagicEquipCfgType.Magic)
        {
            tmpDict = magicTemplateDict;
        }
        else
        {
            tmpDict = fixEquipTemplateDict;
        }

        if(!tmpDict.ContainsKey(heroModelId))
        {
            return new List<int>();
        }
        return tmpDict[heroModelId];
    }
}
    
/// <summary>
/// A read-only config row. Every field is exposed through a getter, and nothing shown here sets
/// them.
/// </summary>
public class FetterMagicEquipConditionCfg
{
    int uniqueId;
    string itemModelId;
    int conditionLevel;
    int nextID;
    int type;
    int subType;
    int heroModelID;
    string fettersName;
    string fettersDesc;
    string fettersAttrDesc;
    string fettersAttrData;
    string fettersPrecentAttrData;
    string subConditionValue;

    /// <summary>
    /// id
    /// </summary>
    public int UniqueId
    {
        get
        {
            return uniqueId;
        }
    }
    /// <summary>
    /// 解锁所需装备Id(因为配表发生变化，装备不可能有两个或以上的同名装备了，一定一个装备id对应着一个神器羁绊)
    /// 配置都是int型的，这个是string型的
    /// </summary>
    public string[] ItemModelId
    {
        // Splits at commas on every read, returning a new array each time.
        get
        {
            string[] idsArr = itemModelId.Split(',');
            return idsArr;
        }
    }
    public string FettersName
    {
        get
        {
            return fettersName;
        }
    }

    public int HeroModelID
    {
        get
        {
            return heroModelID;
        }
    }

    public int SubType
    {
        get
        {
            return subType;
        }
    }

    public int Type
    {
        get
        {
            return type;
        }
    }

    public string FettersDesc
    {
        get
        {
            return fettersDesc;
        }
    }

    public int ConditionLevel
    {
        get
        {
            return conditionLevel;
        }
    }

    public int NextID
    {
        get
        {
            return nextID;
        }
    }

    public string FettersAttrDesc
    {
        get
        {
            return fettersAttrDesc;
        }
    }

    public string FettersAttrData
    {
        get
        {
            return fettersAttrData;
        }
    }

    public string FettersPrecentAttrData
    {
        get
        {
            return fettersPrecentAttrData;
        }
    }

    public string SubConditionValue
    {
        get
        {
            return subConditionValue;
        }
    }

    /// <summary>
    /// 子条件等级
    /// </summary>
    /// <returns></returns>
    public int SubConditionLv()
    {
        string[] attrs = subConditionValue.Split(';');
        foreach (string attr in attrs)
        {
            if (string.IsNullOrEmpty(attr))
            {
                continue;
            }
            string[] attrInfo = attr.Split('_');
            if (attrInfo.Length < 2)
            {
                continue;
            }
            int id = int.Parse(attrInfo[0]);
            if (id != (int)CSProtocol.BaseAttr.ATT_LEVEL)
            {
                continue;
            }

            return int.Parse(attrInfo[1]);
        }
        return 1;
    }
}
