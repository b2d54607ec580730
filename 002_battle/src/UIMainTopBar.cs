/*
 * Keeps the main screen's top bar (coin, diamond and power labels) in step with the main role's
 * data through a lazily created singleton. UpdateWithObj binds the labels and button handlers.
 * Showing the bar refreshes it and subscribes to AttrUpdate events, and hiding it releases that
 * subscription. Any label whose displayed text changes gets a short grow-and-shrink pulse. Holding
 * the power button shows a tip after a delay, and releasing it hides the tip.
 */
using UnityEngine;
using GameFramework;
using System;
using MultiTasks;
using LuaInterface;
using NSGameData;

public class UIMainTopBar
{
    UILabel m_coinMount = null;
    UILabel m_diamondMount = null;
    UILabel m_powerMount = null;
    UILabel m_maxPowerMount = null;


    /// <summary>
    /// Accumulates the unregister handle returned by Register, so that DisableEventListeners can
    /// release the subscription.
    /// </summary>
    private Action cancel = null;

    /// <summary>
    /// A value of 0 means "not yet shown" and makes UIUpdateView rewrite the label. Clear resets
    /// both caches to 0.
    /// </summary>
    private int goldCache = 0;

    private long coinCache = 0L;

    /// <summary>
    /// Handle for the delayed power tip started on press, used to stop it if the button is released
    /// early.
    /// </summary>
    Action cancelPress = null;


    private GameObject addPowerObj;


    /// <summary>
    /// Set true once the delayed tip has appeared. Only the next press resets it, so a click that
    /// ends a long hold does not also request the power details.
    /// </summary>
    private bool isShowTip = false;


    static UIMainTopBar _ins;

    private UIMainTopBar()
    {
    }

    public static UIMainTopBar Instance
    {
        get
        {
            if (null == _ins)
                _ins = new UIMainTopBar();
            return _ins;
        }
    }


    // show 通用状态
    public static bool ToggleShowStatwByState(bool isShow)
    {
        // Showing refreshes the labels before subscribing. Hiding only unsubscribes. The result is
        // true in every case.
        if (isShow)
        {
            Instance.UIUpdateView();
            Instance.EnableEventListeners();
        }
        else
        {
            Instance.DisableEventListeners();
        }
        return true;
    }


    public static void UpdateWithObj(GameObject gameObject)
    {
        Instance.OnBindViewElements(gameObject);
    }


    public void EnableEventListeners()
    {
        DelegateExtension.DoOnceNull(cancel);

        // Every AttrUpdate event refreshes the whole bar through UIUpdateView.
        cancel += UIEventSystem.UIEventMgr.Register(PlayerData.PlayerUpdateEvents.AttrUpdate.ToString(),

            (string typ, object arg) =>
            {
                UIUpdateView();
            });
     }


    // 绑定UI元素
    private void OnBindViewElements(GameObject gameObject)
    {
        m_coinMount = gameObject.FindThenScript<UILabel>("AddCoin/money/mount");
        m_diamondMount = gameObject.FindThenScript<UILabel>("AddDiamond/diamond/mount");
        m_powerMount = gameObject.FindThenScript<UILabel>("AddPower/chicken/Prisent_mount");
        m_maxPowerMount = gameObject.FindThenScript<UILabel>("AddPower/chicken/Largest_mount");
        addPowerObj = gameObject.FindCom("AddPower");

        UIEventListener.Get(gameObject.FindCom("AddCoin")).onClick = TopAddCoinClick;
        UIEventListener.Get(addPowerObj).onClick = TopAddPowerClick;
        UIEventListener.Get(addPowerObj).onPress = TopAddPowerPress;
        UIEventListener.Get(gameObject.FindCom("AddDiamond")).onClick = TopAddDiamondClick;
    }

    public void DisableEventListeners()
    {
        cancel = DelegateExtension.DoOnceNull(cancel);
    }


    /// <summary>
    /// Unlike UIUpdateView, this rewrites coin and diamond whatever the caches hold. It does
    /// nothing before binding or when there is no main role.
    /// </summary>
    public void ResetView()
    {
        tagPlayerData mainRole = GameData.MainRole;

        if (null == mainRole || m_coinMount == null)
            return;
        coinCache = mainRole.Coin;
        UpdateCoin(coinCache);

        goldCache = mainRole.Gold;
        UpdateDiamond(goldCache);

        UpdatePower(mainRole.Power);

        int maxPower = mainRole.MaxPower;

        m_maxPowerMount.text = "/" + maxPower;

        if (mainRole.Power >= maxPower)
        {
            m_powerMount.color = Color.green;
        }
        else
        {
            m_powerMount.color = Color.white;
        }
    }



