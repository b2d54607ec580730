/*
 * Builds a popup that previews feeding a list of training items into one magic item. It totals the
 * experience those items give, works out how far the level would rise, and lists how many of each
 * item that would use up. RefreshMagicView fetches the training list, checkAddLv does the level
 * math and sets the label text, and showGoodItem rebuilds the item rows from that result.
 * OnBindViewElements must have bound the elements before any refresh.
 */
using System;
using System.Collections.Generic;
using GameFramework;
using UnityEngine;

public class UIMagicAutoSTView : UIBaseView
{
    /// <summary>
    /// Looked up once when the class is first used. Both are format strings that receive the magic
    /// name and a number in checkAddLv.
    /// </summary>
    private static string Str_lv = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("839").Text;
    private static string Str_Exp = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("840").Text;


    string goodItemPath;
    GameObject parentGo;
    UILabel label;
    UIButton closeBtn;
    UIButton OKbtn;
    UIGrid grid;

    /// <summary>
    /// Rows created by showGoodItem; resetItem destroys their game objects and empties the list
    /// before each rebuild.
    /// </summary>
    List<PartRewardItem> items = new List<PartRewardItem>();

    /// <summary>
    /// Opens the view through UIManager under its own view id and returns the instance, so callers
    /// can attach button actions and call RefreshMagicView.
    /// </summary>
    public static UIMagicAutoSTView Show(ViewData viewData = null)
    {
        var view = UIManager.Instance.ShowView<UIMagicAutoSTView>(ViewID.UI_MagicWeaponAutoSTView, viewData);

        return view;
    }

    protected override void OnBindViewElements()
    {
        base.OnBindViewElements();

        goodItemPath = PartRewardItem.GetPartItemPrefab();
        // parentGo and grid point at the same Grid object: one receives the new rows as children
        // and the other repositions them.
        parentGo = gameObject.FindCom("offset/Scroll View/Grid");

        label = gameObject.FindThenScript<UILabel>("offset/Tips");
        closeBtn = gameObject.FindThenScript<UIButton>("offset/BtnClose");
        OKbtn = gameObject.FindThenScript<UIButton>("offset/BtnSure");
        grid = gameObject.FindThenScript<UIGrid>("offset/Scroll View/Grid");
    }

    protected override void InitViewProperty()
    {
        base.InitViewProperty();

        SetPopupViewProperty();
    }

    public void SetOkBtnClickAction(EventDelegate.Callback callback)
    {
        UIUtility.SetButtonEventDelegate(OKbtn, callback);
    }

    public void SetCloseClickActioni(EventDelegate.Callback callback)
    {
        UIUtility.SetButtonEventDelegate(closeBtn, callback);
    }

    /// <summary>
    /// Rows are destroyed rather than hidden, so every refresh starts with an empty grid.
    /// </summary>
    void resetItem()
    {
        for (int i = 0, max = items.Count; i < max; i++)
        {
            UnityEngine.Object.Destroy(items[i].gameObject);
        }
        items.Clear();
    }

    public void RefreshMagicView(tagItemData data)
    {
        // The returned list is later sorted in place by showGoodItem.
        var list = MagicCfgHelper.Instance.GetTrainItemDataList(data.modelId);

        checkAddLv(data, list);
    }

