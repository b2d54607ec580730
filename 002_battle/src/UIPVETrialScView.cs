/*
 * Runs a trial screen with two selectable stage cards and a ring of five difficulty cards. Binding
 * finds the scene objects, records each difficulty card's starting position and widget depths, and
 * sends clicks to PVETrialScLogic handlers. ShowInfo stores the trial list; ChangeCard then picks
 * one entry, loads its copy config, and fills the time label, the count and reset button, and the
 * five cards. setSelectItem rotates the ring one slot with tweens, and only when they finish does
 * it commit selectItem and restack depths through setDepth. ShowReset and ResetCopyCount ask for
 * confirmation and send a paid reset request.
 */
using UnityEngine;
using System;
using GameFramework;
using System.Collections.Generic;

public class UIPVETrialScView : UIBaseView
{
    //Parts
    public GameObject ui;

    /// <summary>
    /// 1-based number (1..5) of the difficulty card shown in front; card selectItem-1 in
    /// cardItemList is the front one. InitPosition, setSelectItem and setDepth all read it, and
    /// InitData can preset it from view data.
    /// </summary>
    public int selectItem = 1;
    public GameObject m_DegreeItem;

    //Buttons
    public GameObject m_BtnBack;
    public GameObject m_BtnReset;
    //界面部分文本
    public UITexture m_Bg;

    public Transform m_ListGrid;
    public UILabel m_LblCount;

    UILabel labelTime;


    GameObject m_Card_Bg;
    GameObject m_Card_TextBg;
    GameObject m_Card2_Bg;
    GameObject m_Card2_TextBg;

    //couldReset Count
    private int m_CanResetCnt;
    int m_CopyCnt;
    /// <summary>
    /// Set by ShowInfo and indexed by m_CurIndex or ChangeCard's index; ChangeCard also scans all
    /// of it to decide which stage card is grayed.
    /// </summary>
    List<CopyTrialService.TrialData> m_ListTrialData;
    /// <summary>
    /// Current trial entry; UpdateData and UpdateCopyCount write counts into this object in place
    /// rather than replacing it.
    /// </summary>
    CopyTrialService.TrialData m_TrialData;
    CONFIG_pve.copyInfo m_CopyInfoCfg;

    public GameObject m_Card;
    public GameObject m_Card2;
    /// <summary>
    /// Starts at 0, so ShowInfo takes the first list entry until ChangeCard picks another.
    /// </summary>
    int m_CurIndex=0;

    private GameObject m_Card_Select;
    private GameObject m_Card2_Select;

    public List<PveCardItem> cardItemList;
    /// <summary>
    /// Local positions of PART_Degree1..5 as laid out in the prefab; slot 0 is where the front card
    /// sits, and InitPosition reuses these slots.
    /// </summary>
    private List<Vector3> normalPositionList;

    /// <summary>
    /// One dictionary per card holding the prefab depths of its boss, degree, Label, bg and Lock
    /// widgets under keys "1".."5"; setDepth writes them back before applying the front/side/back
    /// depths.
    /// </summary>
    private List<Dictionary<string, int>> depthList;

    /// <summary>
    /// Opens the view through UIManager under ViewID.UIPVETrial, casts the base view back to this
    /// type and passes it to recoverEvent.
    /// </summary>
    public static UIPVETrialScView Show(Action<UIPVETrialScView> recoverEvent, ViewData viewData = null)
    {
        return UIManager.Instance.ShowView<UIPVETrialScView>(ViewID.UIPVETrial, viewData, delegate(View baseView)
        {
            recoverEvent((UIPVETrialScView)baseView);
        });
    }

    /// <summary>
    /// Only view data carrying an EquipItemGainDataTrial changes the front card, using its
    /// Difficulty; with anything else selectItem keeps its current value.
    /// </summary>
    protected override void InitData(ViewData viewData)
    {
        if (viewData == null) return;
        EquipItemGainDataTrial item = viewData.data as EquipItemGainDataTrial;
        if (item == null) return;
        selectItem = item.Difficulty;
    }

