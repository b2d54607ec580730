/*
 * Popup listing the current hero's attributes in three tables, along with an aptitude number, a
 * rating texture and a description. UpdateView walks the attribute language config and skips
 * entries whose sort is not positive. It places one reused row per shown entry into the table
 * picked by the entry's classify value, and CalAttrValue formats each row's value. Rows are pooled
 * in cacheAttrList by display position and are destroyed together with the view.
 */
using GameFramework;
using UnityEngine;
using System;
using System.Collections.Generic;
public class HeroAttrView : UIBaseView
{
    private const string partHeroAttrPrefab = "Assets/UIPrefab/MainCity/RoleInfo/Role/Base/Part_HeroAttr.prefab";

    /// <summary>
    /// UpdateView casts the config's classify number straight to this enum, so the numeric order
    /// must match the config. A classify value outside Base to Growing leaves no parent table
    /// chosen.
    /// </summary>
    private enum AttrType
    {
        None,
        Base,
        Advane,
        Growing
    }

    private UIButton btnClose;
    private UITable tableBaseAttr;
    private UITable tableAdvanceAttr;
    private UITable tableGrowingAttr;
    private UILabel labelZiZhi;
    private UITexture texHeroRating;
    private UILabel labelHeroDesc;
    /// <summary>
    /// Rows indexed by display slot. The list grows on demand and is emptied only in
    /// ViewWillDestroy.
    /// </summary>
    private List<GameObject> cacheAttrList = new List<GameObject>();

    /// <summary>
    /// initView is given to the activate event and also called directly on the returned view, so it
    /// can run more than once. Because HeroAttrViewData.Register builds a new monitor on each call,
    /// only the latest update callback stays registered.
    /// </summary>
    public static void ShowView(Action<HeroAttrView> initView)
    {
        UIActiveEvent activeEvent = new UIActiveEvent((baseView) => { initView(baseView as HeroAttrView); });
        HeroAttrView view = UIManager.Instance.ShowView<HeroAttrView>(ViewID.UI_HeroAttr, activeEvent);
        initView(view);
    }

    public void UpdateView(HeroAttrViewData viewData)
    {
        // Unity's overloaded equality makes a destroyed GameObject compare equal to null, so a
        // late update on a destroyed view stops here.
        if (gameObject == null)
        {
            return;
        }
        List<CONFIG_AttributeLanguage.AttributeLanguageCfg> langList = CONFIG_AttributeLanguage.AttributeLanguageCfg.Values().ToList();
        int slot = 0;
        for (int index = 0; index < langList.Count; index++)
        {
            CONFIG_AttributeLanguage.AttributeLanguageCfg cfg = langList[index];
            if (cfg.sort <= 0)
            {
                continue;
            }
            // The cache slot is indexed by position among the shown entries, so skipped entries use
            // no slot and the order has to stay stable between updates.
            HeroAttrItem item = GetPartFromCache(slot++, (AttrType)cfg.classify).GetComponent<HeroAttrItem>();
            string chinese = langList[index].chinese;
            // The row caption comes from a second lookup by the entry's Chinese name and shows the
            // english field of the config that lookup returns.
            CONFIG_AttributeLanguage.AttributeLanguageCfg langCfg = CONFIG_AttributeLanguage.AttributeLanguageCfg.GetCfgByChineseName(chinese);
            item.SetData(langCfg.english, CalAttrValue(cfg, viewData));
        }
        labelZiZhi.text = viewData.GetRoleCfg().intelligence.ToString();
        // Repositioning runs once, after every row is set, so the layout counts rows that were
        // just created, moved or reactivated.
        tableBaseAttr.Reposition();
        tableAdvanceAttr.Reposition();
        tableGrowingAttr.Reposition();
        HeroRatingData ratingData = HeroRatingLogic.GetHeroRatingData(viewData.CurRole.ModelID, viewData.CurRole.StarLevel);
        texHeroRating.gameObject.SetActive(ratingData.IsShow);
        if (ratingData.IsShow)
        {
            texHeroRating.mainTexture = ratingData.ratingTexBig;
        }
        CONFIG_role.RoleCfg roleCfg = ICfgHelper<RoleCfgHelper, CONFIG_role.RoleCfg>.instance.GetByModelIdAndStar(viewData.CurRole.ModelID, viewData.CurRole.StarLevel);
        labelHeroDesc.text = roleCfg.heroDesc;
    }

