/*
 * Opens the world boss inspire view and handles buying attack buffs with either currency. Updata
 * is passed to WBInspireView.ShowView; it wires the Coin, Gold and close buttons and fills the
 * view for the first time. BuyBuff finds the buff config for the chosen currency and checks the
 * main role's balance. If funds are short it offers a dialog that leads to a top-up screen;
 * otherwise it sends a BuyBuff request, and a successful reply refreshes the view through its
 * UpdataView callback.
 */
using System;
using GameFramework;
using WorldBoss;
using UnityEngine;
using System.Collections.Generic;

public class WBInspireLogic
{
    static WBInspireLogic logic = new WBInspireLogic();
    public static WBInspireLogic Instance
    {
        get
        {
            return logic;
        }
    }

    public void Show()
    {
        if (CSharpFunctionToLua.Check("WBInspireLogic", "Show"))
        {
            CSharpFunctionToLua.CallLuaFunction("WBInspireLogic", "Show");
        }
        else
        {
            WBInspireView.ShowView(Updata);
        }
    }

    /// <summary>
    /// Runs on the view returned by ShowView. Each buy button captures view.UpdataView, so a
    /// successful purchase refreshes the labels.
    /// </summary>
    private void Updata(WBInspireView view)
    {
        view.SetBuyBuffBtnEvt(() =>
        {
            BuyBuff(eSpecialItemId.Coin, view.UpdataView);
        }, eSpecialItemId.Coin);
        view.SetBuyBuffBtnEvt(() =>
        {
            BuyBuff(eSpecialItemId.Gold, view.UpdataView);
        }, eSpecialItemId.Gold);
        view.SetCloseBtnEvt(() =>
        {
            if (view)
            {
                view.CloseAndBackToPreView(null);
            }
        });
        view.UpdataView();
    }

    private void BuyBuff(eSpecialItemId type, Action AfterBuyBuffCallBack)
    {
        List<WBBuyBuffCfg> buffCfgList = ICfgHelper<WBBuyBuffCfgHelper, WBBuyBuffCfg>.instance.GetAllCfg();
        WBBuyBuffCfg cfg = null;
        // Keeps the first config whose CostType matches. A non-matching entry resets cfg to null,
        // so if nothing matches, cfg ends as null and the error branch runs.
        for (int i = 0; i < buffCfgList.Count; i++)
        {
            cfg = buffCfgList[i];
            if (cfg.CostType == type)
            {
                break;
            }
            else
            {
                cfg = null;
            }
        }
        if (cfg == null)
        {
            GameDebug.LogError(string.Format("无法找到类型为{0}的世界boss buff配置！", type));
            return;
        }
        // Not enough coin: the dialog's right button closes it and opens the gold point screen.
        if (type == eSpecialItemId.Coin && cfg.CostCount > NSGameData.GameData.MainRole.Coin)
        {
            UIMsgBox box = UIMsgBox.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("41").Text, null, eMsgBoxType.MB_YESNO);
            box.SetRightBtnClickedDelegate(delegate(GameObject go)
            {
                GameFramework.UIManager.Instance.CloseView(box);
                UIGoldpointLogic.instance.Show();
            });
            return;
        }
        // Not enough gold: the dialog's right button closes it and opens the VIP recharge tab.
        if (type == eSpecialItemId.Gold && cfg.CostCount > NSGameData.GameData.MainRole.Gold)
        {
            UIMsgBox box = UIMsgBox.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("1064").Text, null, eMsgBoxType.MB_YESNO);
            box.SetRightBtnClickedDelegate(delegate(GameObject go)
            {
                GameFramework.UIManager.Instance.CloseView(box);
                VipLogic.Instance.ShowView(eTabVip.Recharge);
            });
            return;
        }

        var msg = NetMsg_WorldBoss.GetCommonReqMsg(RequestType.BuyBuff);
        var param = new BuyBuffParam();
        param.cfgId = cfg.Id;
        msg.buyBuffParam = param;
        NetMsg_WorldBoss.Send(msg, (rsp) =>
        {
            // The view is refreshed only when the server reports success.
            if (rsp.isSuccess && AfterBuyBuffCallBack != null)
            {
                AfterBuyBuffCallBack();
            }
        });
    }
}
