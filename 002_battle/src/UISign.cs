/*
 * Shows a monthly sign-in calendar: a scrolling grid of day cells built from the sign-in data
 * manager's records, a signed-day count, and a cumulative-reward strip with a claim button.
 * OnBindViewElements finds child objects by fixed paths and wires their clicks to UISignLogic and
 * UISignTipsLogic. OnShowView calls RefreshView, which fills the day grid and the reward strip and
 * then queues scroll positioning. Both grids reuse their children by index: an existing child is
 * reactivated and rebound, a missing one is taken from UIPoolManager, and any surplus child is
 * hidden. Each day cell keeps its day key and status as user data, and UISignLogic reads that data
 * back when the cell is clicked.
 */
using UnityEngine;
using System.Collections.Generic;
using GameFramework;
using MultiTasks;
using System;

public class UISign : UIBaseView
{
    GameObject m_UISignSelf;

    /// <summary>
    /// Prefab path from PartSignItem.GetPartSignItemPrefabPath, set in OnBindViewElements;
    /// SetSignButton instantiates missing day cells from it.
    /// </summary>
    string partSignItem;

    private GameObject m_BackBtn;

    private GameObject m_SignCountTitle;

    /// <summary>
    /// Prefab for each cell in the cumulative-reward grid, used by SetSignReward when the grid has
    /// no child at an index.
    /// </summary>
    private string ITEM_CELL = "Assets/UIPrefab/MainCity/ItemBag/Cell_1.prefab";

    private UIScrollView m_ItemScroll;

    private UIGrid m_ItemGrid;

    private GameObject m_InstructionBtn;

    private UIGrid m_signRewardGrid;

    private UILabel m_signNum;

    private UILabel m_signNumByMonth;

    private GameObject m_TodaySignReciveBtn;

    private Animator m_AchieveAnimator;

    private UIGrid starGrid;

    /// <summary>
    /// Hides the base Show and opens this view through UIManager under ViewID.UISign;
    /// UISignLogic.ShowView keeps the returned instance for later refreshes.
    /// </summary>
    public new static UISign Show(UIActiveEvent activeEvent = null)
    {
        return UIManager.Instance.ShowView<UISign>(ViewID.UISign, activeEvent);
    }

    /// <summary>
    /// Every path is relative to this view's root, so a renamed child makes Find return null and
    /// the chained gameObject or GetComponent call throw. RefreshView and the setters read these
    /// fields, so binding has to happen before they run.
    /// </summary>
    protected override void OnBindViewElements()
    {
        m_UISignSelf = this.gameObject;
        m_BackBtn = m_UISignSelf.transform.Find("offset/CloseBtn").gameObject;
        m_ItemGrid = m_UISignSelf.transform.Find("offset/ScrollView/Grid").GetComponent<UIGrid>();
        m_ItemScroll = m_UISignSelf.transform.Find("offset/ScrollView").GetComponent<UIScrollView>();
        m_InstructionBtn = m_UISignSelf.transform.Find("offset/Instruction").gameObject;
        m_SignCountTitle = m_UISignSelf.transform.Find("offset/SignTitleBG/CountTitle").gameObject;
        m_TodaySignReciveBtn = m_UISignSelf.transform.Find("offset/SignInfo/ReciveButton").gameObject;
        m_signNumByMonth = m_UISignSelf.transform.Find("offset/SignTitleBG/CountTitle/num").GetComponent<UILabel>();
        m_signRewardGrid = m_UISignSelf.transform.Find("offset/SignInfo/AccumulateReward/Scroll View/Grid").GetComponent<UIGrid>();
        m_signNum = m_UISignSelf.transform.Find("offset/SignInfo/AccumulateReward/count").GetComponent<UILabel>();
        // This animator sits on an effect object under the receive button; SetSignReward shows or
        // hides it to mark the cumulative reward as claimable.
        m_AchieveAnimator = this.transform.Find("offset/SignInfo/ReciveButton/fx_ui_anniu_huang").gameObject.GetComponent<Animator>();
        partSignItem = PartSignItem.GetPartSignItemPrefabPath();
        // The receive button only sends the cumulative-award request through UISignLogic; the
        // view's own state changes only when it is refreshed again.
        UIUtility.SetButtonEventDelegate(m_TodaySignReciveBtn.GetComponent<UIButton>(), delegate ()
        {
            UISignLogic.OnClickSignRewardBtn();
        }, true);

        m_BackBtn.GetEvtListener().onClick = (GameObject a) =>
        {
            UIManager.Instance.CloseView(ViewID.UISign, null);
        };
        this.m_InstructionBtn.GetEvtListener().onClick = (GameObject a) =>
        {
            UISignTipsLogic.ShowView(string.Empty);
        };
    }