    protected override void InitViewProperty()
    {
        base.InitViewProperty();

        ShowMode = UIViewShowMode.NoNeedBackgroundView;
    }

    /// <summary>
    /// The lists are created here before the loop fills them, so every index in cardItemList,
    /// depthList and normalPositionList refers to the same PART_Degree card. Every path must exist
    /// in the prefab, because Find returns null and the following .gameObject or GetComponent would
    /// throw.
    /// </summary>
    protected override void OnBindViewElements()
    {
        cardItemList = new List<PveCardItem>();
        normalPositionList = new List<Vector3>();
        depthList = new List<Dictionary<string, int>>();

        ui = gameObject;
        m_BtnBack = ui.transform.Find("offset/BtnBack").gameObject;
        m_BtnReset = ui.transform.Find("offset/BtnReset").gameObject;
        m_Bg = ui.transform.Find("offset/BgTexture").gameObject.GetComponent<UITexture>();
        m_Card = ui.transform.Find("offset/KunLunXu").gameObject;
        m_Card2 = ui.transform.Find("offset/PengLaiDao").gameObject;
        m_Card_Select = m_Card.transform.Find("XuanZhong").gameObject;
        m_Card2_Select = m_Card2.transform.Find("XuanZhong").gameObject;
        m_ListGrid = ui.transform.Find("offset/Scroll View/Grid");
        m_LblCount = ui.transform.Find("offset/LblCount").gameObject.GetComponent<UILabel>();

        // The scroll view component is switched off, so the cards move only by the tweens in
        // setSelectItem.
        ui.transform.Find("offset/Scroll View/").GetComponent<UIScrollView>().enabled = false;

        labelTime = gameObject.FindThenScript<UILabel>("offset/LabelTime");
        m_Card_Bg = gameObject.FindCom("offset/KunLunXu/Background");
        m_Card_TextBg = gameObject.FindCom("offset/KunLunXu/Back");
        m_Card2_Bg = gameObject.FindCom("offset/PengLaiDao/Background");
        m_Card2_TextBg = gameObject.FindCom("offset/PengLaiDao/Back");

        // Both stage cards and both buttons share one click handler.
        GoEventHelper.GetEvtListener(m_Card).onClick = PVETrialScLogic.OnBtnClick;
        GoEventHelper.GetEvtListener(m_Card2).onClick = PVETrialScLogic.OnBtnClick;
        GoEventHelper.GetEvtListener(m_BtnBack).onClick = PVETrialScLogic.OnBtnClick;
        GoEventHelper.GetEvtListener(m_BtnReset).onClick = PVETrialScLogic.OnBtnClick;

        // Exactly five difficulty cards are bound; card i is PART_Degree(i+1).
        for (int i = 0; i < 5; i++)
        {
            var item = ui.transform.Find("offset/Scroll View/NanDu/PART_Degree" + (i + 1)).gameObject;
            var cardItem = item.AddComponent<PveCardItem>();
            cardItemList.Add(cardItem);

            GoEventHelper.GetEvtListener(item).onClick = PVETrialScLogic.OnitemClick;
            Dictionary<string, int> dic = new Dictionary<string, int>();

            dic["1"] = item.transform.Find("offset/boss").GetComponent<UISprite>().depth;
            dic["2"] = item.transform.Find("offset/degree").GetComponent<UISprite>().depth;
            dic["3"] = item.transform.Find("offset/Label").GetComponent<UILabel>().depth;
            dic["4"] = item.transform.Find("offset/bg").GetComponent<UISprite>().depth;
            dic["5"] = item.transform.Find("offset/Lock").GetComponent<UISprite>().depth;
            depthList.Add(dic);

            Vector3 normalPosition = item.transform.localPosition;
            normalPositionList.Add(normalPosition);
        }
    }

    protected override void OnShowView()
    {
        base.OnShowView();
        // Arranges the ring so the card numbered selectItem sits in the front slot before anything
        // is shown.
        InitPosition(selectItem);
    }

