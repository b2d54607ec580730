/*
 * Drives the compose window for one material model id. A static entry point either hands the call
 * to a Lua override or shows the view through one shared instance. Show stores the id, and
 * Recovery (passed to ShowView and also called directly) wires the buttons, fills the view and
 * subscribes to the compose event and the game-data update stream so the display refreshes.
 * UpdateView reads the compose config, the material config and the bag count to fill names,
 * counts, the level requirement and the coin cost. ComposeBtnHandler checks coin, level and
 * material count before sending one compose request, and its response closes the view and raises
 * the compose event.
 */
using System;
using ItemBag;
using ItemNameSpace;
using NSGameData;
using UIEventSystem;
using GameFramework;



/// <summary>
/// 装备合成主逻辑
/// </summary>
class ItemComposeLogic
{  
    private UIItemComposeView composeView;  
    /// <summary>
    /// Holds the unsubscribe delegates of all current subscriptions combined into one; it goes
    /// through DoOnceNull before new registrations are made and when the window is closed.
    /// </summary>
    private Action cancel; //事件注销引用 [eg:auto cancel = UIEventMgr.Register(xx,xx); cancel() 注销事件]
    private int magicModelId;
    
    
    /// <summary>
    /// One shared instance, so only one compose window's view, id and subscriptions exist at a
    /// time; a second Show overwrites them.
    /// </summary>
    private static readonly ItemComposeLogic instance = new ItemComposeLogic();
    
    public static void ShowComposeView(int magicModelId)
    {
		// When a Lua function is registered under this class and method name, it handles the
		// request and the C# path below is skipped.
		if (CSharpFunctionToLua.Check("ItemComposeLogic", "ShowComposeView"))
        {
            CSharpFunctionToLua.CallLuaFunction("ItemComposeLogic", "ShowComposeView", new object[0]);
            return;
        }
        
        instance.Show(magicModelId);
    }
    
    private void Show(int magicModelId)
    {
        this.magicModelId = magicModelId;
        // Recovery is given to ShowView as a callback that takes the view, and it is also called
        // right after, so the view is wired on this show either way.
        UIItemComposeView view =
            UIManager.Instance.ShowView<UIItemComposeView>(ViewID.UIItemCompose, Recovery);
        Recovery(view);
    }
    
    private void Recovery(View view)
    {
        composeView = view as UIItemComposeView;
        // The lambdas read the magicModelId field when they are invoked, so the buttons always act
        // on the id stored by the latest Show.
        composeView.SetComposeBtnAction(() => { ComposeBtnHandler(magicModelId); });
        composeView.SetCloseBtnAction(CloseBtnHandler);
        composeView.SetOnActiveAction(() => { OnActiveHandler(magicModelId); });
        UpdateView(magicModelId);
        // Order matters: the old cancel value goes through DoOnceNull before the next line
        // overwrites it with a fresh registration, so repeated Recovery calls don't stack
        // UpdateView handlers.
        cancel = cancel.DoOnceNull();
        cancel = UIEventMgr.Register(ComposeEvent.Compose.ToString(), (a, b) => { UpdateView(magicModelId); });
        // += chains the data-update subscription's cancel onto the event one, so a single cancel
        // call releases both.
        cancel += UserGameDataHolder.updatingData.NoCloseSubscribe(a => { UpdateView(magicModelId); });
    }

    /// <summary>
    /// Run as the view's on-active action; it recolours only the coin cost against the current
    /// balance and leaves the rest of the display as it is.
    /// </summary>
    private void OnActiveHandler(int magicModelId)
    {
        ComposeCfg cfg = ItemCfgHelper.instance.GetItemComposeCfg(magicModelId);

        if (cfg == null)
        {
            return;
        }
        
        //// 金币是否足够
        
        int costCoin = cfg.cost;
        // The cost is wrapped in a red NGUI colour tag when coins fall short, e.g. 300 coins
        // against a cost of 500 shows a red "500".
        if (GameData.MainRole.Coin < costCoin)
        {
            composeView.SetComposeCost("[ff0000]" + costCoin + "[-]");
        }
        else
        {
            composeView.SetComposeCost(costCoin.ToString());
        }
    }

