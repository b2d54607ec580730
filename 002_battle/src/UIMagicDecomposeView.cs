/*
 * Drives the panel for breaking a stack of magic items into other items. RefreshView stores the
 * item, resets the chosen amount to 1 and rebuilds the result rows from the config's decompose
 * list, with checkIsHas adding an experience-derived item. The add, minus and max buttons move
 * currentNum between 1 and the stack size and rescale every row through setItemCount. The
 * decompose button hands the item id and amount to the action set by SetMagicClickAction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GameFramework;
using UnityEngine;

public class UIMagicDecomposeView : MonoBehaviour
{
    private UIGrid grid;
    private UIScrollView scrollView;
    private UIButton decomBtn;
    private UIButton minusBtn;
    private UIButton addBtn;
    private UIButton maxBtn;
    private UILabel labelNum;
    private UILabel labelName;
    private GameObject prefab;
    private GameObject parentGo;
    private tagItemData tagData;
    private PartRewardItem magicItem;
    private GameObject addBtnGo;
    private GameObject minusBtnGo;
    private GameObject maxBtnGo;
    private Action<string, int> decomFun;
    /// <summary>
    /// maxNum is the stack size and currentNum the chosen amount; the button handlers keep
    /// currentNum between 1 and maxNum.
    /// </summary>
    private int maxNum;
    private int currentNum;
    private int num;
    private UISprite attackType;

    /// <summary>
    /// Rows built by createItem; destroyItem clears them on each refresh.
    /// </summary>
    List<MagicDecomposeItem> items = new List<MagicDecomposeItem>();

    // Use this for initialization
    private void Awake()
    {
        scrollView = gameObject.FindThenScript<UIScrollView>("Container/Scroll View");
        grid = gameObject.FindThenScript<UIGrid>("Container/Scroll View/Grid");
        labelNum = gameObject.FindThenScript<UILabel>("Container/bg/Label");
        labelName = gameObject.FindThenScript<UILabel>("GoodContainer/LableName");

        prefab = gameObject.FindCom("Container/Scroll View/item");
        parentGo = gameObject.FindCom("Container/Scroll View/Grid");

        var slot = GameUtil.AddChild(gameObject.FindCom("GoodContainer"),
            UIPoolManager.Instance.GetUIPrefab(PartRewardItem.GetPartItemPrefab(), ViewID.New_UI_MagicWeapon));
        magicItem = slot.AddComponent<PartRewardItem>();
        slot.transform.localPosition = new UnityEngine.Vector3(-57, 71, 0);

        minusBtn = gameObject.FindThenScript<UIButton>("Container/MinusBtn");
        addBtn = gameObject.FindThenScript<UIButton>("Container/AddBtn");
        maxBtn = gameObject.FindThenScript<UIButton>("Container/MaxBtn");
        decomBtn = gameObject.FindThenScript<UIButton>("FenjieAnniu");

        addBtnGo = gameObject.FindCom("Container/AddBtn/Background");
        minusBtnGo = gameObject.FindCom("Container/MinusBtn/Background");
        maxBtnGo = gameObject.FindCom("Container/MaxBtn/Background");
        attackType = gameObject.FindThenScript<UISprite>("GoodContainer/attackType");


        // The handlers are bound once here and read tagData, currentNum and maxNum at click time,
        // so they see whatever RefreshView last stored.
        UIUtility.SetButtonEventDelegate(decomBtn, decomBtnClick);
        UIUtility.SetButtonEventDelegate(addBtn, addBtnClick);
        UIUtility.SetButtonEventDelegate(minusBtn, minusBtnClick);
        UIUtility.SetButtonEventDelegate(maxBtn, maxBtnClick);
    }

    // Update is called once per frame
    void Update()
    {
        // Rewrites the amount label every frame, so it tracks currentNum whichever path changed
        // it.
        labelNum.text = currentNum.ToString();
    }

    void decomBtnClick()
    {
        // Does nothing until SetMagicClickAction has supplied an action.
        if (decomFun != null)
        {
            decomFun(tagData.id, currentNum);
        }
    }

    void addBtnClick()
    {
        // Stops at the stack size. Reaching it grays add and max, and any step up frees minus.
        if (currentNum >= maxNum)
            return;

        currentNum++;
        labelNum.text = currentNum.ToString();

        if (currentNum >= maxNum)
        {
            GameUtil.GrayBtn(maxBtn, true);
            GameUtil.GrayBtn(addBtn, true);
        }

        GameUtil.GrayBtn(minusBtn, false);

        setItemCount();
    }

    void minusBtnClick()
    {
        // The amount never drops below 1. Reaching 1 grays minus, and any step down frees add and
        // max.
        if (currentNum <= 1)
            return;

        currentNum--;
        labelNum.text = currentNum.ToString();

        if (currentNum <= 1)
        {
            GameUtil.GrayBtn(minusBtn, true);
        }

        GameUtil.GrayBtn(addBtn, false);
        GameUtil.GrayBtn(maxBtn, false);

        setItemCount();
    }

    void maxBtnClick()
    {
        // Jumps straight to the stack size; since currentNum then equals maxNum, the gray-out
        // branch always runs.
        currentNum = maxNum;
        labelNum.text = currentNum.ToString();

        if (currentNum >= maxNum)
        {
            GameUtil.GrayBtn(addBtn, true);
            GameUtil.GrayBtn(maxBtn, true);
            GameUtil.GrayBtn(minusBtn, false);
        }

        setItemCount();
    }

    /// <summary>
    /// Each row multiplies its per-unit amount by currentNum, so choosing 3 turns a row of x2 into
    /// x6.
    /// </summary>
    void setItemCount()
    {
        foreach (var item in items)
        {
            item.SetCount(currentNum);
        }
    }

    private MagicDecomposeItem createItem()
    {
        // The template is activated before AddComponent, so the row's Awake runs right away and
        // its labels are bound before UpdateItem.
        var slot = GameUtil.AddChild(parentGo, prefab);
        slot.SetActive(true);
        var item = slot.AddComponent<MagicDecomposeItem>();
        items.Add(item);

        return item;
    }

    private void destroyItem()
    {
        for (int i = 0, max = items.Count; i < max; i++)
        {
            UnityEngine.Object.Destroy(items[i].gameObject);
        }

        items.Clear();
    }

    private void showItem(MagicCfg cfg)
    {
        // An empty decompose list produces no rows and leaves the attack type sprite unchanged.
        if (cfg.decomposeGoods == string.Empty)
            return;

        int lvl = 1;
        string str = tagData.getExtendAttr(ItemBag.EItemAttributeType.Magic_Level);
        // int.TryParse sets lvl to 0 when it fails, so a bad level skips the previous-level bonus
        // in checkIsHas.
        if (!int.TryParse(str, out lvl))
        {
            GameDebug.LogWithFormat(GameDebug.LogLevel.ERROR, "magic item data corrupted, invalid level property:{0}", str);
        }


        // decomposeGoods is a comma list of itemId_count pairs. The entry whose id equals
        // conversionGoods gets the experience-derived amount added to its count.
        string[] itemCounts = cfg.decomposeGoods.Split(',');
        int len = itemCounts.Count();
        bool isHas = false;
        for (int i = 0; i < len; i++)
        {
            var subArray = itemCounts[i].Split('_');
            var count = subArray[1];
            if (subArray[0] == cfg.conversionGoods)
            {
                isHas = true;
                count = (int.Parse(subArray[1]) + checkIsHas(cfg, isHas, lvl)).ToString();
            }
            var item = createItem();
            items.Add(item);
            item.UpdateItem(int.Parse(subArray[0]), count);
        }

        // If no listed entry is the conversion item, checkIsHas is called with isHas false so it
        // can add its own row.
        if (!isHas)
            checkIsHas(cfg, isHas, lvl);

        attackType.spriteName = RoleCfgHelper.instance.GetAttackTypeStr(cfg.attackType);
    }

    /// <summary>
    /// 分解
    /// </summary>
    /// <param name="cfg"></param>
    /// <param name="isHas">分解配置是否包含经验物品</param>
    /// <param name="lvl">最小等级1</param>
    private int checkIsHas(MagicCfg cfg, bool isHas, int lvl)
    {
        // Returns how many conversion items the magic's stored experience is worth. When isHas is
        // false and that amount is positive, it also adds a row for them.
        var count = 0;
        //判断是否配置了可以分解的经验物品
        if (cfg.coefficient != 0)//0代表不可以分解经验
        {
            var cfg1 = ItemCfgHelper.instance.GetConfig(int.Parse(cfg.conversionGoods)) as ConsumeCfg;
            if (cfg1 != null)
            {
                int exp = 0;
                int.TryParse(tagData.getExtendAttr(ItemBag.EItemAttributeType.Magic_Exp), out exp);

                // Experience from earlier levels is added through the fullExp of level lvl - 1, so
                // a level 1 item counts only its current exp.
                if (lvl > 1)
                {
                    var cfg2 = ItemCfgHelper.instance.getMagicExpCfg(lvl - 1);
                    if (cfg2 != null)
                    {
                        exp += cfg2.fullExp;
                    }
                    else
                    {
                        GameDebug.LogWithFormat(GameDebug.LogLevel.ERROR, "can not find MagicExp of level:{0}", lvl - 1);
                    }
                }

                // Example: exp 500 plus a previous-level fullExp of 1000 gives 1500; with
                // coefficient 2 and value 300 that is 3000 / 300 = 10 conversion items, rounded
                // down.
                double ff = Convert.ToDouble(exp * cfg.coefficient / cfg1.value);
                count = (int)Math.Floor(ff);

                if (count > 0 && !isHas)
                {
                    var item = createItem();
                    items.Add(item);
                    item.UpdateItem(int.Parse(cfg.conversionGoods), count.ToString());
                }
            }
        }
        return count;
    }

    public void RefreshView(tagItemData data)
    {
        tagData = data;
        // The chosen amount starts at 1 and can rise to the whole stack.
        maxNum = data.count;
        currentNum = 1;
        var cfg = ItemCfgHelper.instance.GetConfig(data.modelId) as MagicCfg;
        // Without a MagicCfg the method returns before destroyItem, so rows from the previous item
        // stay visible.
        if (cfg == null)
            return;
        destroyItem();
        scrollView.ResetPosition();
        grid.repositionNow = true;
        magicItem.SetData(data, false, false, false, true);
        magicItem.SetStateShow(false);
        labelName.text = cfg.name;

        showItem(cfg);

        // Only magicType 1 enables choosing more than one; other types gray all three buttons. The
        // handlers themselves check only the currentNum bounds. With a stack of one, add stays
        // ungrayed, but its handler returns at once.
        if (cfg.magicType == 1)
        {
            GameUtil.GrayBtn(addBtn, false);
            GameUtil.GrayBtn(minusBtn, true);
            GameUtil.GrayBtn(maxBtn, false);
        }
        else
        {
            GameUtil.GrayBtn(addBtn, true);
            GameUtil.GrayBtn(minusBtn, true);
            GameUtil.GrayBtn(maxBtn, true);
        }
    }

    public void SetMagicClickAction(Action<string, int> action)
    {
        decomFun = action;
    }
}