    /// <summary>
    /// Null or empty lists are ignored. Only data and config are stored here, nothing is drawn;
    /// ChangeCard refreshes the widgets. m_CurIndex must be a valid index into dataList.
    /// </summary>
    public void ShowInfo(List<CopyTrialService.TrialData> dataList)
    {
        if (dataList == null || dataList.Count <= 0)
        {
            return;
        }

        m_ListTrialData = dataList;
        m_TrialData = dataList[m_CurIndex];
        m_CopyInfoCfg = CopyInfoCfgHelper.Instance.GetCopyInfoCfg(m_TrialData.infoId);
    }

    /// <summary>
    /// Needs m_TrialData to be set. It reloads the config first, because the time label, the reset
    /// rule and the cards all read m_CopyInfoCfg.
    /// </summary>
    void initData()
    {
        m_CopyInfoCfg = CopyInfoCfgHelper.Instance.GetCopyInfoCfg(m_TrialData.infoId);
        labelTime.text = m_CopyInfoCfg.timeDes;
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

        // degreeID is a comma-separated list of level ids, and id i goes to card i, so it may list
        // at most five ids. An id with no level config leaves its card unchanged.
        string copyStr = m_CopyInfoCfg.degreeID;
        string[] copyId = copyStr.Split(',');
        int length = copyId.Length;
        for (int i = 0; i < length; i++)
        {
            var cfg = CopyInfoCfgHelper.Instance.GetcopyLevel(copyId[i]);
            if (cfg != null)
            {
                PveCardItem item = cardItemList[i];
                item.UpdateItem(m_TrialData, cfg);
            }
        }

        setSelectItem(selectItem);
    }

    /// <summary>
    /// Walks five consecutive numbers starting at selectItem and maps each to a card index with
    /// wraparound, placing each card in slot j. Example with selectItem 3: i = 3,4,5,6,7 gives
    /// cards 2,3,4,0,1 in slots 0..4, so PART_Degree3 takes the front slot and the others follow in
    /// order.
    /// </summary>
    public void InitPosition(int selectItem)
    {
        int endItem = selectItem + 5;
        int i = selectItem;
        int j = 0;
        while (i < endItem)
        {
            // i % 5 - 1 gives -1 for multiples of 5, which stands for the last card, so that value
            // is remapped to 4.
            int cardIndex = i % 5 - 1;
            if (cardIndex == -1)
            {
                cardIndex = 4;
            }
            cardItemList[cardIndex].transform.localPosition = normalPositionList[j];
            i++;
            j++;
        }
    }

    /// <summary>
    /// Only neighbouring cards can be selected. The difference from selectItem becomes direction 1
    /// (next card, including 5 to 1, since -4 from 5) or 2 (previous card, including 1 to 5, since
    /// +4 from 1). Any other distance, e.g. 1 to 3, returns without moving. Example from 1 to 2:
    /// direction 1, card 1 takes card 0's old position, which is the front slot.
    /// </summary>
    public void setSelectItem(int select)
    {
        if (selectItem == select)
        {
            return;
        }

        int direction = select - selectItem;
        if (direction == 1 || direction == -1)
        {
            if (direction == -1)
            {
                direction = 2;
            }
        }
        else if (direction == 4 || direction == -4)
        {
            if (direction == -4 && selectItem == 5 || direction == 4 && selectItem == 5)
            {
                direction = 1;
            }
            else
            {
                direction = 2;
            }
        }
        else
        {
            return;
        }

        // Positions are captured before any tween starts, so each card moves to where its
        // neighbour was and not to a position another tween already changed.
        List<Vector3> positionList = new List<Vector3>();
        for (int j = 0; j < 5; j++)
        {
            PveCardItem card = cardItemList[j];
            GameObject go = card.gameObject;
            Vector3 postion = go.transform.localPosition;
            positionList.Add(postion);
        }

        for (int i = 0; i < 5; i++)
        {
            PveCardItem pveCardItem = cardItemList[i];
            GameObject item = pveCardItem.gameObject;
            // Direction 1 moves card i to card i-1's position and card 0 to card 4's; direction 2
            // moves card i to card i+1's and card 4 to card 0's.
            Vector3 newPosition;
            if (direction == 1)
            {
                if (i == 0) newPosition = positionList[4];
                else newPosition = positionList[i - 1];
            }
            else
            {
                if (i == 4) newPosition = positionList[0];
                else newPosition = positionList[i + 1];
            }

            // The collider stays off for the 0.3-second tween so the card can't be clicked
            // mid-rotation; the finish callback turns it back on.
            item.GetComponent<BoxCollider>().enabled = false;
            TweenPosition tween = TweenPosition.Begin(item, 0.3f, newPosition);

            // Runs once per card as its tween ends. selectItem keeps its old value until this
            // commits the new one and restacks the depths.
            EventDelegate.Callback callback = delegate()
            {
                item.GetComponent<BoxCollider>().enabled = true;
                bool isFinished = true;
                for (int j = 0; j < 5; j++)
                {
                    var tmpItem = cardItemList[j];
                    GameObject go = pveCardItem.gameObject;
                    if (!item.GetComponent<BoxCollider>().enabled)
                    {
                        isFinished = false;
                    }
                }
                if (isFinished)
                {
                    selectItem = select;
                    setDepth();
                }
            };

            tween.SetOnFinished(callback);
        }
    }