    protected override void OnShowView()
    {
        base.OnShowView();

        RefreshView();
    }

    protected override void InitViewProperty()
    {
        base.InitViewProperty();

        SetPopupViewProperty();
    }

    public void RefreshView()
    {
        // The title comes from the CodeChinese string table by key, and the month label shows
        // getSignCount.
        m_SignCountTitle.GetComponent<UILabel>().text = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("910").Text;
        m_signNumByMonth.text = SignDataMgr.GetMyself().getSignCount().ToString();
        SetSignButton();
        SetTodayBtn();
        SetSignReward();
        // SetScrollViewPosition reads the day grid's child count, so it must run after
        // SetSignButton has built the cells.
        AsynUITask.Run(() =>
        {
            SetScrollViewPosition();
        });
    }

    /// <summary>
    /// The reward string has the form "id,count;id,count". For "1001,5;1002,2", child 0 becomes
    /// Cell_1001 showing 5 and child 1 becomes Cell_1002 showing 2. Each entry must hold two
    /// integer fields, or int.Parse throws.
    /// </summary>
    public void SetSignReward()
    {
        string signRewardId = SignDataMgr.GetMyself().currentSignRewardId;
        CONFIG_sign.signStatistics signStatisticsCfg = SignStatisticsCfgHelper.GetSignStatisticsCfgById(signRewardId);
        // Shows progress toward the cumulative reward, e.g. "3/5" when signNum is 3 and
        // requireSignNum is 5.
        m_signNum.text = SignDataMgr.GetMyself().signNum + "/" + SignDataMgr.GetMyself().requireSignNum;
        string reward = signStatisticsCfg.reward;
        string[] rewardArray = reward.Split(new char[] { ';' });
        List<Transform> tranlist = m_signRewardGrid.GetChildList();
        int index = 0;
        foreach (string item in rewardArray)
        {
            string[] items = item.Split(new char[] { ',' });
            int itemId = int.Parse(items[0]);
            int num = int.Parse(items[1]);
            // A null from GetChild is taken to mean no cell exists yet at this index, so a pooled
            // one is added.
            Transform child = m_signRewardGrid.GetChild(index);
            GoodsCell goodsItem;
            if (child == null)
            {
                GameObject itemObj = GameFramework.UIPoolManager.Instance.GetUIPrefab(ITEM_CELL, ViewID.UISign);
                GameFramework.UIUtility.AddChildToTarget(m_signRewardGrid.gameObject, itemObj, false, ViewID.Invaild);
                itemObj.name = "Cell_" + itemId;
                goodsItem = new GoodsCell(itemObj);
            }
            else
            {
                child.gameObject.SetActive(true);
                child.name = "Cell_" + itemId;
                goodsItem = new GoodsCell(child.gameObject);
            }
            tagItemData item1 = new tagItemData();
            item1.init(itemId);
            item1.count = num;
            goodsItem.SetData(item1);
            goodsItem.SetPressShowTips(true, itemId);
            goodsItem.SetSelectStatus(false);
            index++;
        }
        // Hides the children left over from a longer reward list, e.g. with three children and two
        // entries, child 2 is hidden.
        if (index < m_signRewardGrid.GetChildList().Count)
        {
            for (int i = index; i < m_signRewardGrid.GetChildList().Count; i++)
            {
                m_signRewardGrid.GetChild(i).gameObject.SetActive(false);
            }
        }
        // Once signNum reaches requireSignNum, the effect is shown and the button is un-grayed;
        // below that, the effect is hidden and the button is grayed.
        if (SignDataMgr.GetMyself().signNum >= SignDataMgr.GetMyself().requireSignNum)
        {
            GameObjectExtension.SetVisible(m_AchieveAnimator.gameObject, true);
            GameUtil.GrayBtn(m_TodaySignReciveBtn.GetComponent<UIButton>(), false);
        }
        else
        {
            GameObjectExtension.SetVisible(m_AchieveAnimator.gameObject, false);
            GameUtil.GrayBtn(m_TodaySignReciveBtn.GetComponent<UIButton>(), true);
        }
        // Repositions after cells are activated or hidden, so the grid lays out only the active
        // ones.
        m_signRewardGrid.Reposition();
    }