    public void UIUpdateView()
    {
        tagPlayerData mainRole = GameData.MainRole;

        if (null == mainRole || m_coinMount == null)
            return;

        // If the cache is 0, the label is rewritten even when the value has not changed. A role
        // with exactly 0 coins is therefore rewritten on every refresh, but UpdateCoin pulses only
        // when the text differs.
        if (coinCache == 0 || mainRole.Coin != coinCache)
        {
            coinCache = mainRole.Coin;
            UpdateCoin(coinCache);
        }

        if (goldCache == 0 || mainRole.Gold != goldCache)
        {
            goldCache = mainRole.Gold;
            UpdateDiamond(goldCache);
        }

        // Power is passed on every refresh. UpdatePower itself pulses only on a change.
        UpdatePower(mainRole.Power);

        int maxPower = mainRole.MaxPower;

        m_maxPowerMount.text = "/" + maxPower;

        // Power at or above the maximum is shown in green. For example, 120/120 is green and
        // 119/120 is white.
        if (mainRole.Power >= maxPower)
        {
            m_powerMount.color = Color.green;
        }
        else
        {
            m_powerMount.color = Color.white;
        }
    }

    public void UpdateCoin(long coin)
    {
        if (m_coinMount == null)
        {
            return;
        }
        // The pulse compares formatted text, so two values that format to the same string do not
        // pulse.
        string _info = StringUtils.numberToTenThousands(coin);
        if (!m_coinMount.text.Equals(_info))
        {
            tweenScale(m_coinMount.gameObject);
        }

        m_coinMount.text = _info;
    }

    public void UpdateDiamond(long diamond)
    {
        if (m_diamondMount == null)
        {
            return;
        }
        string _info = StringUtils.numberToTenThousands(diamond);
        if (!m_diamondMount.text.Equals(_info))
        {
            tweenScale(m_diamondMount.gameObject);
        }

        m_diamondMount.text = _info;
    }

    private void UpdatePower(long powerMount)
    {
        if (m_powerMount == null)
        {
            return;
        }
        // Parses the shown label back to a number to detect a change, because power has no cache
        // field.
        if (StringUtils.thousandthToNumber(m_powerMount.text) != powerMount)
        {
            tweenScale(m_powerMount.gameObject);
        }
        m_powerMount.text = StringUtils.numberToThousands(powerMount);
    }

    /// <summary>
    /// Scales to 1.5 over 0.4 s, then back to 1 over another 0.4 s, so one pulse takes 0.8 s.
    /// </summary>
    private void tweenScale(GameObject go)
    {
        TweenScale tween = TweenScale.Begin(go, 0.4f, new Vector3(1.5f, 1.5f, 1.5f));
        tween.SetOnFinished(() =>
        {
            TweenScale.Begin(go, 0.4f, new Vector3(1f, 1f, 1f));
        });
    }

    #region Button的点击处理
    private void TopAddCoinClick(GameObject Sender)
    {
        //关闭自动战斗
        WBBattleReadyViewLogic.Instance.CancelAutoFight();
        UIGoldpointLogic.instance.Show();
    }
    public void ShowPromoteVip(string content)
    {
        UIMsgBox.Show(content, CommonConst.TIPS_PROMPT, eMsgBoxType.MB_YESNO, (nType) =>
        {
            if (nType == eMsgBoxType.MB_YES)
            {
                VipLogic.Instance.ShowView(eChargeEntranceType.Tips);
            }
        }, null);
    }
    public void TopAddDiamondClick(GameObject go)
    {
        //关闭自动战斗
        WBBattleReadyViewLogic.Instance.CancelAutoFight();
        VipLogic.Instance.ShowView(eChargeEntranceType.Tips);
    }

    public void TopAddPowerClick(GameObject go)
    {
        //关闭自动战斗
        WBBattleReadyViewLogic.Instance.CancelAutoFight();
        if (isShowTip) return;   // 点击的时候 是否 已经显示
        NetMsg_Main.sendMainMsg(MainService.EMainServiceType.EMainServiceType_PowerDetail);
    }

    public void TopAddPowerPress(GameObject go, bool isPress)
    {
        SynPowerInfo _powerInfo = GameData.Instance.GetPowerInfo();
        if (isPress)
        {
            isShowTip = false;
            // With no power info, no tip is scheduled, and releasing the button then only calls
            // HidePowerTipView.
            if (_powerInfo == null) return;
            // The tip appears only if the button is still held after 0.2 s.
            cancelPress = AsynUITask.Run(0.2f, () =>
            {
                Instance.ShowPowerTipView();
                isShowTip = true;
            });
        }
        else
        {
            // Stops a tip that has not appeared yet, then hides any tip that is shown.
            if (cancelPress != null)
                cancelPress = DelegateExtension.DoOnceNull(cancelPress);
            HidePowerTipView();
        }
    }

    private void HidePowerTipView()
    {

        UIMainPowerTips.ClearTip();
    }

    public void ShowPowerTipView()
    {
        if (addPowerObj == null) return;

        UIMainPowerTips.showTip(addPowerObj);
    }
    #endregion

    /// <summary>
    /// Zeroing the caches makes the next UIUpdateView rewrite both labels.
    /// </summary>
    public void Clear()
    {
        goldCache = 0;
        coinCache = 0;
        DisableEventListeners();
    }

}
