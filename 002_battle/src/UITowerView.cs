/*
 * Main tower screen: shows the level map, the tower coin count, the remaining resets and the sweep
 * button. Show passes tower data through ViewData. Assigning towerData, whether from InitData or
 * reFreshView, pushes it into the map layer and recomputes the reset count. Reset and sweep both
 * ask for confirmation and then send a request; the view itself updates only when the caller hands
 * it new data through reFreshView. The coin label is filled each time the view is shown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UIEventSystem;
using UnityEngine;
using GameFramework;
using TowerService;


public class UITowerView : UIBaseView
{

    private GameObject obj;

    private GameObject itemMaskEffect;

    private UITowerLayer towerLayer;

    private UILabel towerCoinLabel;
    private GameObject towerCoinBtn;

    private GameObject closeBtn;

    private GameObject resetBtn;
    private GameObject ruleBtn;

    private UILabel resetLabel;
    private GameObject sweepBtnObj;


    public static UITowerView Show(TagTowerData towerData, UIActiveEvent activeEvent = null)
    {
        ViewData data = new ViewData();
        data.data = new object[] { towerData };

        return UIManager.Instance.ShowView<UITowerView>(ViewID.UITowerView
               , data, activeEvent);
    }

    protected override void OnBindViewElements()
    {
        base.OnBindViewElements();
        towerLayer = transform.Find("mapContent").gameObject.GetComponent<UITowerLayer>();
        towerCoinLabel = transform.Find("toolPanel/towerCoin/coinLabel").GetComponent<UILabel>();
        towerCoinBtn = transform.Find("toolPanel/towerCoin/Button").gameObject;

        resetLabel = transform.Find("toolPanel/Chongzhi/resetTimes").GetComponent<UILabel>();
        resetBtn = transform.Find("toolPanel/Chongzhi/resetBtn").gameObject;
        ruleBtn = transform.Find("toolPanel/showRuleBtn").gameObject;

        closeBtn = transform.Find("closeBtn").gameObject;

        sweepBtnObj = transform.Find("toolPanel/towerCoin/SweepBtn").gameObject;

        UIEventListener.Get(towerCoinBtn).onClick = towerBtnHandle;
        UIEventListener.Get(closeBtn).onClick = closeBtnHandle;

        // The reset and rule buttons share one handler that branches on which object was clicked.
        UIEventListener.Get(resetBtn).onClick = clickHandle;

        UIEventListener.Get(ruleBtn).onClick = clickHandle;

        UIEventListener.Get(sweepBtnObj).onClick = OnSweepBtnClickHandler;
      
    }

    protected override void OnShowView()
    {
        base.OnShowView();

        // Read from the main role on every show, so coins changed while the view was hidden are
        // current when it reappears.
        refreshTowerCoin();
    }

   

    protected override void InitData(ViewData viewData)
    {
        base.InitData(viewData);

        object[] objData = viewData.data as object[];
        TagTowerData data = objData[0] as TagTowerData;
        towerData = data;
    }

    public void reFreshView(TagTowerData data)
    {
        towerData = data;
    }

    private void clickHandle(GameObject obj)
    {

        if (obj == ruleBtn.gameObject)
        {
            UIIntroducePanel.Show();
        }
        else if (obj == resetBtn.gameObject)
        {
           
            int cnt;
            int times = m_towerData != null ? m_towerData.refreshTimes:0;
            // The privilege check decides from the resets already used whether another is allowed;
            // when it says no, the handler stops before the prompt.
            if (!Privilege.PrivilegeDataMgr.CheckCnt<Privilege.PvePrivilegeNames>(Privilege.PvePrivilegeNames.ResetAngleCopyCnt, times, out cnt))
	            return ;

            bool isShow = false;
            TagTowerData data = TowerMgr.instance.getTowerData();
            if (data != null)
            {
                List<bool> towerBeatList = data.towerBeatList;
                if (towerBeatList != null)
                {
                    foreach (bool isBeat in towerBeatList)
                    {
                        if (isBeat)
                        {
                            isShow = true;
                            break;
                        }
                    }
                }
            }
            // The reset request goes out only if the player picks Yes in resetFun.
            UIMsgBox.Show("Do you want to reset？", ChineseCfgHelper.instance.GetString("MESSAGE_TITLE"), eMsgBoxType.MB_YESNO, resetFun);
        }

    }

    void resetFun(eMsgBoxType nType)
    {
        if (nType == eMsgBoxType.MB_YES)
        {
            NetMsg_Tower.resetTower();
        }
    }

    private void towerBtnHandle(GameObject obj)
    {
        StoreMgr.instance.ShowStoreView(eStoreType.Tower);
    }

    private void closeBtnHandle(GameObject obj)
    {

        UIBaseView.uiManager.CloseView(this.ID);
        // After closing, tells the PVE entry logic to go back.
        PVEEntryLogic.PVEBackSend();
    }

    private TagTowerData m_towerData;
    public TagTowerData towerData
    {
        get
        {
            return m_towerData;
        }
        set
        {
            // Null is ignored, so the previous data and labels stay.
            if (value != null)
            {
                m_towerData = value;
                towerLayer.towerData = value;

                int cnt;
                int times = m_towerData != null ? m_towerData.refreshTimes : 0;
                var r = Privilege.PrivilegeDataMgr.CheckCnt<Privilege.PvePrivilegeNames>(Privilege.PvePrivilegeNames.ResetAngleCopyCnt, times, out cnt, false);
                // Remaining resets are the allowed count minus resets used, floored at zero: 3
                // allowed with 1 used shows "2", and with 5 used shows "0".
                resetLabel.text = string.Format("{0}", Math.Max(cnt - value.refreshTimes, 0));
            }
        }
    }
    public void refreshTowerCoin()
    {
        towerCoinLabel.text = NSGameData.GameData.MainRole.TowerCoin.ToString();
    }

    private void OnSweepBtnClickHandler(GameObject obj)
    {
        if (obj != sweepBtnObj) return;
        CheckSweepAction();
    }
    /// <summary>
    /// Passing isShowTip false lets callers run the check silently when nothing is left to sweep.
    /// </summary>
    public void CheckSweepAction(bool isShowTip = true)
    {
        if (towerData.canSweepFloor <= 0)//可扫荡层数为0
        {
            if (isShowTip) UIMsgTips.ShowText(ChineseCfgHelper.instance.GetString("ANGEL_ARRAY_HAS_NO_SWEEP_FLOOR"));
            return;
        }
        // The tip text's %s placeholder is replaced by the number of sweepable floors.
        UIMsgBox msgbox = UIMsgBox.Show(ChineseCfgHelper.instance.GetString("ANGEL_ARRAY_SWEEP_TIP").Replace("%s", towerData.canSweepFloor.ToString()),
            ChineseCfgHelper.instance.GetString("MESSAGE_TITLE"), eMsgBoxType.MB_YESNO, null);
        // Stops when no message box came back, so the handler is attached only to a real box.
        if (!msgbox) return;
        msgbox.SetRightBtnClickedDelegate((obj) =>
        {
            // Sweeping is allowed when either the tower-sweep level limit is reached or the sweep
            // privilege is enabled; only when both fail does it show the privilege tip instead of
            // sending.
            if (!OpenLevelLimitHelper.instance.CheckOpenIsTips(eOpenLevelType.TOWER_SWEEP,false)
          && !Privilege.PrivilegeDataMgr.CheckIsEnable<Privilege.GeneralPrivilegeNames>(Privilege.GeneralPrivilegeNames.SweepAngelFormation))
            {
                Privilege.PrivilegeHelperExt.ShowEnableorImprovePrivilegeTip(ChineseCfgHelper.instance.GetString("ANGEL_ARRAY_SWEEP_OPEN_TIP"), "vip*");
                return;
            }
            NetMsg_Tower.SendTowerSweepReqMsg();
        });
    }
}