    /// <summary>
    /// 检测需要升级的次数
    /// </summary>
    /// <param name="data"></param> 幻兽信息
    /// <param name="list"></param> 训练幻兽列表（经验幻兽）
    private void checkAddLv(tagItemData data, List<tagItemData> list)
    {
        bool isLvUp = false;
        int lv = 0;
        int exp = 0;
        for (int i = 0, max = list.Count; i < max; i++)
        {
            var itemData = list[i];
            if (itemData == null)
                continue;

            // Each non-null entry adds magicForgeExp times its count, so two items worth 100 each
            // add 200.
            var cfg = ItemCfgHelper.instance.GetConfig(itemData.modelId) as ConsumeCfg;
            exp += cfg.magicForgeExp * itemData.count;
        }

        var magicCfg = ItemCfgHelper.instance.GetConfig(data.modelId) as MagicCfg;
        int currLv;
        // A failed parse leaves currLv and currExp at 0.
        int.TryParse(data.getExtendAttr(ItemBag.EItemAttributeType.Magic_Level), out currLv);

        int currExp = 0;
        int.TryParse(data.getExtendAttr(ItemBag.EItemAttributeType.Magic_Exp), out currExp);

        // The experience still needed to finish the current level.
        var currExpDemo = ItemCfgHelper.instance.getMagicExpCfg(currLv).exp - currExp;
        // When the total fits within the current level there is no level change. In that case lv
        // is given the raw experience total, so the Str_Exp text shows that amount.
        if (exp <= currExpDemo)
        {
            lv = exp;
            showGoodItem(list, exp);
        }
        else
        {
            isLvUp = true;
            var next = true;
            var count = 1;
            // total is what remains after the current level is completed; the loop then pays for
            // each following level in turn.
            var total = exp - currExpDemo;
            var maxExp = 0;
            var reqExp = 0;
            // Each pass subtracts the next level's exp, and count rises only while the remainder
            // stays non-negative; the loop also stops when no config exists for the next level.
            // Example: at currLv 3, a level that needs 100 with 40 already held gives currExpDemo
            // 60. A total of 250 then leaves 190, and level 4 costs 80, leaving 110, so count
            // becomes 2. Level 5 costs 150 and goes negative, so lv is 3 + 2 = 5.
            while (next)
            {
                var expCfg = ItemCfgHelper.instance.getMagicExpCfg(currLv + count);
                if (expCfg == null)
                {
                    next = false;
                    continue;
                }
                var chk = total = total - expCfg.exp;
                if (chk < 0)
                {
                    next = false;
                    continue;
                }

                count++;
            }

            lv = count + currLv;
            // The result is capped by the magic's uplevel when that is positive, then by the main
            // role's level.
            if (magicCfg.uplevel < lv && magicCfg.uplevel > 0)
                lv = magicCfg.uplevel;
            lv = Math.Min(NSGameData.GameData.MainRole.Level, lv);

            var currLvCfg = ItemCfgHelper.instance.getMagicExpCfg(currLv);

            var lvCfg = ItemCfgHelper.instance.getMagicExpCfg(lv);
            if (lvCfg != null)
            {
                // maxExp is built from the fullExp of the target and current levels plus the
                // remainder of the current level. If the target level has no config, it stays 0
                // and no rows are shown.
                maxExp = lvCfg.fullExp + currExpDemo - currLvCfg.fullExp;
            }

            showGoodItem(list, maxExp);
        }

        var message = isLvUp ? Str_lv : Str_Exp;
        label.text = string.Format(message, magicCfg.name, lv);
    }

    /// <summary>
    /// Sorts the caller's list in place with ItemComparer, then spends maxExp across the items in
    /// that order, adding a row for each item used until the budget runs out.
    /// </summary>
    void showGoodItem(List<tagItemData> list, int maxExp)
    {
        resetItem();
        list.Sort(ItemComparer.Instance);
        var count = list.Count;
        PartRewardItem item = null;
        GameObject prefabGo;
        tagItemData itemData = null;
        ConsumeCfg cfg;
        double ff;
        var exp = maxExp;
        for (int i = 0; i < count; i++)
        {
            itemData = list[i];

            cfg = ItemCfgHelper.instance.GetConfig(itemData.modelId) as ConsumeCfg;
            if (cfg == null || itemData == null)
                continue;

            // Once exp reaches 0, the remaining items get no row.
            if (exp > 0)
            {
                prefabGo = UIPoolManager.Instance.GetUIPrefab(goodItemPath, ViewID.UI_MagicWeaponAutoSTView);
                UIUtility.AddChildToTarget(parentGo, prefabGo, false);
                item = prefabGo.AddComponent<PartRewardItem>();
                items.Add(item);
                prefabGo.SetActive(true);
                // ff is how many of this item cover the remaining budget, rounded up. Example:
                // with 250 left and 100 per item, ff is 3; a stack of only 2 is used whole and 50
                // remains. A next item worth 30 then gets ff 2, which fits, so it shows 2 and exp
                // ends at 0.
                ff = Math.Ceiling((double)exp / (double)cfg.magicForgeExp);
                item.name = itemData.id.ToString();
                item.SetData(itemData, false, false, true, true);
                // A stack too small to cover the budget is used whole and gets no count override;
                // otherwise only ff units are shown and the budget is closed.
                if (ff > itemData.count)
                {
                    exp -= cfg.magicForgeExp * itemData.count;
                }
                else
                {
                    exp = 0;
                    item.SetItemCount(ff.ToString());
                }
            }
        }
        // Asks the grid to lay out the new rows.
        grid.repositionNow = true;
    }
}
