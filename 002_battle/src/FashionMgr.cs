/*
 * Runs the character fashion (costume) feature: it tracks which suit, wing and pet are worn, keeps
 * a separate preview copy for trying items on, and drives the main fashion window, the detail
 * window and the shared buy/renew window. FashionLogic wires view events to handlers that change
 * the shared FashionData and then push it through the fashDataStream event stream, which the views
 * receive via FashDataUpdator. Server round trips go through NetMsg_Fashion, and most state
 * changes that depend on the server are applied in the success callbacks. Init must run first so
 * that login subscribes to server usage updates and requests the data, and logout releases that
 * subscription. Several public entry points first check for a Lua override and, if one exists,
 * defer entirely to it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

using FRP;
using UIEventSystem;
using LuaInterface;
using UnityEngine;

public class FashionMgr
{
    public class FashionLogic
    {
        private static FashionLogic logic = new FashionLogic();

        /// <summary>
        /// Wires the shared renew view for buying. Every Subscribe result is added to cancel, and
        /// the OnClose and HideEvent handlers pass that combined delegate to DoOnceNull and store
        /// the result back. Close, cancel and hide handlers reset the buy state, BuyRenewBtnClick
        /// records the chosen pay plan, and confirm sends the purchase for the stored fashion and
        /// plan.
        /// </summary>
        private static void InitFashBuyView(IUIFashionRenew view)
        {
            if (null == view)
            {
                return;
            }

            Action cancel = null;
            cancel += view.OnClose.Subscribe((sender, isClosed) =>
            {
                cancel = cancel.DoOnceNull();
            });
            cancel += view.HideEvent.Subscribe((arg1, arg2) =>
            {
                cancel = cancel.DoOnceNull();

                // When the hide event's flag is set, the buy/renew state is kept; otherwise it is
                // reset.
                if (arg2)
                {
                    return;
                }
                fashData.ClearBuyRenewData();
            });
            cancel += view.OncloseBtnClick.Subscribe((arg1, arg2) =>
            {
                if (arg2)
                {
                    return;
                }
                fashData.ClearBuyRenewData();
            });
            cancel += view.OnconfirmBtnClick.Subscribe((arg1, arg2) =>
            {
                if (arg2)
                {
                    return;
                }
                // Confirm needs both a fashion id above zero and a selected plan from
                // BuyRenewBtnClick; otherwise a configured message is shown and nothing is sent.
                if (null == fashData || fashData.curBuyRenewFashionID <= 0 || fashData.curPayCfg == null)
                {
                    UIMsgTips.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("775").Text);
                    return;
                }

                if (!GameUtil.checkEnoughByType((eSpecialItemId)fashData.curPayCfg.coinType, fashData.curPayCfg.payment))
                {
                    var fashionId = fashData.curBuyRenewFashionID;
                    var planID = fashData.curPayCfg.planId;

                    // The id and plan are copied before the request, but the success callback
                    // reads curBuyRenewFashionID again, and it does so before ClearBuyRenewData
                    // resets it to 0.
                    NetMsg_Fashion.SendBuy(fashionId, planID, () =>
                    {
                        // A bought item is put into the preview cache under its configured type,
                        // so it shows as tried on once the window closes.
                        var type = CONFIG_fashion.FashionCommonCfg.GetByKey(fashData.curBuyRenewFashionID).fashionType;
                        fashData.UpdateFashionUsedViewCache(fashData.curBuyRenewFashionID, type);

                        fashData.ClearBuyRenewData();
                        BaseView<UIFashionRenew, IUIFashionRenew, IFashionData>.Close();
                    }, true);
                }
            });
            cancel += view.OncancelBtnClick.Subscribe((arg1, arg2) =>
            {
                if (arg2)
                {
                    return;
                }

                fashData.ClearBuyRenewData();
                BaseView<UIFashionRenew, IUIFashionRenew, IFashionData>.Close();
            });

            cancel += view.BuyRenewBtnClick.Subscribe((arg1, arg2) =>
            {
                if (arg2)
                {
                    return;
                }

                fashData.curPayCfg = arg1;
            });
        }

        /// <summary>
        /// Stores the fashion id where FashionInfoData.FashionID reads it, then opens the detail
        /// view bound to the shared data stream.
        /// </summary>
        public static void ShowFashionInfoView(int fashionID)
        {
            if (CSharpFunctionToLua.Check("FashionLogic", "ShowFashionInfoView"))
            {
                CSharpFunctionToLua.CallLuaFunction("FashionLogic", "ShowFashionInfoView", new object[] { fashionID });
                return;
            }

            fashData.infoViewFashionID = fashionID;

            BaseView<UIFashionDetail, IUIFashionDetail, IFashionData>.Show(FashDataUpdator, InitFashDetailView);
        }

        /// <summary>
        /// Try and buy/wear buttons are routed to DetailTryClick and BuyWearBtnClick. Hiding or
        /// closing the view passes the collected subscriptions to DoOnceNull.
        /// </summary>
        private static void InitFashDetailView(IUIFashionDetail view)
        {
            if (null == view)
            {
                return;
            }

            Action cancel = null;
            cancel += view.HideEvent.Subscribe((arg1, arg2) =>
            {
                cancel = cancel.DoOnceNull();
            });
            cancel += view.OncloseBtnClick.Subscribe((arg1, arg2) =>
            {
                cancel = cancel.DoOnceNull();
            });
            cancel += view.OntryBtnClick.Subscribe(DetailTryClick);
            cancel += view.OnbuyWearBtnClick.Subscribe(BuyWearBtnClick);
        }

        /// <summary>
        /// Closes the detail view only when asked, then reads the current data from the stream
        /// rather than from fashData directly. It returns the shown fashion id and reports through
        /// isBrought whether allFashList marks that id as bought.
        /// </summary>
        private static int DetailViewPrepareClose(bool shouldclose, out bool isBrought)
        {
            if (shouldclose)
            {
                BaseView<UIFashionDetail, IUIFashionDetail, IFashionData>.Close();
            }

            IFashionData data = fashDataStream.Sample();
            IFashionInfoData infoData = data.FashionInfoData;
            isBrought = FashionMgr.IsHasFashion(infoData.FashionID);
            return infoData.FashionID;
        }

        /// <summary>
        /// With no Lua override, the answer comes from the real worn data (fashionUsed), not from
        /// the preview cache.
        /// </summary>
        public static bool IsWear(int fashionID)
        {
            if (CSharpFunctionToLua.Check("FashionLogic", "IsWear"))
            {
                var ret = CSharpFunctionToLua.CallLuaFunction("FashionLogic", "IsWear", new object[] { fashionID });
                return (bool)CSharpFunctionToLua.ConvertReturnValue(ret, "bool");
            }

            return FashionService.FashionUsed.IsWearFashion(fashData.fashionUsed, fashionID);
        }

        /// <summary>
        /// The button's enabled flag decides whether the detail view closes. An owned item is
        /// toggled between worn and taken off; an item that is not owned is only tried on in the
        /// preview. A missing config entry stops the action silently.
        /// </summary>
        private static void DetailTryClick(UIButton button, bool isClose)
        {
            if (isClose)
            {
                return;
            }
            bool isBrought = false;
            var fashionID = DetailViewPrepareClose(button.enabled, out isBrought);

            if (isBrought)
            {
                var isWear = IsWear(fashionID);
                if (isWear)
                {
                    TakeOff(fashionID);
                }
                else
                {
                    var cfg = CONFIG_fashion.FashionCommonCfg.GetByKey(fashionID);
                    if (cfg == null)
                    {
                        return;
                    }
                    PutOn(fashionID, cfg.fashionType);
                }
            }
            else
            {
                var cfg = CONFIG_fashion.FashionCommonCfg.GetByKey(fashionID);
                if (cfg == null)
                {
                    return;
                }
                TryClick(fashionID, cfg.fashionType);
            }
        }

        /// <summary>
        /// The detail view closes only when the button is enabled; a disabled button shows a
        /// configured message and does nothing else. An owned item opens the renew flow, and an
        /// item that is not owned opens the buy flow, with a different message text for each case.
        /// </summary>
        private static void BuyWearBtnClick(UIButton button, bool isClose)
        {
            if (isClose)
            {
                return;
            }
            bool isBrought = false;
            var fashionID = DetailViewPrepareClose(button.enabled, out isBrought);

            if (isBrought)
            {
                if (!button.enabled)
                {
                    UIMsgTips.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("776").Text);
                    return;
                }
                RenewClick(fashionID, isClose);
            }
            else
            {
                if (!button.enabled)
                {
                    UIMsgTips.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("777").Text);
                    return;
                }
                ShowBuyView(fashionID, isClose);
            }
        }

        /// <summary>
        /// The steps run in this order: Lua override, level-unlock check (which may show a tip), a
        /// check that the role has a career, and only then preparing data and opening the view.
        /// </summary>
        public static void ShowFashionView()
        {
            if (CSharpFunctionToLua.Check("FashionLogic", "ShowFashionView"))
            {
                CSharpFunctionToLua.CallLuaFunction("FashionLogic", "ShowFashionView", new object[0]);
                return;
            }
            if (!OpenLevelLimitHelper.instance.CheckOpenIsTips(eOpenLevelType.FASHION, true))
            {
                return;
            }
            if (NSGameData.GameData.MainRole.Career == eCareerType.None)
            {
                UIMsgTips.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("778").Text);
                return;
            }

            // The preview cache starts as a copy created from the real worn data, so trying items
            // on does not change fashionUsed until PutOn is called.
            fashData.usedCache = FashionService.FashionUsed.Create(fashData.fashionUsed);

            InitPetItem();

            // Every opening starts on the Suit tab, whatever tab was used last.
            SetFashViewTab(FashTab.Suit);
            BaseView<UIFashion, IUIFashion, IFashionData>.Show(FashDataUpdator, InitFashView);
        }

        /// <summary>
        /// If the preview has no pet, the first pet in FashSorter order is put into it, so the pet
        /// slot is never left empty while owned or listed pets exist. The loop stops after one
        /// item. With no pets, nothing changes.
        /// </summary>
        private static void InitPetItem()
        {
            IFashionViewData viewData = fashData;
            // Reading FashionUsedViewCache creates usedCache from fashionUsed if it is null.
            if (!viewData.FashionUsedViewCache.PetIdSpecified)
            {
                int length = 0;
                var petSet = viewData.PetItemSet(out length, FashionItem.FashSorter);
                foreach (var fashionData in petSet)
                {
                    fashData.UpdateFashionUsedViewCache(fashionData.Id, FashionService.FashionType.Pet);
                    break;
                }
            }
        }

        /// <summary>
        /// Subscribes the main window's events. The four tab toggles each scroll the list and
        /// switch the tab; item buttons lead to buy, wear, try, renew, take-off or the detail view.
        /// All subscriptions go into cancel, which OnClose passes to DoOnceNull.
        /// </summary>
        public static void InitFashView(IUIFashion view)
        {
            if (CSharpFunctionToLua.Check("FashionLogic", "InitFashView"))
            {
                CSharpFunctionToLua.CallLuaFunction("FashionLogic", "InitFashView", new object[] { view });
                return;
            }

            if (null == view)
            {
                return;
            }

            Action cancel = null;
            cancel += view.OnClose.Subscribe((sender, isClosed) =>
            {
                cancel = cancel.DoOnceNull();
            });
            cancel += view.OncloseBtnClick.Subscribe((arg1, arg2) =>
            {
                if (arg2)
                {
                    return;
                }
                // Closing drops the preview copy; the next read of FashionUsedViewCache rebuilds
                // it from fashionUsed, so any try-ons that were not worn are discarded.
                fashData.usedCache = null;
                NoticeToChangeMainRoleModel();
            });
            cancel += view.OnSuitToggleClick.Subscribe((arg1, arg2) =>
            {
                if (arg2)
                {
                    return;
                }

                view.RepositionScrollView(FashTab.Suit);
                ToggleChangeHandler(arg1, FashTab.Suit);
            });
            cancel += view.OnWingToggleClick.Subscribe((arg1, arg2) =>
            {
                if (arg2)
                {
                    return;
                }
                view.RepositionScrollView(FashTab.Wing);
                ToggleChangeHandler(arg1, FashTab.Wing);
            });
            cancel += view.OnPetToggleClick.Subscribe((arg1, arg2) =>
            {
                if (arg2)
                {
                    return;
                }

                view.RepositionScrollView(FashTab.Pet);
                ToggleChangeHandler(arg1, FashTab.Pet);
            });

            cancel += view.OnOwnedToggleClick.Subscribe((arg1, arg2) =>
            {
                if (arg2)
                {
                    return;
                }

                view.RepositionScrollView(FashTab.Owned);
                ToggleChangeHandler(arg1, FashTab.Owned);
            });
            cancel += view.FashionPartBuyClick.Subscribe(ShowBuyView);

            cancel += view.FashionPartWearClick.Subscribe((arg1, isClosed) =>
            {
                if (isClosed)
                {
                    return;
                }
                // A null item is ignored here, while TryClick does its own null check.
                if (arg1 == null)
                {
                    return;
                }

                PutOn(arg1.Id, arg1.FashType);
            });
            cancel += view.FashionPartTryClick.Subscribe(TryClick);
            cancel += view.FashionPartRenewClick.Subscribe(RenewClick);
            cancel += view.FashionPartTakeOffClick.Subscribe((arg1, isClosed) =>
            {
                if (isClosed)
                {
                    return;
                }
                TakeOff(arg1);
            });

            cancel += view.FashionPartClick.Subscribe((arg1, arg2) =>
            {
                if (arg2)
                {
                    return;
                }
                ShowFashionInfoView(arg1);
            });
        }

        /// <summary>
        /// Allowed only when the fashion privilege check passes. It marks the state as Renew and
        /// records the id. GetBuyRenewSet reads that state to choose the renew plans over the buy
        /// plans for the shared renew view.
        /// </summary>
        private static void RenewClick(int fashionID, bool isClosed)
        {
            if (isClosed)
            {
                return;
            }

            bool ret = Privilege.PrivilegeDataMgr.CheckIsEnable(Privilege.GeneralPrivilegeNames.btn_fashion, true);

            if (!ret)
            {
                return;
            }

            fashData.buyRenewState = BuyRenewEmun.Renew;
            fashData.curBuyRenewFashionID = fashionID;

            BaseView<UIFashionRenew, IUIFashionRenew, IFashionData>.Show(FashDataUpdator, InitFashRenewView);
        }

        /// <summary>
        /// The preview is updated before the request is sent, so the view can show the item removed
        /// before the server confirms. InitPetItem then fills the pet slot again if it was just
        /// emptied. The stream fires and the message shows only in the success callback.
        /// </summary>
        private static void TakeOff(int fashionId)
        {
            fashData.TakeOff_UsedViewCache(fashionId);

            InitPetItem();

            NetMsg_Fashion.SendOff(fashionId, () =>
            {
                fashDataStream.FireNonNull(fashData);

                var cfg = CONFIG_fashion.FashionCommonCfg.GetByKey(fashionId);

                if (null != cfg)
                {
                    // The message text is chosen by whether the configured type is Pet. With no
                    // config entry, no message is shown.
                    var msg = cfg.fashionType == FashionService.FashionType.Pet ? ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("780").Text : ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("779").Text;

                    UIMsgTips.Show(msg);
                }
            });
        }

        /// <summary>
        /// UpdateFashionUsed changes the real worn data at once and returns true only if the slot's
        /// id actually changes; the request is sent only then. Example: SuitId is 7, putting on 7
        /// returns false and nothing is sent; putting on 9 sets SuitId to 9 and sends.
        /// </summary>
        private static void PutOn(int fashionID, FashionService.FashionType ty)
        {
            var ret = fashData.UpdateFashionUsed(fashionID, ty);
            if (ret)
            {
                NetMsg_Fashion.SendOn(fashionID, () =>
                {
                    // After the server accepts, the preview cache is set to match so the window
                    // shows the worn item, and then the data is pushed to the views.
                    fashData.UpdateFashionUsedViewCache(fashionID, ty);

                    fashDataStream.FireNonNull(fashData);

                    var cfg = CONFIG_fashion.FashionCommonCfg.GetByKey(fashionID);
                    if (cfg != null)
                    {
                        var msg = cfg.fashionType == FashionService.FashionType.Pet ? ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("782").Text : ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("781").Text;
                        UIMsgTips.Show(msg);

                        // FashionChanged is raised only when the config entry exists, because it
                        // sits inside the same null check as the message.
                        UIEventMgr.Raise(FashionChangedEvent.FashionChanged.ToString(), null);
                    }
                });
            }
            else
            {
                CONFIG_chineseString.ChineseString.GetWithDefault("FASHION_SAME", string.Empty);
            }
        }

        private static void TryClick(FashionItem item, bool isClosed)
        {
            if (isClosed)
            {
                return;
            }
            if (item == null)
            {
                return;
            }
            TryClick(item.Id, item.FashType);
        }

        /// <summary>
        /// Changes only the preview cache. The stream fires only if the slot's id really changed,
        /// so clicking the item already shown causes no refresh.
        /// </summary>
        private static void TryClick(int fashionID, FashionService.FashionType ty)
        {
            var ret = fashData.UpdateFashionUsedViewCache(fashionID, ty);
            if (ret)
            {
                fashDataStream.FireNonNull(fashData);
            }
        }

        /// <summary>
        /// Same flow as RenewClick, except the state is Buy, so GetBuyRenewSet returns the buy
        /// plans. It also uses its own init, whose confirm sends a purchase instead of a renewal.
        /// </summary>
        private static void ShowBuyView(int buyId, bool isClosed)
        {
            if (isClosed)
            {
                return;
            }

            bool ret = Privilege.PrivilegeDataMgr.CheckIsEnable(Privilege.GeneralPrivilegeNames.btn_fashion, true);

            if (!ret)
            {
                return;
            }

            fashData.buyRenewState = BuyRenewEmun.Buy;
            fashData.curBuyRenewFashionID = buyId;

            BaseView<UIFashionRenew, IUIFashionRenew, IFashionData>.Show(FashDataUpdator, InitFashBuyView);
        }

        /// <summary>
        /// Events where the toggle's value is false are ignored, so only a toggle that ends up on
        /// changes the tab and pushes data.
        /// </summary>
        private static void ToggleChangeHandler(UIToggle toggle, FashTab tab)
        {
            if (!toggle.value)
            {
                return;
            }

            SetFashViewTab(tab);
            FireData();
        }

        /// <summary>
        /// With no Lua override, the player module update is raised only while the fashion window
        /// is not showing.
        /// </summary>
        public static void NoticeToChangeMainRoleModel()
        {
            if (CSharpFunctionToLua.Check("FashionLogic", "NoticeToChangeMainRoleModel"))
            {
                CSharpFunctionToLua.CallLuaFunction("FashionLogic", "NoticeToChangeMainRoleModel", new object[0]);
                return;
            }

            if (!GameFramework.UIManager.Instance.IsOnShowing(ViewID.Fashion))
            {
                UIEventMgr.Raise(PlayerModule.PlayerModuleEvents.PlayerModuleUpdate.ToString(), null);
            }
        }

        /// <summary>
        /// Renew version of the buy view wiring. The handlers and state resets are the same, but
        /// confirm sends NetMsg_Fashion.Renew, and the success callback only clears the state and
        /// closes, without touching the preview cache.
        /// </summary>
        private static void InitFashRenewView(IUIFashionRenew view)
        {
            if (null == view)
            {
                return;
            }

            Action cancel = null;
            cancel += view.OnClose.Subscribe((sender, isClosed) =>
            {
                cancel = cancel.DoOnceNull();
            });
            cancel += view.HideEvent.Subscribe((arg1, arg2) =>
            {
                cancel = cancel.DoOnceNull();

                if (arg2)
                {
                    return;
                }

                fashData.ClearBuyRenewData();
            });
            cancel += view.OncloseBtnClick.Subscribe((arg1, arg2) =>
            {
                if (arg2)
                {
                    return;
                }

                fashData.ClearBuyRenewData();
            });
            cancel += view.OnconfirmBtnClick.Subscribe((arg1, arg2) =>
            {
                if (arg2)
                {
                    return;
                }
                if (null == fashData || fashData.curBuyRenewFashionID <= 0 || fashData.curPayCfg == null)
                {
                    UIMsgTips.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("789").Text);
                    return;
                }

                if (!GameUtil.checkEnoughByType((eSpecialItemId)fashData.curPayCfg.coinType, fashData.curPayCfg.payment))
                {
                    var fashionId = fashData.curBuyRenewFashionID;
                    var planID = fashData.curPayCfg.planId;

                    NetMsg_Fashion.Renew(fashionId, planID, () =>
                    {
                        fashData.ClearBuyRenewData();
                        BaseView<UIFashionRenew, IUIFashionRenew, IFashionData>.Close();
                    });
                }

            });
            cancel += view.OncancelBtnClick.Subscribe((arg1, arg2) =>
            {
                if (arg2)
                {
                    return;
                }

                fashData.ClearBuyRenewData();
                BaseView<UIFashionRenew, IUIFashionRenew, IFashionData>.Close();
            });

            cancel += view.BuyRenewBtnClick.Subscribe((arg1, arg2) =>
            {
                if (arg2)
                {
                    return;
                }

                fashData.curPayCfg = arg1;
            });
        }
    }

    /// <summary>
    /// One object serves as the data behind all four view interfaces; the interface properties
    /// below return this. fashionUsed holds the confirmed worn ids and usedCache holds the preview
    /// ids.
    /// </summary>
    public sealed class FashionData : IFashionData, IFashionViewData, IRenewData, IFashionInfoData
    {
        /// <summary>
        /// Combined list built by UpdateFashionList: one entry for each configured fashion, taken
        /// from server data when present.
        /// </summary>
        public List<FashionItem> allFashList = new List<FashionItem>();
        public FashionService.FashionUsed fashionUsed = new FashionService.FashionUsed();
        /// <summary>
        /// Preview copy of fashionUsed. It may be null; FashionUsedViewCache creates it when
        /// needed, and InitFashView's close handler sets it to null.
        /// </summary>
        public FashionService.FashionUsed usedCache;

        public int infoViewFashionID;
        private FashTab tab;

        /// <summary>
        /// Fashion id targeted by the buy/renew window. 0 means none, and confirm refuses ids of 0
        /// or below.
        /// </summary>
        public int curBuyRenewFashionID = 0;
        public BuyRenewEmun buyRenewState;
        /// <summary>
        /// Static, so it is shared by every FashionData instance and, once loaded, is never loaded
        /// again.
        /// </summary>
        static FashionService.FashionBuyRenewCfg buyRenewCfg;
        public FashionService.PayCfg curPayCfg;

        public FashionData()
        {
            allFashList = new List<FashionItem>();
        }

        public FashionService.FashionUsed FashionUsed
        {
            get
            {
                return fashionUsed;
            }
        }

        public FashTab Tab
        {
            get
            {
                return this.tab;
            }
            set
            {
                this.tab = value;
            }
        }

        /// <summary>
        /// Shared slot writer for both the real and the preview data. It returns false for null
        /// data, for ids of 0 or below, and for types other than Suit, Wing or Pet, and leaves data
        /// untouched in those cases. Otherwise it returns whether the id changed and sets the
        /// Specified flag to match. Example: PetId 0, id 12 gives true, with PetId 12 and
        /// PetIdSpecified true.
        /// </summary>
        private bool UpdateFashionUsedData(ref FashionService.FashionUsed data, int fashionID, FashionService.FashionType ty)
        {
            if (null == data)
            {
                return false;
            }

            if (fashionID <= 0)
            {
                return false;
            }

            var ret = false;

            switch (ty)
            {
                case FashionService.FashionType.Suit:
                    ret = data.SuitId != fashionID;
                    data.SuitId = fashionID;
                    data.SuitIdSpecified = data.SuitId > 0;

                    break;

                case FashionService.FashionType.Wing:
                    ret = data.WingId != fashionID;
                    data.WingId = fashionID;
                    data.WingIdSpecified = data.WingId > 0;

                    break;

                case FashionService.FashionType.Pet:
                    ret = data.PetId != fashionID;
                    data.PetId = fashionID;
                    data.PetIdSpecified = data.PetId > 0;

                    break;
            }

            return ret;
        }

        /// <summary>
        /// Passing usedCache by ref means a null preview makes this return false; it does not
        /// create one.
        /// </summary>
        public bool UpdateFashionUsedViewCache(int fashionID, FashionService.FashionType ty)
        {
            return UpdateFashionUsedData(ref usedCache, fashionID, ty);
        }

        /// <summary>
        /// Only the first slot holding the id is cleared, checked in order Suit, Wing, Pet, so an
        /// id stored in more than one slot is removed from Suit first.
        /// </summary>
        public void TakeOff_UsedViewCache(int fashionID)
        {
            if (null == usedCache || fashionID <= 0)
            {
                return;
            }

            if (usedCache.SuitId == fashionID)
            {
                usedCache.SuitId = 0;
                usedCache.SuitIdSpecified = false;
            }
            else if (usedCache.WingId == fashionID)
            {
                usedCache.WingId = 0;
                usedCache.WingIdSpecified = false;
            }
            else if (usedCache.PetId == fashionID)
            {
                usedCache.PetId = 0;
                usedCache.PetIdSpecified = false;
            }
        }

        public bool UpdateFashionUsed(int fashionID, FashionService.FashionType ty)
        {
            return UpdateFashionUsedData(ref fashionUsed, fashionID, ty);
        }

        public int FashionID
        {
            get
            {
                return infoViewFashionID;
            }
        }

        public IFashionViewData FashViewData
        {
            get
            {
                return this;
            }
        }

        public IRenewData RenewData
        {
            get
            {
                return this;
            }
        }

        public IFashionInfoData FashionInfoData
        {
            get
            {
                return this;
            }
        }

        public IEnumerable<FashionItem> SuitItemSet(out int length, Comparison<FashionItem> com = null)
        {
            return GetFashListByType(FashionService.FashionType.Suit, out length, com);
        }

        public IEnumerable<FashionItem> WingItemSet(out int length, Comparison<FashionItem> com = null)
        {
            return GetFashListByType(FashionService.FashionType.Wing, out length, com);
        }

        public IEnumerable<FashionItem> PetItemSet(out int length, Comparison<FashionItem> com = null)
        {
            return GetFashListByType(FashionService.FashionType.Pet, out length, com);
        }

        /// <summary>
        /// Lists owned items from the server holder, leaving out pets. length is set only when a
        /// comparer is given; without one it stays 0 and the unsorted sequence is returned.
        /// </summary>
        public IEnumerable<FashionItem> OwnedItemSet(out int length, Comparison<FashionItem> com = null)
        {
            length = 0;
            var ret = FashionDataHolder.instance.getFashionItemList().Filter(s => { return s.FashType != FashionService.FashionType.Pet; });
            if (null == com)
            {
                return ret;
            }

            var list = new List<FashionItem>(ret);
            list.Sort(com);
            length = list.Count;
            return list;
        }

        public int GetOwnedCnt()
        {
            return FashionDataHolder.instance.GetFashionItemCnt();
        }

        /// <summary>
        /// Counts owned suits from the server list; a null filter result counts as 0.
        /// </summary>
        public int GetOwnedSuitCnt()
        {
            var ret = FashionDataHolder.instance.getFashionItemList().Filter(s => { return s.FashType == FashionService.FashionType.Suit; });
            if (ret == null)
            {
                return 0;
            }
            var list = ret.ToList();
            return list.Count;
        }

        /// <summary>
        /// Creates the preview copy when it is first read, so callers through IFashionViewData
        /// always get an object.
        /// </summary>
        public FashionService.FashionUsed FashionUsedViewCache
        {
            get
            {
                if (null == usedCache)
                {
                    usedCache = FashionService.FashionUsed.Create(fashionUsed);
                }
                return usedCache;
            }
        }

        /// <summary>
        /// Empties only the combined list; worn data, preview data and buy/renew state are kept.
        /// </summary>
        public void Clear()
        {
            allFashList.Clear();
        }

        /// <summary>
        /// Loaded from the latest value of NetMsg_Fashion.BuyRenewConfig on first use. While the
        /// sample is null, every read tries again.
        /// </summary>
        public static FashionService.FashionBuyRenewCfg BuyRenewCfg
        {
            get
            {
                if (null == buyRenewCfg)
                {
                    buyRenewCfg = NetMsg_Fashion.BuyRenewConfig.Sample();
                }
                return buyRenewCfg;
            }
        }

        /// <summary>
        /// Returns null when the config, its list, the fashion's entry or that entry's buy plans
        /// are missing; otherwise returns what getMinBuyDayCfg selects.
        /// </summary>
        public static FashionService.PayCfg GetMinBuyPayCfgByFashionID(int fashionID)
        {
            if (null == BuyRenewCfg || null == BuyRenewCfg.buyRenewList)
            {
                return null;
            }
            var cfg = BuyRenewCfg.buyRenewList.Find(s => { return s.fashionId == fashionID; });

            if (null == cfg || cfg.buyCfg.IsNullOrEmpty())
            {
                return null;
            }

            return cfg.getMinBuyDayCfg();
        }

        /// <summary>
        /// Resets all three buy/renew fields together, so a later confirm with no new selection is
        /// rejected by the id and plan checks.
        /// </summary>
        public void ClearBuyRenewData()
        {
            buyRenewState = BuyRenewEmun.Invalid;
            curPayCfg = null;
            curBuyRenewFashionID = 0;
        }

        public BuyRenewEmun BuyRenewState
        {
            get
            {
                return buyRenewState;
            }
        }

        /// <summary>
        /// Looks up the buy/renew target in allFashList, so it returns null until UpdateFashionList
        /// has filled the list.
        /// </summary>
        public FashionItem GetCurSelectFashion
        {
            get
            {
                if (allFashList.IsNullOrEmpty())
                {
                    return null;
                }
                return allFashList.Find(s => { return s.Id == curBuyRenewFashionID; });
            }
        }

        /// <summary>
        /// Chooses the plan list by buyRenewState: Buy gives buyCfg and Renew gives renewPlan. The
        /// chosen list is sorted in place by DaySorter, which reorders the list held in the shared
        /// config, and length is set to its count.
        /// </summary>
        public IEnumerable<FashionService.PayCfg> GetBuyRenewSet(out int length)
        {
            length = 0;
            if (null == BuyRenewCfg)
            {
                return null;
            }

            var cfgs = BuyRenewCfg.buyRenewList.Find(s => { return s.fashionId == curBuyRenewFashionID; });

            if (cfgs == null)
            {
                return null;
            }

            List<FashionService.PayCfg> list = null;

            switch (buyRenewState)
            {
                case BuyRenewEmun.Buy:
                    list = cfgs.buyCfg;
                    length = list.Count;

                    break;

                case BuyRenewEmun.Renew:
                    list = cfgs.renewPlan;
                    length = list.Count;

                    break;
            }
            list.Sort(FashionService.PayCfg.DaySorter);
            return list;
        }
    }

    /// <summary>
    /// Holds the unsubscribe action for the server usage subscription added at login.
    /// </summary>
    private static System.Action netStreamCancel;

    /// <summary>
    /// Created only by the FashDataUpdator getter. FireData and the other direct uses expect that
    /// getter to have run first.
    /// </summary>
    private static FRP.EventStreamPower<IFashionData> fashDataStream;

    /// <summary>
    /// Creates the stream on first read and calls Hold with the shared fashData.
    /// </summary>
    public static FRP.IEventStream<IFashionData> FashDataUpdator
    {
        get
        {
            if (null == fashDataStream)
            {
                fashDataStream = FRP.EventStream.Create<IFashionData>();

                fashDataStream.Hold(fashData);
            }
            return fashDataStream;
        }
    }

    /// <summary>
    /// The single shared data instance that every view, handler and server callback reads and
    /// changes.
    /// </summary>
    private static FashionData fashData = new FashionData();

    /// <summary>
    /// Set once when the class is first used and reused by every UpdateFashionList call.
    /// </summary>
    private static IEnumerable<CONFIG_fashion.FashionCommonCfg> cfglist = CONFIG_fashion.FashionCommonCfg.Values();

    public static IFashionData FashData
    {
        get
        {
            if (null == fashData)
            {
                fashData = new FashionData();
            }
            return fashData;
        }
    }

    /// <summary>
    /// Registers login and logout handlers. At login, the usage subscription is added before
    /// GetFashionData is called, so the response arrives after the handler is in place.
    /// </summary>
    public static void Init()
    {
        var loginStr = Main.GameMainEvent.OnLogin.ToString();
        UIEventMgr.Register(loginStr, (arg1, arg2) =>
        {
            if (arg1.Equals(Main.GameMainEvent.OnLogin.ToString()))
            {
                // DoOnceNull is called on the previous subscription delegate before the new one is
                // added; its return value is not stored here.
                netStreamCancel.DoOnceNull();
                netStreamCancel += NetMsg_Fashion.FashionUsage.Subscribe((used, arg) =>
                {
                    if (arg)
                    {
                        return;
                    }
                    // The worn data is replaced, the model notice sent and the stream fired only
                    // when the server's ids differ from the current ones. FashionChanged is raised
                    // either way.
                    if (!FashionService.FashionUsed.IsFashionIdEqual(FashData.FashionUsed, used))
                    {
                        fashData.fashionUsed = used;
                        FashionLogic.NoticeToChangeMainRoleModel();
                        fashDataStream.FireNonNull(fashData);
                    }
                    UIEventMgr.Raise(FashionChangedEvent.FashionChanged.ToString(), null);
                });
                NetMsg_Fashion.GetFashionData();
            }
        });

        var logoutStr = Main.GameMainEvent.OnLogout.ToString();
        UIEventMgr.Register(logoutStr, (arg1, arg2) =>
        {
            if (arg1.Equals(Main.GameMainEvent.OnLogout.ToString()))
            {
                Clear();
            }
        });
    }

    /// <summary>
    /// Passes the server subscription to DoOnceNull and stores the result, then empties the
    /// combined list.
    /// </summary>
    public static void Clear()
    {
        netStreamCancel = netStreamCancel.DoOnceNull();
        fashData.Clear();
    }
    public static void FireData()
    {
        fashDataStream.FireNonNull(fashData);
    }

    public static void SetFashViewTab(FashTab tab)
    {
        var data = fashData;
        data.Tab = tab;
    }

    /// <summary>
    /// Rebuilds allFashList in config order. Each configured id uses the matching server item if
    /// there is one, or else a new FashionItem made from the config's id and type. Example: config
    /// ids 1, 2, 3 with only 2 owned gives new item 1, server item 2, new item 3.
    /// </summary>
    public static void UpdateFashionList()
    {
        var netList = FashionDataHolder.instance.getFashionItemList();
        fashData.allFashList.Clear();

        foreach (var info in cfglist)
        {
            Predicate<FashionItem> pred = s => { return s.Id == info.id; };
            var netItem = netList.Find(pred);
            if (netItem == null)
            {
                netItem = new FashionItem(info.id, (int)info.fashionType);
            }
            fashData.allFashList.Add(netItem);
        }
    }

    /// <summary>
    /// Filters the server's owned list, not the combined list.
    /// </summary>
    public static IEnumerable<FashionItem> SearchFashList(Predicate<FashionItem> pred)
    {
        var dataList = FashionDataHolder.instance.getFashionItemList();
        return dataList.Filter(pred);
    }

    /// <summary>
    /// Filters the combined list by type. length is filled only when a comparer is given and the
    /// filter result is not null; otherwise it stays 0 and the unsorted sequence is returned.
    /// </summary>
    public static IEnumerable<FashionItem> GetFashListByType(FashionService.FashionType type, out int length, Comparison<FashionItem> com = null)
    {
        length = 0;
        var ret = fashData.allFashList.Filter(data =>
        {
            return data.FashType == type;
        });

        if (null == ret || null == com)
        {
            return ret;
        }

        var list = ret.ToList();
        list.Sort(com);
        length = list.Count;
        return list;
    }

    /// <summary>
    /// Writes the main role's current sex and career into the shared worn object before returning
    /// it, so the returned object and fashData hold the same values.
    /// </summary>
    public static FashionService.FashionUsed GetFashionUsed()
    {
        if (null != fashData.fashionUsed)
        {
            fashData.fashionUsed.gender = (int)NSGameData.GameData.MainRole.Sex;
            fashData.fashionUsed.career = (int)NSGameData.GameData.MainRole.Career;
        }

        return fashData.fashionUsed;
    }

    /// <summary>
    /// Uses career and gender exactly as stored, which are the values from the last GetFashionUsed
    /// call or from the server data.
    /// </summary>
    public static ArmyFashion GetArmyFashion()
    {
        if (null != fashData.fashionUsed)
        {
            var ret = fashData.fashionUsed;
            return new ArmyFashion(ret.career, ret.gender, ret.SuitId, ret.WingId, ret.PetId);
        }

        return null;
    }

    /// <summary>
    /// True only when the id is in the combined list and marked as bought; before UpdateFashionList
    /// has run, every id gives false.
    /// </summary>
    public static bool IsHasFashion(int fashionID)
    {
        var item = fashData.allFashList.Find(s => { return s.Id == fashionID; });
        return item != null && item.IsBrought;
    }

    /// <summary>
    /// Each label is read once when the class is first used, from a named string with a configured
    /// text as the fallback, so later config changes do not update it.
    /// </summary>
    private static string _tryOnPetStr = CONFIG_chineseString.ChineseString.GetWithDefault("Fashion_TryOn_Pet", ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("783").Text);
    private static string _tryOnOtherStr = CONFIG_chineseString.ChineseString.GetWithDefault("Fashion_TryOn_Other", ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("784").Text);
    private static string _wearPetStr = CONFIG_chineseString.ChineseString.GetWithDefault("Fashion_Wear_Pet", ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("785").Text);
    private static string _wearOtherStr = CONFIG_chineseString.ChineseString.GetWithDefault("Fashion_Wear_Other", ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("786").Text);
    private static string _takeOffPetStr = CONFIG_chineseString.ChineseString.GetWithDefault("Fashion_TakeOff_Pet", ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("787").Text);
    private static string _takeOffOtherStr = CONFIG_chineseString.ChineseString.GetWithDefault("Fashion_TakeOff_Other", ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("788").Text);

    public static string TryOnStr(bool isPet)
    {
        return isPet ? _tryOnPetStr : _tryOnOtherStr;
    }

    public static string WearStr(bool isPet)
    {
        return isPet ? _wearPetStr : _wearOtherStr;
    }

    public static string TakeOffStr(bool isPet)
    {
        return isPet ? _takeOffPetStr : _takeOffOtherStr;
    }
}