    /// <summary>
    /// Walks each day of the year and month held by the data manager. Each key is the year, the
    /// month and the day joined by underscores with no zero padding, so day 5 of month 3 gives a
    /// key ending in "_3_5". btnIndex counts the cells that have been built.
    /// </summary>
    public void SetSignButton()
    {
        List<Transform> btnList = m_ItemGrid.GetChildList();
        Dictionary<string, int> signRecords = SignDataMgr.GetMyself().signRecords;
        int year = SignDataMgr.GetMyself().year;
        int month = SignDataMgr.GetMyself().month;
        // DateTime.DaysInMonth throws unless month is in 1 to 12, so the data manager must hold a
        // valid month.
        int dayOfMonth = DateTime.DaysInMonth(year, month);
        int btnIndex = 0;
        for (int i = 0; i < dayOfMonth; i++)
        {
            string key = year + "_" + month + "_" + (i + 1);
            // The first day with no record shows a message box naming its key and ends the loop.
            // Cells built before it stay, and later days are not built.
            if (signRecords.ContainsKey(key))
            {
                Transform child = m_ItemGrid.GetChild(btnIndex);
                PartSignItem signItem = null;
                if (child == null)
                {
                    signItem = GameFramework.UIPoolManager.Instance.GetUIPrefab(partSignItem, ViewID.UISign).AddComponent<PartSignItem>();
                    GameFramework.UIUtility.AddChildToTarget(m_ItemGrid.gameObject, signItem.gameObject, false, ViewID.Invaild);
                }
                else
                {
                    signItem = child.gameObject.GetComponent<PartSignItem>();
                    signItem.gameObject.SetActive(true);
                }
                int status = signRecords[key];
                // SetBtnStatus stores the key and status on the cell, and OnClickSignBtn later
                // reads them back.
                SetBtnStatus(status, signItem, key, i);
                // EventDelegate.Set replaces the existing handlers, so a reused cell keeps a
                // single click handler across refreshes.
                EventDelegate.Set(signItem.GetComponent<UIButton>().onClick, delegate ()
                {
                    UISignLogic.OnClickSignBtn(signItem);
                });
                btnIndex++;
            }
            else
            {
                UIMsgBox.Show("此ID在配置表内找不到相应信息: " + key, "!@#$%^&*()", eMsgBoxType.MB_OK, null, null);
                break;
            }
        }
        // Hides every child from btnIndex on, so days from a longer earlier month do not stay
        // visible.
        if (btnIndex <= btnList.Count)
        {
            for (int j = btnIndex; j < btnList.Count; j++)
            {
                m_ItemGrid.GetChild(j).gameObject.SetActive(false);
            }
        }
        m_ItemGrid.Reposition();
    }

    /// <summary>
    /// todayBtnObj is worked out but never used after the null check, so this method changes no
    /// visible state. The loop stops before the last child. The inner NOT_SIGN/RESIGNABLE test sits
    /// inside a SIGN_YET/DOUBLE_ABLE branch and so can never be true.
    /// </summary>
    private void SetTodayBtn()
    {
        GameObject todayBtnObj = null;
        for (int i = 0; i < m_ItemGrid.transform.childCount - 1; i++)
        {
            // Reads each cell's status from the user data that SetBtnStatus stored, so this relies
            // on SetSignButton running first, as RefreshView orders it.
            PartSignItem signItem = m_ItemGrid.GetChild(i).GetComponent<PartSignItem>();
            tagUserData userData = signItem.GetUserData();
            int status = (int)userData.m_nValue;
            if (status == EBtnStatus.CURRENT)
            {
                todayBtnObj = m_ItemGrid.transform.GetChild(i).gameObject;
            }
            if (status == EBtnStatus.SIGN_YET || status == EBtnStatus.DOUBLE_ABLE)
            {
                if (i == m_ItemGrid.transform.childCount)
                {
                    todayBtnObj = m_ItemGrid.transform.GetChild(i).gameObject;
                }
                else
                {
                    Transform child = m_ItemGrid.transform.GetChild(i + 1);
                    if (status == EBtnStatus.NOT_SIGN || status == EBtnStatus.RESIGNABLE)
                    {
                        todayBtnObj = m_ItemGrid.transform.GetChild(i).gameObject;
                    }
                }
            }
        }
        if (todayBtnObj == null)
        {
            return;
        }
    }