    /// <summary>
    /// Writes back every card's prefab widget depths from depthList, then gives the front card
    /// 5000, its two ring neighbours 4000 and the two far cards 3000.
    /// </summary>
    public void setDepth()
    {
        GameObject item1 = cardItemList[0].gameObject;
        GameObject item2 = cardItemList[1].gameObject;
        GameObject item3 = cardItemList[2].gameObject;
        GameObject item4 = cardItemList[3].gameObject;
        GameObject item5 = cardItemList[4].gameObject;

        for (int i = 0; i < 5; i++)
        {
            PveCardItem card = cardItemList[i];
            GameObject go = card.gameObject;
            Dictionary<string, int> dic = depthList[i];
            go.transform.Find("offset/boss").GetComponent<UISprite>().depth = dic["1"];
            go.transform.Find("offset/degree").GetComponent<UISprite>().depth = dic["2"];
            go.transform.Find("offset/Label").GetComponent<UILabel>().depth = dic["3"];
            go.transform.Find("offset/bg").GetComponent<UISprite>().depth = dic["4"];
            go.transform.Find("offset/Lock").GetComponent<UISprite>().depth = dic["5"];
        }

        // Neighbours wrap around the ring. Example with selectItem 3: card 3 gets 5000, cards 2
        // and 4 get 4000, cards 5 and 1 get 3000. A value outside 1..5 leaves only the prefab
        // depths.
        if (selectItem == 1)
        {
            setItemDepth(item1, 5000);
            setItemDepth(item2, 4000);
            setItemDepth(item5, 4000);
            setItemDepth(item3, 3000);
            setItemDepth(item4, 3000);
        }
        else if (selectItem == 2)
        {
            setItemDepth(item2, 5000);
            setItemDepth(item3, 4000);
            setItemDepth(item1, 4000);
            setItemDepth(item4, 3000);
            setItemDepth(item5, 3000);

        }
        else if (selectItem == 3)
        {
            setItemDepth(item3, 5000);
            setItemDepth(item4, 4000);
            setItemDepth(item2, 4000);
            setItemDepth(item5, 3000);
            setItemDepth(item1, 3000);
        }
        else if (selectItem == 4)
        {
            setItemDepth(item4, 5000);
            setItemDepth(item5, 4000);
            setItemDepth(item3, 4000);
            setItemDepth(item1, 3000);
            setItemDepth(item2, 3000);
        }
        else if (selectItem == 5)
        {
            setItemDepth(item5, 5000);
            setItemDepth(item1, 4000);
            setItemDepth(item4, 4000);
            setItemDepth(item2, 3000);
            setItemDepth(item3, 3000);
        }
    }

