/*
 * Runs a trial screen with five fixed difficulty cards and no rotation, where the trial entry is
 * found by config type instead of list position. ShowInfo stores the list, resolves the entry for
 * a type, sets the background frame from a MyTextureContainer and swaps the back-button sprite for
 * types 2 and 3. ChangeCard resolves the entry again, sets the name icon and refreshes the labels,
 * count, reset button and cards. The reset flow picks a privilege by config type, confirms the
 * cost and sends the request if gold covers it.
 */
using UnityEngine;
using System;
using GameFramework;
using System.Collections.Generic;
using Privilege;

public class UIPVETrialView : UIBaseView
{
    //Parts
    private GameObject ui;
    public int selectItem = 1;
    public GameObject m_DegreeItem;
    //Buttons
    public GameObject m_BtnBack;
    public GameObject m_BtnReset;
    //界面部分文本
    public UITexture m_Bg;

    public Transform m_ListGrid;
    public UILabel m_LblCount;
    public UILabel m_LblTime;
    public UILabel m_LabelPrizeDes;
    public GameObject m_PanelLeft;
    public GameObject m_PanelMiddle;
    public GameObject m_PanelRight;

    UISprite spriteIcon;

    List<CopyTrialService.TrialData> m_ListTrialData;
    CopyTrialService.TrialData m_TrialData;
    CONFIG_pve.copyInfo m_CopyInfoCfg;
    public int index = 0;
    public System.Collections.Generic.List<PveCardItemNormal> cardItemList;        //所有普通条目的脚本列表
    /// <summary>
    /// Holds the prefab depths of each card's boss, degree, Label and own sprite under keys
    /// "1".."4".
    /// </summary>
    private List<Dictionary<string, int>> depthList;
    private GameObject degree6;


    /// <summary>
    /// Unlike the other trial view, this one opens under ViewID.UIPVETrial2 and passes no view
    /// data.
    /// </summary>
    public static UIPVETrialView Show(Action<UIPVETrialView> recoverEvent)
    {
        return UIManager.Instance.ShowView<UIPVETrialView>(ViewID.UIPVETrial2, delegate(View baseView)
        {
            recoverEvent((UIPVETrialView)baseView);
        });
    }

    /// <summary>
    /// The override has an empty body and doesn't call base, so the base class's InitUIView steps
    /// don't run for this view.
    /// </summary>
    protected override void InitUIView()
    {
    }
    protected override void InitViewProperty()
    {
        base.InitViewProperty();

        ShowMode = UIViewShowMode.NoNeedBackgroundView;

    }

    /// <summary>
    /// selectItem is reset to 1 on every bind. Every path must exist in the prefab, or the lookup
    /// result is null and the next member access throws.
    /// </summary>
    protected override void OnBindViewElements()
    {
        selectItem = 1;
        cardItemList = new List<PveCardItemNormal>();
        depthList = new List<Dictionary<string, int>>();

        ui = gameObject;
        m_BtnBack = ui.FindCom("offset/BtnBack");
        m_BtnReset = ui.FindCom("offset/BtnReset");
        m_Bg = ui.FindThenScript<UITexture>("offset/Container_Texture/BgTexture");
        m_ListGrid = ui.FindCom("offset/Scroll View/Grid").transform;
        m_LblCount = ui.FindThenScript<UILabel>("offset/LblCount");
        m_LblTime = ui.FindThenScript<UILabel>("offset/LblTime");
        m_LabelPrizeDes = ui.FindThenScript<UILabel>("offset/LblPrize");
        m_PanelLeft = ui.FindCom("offset/PanelLeft");
        m_PanelMiddle = ui.FindCom("offset/PanelMiddle");
        m_PanelRight = ui.FindCom("offset/PanelRight");

        // The scroll view component is switched off, so the difficulty cards can't be dragged.
        ui.transform.Find("offset/Scroll View/").GetComponent<UIScrollView>().enabled = false;

        spriteIcon = ui.transform.FindChild("offset/Ming").GetComponent<UISprite>();

        GoEventHelper.GetEvtListener(m_BtnBack).onClick = PVETrialLogic.OnBtnClick;
        GoEventHelper.GetEvtListener(m_BtnReset).onClick = PVETrialLogic.OnBtnClick;
        // Five cards are bound; card i is PART_Degree(i+1), and clicks go to
        // PVETrialLogic.OnitemClick.
        for (int i = 0; i < 5; i++)
        {
            var item = ui.transform.Find("offset/Scroll View/NanDu/PART_Degree" + (i + 1)).gameObject;
            var cardItem = item.AddComponent<PveCardItemNormal>();
            cardItemList.Add(cardItem);

            GoEventHelper.GetEvtListener(item).onClick = PVETrialLogic.OnitemClick;
            Dictionary<string, int> dic = new Dictionary<string, int>();

            dic["1"] = item.transform.Find("boss").GetComponent<UISprite>().depth;
            dic["2"] = item.transform.Find("degree").GetComponent<UISprite>().depth;
            dic["3"] = item.transform.Find("Label").GetComponent<UILabel>().depth;
            dic["4"] = item.GetComponent<UISprite>().depth;
            depthList.Add(dic);
        }

        // The sixth card is never added to cardItemList and isn't filled by InitItems; only its
        // visibility is controlled here, by the OPEN_CDKEY open state.
        degree6 = ui.transform.Find("offset/Scroll View/NanDu/PART_Degree6").gameObject;
        degree6.SetActive(CONFIG_AppReview.AppReview.GetOpenStateByType(CONFIG_AppReview.AppReview.funType.OPEN_CDKEY));
    }