    //根据签到的状态设置按钮
    public void SetBtnStatus(int status, PartSignItem button, string strId, int index)
    {
        // The day key selects the sign config. Its itemID is either a numeric item id or a
        // non-numeric role key.
        CONFIG_sign.sign cfg = CONFIG_sign.sign.GetByKey(strId);

        string picPath = null;
        if (GameUtil.isNumberic(cfg.itemID))
        {
            int itemId = int.Parse(cfg.itemID);
            // Ids below 20 take the special-item image path and a fixed box sprite instead of the
            // item config.
            if (itemId < 20)
            {
                picPath = SpriteUtil.GetSpecialItemImagePath(itemId);
                button.SetPic(picPath);
                button.SetBox("GeZi_BaiSe");
            }
            else if (ItemCfgHelper.GetItemTypeById(itemId) == ItemBag.EItemTypeDef.ITEM_HERODEBRIS)
            {
                BaseItemCfg itemInfo = ItemCfgHelper.instance.GetConfig(itemId);
                Transform targetTransform = button.transform.Find("Piece");
                targetTransform.gameObject.SetActive(true);
                button.SetBox(SpriteUtil.GetGoodsQuality(itemInfo.quality));
                button.SetPic(itemInfo.icon);
                button.SetPiece(true);
            }
            else
            {
                BaseItemCfg itemConfig = ItemCfgHelper.instance.GetConfig(itemId);
                button.SetBox(SpriteUtil.GetGoodsQuality(itemConfig.quality));
                button.SetPic(itemConfig.icon);
            }
        }
        else
        {
            // A non-numeric itemID is treated as a role config key and shows the hero quality box
            // and battle icon.
            CONFIG_role.RoleCfg roleConfig = ICfgHelper<RoleCfgHelper, CONFIG_role.RoleCfg>.instance.GetCfg(cfg.itemID);
            button.SetBox(SpriteUtil.GetHeroQuality(roleConfig.qualityId));
            button.SetPic(roleConfig.battleIcon);
        }
        button.SetUserData(strId, status);

        // A positive vipLimit shows the double background and a label made of string entry "261"
        // followed by the limit.
        if (cfg.vipLimit > 0)
        {
            button.SetDoubleBGActive(true);
            button.SetVipLabel(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("261").Text + cfg.vipLimit);
        }
        else
        {
            button.SetDoubleBGActive(false);
        }
        // Clears every state flag before the switch, so a reused cell does not keep markers from
        // its previous status.
        button.SetSignYet(false);
        button.SetDouble(false);
        button.SetResign(false);
        button.SetCurrent(false);
        button.SetEffectStatus(false);
        switch (status)
        {
            case EBtnStatus.SIGN_YET:
                button.SetSignYet(true);
                button.SetSignYetAlreadyStatus(true);
                break;
            case EBtnStatus.NOT_SIGN:
                break;
            case EBtnStatus.CURRENT:
                button.SetCurrent(true);
                button.SetEffectStatus(true);
                break;
            case EBtnStatus.RESIGNABLE:
                button.SetResign(true);
                break;
            // DOUBLE_ABLE shows the signed marker without the already-status and adds the double
            // marker.
            case EBtnStatus.DOUBLE_ABLE:
                button.SetSignYet(true);
                button.SetSignYetAlreadyStatus(false);
                button.SetDouble(true);
                break;
            default:
                Debug.Log("别的状态暂时没有");
                break;
        }

        // The count label reads, for example, "X 5" when itemNum is 5.
        button.SetNumber("X " + cfg.itemNum.ToString());
    }

    /// <summary>
    /// Pages are the number of whole cells that fit the panel width, and the target page is the one
    /// holding the day after the signed count. For example, with width 700 and cellWidth 100 there
    /// are 7 cells per page. A sign count of 9 gives idx 10 and curPan 2. Thirty children give
    /// totalPan 5, and since 2 is at least 5/2 (2 in integer division), moveto is 2/5 = 0.4. A sign
    /// count of 3 gives curPan 1, which is below 2, so moveto is 0/5 = 0. The panel must be at
    /// least one cell wide, or cellsPerPan is 0 and the division throws.
    /// </summary>
    public void SetScrollViewPosition()
    {
        int idx = SignDataMgr.GetMyself().getSignCount() + 1;
        float width = m_ItemScroll.GetComponent<UIPanel>().GetViewSize().x;
        float cellwidth = m_ItemGrid.GetComponent<UIGrid>().cellWidth;
        int cellsPerPan = (int)(width / cellwidth);
        int curPan = idx / cellsPerPan;
        int yu = idx % cellsPerPan;
        if (yu != 0)
        {
            curPan += 1;
        }
        // childCount includes hidden children, so leftover cells from a longer month still count
        // toward totalPan.
        int childCount = m_ItemGrid.transform.childCount;
        int totalPan = childCount / cellsPerPan;
        int yu2 = childCount % cellsPerPan;
        if (yu2 != 0)
        {
            totalPan += 1;
        }
        float moveto = (float)Math.Round((float)(curPan >= totalPan / 2 ? curPan : (curPan - 1)) / (float)totalPan, 2);
        GameUtil.ScrollTo(m_ItemScroll, 0, moveto);
    }

}
