/*
 * Builds the main screen's action-icon strip from child objects of the given root, wires each
 * button to the view it opens, and keeps the strip in step with three sources: the hide-icon data
 * stream, the unlock data stream and the main view's active state. Hide-icon updates switch icons
 * on or off by path and re-lay out the offset table. Unlock updates show or hide the unlock button
 * and its icon. The unsubscribe delegates from these streams are chained on one field, which is
 * passed through DoOnceNull when the view closes. The update button is shown or hidden once at
 * construction, and the mail button gets a red-point callback.
 */
using System;
using InterLayer;
using UnityEngine;

public class UIMainActionIcon
{
    public const float FlyEffectTime = 1f;
    public const float WaitMainViewReadyTime = 0.3f;
    private GameObject iconGo;

    private UIButton rechargeButton;
    private UIButton rankingButton;
    private UIButton emailButton;
    private UIButton magicButton;
    private UIButton fashionButton;
    private UIButton taoistButton;
    private UIButton fixEquipButton;

    private UIButton chatButton;
    private UILabel unreadCount;
    private UIButton updateButton;
    private UITable uitable;

    private GameObject unlock;
    private GameObject unlockIconGo;

    /// <summary>
    /// Collects the delegates returned by the subscriptions in the constructor; they are chained
    /// with += so invoking this field runs each of them.
    /// </summary>
    Action cancelUnlockListener;
    Action cancelCheckFirstUnlockFunc;

    public UIMainActionIcon(GameObject _iconGo, UIMainView.MainView mView)
    {
        iconGo = _iconGo;

        // Each lookup here reads .gameObject straight from Transform.Find, so a child path missing
        // from the prefab throws a NullReferenceException while the strip is being built.
        uitable = iconGo.transform.Find("offset").gameObject.GetComponent<UITable>();
        rechargeButton = iconGo.transform.Find(@"offset/Recharge/Button").gameObject.GetComponent<UIButton>();
        rankingButton = iconGo.transform.Find(@"offset/Ranking/Button").gameObject.GetComponent<UIButton>();
        emailButton = iconGo.transform.Find(@"offset/Email/Button").gameObject.GetComponent<UIButton>();
        magicButton = iconGo.transform.Find(@"offset/Magic/Button").gameObject.GetComponent<UIButton>();
        fashionButton = iconGo.transform.Find(@"offset/Fashion/Button").gameObject.GetComponent<UIButton>();
        taoistButton = iconGo.FindThenScript<UIButton>(@"offset/Taoist/Button");
        // Update sits directly under the root, not under offset, so it is not a child of the
        // offset object that holds the table.
        updateButton = iconGo.transform.Find(@"Update/Button").gameObject.GetComponent<UIButton>();
        fixEquipButton = iconGo.transform.Find(@"offset/Fixequip/Button").gameObject.GetComponent<UIButton>();

        unlock = iconGo.FindCom(@"offset/Unlock/Btn_Unlock");
        unlockIconGo = unlock.FindCom("icon");

        // Passed through DoOnceNull before any subscription is chained on, so the three += below
        // build on that result.
        cancelUnlockListener = cancelUnlockListener.DoOnceNull();

        cancelUnlockListener += UnlockFuncLogic.HideIconDataStream.SubscribeAndFire(CheckHideIcon);
        // When isClose is true, only the reset runs. When the view becomes active without closing,
        // the current hide-icon state is applied again. When it turns inactive without closing,
        // nothing happens.
        cancelUnlockListener += mView.ActiveState.Subscribe((isActive, isClose) =>
        {
            if (!isClose)
            {
                if (isActive)
                {
                    // Sample reads the stream's current value. Passing false for isClose keeps
                    // CheckHideIcon from returning early.
                    CheckHideIcon(UnlockFuncLogic.HideIconDataStream.Sample(), false);
                }
            }

            if (isClose)
            {
                cancelUnlockListener = cancelUnlockListener.DoOnceNull();
            }
        });
        cancelUnlockListener += UnlockFuncLogic.UnlockDataStream.SubscribeAndFire(CheckUnlockFunc);

        UIEventListener.Get(rechargeButton.gameObject).onClick = OnRechargeButtonClick;
        UIEventListener.Get(rankingButton.gameObject).onClick = OnRankingButtonClick;
        UIEventListener.Get(emailButton.gameObject).onClick = OnEmailButtonClick;
        UIEventListener.Get(magicButton.gameObject).onClick = OnMagicButtonClick;
        UIEventListener.Get(fashionButton.gameObject).onClick = OnFashionButtonClick;
        UIEventListener.Get(updateButton.gameObject).onClick = OnUpdateButtonClick;
        UIEventListener.Get(fashionButton.gameObject).onClick = OnFashionButtonClick;
        UIEventListener.Get(taoistButton.gameObject).onClick = OnTaoistButtonClick;

        //Fix equipment
        UIEventListener.Get(fixEquipButton.gameObject).onClick = OnFixEquipButtonClick;
        // Both calls need the buttons and the table found above, so they must stay after the
        // lookups.
        CheckUpdateButtonStatus();
        SetRedPointState();
    }