    /// <summary>
    /// idx is a config type passed to geTrialDataByType, not a list index. Null or empty lists are
    /// ignored. The config's bg value indexes the texture container's frames. Only types 2 and 3
    /// change the back-button sprite; other types keep the prefab's.
    /// </summary>
    public void ShowInfo(List<CopyTrialService.TrialData> dataList, int idx)
    {
        if (dataList == null || dataList.Count <= 0)
        {
            return;
        }

        m_ListTrialData = dataList;

        m_TrialData = geTrialDataByType(idx);
        m_CopyInfoCfg = CopyInfoCfgHelper.Instance.GetCopyInfoCfg(m_TrialData.infoId);
        m_Bg.mainTexture = m_Bg.gameObject.GetComponent<MyTextureContainer>().frames[m_CopyInfoCfg.bg];
        if (idx == 2)
        {
            ui.FindCom("offset/BtnBack/Background/Sprite").GetComponent<UISprite>().spriteName = "ZT_LianQiShanGu_1";

        }
        else if (idx == 3)
        {
            ui.FindCom("offset/BtnBack/Background/Sprite").GetComponent<UISprite>().spriteName = "ZT_JuBaoZhiD_1i";
        }
    }

    /// <summary>
    /// Reloads the config for m_TrialData, then fills the time and prize labels, the count and
    /// reset button, and the cards.
    /// </summary>
    void initData()
    {
        m_CopyInfoCfg = CopyInfoCfgHelper.Instance.GetCopyInfoCfg(m_TrialData.infoId);

        m_LblTime.text = m_CopyInfoCfg.timeDes;
        m_LabelPrizeDes.text = m_CopyInfoCfg.prizeDes;
        updateUICopyCount();
        InitItems();
    }

    void InitItems()
    {
        if (ui == null)
        {
            Debug.Log(" Init Items Fail ! ");
            return;
        }

        // Level ids are comma-separated and id i fills card i, so at most five ids fit; an id
        // without a level config leaves its card as it was.
        string copyStr = m_CopyInfoCfg.degreeID;
        string[] copyId = copyStr.Split(',');
        int length = copyId.Length;
        for (int i = 0; i < length; i++)
        {
            var cfg = CopyInfoCfgHelper.Instance.GetcopyLevel(copyId[i]);
            if (cfg != null)
            {
                PveCardItemNormal item = cardItemList[i];
                item.UpdateItem(m_TrialData, cfg);
            }
        }
    }