    /// <summary>
    /// Each missing config makes it return early and leaves the view as it was.
    /// </summary>
    private void UpdateView(int magicModelId)
    {
        ComposeCfg cfg = ItemCfgHelper.instance.GetItemComposeCfg(magicModelId);

        if (cfg == null)
        {
            return;
        }

        BaseItemCfg mateItemCfg = ItemCfgHelper.instance.GetConfig(magicModelId);

        if (mateItemCfg == null)
        {
            return;
        }

        int composeItemId = 0;
        // The result item id comes from the material's own config, whose concrete type is picked
        // by item type; only magic, piece and gem materials get this far.
        EItemTypeDef itemTypeDef = ItemCfgHelper.GetItemTypeById(magicModelId);
        if (itemTypeDef == EItemTypeDef.eMagic)
        {
            MagicCfg magicCfg = (mateItemCfg as MagicCfg);
            if (magicCfg.magicType == 1)    //1--主属性魔晶 2--副属性魔晶
            {
                composeItemId = magicCfg.composeItemID;
            }
            else
            {
                return;   //当前只有主魔晶可以合成
            }
        }
        else if (itemTypeDef == EItemTypeDef.ePiece)
        {
            PieceCfg pieceCfg = (mateItemCfg as PieceCfg);
            composeItemId = pieceCfg.composeItemID;
        }
        else if (itemTypeDef == EItemTypeDef.eGem)
        {
            GemCfg gemCfg = (mateItemCfg as GemCfg);
            composeItemId = gemCfg.composeItemID;
        }
        else
        {
            return;
        }

        BaseItemCfg composeItemCfg = ItemCfgHelper.instance.GetConfig(composeItemId);
        if (composeItemCfg == null)
        {
            return;
        }

        // needNum is how many of the material the player owns, shown against the amount one
        // compose needs, e.g. 3 owned with mate1Count 5 gives "3/5".
        int needNum = GameData.Instance.GetItemCountByModelId(magicModelId);

        string needCount = needNum + "/" + cfg.mate1Count;
        
        if (needNum < cfg.mate1Count)
        {
            needCount = needNum + "/" + cfg.mate1Count;
        }
        
        
        composeView.SetComposeMagicData(magicModelId, composeItemId, needCount, composeItemCfg.name);


        //设置合成的目标物品的名字
        ComposeCfg composeCfg = ItemCfgHelper.instance.GetItemComposeCfg(magicModelId);
        // The target name shown here comes from the compose config's own id, looked up again, not
        // from the composeItemId read above.
        BaseItemCfg composeConfig = ItemCfgHelper.instance.GetConfig(composeCfg.id);
        composeView.SetComposeMagicName(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("679").Text + composeConfig.name);

        // Gem targets show the level requirement only while the role is below composeLevel, e.g.
        // level 28 against 30 shows it and level 30 clears it; other targets always clear the
        // label.
        if (composeConfig is GemCfg)
        {
            //如果合成目标物品为宝石，则显示合成等级要求
            int mainRoleLevel = NSGameData.GameData.MainRole.Level;
            bool isEnough = mainRoleLevel >= composeCfg.composeLevel;
            var levelShow = string.Format(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("680").Text, "[e80100]",
                composeCfg.composeLevel);
            composeView.SetComposeLevel(isEnough ? string.Empty : levelShow);
        }
        else
        {
            composeView.SetComposeLevel(string.Empty);
        }

        //设置合成花费
        int costCoin = composeCfg.cost;
        // Same coin colouring as OnActiveHandler, refreshed here on every update.
        if (GameData.MainRole.Coin < costCoin)
        {
            composeView.SetComposeCost("[ff0000]" + costCoin + "[-]");
        }
        else
        {
            composeView.SetComposeCost(costCoin.ToString());
        }
    }

    /// <summary>
    /// Releases the event and data subscriptions so a closed window no longer refreshes; it also
    /// serves as the CloseView callback after a compose attempt.
    /// </summary>
    private void CloseBtnHandler()
    {
        this.cancel = cancel.DoOnceNull();
    }

    /// <summary>
    /// Checks run in order: compose config, coin (through GameUtil), role level, then material
    /// count; only when all of them pass is a compose request sent.
    /// </summary>
    private void ComposeBtnHandler(int magicModelId)
    {
        ComposeCfg cfg = ItemCfgHelper.instance.GetItemComposeCfg(magicModelId);

        if (cfg == null)
        {
            return;
        }

        int cost = cfg.cost; //合成花费      
        if (GameUtil.checkEnoughByType(eSpecialItemId.Coin, cost)) return;
		
         int mainRoleLevel = NSGameData.GameData.MainRole.Level;
		
        bool isEnough = mainRoleLevel >= cfg.composeLevel;

        if (isEnough == false)
        {
			//等级不足
			UIMsgTips.Show(ChineseCfgHelper.instance.GetString("LevelNotEnoughCompose"));
			return;
        }
		
        int needNum = GameData.Instance.GetItemCountByModelId(magicModelId);
        if (needNum < cfg.mate1Count)
        {
			//数量不足
            var msg = ChineseCfgHelper.instance.GetString("LESS_ITEM_NUM_CANNOT_COMPOSE");
            UIMsgTips.Show(msg);
            // When materials are short, the view is closed as well as the tip being shown, while a
            // level failure leaves the window open.
            UIManager.Instance.CloseView(composeView, CloseBtnHandler);
            return;
        }
        
        
        MsgItemBagRequest request = new MsgItemBagRequest();
        request.requestType = EItemBagEventType.ItemBag_Compose;
        TagCompose data = new TagCompose();
        // Each request composes exactly one result, and the material model id identifies the
        // recipe.
        data.composeCount = 1;
        data.mateId = magicModelId;
        request.compose.Add(data);
				
		// The response callback shows the success tip, closes the view with CloseBtnHandler and
		// then raises the compose event for its listeners.
		RequestSender.SendMessage<MsgItemBagRequest, MsgItemBagResponse>(MsgDef.Command.ItemBagCmd, request,
			(cmdId, seqId, rspData) =>
			{
				string showMsg = ChineseCfgHelper.instance.GetString("COMPOSE_ITEM_SUCCESS");
				UIMsgTips.Show(showMsg);
				UIManager.Instance.CloseView(composeView, CloseBtnHandler);
				UIEventMgr.Raise(ComposeEvent.Compose.ToString());
			});
    }
}