    /// <summary>
    /// The bonus is total minus base, taken from GetHeroAddData, and is shown only when it is
    /// positive. Example with divisor 100, digit 1, base 1234 and bonus 56: 12.34 rounds to 12.3
    /// and 0.56 rounds to 0.6, giving "12.3 [00ff00]+0.6[-]", or "12.3% [00ff00]+0.6[-]%" when type
    /// is 3. Math.Round defaults to banker's rounding, so 0.25 becomes 0.2.
    /// </summary>
    private string CalAttrValue(CONFIG_AttributeLanguage.AttributeLanguageCfg cfg, HeroAttrViewData viewData)
    {
        double baseValue = viewData.GetHeroAttrData().RoleBaseTotalData.GetByName(cfg.id);
        double addValue = viewData.GetHeroAddData().GetByName(cfg.id);
        string attrValue = string.Empty;
        int value = GetPercent((AttrDataShowType)cfg.type);
        baseValue /= value;
        baseValue = Math.Round(baseValue, cfg.digit);
        if (addValue > 0)
        {
            addValue /= value;
            addValue = Math.Round(addValue, cfg.digit);
            attrValue += baseValue + string.Empty;
            attrValue += cfg.type != 3 ? string.Empty : "%";
            attrValue += " [00ff00]+" + addValue + "[-]";
            attrValue += cfg.type != 3 ? string.Empty : "%";
        }
        else
        {
            attrValue += baseValue + string.Empty;
            attrValue += cfg.type != 3 ? string.Empty : "%";
        }
        return attrValue;
    }

    /// <summary>
    /// Turns the show type into a divisor: None gives 1, percent and TenThousand both give 100, and
    /// any other value stays at 1.
    /// </summary>
    private int GetPercent(AttrDataShowType type)
    {
        int value = 1;
        switch (type)
        {
            case AttrDataShowType.None:
                {
                    value = 1;
                }
                break;
            case AttrDataShowType.percent:
                {
                    value = 100;
                }
                break;
            case AttrDataShowType.TenThousand:
                {
                    value = 100;
                }
                break;
        }
        return value;
    }

    /// <summary>
    /// An index at or beyond the cache count creates a new row from the pooled prefab under the
    /// chosen table and adds a HeroAttrItem. An existing index reparents the cached row and
    /// reactivates it, so a slot can move to another table when the shown entries change.
    /// </summary>
    private GameObject GetPartFromCache(int index, AttrType attrType)
    {
        GameObject parentObj = null;
        GameObject attrGo = null;
        switch (attrType)
        {
            case AttrType.Base:
                {
                    parentObj = tableBaseAttr.gameObject;
                }
                break;
            case AttrType.Advane:
                {
                    parentObj = tableAdvanceAttr.gameObject;
                }
                break;
            case AttrType.Growing:
                {
                    parentObj = tableGrowingAttr.gameObject;
                }
                break;
        }
        if (index >= cacheAttrList.Count)
        {
            attrGo = UIUtility.AddChildToTarget(parentObj, UIPoolManager.Instance.GetUIPrefab(partHeroAttrPrefab, ViewID.UI_HeroAttr));
            attrGo.AddComponent<HeroAttrItem>();
            cacheAttrList.Add(attrGo);
            return attrGo;
        }
        attrGo = cacheAttrList[index];
        UIUtility.AddChildToTarget(parentObj, attrGo);
        attrGo.SetActive(true);
        return attrGo;
    }

    protected override void OnBindViewElements()
    {
        base.OnBindViewElements();
        btnClose = gameObject.FindCom("offset/Btn_close").GetComponent<UIButton>();
        tableBaseAttr = gameObject.FindCom("offset/table/BaseAttr/Scroll/Table").GetComponent<UITable>();
        tableAdvanceAttr = gameObject.FindCom("offset/table/AdvanceAttr/Scroll/Table").GetComponent<UITable>();
        tableGrowingAttr = gameObject.FindCom("offset/table/GrowingAttr/Scroll/Table").GetComponent<UITable>();
        labelZiZhi = gameObject.FindCom("offset/Zizhi/Zizhi").GetComponent<UILabel>();
        texHeroRating = gameObject.FindCom("offset/HeroRating").GetComponent<UITexture>();
        labelHeroDesc = gameObject.FindCom("offset/HeroDesc").GetComponent<UILabel>();
    }

    protected override void InitViewProperty()
    {
        base.InitViewProperty();
        SetPopupViewProperty();
    }

    /// <summary>
    /// Cached rows are destroyed explicitly before the list is cleared.
    /// </summary>
    protected override void ViewWillDestroy()
    {
        base.ViewWillDestroy();
        for (int index = 0; index < cacheAttrList.Count; index++)
        {
            UnityEngine.Object.Destroy(cacheAttrList[index]);
        }
        cacheAttrList.Clear();
    }

    public void BtnCloseClick(EventDelegate.Callback callback)
    {
        UIUtility.SetButtonEventDelegate(btnClose, callback);
    }
}