    /// <summary>
    /// Returns early when closing or when data is null. Otherwise each path in the hide list is
    /// resolved through GuideSupporter and hidden, then each path in the show list is made visible.
    /// Because the show pass runs second, a path in both lists ends up visible. The found and
    /// rootGo outputs are not read.
    /// </summary>
    private void CheckHideIcon(IHideIconData data, bool isClose)
    {
        if (isClose || data == null)
        {
            return;
        }
        var guideSupport = GuideSupporter.Instance;
        foreach (var path in data.hideIconPathList)
        {
            bool found;
            GameObject rootGo;
            GameObject tempGo = guideSupport.FindTarget(path, out found, out rootGo);
            tempGo.FastVisible(false);
        }
        foreach (var path in data.showIconPathList)
        {
            bool found;
            GameObject rootGo;
            GameObject tempGo = guideSupport.FindTarget(path, out found, out rootGo, false);
            tempGo.FastVisible(true);
        }

        // Re-lays out the offset table so the icons hidden above leave no gap.
        uitable.Reposition();
    }

    /// <summary>
    /// The unlock button is visible only while data reports a highest-priority locked entry, and
    /// that entry's iconPath is loaded into the icon child. A null unlock object skips everything.
    /// </summary>
    private void CheckUnlockFunc(IUnlockFuncData data, bool isClose)
    {
        if (isClose || data == null)
        {
            return;
        }

        if (unlock != null)
        {
            var cfg = data.lockHighestPriority;
            unlock.FastVisible(cfg != null);
            if (cfg != null)
            {
                GameUtil.LoadHeadIcon(unlockIconGo, cfg.iconPath, ViewID.Invaild);
            }
        }
    }

    private void OnRechargeButtonClick(GameObject go)
    {
        VipLogic.Instance.ShowView(eChargeEntranceType.Charge);
    }

    private void OnRankingButtonClick(GameObject go)
    {
        UIRankingLogic.instance.Show();
    }

    private void OnEmailButtonClick(GameObject go)
    {
        UIEmailLogic.instance.Show();
    }

    private void OnMagicButtonClick(GameObject go)
    {
        MagicMainLogic.Show();
    }

    // 装备修复
    private void OnFixEquipButtonClick(GameObject go)
    {
        FixEquipMainLogic.Instance.Show(false, null);
    }

    private void OnFashionButtonClick(GameObject go)
    {
        FashionMgr.FashionLogic.ShowFashionView();
    }

    private void OnTaoistButtonClick(GameObject go)
    {
        TaoistMagic.TaoistDataMgr.TaoistLogic.ShowTaoistView();
    }

    private void OnUpdateButtonClick(GameObject go)
    {
        var res = ResourceUpdateManager.Instance.GetUpdateVersion();
        // Shows the reward and tips taken from the same update-version record that
        // CheckUpdateButtonStatus tests.
        UpdateDialogLogic.ShowView(res.Reward, res.Tips);
    }

    void SetRedPointState()
    {
        // Only the mail type is registered here, and RedPointEvent maps only that type to a
        // button.
        RedPointManager.Instance.AddRedPointEvent(CONFIG_RedPoint.RedPointMap.RedPointType.HOME_WINWOW_MAIL,
            emailButton,
            RedPointEvent
        );
    }

    void updateFixEquipButtonRedPointState(RedPointNode node)
    {
        if (fixEquipButton)
        {
            Transform hotPoint = fixEquipButton.transform.parent.Find("HotPoint");
            if (hotPoint)
            {
                hotPoint.gameObject.SetActive(node.IsShow("default"));
            }
        }
    }

    /// <summary>
    /// Finds the button for the node type, then toggles the HotPoint sibling under the button's
    /// parent using IsShow("default"). An unmapped type or a missing HotPoint does nothing.
    /// </summary>
    private void RedPointEvent(RedPointNode node)
    {
        UIButton hotButton = null;
        var type = node.GetNodeType();
        if (type == CONFIG_RedPoint.RedPointMap.RedPointType.HOME_WINWOW_MAIL)
        {
            hotButton = emailButton;
        }

        if (hotButton == null)
        {
            return;
        }
        var sign = hotButton.transform.parent.Find("HotPoint");
        if (sign == null)
        {
            return;
        }
        sign.gameObject.SetActive(node.IsShow("default"));
    }

    /// <summary>
    /// 检查更新图标的状态
    /// </summary>
    void CheckUpdateButtonStatus()
    {
        var res = ResourceUpdateManager.Instance.GetUpdateVersion();
        /// 判断有没有更新，没有更新则不显示图标
        if (res.PatchInstall == 3 && !res.Force)
        {
            // For example, PatchInstall 3 with Force false shows the button. PatchInstall 3 with
            // Force true, or any other PatchInstall value, hides it.
            updateButton.gameObject.SetActive(true);
        }
        else
        {
            updateButton.gameObject.SetActive(false);
        }
        // Runs in both branches so the table takes the update button's new visibility into
        // account.
        uitable.Reposition();
    }
}