    /// <summary>
    /// Depth 5000 marks the card as current at full alpha; any other depth makes it non-current at
    /// half alpha. Objects without a PveCardItem are left unchanged.
    /// </summary>
    private void setItemDepth(GameObject item, int depthNum)
    {
        var pveCardItem = item.GetComponent<PveCardItem>();
        if (pveCardItem != null)
        {
            if (depthNum == 5000)
            {
                pveCardItem.IsCurrent = true;
                pveCardItem.SetAlpha(1f);
            }
            else
            {
                pveCardItem.IsCurrent = false;
                pveCardItem.SetAlpha(0.5f);
            }
            pveCardItem.SetDepth(depthNum);
        }
    }

    /// <summary>
    /// The count turns red (NGUI color markup) and the reset button appears only when no attempts
    /// are left and passStar isn't -1. Example: copyCount 0 with passStar -1 shows a plain "0" and
    /// no button. The button is then hidden again on any weekday not found in the config's time
    /// field.
    /// </summary>
    private void updateUICopyCount()
    {
        if (m_TrialData.copyCount == 0 && m_TrialData.passStar != -1)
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
    /// Null data is ignored. Copies both counts into the current entry and always shows the plain
    /// count with the reset button hidden, even when the count is 0.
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
    /// Does nothing before binding or before an entry is chosen; otherwise it stores the count and
    /// reruns the full count and reset-button rule.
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
    /// The privilege check against the current resetCount decides whether a dialog appears at all;
    /// when it fails the method returns silently. Otherwise the tip is formatted with cost and
    /// resetCount, and the answer goes to ResetCopyCount.
    /// </summary>
    public void ShowReset()
    {
        int CanResetCount = 0;
        bool isOpen = Privilege.PrivilegeDataMgr.CheckCnt<Privilege.PvePrivilegeNames>(Privilege.PvePrivilegeNames.RESET_SCROLL_TRIAL, m_TrialData.resetCount, out CanResetCount, true);
        if (!isOpen)
        {
            return;
        }
        string resetStr = String.Format(ChineseCfgHelper.instance.GetString("PVERestTip3"), m_CopyInfoCfg.cost, m_TrialData.resetCount);
        UIMsgBox.Show(resetStr, ChineseCfgHelper.instance.GetString("MESSAGE_TITLE"), eMsgBoxType.MB_YESNO, ResetCopyCount);
    }

    /// <summary>
    /// Only YES is acted on. With gold of at least the config cost it sends the reset request for
    /// this copy id; with less it offers the charge screen through a second yes/no box. No counts
    /// change here.
    /// </summary>
    public void ResetCopyCount(eMsgBoxType nType)
    {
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
    /// index selects the list entry and also the highlight: 0 highlights the first stage card, and
    /// any other value the second.
    /// </summary>
    public void ChangeCard(int index)
    {
        m_TrialData = m_ListTrialData[index];
        m_CurIndex = index;
        initData();
        if (index == 0)
        {
            m_Card_Select.SetActive(true);
            m_Card2_Select.SetActive(false);
        }
        else
        {
            m_Card_Select.SetActive(false);
            m_Card2_Select.SetActive(true);
        }

        // A stage card is grayed when any entry with its infoId has passStar below 0. The flags
        // only ever turn true, so after the loop each card's gray state reflects the whole list.
        bool bcard = false;
        bool bcard2 = false;
        foreach (CopyTrialService.TrialData data in m_ListTrialData)
        {
            if (data.passStar < 0)
            {
                if (data.infoId == 3) //昆仑神墟
                {
                    bcard = true;
                }
                if (data.infoId == 4) //蓬莱仙岛
                {
                    bcard2 = true;
                }
            }

            GameUtil.GrayTexOrSprite(m_Card_Bg, bcard);
            GameUtil.GrayTexOrSprite(m_Card_TextBg, bcard);
            GameUtil.GrayTexOrSprite(m_Card2_Bg, bcard2);
            GameUtil.GrayTexOrSprite(m_Card2_TextBg, bcard2);
        }
    }
}