    /// <summary>
    /// Unlike the rotating view, a zero count alone shows the red count and the reset button, with
    /// no passStar condition. The weekday check can still hide the button.
    /// </summary>
    private void updateUICopyCount()
    {
        if (m_TrialData.copyCount == 0)
        {
            m_LblCount.text = "[FF0000]" + m_TrialData.copyCount;
            m_BtnReset.gameObject.SetActive(true);
        }
        else
        {
            m_LblCount.text = m_TrialData.copyCount.ToString();
            m_BtnReset.gameObject.SetActive(false);
        }

        if (!m_CopyInfoCfg.time.Contains(TimeUtil.GetDayOfWeek()))
        {
            m_BtnReset.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Null data is ignored; the count is shown plain and the reset button hidden regardless of the
    /// new value.
    /// </summary>
    public void UpdateData(CopyTrialService.TrialData data)
    {
        if (data == null)
        {
            return;
        }
        m_TrialData.copyCount = data.copyCount;
        m_TrialData.resetCount = data.resetCount;
        m_LblCount.text = m_TrialData.copyCount.ToString();
        m_BtnReset.gameObject.SetActive(false);
    }

    /// <summary>
    /// Skips before binding or before an entry exists; otherwise it reapplies the full count rule.
    /// </summary>
    public void UpdateCopyCount(int copyCount)
    {
        if (ui == null || m_TrialData == null)
        {
            return;
        }
        m_TrialData.copyCount = copyCount;
        updateUICopyCount();
    }

    /// <summary>
    /// Config type 3 checks the RESET_DAY_TRIAL privilege; any other type, or no config, checks
    /// RESET_SCROLL_TRIAL. defID only chooses between these two branches. A failed check returns
    /// without showing a dialog.
    /// </summary>
    public void ShowReset()
    {
        string resetStr;
        ePrivilegeDef defID = ePrivilegeDef.TRIAL2_COPY_RESET_TIMES;

        if (m_CopyInfoCfg != null && m_CopyInfoCfg.type == 3)
            defID = ePrivilegeDef.TRIAL1_COPY_RESET_TIMES;

        bool isOpen = false;
        if (defID == ePrivilegeDef.TRIAL1_COPY_RESET_TIMES)
        {
            int CanResetCount = 0;
            isOpen = Privilege.PrivilegeDataMgr.CheckCnt<Privilege.PvePrivilegeNames>(Privilege.PvePrivilegeNames.RESET_DAY_TRIAL, m_TrialData.resetCount, out CanResetCount, true);
        }
        else if (defID == ePrivilegeDef.TRIAL2_COPY_RESET_TIMES)
        {
            int CanResetCount = 0;
            isOpen = Privilege.PrivilegeDataMgr.CheckCnt<Privilege.PvePrivilegeNames>(Privilege.PvePrivilegeNames.RESET_SCROLL_TRIAL, m_TrialData.resetCount, out CanResetCount, true);
        }
        if (!isOpen)
        {
            return;
        }
        resetStr = String.Format(ChineseCfgHelper.instance.GetString("PVERestTip3"), m_CopyInfoCfg.cost, m_TrialData.resetCount);
        UIMsgBox.Show(resetStr, ChineseCfgHelper.instance.GetString("MESSAGE_TITLE"), eMsgBoxType.MB_YESNO, ResetCopyCount);
    }

    public void ResetCopyCount(eMsgBoxType nType)
    {
        ///只处理YES的情况
        if (nType == eMsgBoxType.MB_YES)
        {
            if (NSGameData.GameData.MainRole.Gold >= m_CopyInfoCfg.cost)
            {
                NetMsg_Trial.SendMsgResetTrialData(m_CopyInfoCfg.id);
            }
            else
            {
                UIMsgBox.Show(ChineseCfgHelper.instance.GetString("PVERestTip4"), ChineseCfgHelper.instance.GetString("MESSAGE_TITLE"), eMsgBoxType.MB_YESNO, delegate(eMsgBoxType type)
                {
                    if (type == eMsgBoxType.MB_YES)
                    {
                        VipLogic.Instance.ShowView(eChargeEntranceType.Tips);
                    }
                });
            }
        }
    }

    void ShowVipNotEnourgh(eMsgBoxType nType)
    {
        if (nType == eMsgBoxType.MB_NO)
        {
            VipLogic.Instance.ShowView(eTabVip.Privilege);
        }
    }

    /// <summary>
    /// index2 is a config type. The method stops quietly when no entry or config matches, leaving
    /// the screen as it was; otherwise it sets the name icon before refreshing the rest.
    /// </summary>
    public void ChangeCard(int index2)
    {
        m_TrialData = geTrialDataByType(index2);
        if (m_TrialData == null)
        {
            return;
        }
        m_CopyInfoCfg = CopyInfoCfgHelper.Instance.GetCopyInfoCfg(m_TrialData.infoId);
        if (m_CopyInfoCfg == null)
        {
            return;
        }
        spriteIcon.spriteName = m_CopyInfoCfg.nameIcon;
        initData();
    }

    #region 根据类型获取试炼数据
    /// <summary>
    /// 根据类型获取试炼数据
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    private CopyTrialService.TrialData geTrialDataByType(int type)
    {
        // Takes the first config of the given type and searches the stored list in order for the
        // entry whose infoId equals that config's id. It returns the first match, or null when
        // none matches.
        CONFIG_pve.copyInfo copyInfo = CopyInfoCfgHelper.Instance.GetCopyInfoByType(type)[0];

        if (copyInfo != null)
        {
            CopyTrialService.TrialData data;
            for (int i = 0, length = m_ListTrialData.Count; i < length; i++)
            {
                data = m_ListTrialData[i];
                if (data.infoId == copyInfo.id)
                    return data;
            }
        }

        return null;
    }
    #endregion
}
