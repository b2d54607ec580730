/*
 * Drives the upgrade window for one attach on one hero. It checks that the attach is unlocked,
 * resets a shared SpriteAttachUpgradeViewData and hands that same object to
 * SpriteAttachUpgradeView, whose button callbacks lead back here. Material choices arrive as
 * AddOne and MinusOne UI events; these update the view data and raise AddOrMinusGoods for the
 * view, while quick add fills the selection directly. Sending an upgrade checks the selection and
 * gold again, builds a request from the selected counts, and on success resets the data and raises
 * refresh events, plus an effect event when the level rose. The constructor and ShowView go to
 * CallLuaFunction instead when CSharpFunctionToLua.Check reports them.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using GameFramework;
using UIEventSystem;
using NSGameData;
using SpriteAttach;
using CSProtocol;
using Object = System.Object;
using String = System.String;

public class SpriteAttachUpgradeLogic
{

    /// <summary>
    /// Collects the delegates returned by each UIEventMgr.Register in the constructor; on logout
    /// the combined delegate is passed to DoOnceNull.
    /// </summary>
    Action cancelAction;
    private SpriteAttachUpgradeViewData viewData = new SpriteAttachUpgradeViewData();

    public SpriteAttachUpgradeLogic()
    {
        // When Check returns true, the call goes to CallLuaFunction and returns before any event
        // is registered, so AddGoods and MinusGoods are then not hooked up by this constructor.
        if (CSharpFunctionToLua.Check("SpriteAttachUpgradeLogic", "SpriteAttachUpgradeLogic"))
        {
            CSharpFunctionToLua.CallLuaFunction("SpriteAttachUpgradeLogic", "SpriteAttachUpgradeLogic", new object[0]);
            return;
        }
        cancelAction += UIEventSystem.UIEventMgr.Register(SpriteAttachToLogicEvent.AddOne.ToString(), AddGoods);
        cancelAction += UIEventSystem.UIEventMgr.Register(SpriteAttachToLogicEvent.MinusOne.ToString(), MinusGoods);
        cancelAction+=UIEventMgr.Register(Main.GameMainEvent.OnLogout.ToString(), (string a, object b) => { ClearAction(); });
    }

    public static SpriteAttachUpgradeLogic Instance
    {
        get { return SingletonPool.Get<SpriteAttachUpgradeLogic>(); }
    }

    public void ShowView(int attachId,string heroUUid)
    {
        if (CSharpFunctionToLua.Check("SpriteAttachUpgradeLogic", "ShowView"))
        {
            CSharpFunctionToLua.CallLuaFunction("SpriteAttachUpgradeLogic", "ShowView", new object[] { attachId, heroUUid });
            return;
        }
        // A locked attach only shows the attachNotOpen tip; the view data is left as it was and no
        // window opens.
        bool unlock = SpriteAttachHolder.Instance.HasSpriteAttachItemUnlock(heroUUid,attachId);
        if (!unlock)
        {
            UIMsgTips.Show(SpriteAttachUtil.attachNotOpen);
            return;
        }
        // viewData is one reused object: InitViewData clears its selection and virtual exp and
        // rebuilds the goods list before the view receives it, so nothing selected in an earlier
        // opening carries over.
        InitViewData(attachId,heroUUid);
        SpriteAttachUpgradeView.ShowView(viewData);
    }
    private void ClearAction()
    {
        cancelAction.DoOnceNull();
    }

    private void InitViewData(int attachId,string heroUUid)
    {
        viewData.Reset();
        // The view calls this callback from its InitData, which is how the three buttons get wired
        // to this class.
        viewData.ViewCallback = SetViewCallback;
        viewData.AttachId = attachId;
        viewData.HeroUUid = heroUUid;
    }

    private void AddGoods(string eventType,object data)
    {
        // The event payload must be a boxed int item model id; any other type makes this cast
        // throw.
        int goodsId = (int) data;
        string tips = String.Empty;
        bool canAdd = CheckIfCanAddGoods(goodsId, out tips);
        if (!canAdd)
        {
            UIMsgTips.Show(tips);
            return;
        }

        // AddOne raises the count for this id and adds its enchantExp to VirtualExp; the view
        // reacts to AddOrMinusGoods with UpdateViewNotFlushListView.
        viewData.AddOne(goodsId);
        UIEventMgr.Raise(SpriteAttachToViewEvent.AddOrMinusGoods.ToString(),null);
    } 

    private void MinusGoods(string eventType,object data)
    {
        // No check is needed here: MinusOne ignores ids that are not selected and keeps VirtualExp
        // from going below zero.
        viewData.MinusOne((int)data);
        UIEventMgr.Raise(SpriteAttachToViewEvent.AddOrMinusGoods.ToString(), null);
    }

    private void SetViewCallback(SpriteAttachUpgradeView view)
    {
        view.SetBtnCloseCallback(() => { GameFramework.UIManager.Instance.CloseView(ViewID.UI_SpriteAttachUpgrade, null);});
        view.SetBtnReqAttachCallback(ReqAttachCheck);
        view.SetBtnQuickAddCallback(QuickAddMaterial);
    }

    private bool CostCheck()
    {
        
        int level = 0;
        long exp = 0;
        long totalExp = 0;
        int heroLimitLv = 0;
        
        SpriteAttachUtil.CalDisplayLvAndExp(viewData.AttachCfg.LevelCostPlanId, viewData.AttachItem.Level,
            viewData.AttachItem.Exp, viewData.VirtualExp, out level, out exp, out totalExp, out heroLimitLv);

        int needGold = (int) SpriteAttachUtil.CalUpgradeGold(viewData.AttachItem.Level,viewData.AttachItem.Exp,viewData.AttachItem.SpriteAttachId,
                                                viewData.VirtualExp);

        // Gold is derived from the stored level, the stored exp and the pending VirtualExp; when
        // it exceeds the role's coins, checkEnoughByType is called with the needed amount and the
        // request is stopped.
        if (needGold > GameData.MainRole.Coin)
        {
            GameUtil.checkEnoughByType(eSpecialItemId.Coin, needGold);
            return false;
        }
        return true;
    }

    private void ReqAttachCheck()
    {
        if (viewData.SelectGoodsDict.Count == 0)
        {
            UIMsgTips.Show(SpriteAttachUtil.chooseGoods);
            return;
        }
        if (!CostCheck())
        {
            return;
        }
        // The request is sent only from the box's right button; ReqAttach runs the same two checks
        // again, so the request reflects the selection and coins at click time, not when the box
        // opened.
        UIMsgBox msg = UIMsgBox.Show(SpriteAttachUtil.secondSure, null, eMsgBoxType.MB_YESNO, null, null);
        msg.SetRightBtnClickedDelegate(a => 
        {
            ReqAttach();
        });
    }
    private void ReqAttach()
    {
        if (viewData.SelectGoodsDict.Count == 0)
        {
            UIMsgTips.Show(SpriteAttachUtil.chooseGoods);
            return;
        }
        if (!CostCheck())
        {
            return;
        }        

        SpriteAttach.SpriteAttachRequest req = new SpriteAttach.SpriteAttachRequest();
        req.requestType = eSpriteAttachRequestType.Upgrade;
        // The request carries the hero's ModelID, looked up from the UUID held in the view data.
        tagRoleData data = GameData.Instance.GetRoleDataByUUID(viewData.HeroUUid);
        req.spriteAttachId = viewData.AttachId;
        req.heroModelId = data.ModelID;
        
        var enumerator = viewData.SelectGoodsDict.GetEnumerator();
        while (enumerator.MoveNext())
        {
            KeyValuePair<int, int> curPair = enumerator.Current;
            // MinusOne can bring a count down to zero and keep its key, so zero entries are left
            // out of the material list; for example, {1001:2, 1002:0} sends only 1001 x2.
            if (curPair.Value == 0)
            {
                continue;
            }
            SpriteAttach.spriteAttachMaterial mat = new spriteAttachMaterial();
            mat.itemModelId = curPair.Key;
            mat.count = curPair.Value;
            req.materials.Add(mat);
        }
        // Captured before sending. AttachItem is read from SpriteAttachHolder on every access, so
        // in the callback it is compared with the holder's level at that moment; oldLv 3 and a new
        // level of 4 raises ShowUpgradeEffect.
        int oldLv=viewData.AttachItem.Level;
        var task = RequestSender.SendMessage<SpriteAttachRequest, SpriteAttachResponse>(MsgDef.Command.SpriteAttach, req,
            (arg1,arg2, rsp) =>
            {
                if (rsp.reslutType == eSpriteAttachResultType.Success)
                {
                    // Reset drops the selection and virtual exp and rebuilds the goods list from
                    // current item data before the views are told to refresh.
                    viewData.Reset();
                    //重新从 holder 取
                    UIEventMgr.Raise(SpriteAttachToViewEvent.UpdateUpgradeView.ToString(),null);
                    UIEventMgr.Raise(SpriteAttachToViewEvent.UpdateMainView.ToString(),null);
                    if (viewData.AttachItem.Level > oldLv)
                    {
                        UIEventMgr.Raise(SpriteAttachToViewEvent.ShowUpgradeEffect.ToString(), null);
                    }   
                    
                }
                else
                {
                    UIMsgTips.Show(rsp.reslutValue);
                }
            }, null, false);
        // Wait here pairs with the view's ShowPopUp, which calls ExecutePopupEvent(ToShow) half a
        // second after the upgrade effect starts.
        task.SenderSeqPopupEvent = GameFramework.UISeqPopupExecuteEvent.Wait;
    }

    private bool CheckIfCanAddGoods(int goodsId, out String tips)
    {
        int level = 0;
        long exp = 0;
        long totalExp = 0;
        int heroLimitLv = 0;

        SpriteAttachUtil.CalDisplayLvAndExp(viewData.AttachCfg.LevelCostPlanId, viewData.AttachItem.Level,
            viewData.AttachItem.Exp, viewData.VirtualExp, out level, out exp, out totalExp, out heroLimitLv);

        // The first pass uses the selection as it stands: an attach already at the table's maximum
        // level and maximum exp accepts no more material.
        if (level == SpriteAttachLevelCostCfgHelper.instance.GetMaxLv() &&
            exp == SpriteAttachLevelCostCfgHelper.instance.GetMaxExp())
        {
            tips = SpriteAttachUtil.maxLv;
            return false;
        }

        BaseItemCfg cfg = ItemCfgHelper.instance.GetConfig(goodsId);

        // The second pass adds this item's enchantExp to the pending exp, so the check concerns
        // the level reached after adding it. If that level's heroLimitLv is above the hero's
        // level, the item is refused; for example, hero level 30 with heroLimitLv 35 gives the
        // heroLvLimit tip.
        SpriteAttachUtil.CalDisplayLvAndExp(viewData.AttachCfg.LevelCostPlanId, viewData.AttachItem.Level,
            viewData.AttachItem.Exp, viewData.VirtualExp + cfg.enchantExp, out level, out exp, out totalExp, out heroLimitLv);

        tagRoleData data = GameData.Instance.GetRoleDataByUUID(viewData.HeroUUid);
        if (heroLimitLv > data.Level)
        {
            tips = SpriteAttachUtil.heroLvLimit;
            return false;
        }
       
        tips = String.Empty;
        return true;
    }

    void QuickAddMaterial()
    {
        String allTips = String.Empty;

        List<tagItemData> attachItemList = new List<tagItemData>();
        for (int i = 0; i < viewData.FilterGoodsList.Count; i++)
        {
            var curGoods = viewData.FilterGoodsList[i];
            var curCfg = ItemCfgHelper.instance.GetConfig(curGoods.modelId);
            // Only Consume_AttachSoul items are auto-added, although FilterGoodsList holds every
            // owned item with enchantExp.
            if (curCfg.consumeType == (int)ItemBag.ConsumeTypeDef.Consume_AttachSoul)
            {
                attachItemList.Add(curGoods);
            }
        }
        if (attachItemList.Count == 0)
        {
            UIMsgTips.Show(SpriteAttachUtil.notAttachItem);
            return;
        }

        int curCount=0;
        for (int i = 0; i < attachItemList.Count; i++)
        {
            var curGoods = attachItemList[i];
            // Adds at most what is owned minus what is already selected: owning 5 with 2 selected
            // allows 3 more, and Max keeps this from going negative.
            curCount = Math.Max(0, curGoods.count - viewData.GetCount(curGoods.modelId));
            for (int j = 0; j < curCount; j++)
            {
                // A refusal stops only this item; the outer loop goes on to the next one, and
                // allTips keeps the tips from the last check that ran.
                bool canAdd = CheckIfCanAddGoods(curGoods.modelId, out allTips);
                if (!canAdd)
                {
                    break;
                }
                viewData.AddOne(curGoods.modelId);
                 
            }
        }
        // Empty tips mean the last check succeeded, so the allStone message is shown instead.
        if (String.IsNullOrEmpty(allTips))
        {
            allTips = SpriteAttachUtil.allStone;
        }
        UIMsgTips.Show(allTips);
        // The full UpdateUpgradeView refresh is raised here, not the AddOrMinusGoods event that
        // single additions use.
        UIEventMgr.Raise(SpriteAttachToViewEvent.UpdateUpgradeView.ToString(), null);
    }

}
