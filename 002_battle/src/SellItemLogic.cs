/*
 * Runs the sell window for one bag item through one shared instance, unless a Lua override takes
 * the call. Show stores the item and its config, then shows the view with Recovery as callback and
 * also calls it directly; Recovery wires the buttons and draws the item info and the sale amount.
 * The count buttons keep selectSellNum between 1 and the owned count, redrawing button states and
 * the total after each change, and the sell button sends the request with the chosen count.
 * Closing resets the stored state.
 */
using ItemBag;
using ItemNameSpace;
using NSGameData;
using UIEventSystem;
using GameFramework;



/// <summary>
/// 物品出售逻辑
/// </summary>
class SellItemLogic
{
    private UISellItemView sellItemView;
    private tagItemData sellItem;
    private BaseItemCfg cfg;
    /// <summary>
    /// The chosen quantity starts at 1. Show does not reset it, so it carries over until the close
    /// handler runs.
    /// </summary>
    private int selectSellNum = 1;
    
    private static readonly SellItemLogic instance = new SellItemLogic();

    public static void ShwoSellItemView(tagItemData itemData)
    {
	    if (CSharpFunctionToLua.Check("SellItemLogic", "ShwoSellItemView"))
	    {
		    CSharpFunctionToLua.CallLuaFunction("SellItemLogic", "ShwoSellItemView", new object[] { itemData });
		    return;
	    }
		
	    instance.Show(itemData);
    }

    private void Show(tagItemData itemData)
    {
        // A null item or a missing config returns before any view is shown.
        if (itemData == null)
        {
            return;
        }

        sellItem = itemData;

        int modelID = sellItem.modelId;

        cfg = ItemCfgHelper.instance.GetConfig(modelID);

        if (cfg == null)
        {
            return;
        }

        UISellItemView view =
            UIManager.Instance.ShowView<UISellItemView>(ViewID.UISellItem, Recovery);
        Recovery(view);
    }

    private void Recovery(View view)
    {
        sellItemView = view as UISellItemView;
      
        sellItemView.SetSubNumBtnAction(SetSubNumBtnHandler);
        sellItemView.SetAddNumBtnAction(SetAddNumBtnHandler);
        sellItemView.SetMaxNumBtnAction(SetMaxNumBtnHandler);
        sellItemView.SetSellBtnAction(SetSellBtnHandler);
        sellItemView.SetCloseBtnAction(SetCloseBtnHandler);
        UpdateView();
        UpdateItemInfo();
        UpdateSellInfo();
    }


    private void SetSubNumBtnHandler()
    {
        if (this.selectSellNum <= 1)
        {
            return;
        }

        this.selectSellNum -= 1;

        UpdateView();
        UpdateSellInfo();
    }


    /// <summary>
    /// Capped at the owned count, e.g. with 5 owned and 5 selected nothing happens.
    /// </summary>
    private void SetAddNumBtnHandler()
    {
        int haveSellNum = sellItem.count;

        if (this.selectSellNum >= haveSellNum)
        {
            return;
        }

        this.selectSellNum += 1;

        UpdateView();
        UpdateSellInfo();
    }


    private void SetMaxNumBtnHandler()
    {
        int haveSellNum = sellItem.count;

        if (this.selectSellNum >= haveSellNum)
        {
            return;
        }

        this.selectSellNum = haveSellNum;

        UpdateView();
        UpdateSellInfo();
    }


    private void SetSellBtnHandler()
    {
        // Sends the model id, the chosen count and the item's instance id; the view is not updated
        // here.
        if (this.selectSellNum <= 0)
        {
            return;
        }

        NetMsg_ItemBag.SellItemRequest(sellItem.modelId, this.selectSellNum, sellItem.id);
    }

    /// <summary>
    /// Clears the stored item, config and count, so the next Show starts at a count of 1.
    /// </summary>
    private void SetCloseBtnHandler()
    {
        sellItem = null;
        this.selectSellNum = 1;
        cfg = null;
    }

    private void UpdateView()
    {
        int haveSellNum = sellItem.count;

        // Sub is disabled at a count of 1, add and max at the owned count; with only one owned the
        // first branch wins, so add and max stay enabled.
        if (this.selectSellNum <= 1)
        {
            sellItemView.SetSubBtnDis(true);
            sellItemView.SetAddBtnDis(false);
            sellItemView.SetMaxNumBtnDis(false);
            sellItemView.SetSellBtnDis(false);
        }
        else if (this.selectSellNum >= haveSellNum)
        {
            sellItemView.SetSubBtnDis(false);
            sellItemView.SetAddBtnDis(true);
            sellItemView.SetMaxNumBtnDis(true);
            sellItemView.SetSellBtnDis(false);
        }
        else
        {
            sellItemView.SetSubBtnDis(false);
            sellItemView.SetAddBtnDis(false);
            sellItemView.SetMaxNumBtnDis(false);
            sellItemView.SetSellBtnDis(false);
        }
    }

    private void UpdateItemInfo()
    {
        sellItemView.SetItemIcon(null, cfg.icon);
        
        string quality = SpriteUtil.GetGoodsQuality(cfg.quality);
        sellItemView.SetItemQualityIcon(quality);

        sellItemView.SetItemName(cfg.name);

        sellItemView.SetSellPrice(cfg.sellPrice.ToString());
        int haveSellNum = sellItem.count;
        sellItemView.SetItemNum(haveSellNum.ToString());

        int modelID = sellItem.modelId;
        EItemTypeDef itemType = ItemCfgHelper.GetItemTypeById(modelID);

        // Pieces and magic stones get a corner mark sprite by name; all other types hide it.
        if (itemType == EItemTypeDef.ePiece)
        {
            sellItemView.SetItemMarkShow(true);
            sellItemView.SetItemMark("JiaoBiao_SuiPian");
        }
        else if (itemType == EItemTypeDef.eMagicStone)
        {
            sellItemView.SetItemMarkShow(true);
            sellItemView.SetItemMark("JiaoBiao_LingHunShi");
        }
        else
        {
            sellItemView.SetItemMarkShow(false);
        }
    }


    private void UpdateSellInfo()
    {
        sellItemView.SetSellNum(this.selectSellNum.ToString() + "/" + sellItem.count.ToString());
        // The total is the count times the unit sell price, e.g. 3 at 50 gives 150.
        sellItemView.SetGetGold((this.selectSellNum * cfg.sellPrice).ToString());
    }
}
