/*
 * Popup that lists arena battle records, one row per record. ShowView passes the list through
 * ViewData, InitData stores it in m_RecordList, and OnBindViewElements finds the close button and
 * the grid. ResetView depends on both of these: it empties the grid and builds the rows. Each row
 * shows the opponent's name, level, elapsed time, head image, place change and a win or loss
 * sprite, and stores its record on a tagUserData component. The head button requests enemy info
 * and the replay button raises ShowBattleResult with the record id. ShowExtraView then shifts the
 * VIP and fashion block so it follows the name.
 */
using System;
using System.Collections.Generic;
using ArenaService;
using FashionService;
using GameFramework;
using UnityEngine;

public class UIArenaRecord : UIBaseView
{
    private UIButton m_BtnClose;

    private Transform m_RecordGrid;

    /// <summary>
    /// Rows are built from this prefab, which is fetched through UIPoolManager under this view's
    /// id.
    /// </summary>
    private string m_RecordItem = "Assets/UIPrefab/MainCity/Arena/PART_Record.prefab";

    private List<ArenaRecord> m_RecordList;

    public static void ShowView(List<ArenaRecord> list)
    {
        // A null list opens nothing. An empty list still opens the view, with an empty grid.
        if (list == null)
        {
            return;
        }

        var viewData = new ViewData
        {
            forceResetView = true,
            data = list,
        };

        UIManager.Instance.ShowView<UIArenaRecord>(ViewID.UIArenaRecord, viewData);
    }

    protected override void InitViewProperty()
    {
        base.InitViewProperty();

        // set popup view

        SetPopupViewProperty();
    }

    protected override void InitData(ViewData viewData)
    {
        // The as cast yields null when data is not a List<ArenaRecord>.
        m_RecordList = viewData.data as List<ArenaRecord>;
    }

    protected override void ResetView()
    {
        //  clear child 
        for (int i = 0; i < m_RecordGrid.childCount; i++)
        {
            GameObject go = m_RecordGrid.GetChild(i).gameObject;
            // Unity defers Object.Destroy until the end of the frame. childCount therefore stays
            // the same during this loop, and every old row is reached.
            UnityEngine.Object.Destroy(go);
        }

        // Iterating backwards puts the last record first in the grid; records [A, B, C] become
        // rows C, B, A.
        for (int i = m_RecordList.Count - 1; i >= 0; --i)
        {
            ArenaRecord record = m_RecordList[i];
            AddRecordItem(record);
        }
        // repositionNow asks the NGUI grid to lay out the new rows on its next update.
        m_RecordGrid.gameObject.GetComponent<UIGrid>().repositionNow = true;
    }

    protected override void OnBindViewElements()
    {
        m_BtnClose = gameObject.FindThenScript<UIButton>("offset/BtnClose");
        m_RecordGrid = gameObject.FindCom("offset/Scroll View/Grid").transform;

        UIUtility.SetButtonEventDelegate(m_BtnClose, () =>
        {
            uiManager.CloseView(ViewID.UIArenaRecord);
        });
    }



    private void AddRecordItem(ArenaRecord record)
    {
        GameObject go = UIUtility.AddChildToTarget(m_RecordGrid.gameObject, UIPoolManager.Instance.GetUIPrefab(m_RecordItem, ViewID.UIArenaRecord), false);

        var label = go.transform.Find("PlayerName").gameObject.GetComponent<UILabel>();
        // The label width is read before the name is set. ShowExtraView compares it with the width
        // after the name is set.
        int m_NameOriginalLength = label.width;

        label.text = record.name;

        go.transform.Find("Level").gameObject.GetComponent<UILabel>().text = record.level.ToString();

        go.transform.Find("Time").gameObject.GetComponent<UILabel>().text = TimeUtil.GetStrTimeBefore(record.time, eTimeBefore.Month);


        UITexture icon = go.transform.Find("Head/Icon").gameObject.GetComponent<UITexture>();
        icon.mainTexture = SpriteUtil.GetHeadImageTexture(record.headImage);
        // The sign is dropped here. Whether the arrow points up or down comes from record.win
        // below, not from the sign of placeUp.
        go.transform.Find("PlaceUp").gameObject.GetComponent<UILabel>().text = Mathf.Abs(record.placeUp).ToString();

        // Only win == 1 counts as a victory. Any other value shows the down arrow and the defeat
        // sprite.
        if (record.win == 1)
        {
            go.transform.Find("IconUp").gameObject.GetComponent<UISprite>().spriteName = "ect_up";
            go.transform.Find("Result").gameObject.GetComponent<UISprite>().spriteName = "ect_MiJing_Sheng";
        }
        else
        {
            go.transform.Find("IconUp").gameObject.GetComponent<UISprite>().spriteName = "ect_down";
            go.transform.Find("Result").gameObject.GetComponent<UISprite>().spriteName = "ect_MiJing_Bai";
        }

        // The record is attached to the row so it can be read back from the GameObject.
        go.AddComponent<tagUserData>();
        go.GetComponent<tagUserData>().m_objValue = record;

        UIUtility.SetButtonEventDelegate(go.transform.Find("Head").gameObject.GetComponent<UIButton>(), () =>
        {
            // Each lambda captures its own row's record, so every head button requests that row's
            // opponent.
            NetMsg_Arena.SendMsgEnemyInfo(record.userId );
        });

        UIUtility.SetButtonEventDelegate(go.transform.Find("BtnReplay").gameObject.GetComponent<UIButton>(), () =>
        {
            UIEventSystem.UIEventMgr.Raise(Arena.ArenaEvents.ShowBattleResult.ToString(), record.recordId);
        });

        ShowExtraView(go,
            record.vip, (eSex)record.sex, record.fashionUsed,
            record.fighting,
            m_NameOriginalLength, label.width);
    }

    private void ShowExtraView(GameObject root,
        int vipLevel, eSex sex, FashionUsed fashion,
        int fight,
        int m_NameOriginalLength, int curLength)
    {
        var extra = root.FindCom("extra");
        var vip = root.FindCom("extra/vip");
        var vipLabel = vip.FindThenScript<UILabel>("VipLevel");
        var fashionSign = root.FindCom("extra/fashion/sign").GetComponent<UISprite>();
        var fightLabel = root.FindCom("Power/Label").GetComponent<UILabel>();

        var originalPos = extra.transform.localPosition;

        // The fashion sign is shown only when a suit is set, meaning SuitId is nonzero. If no icon
        // config exists for the sex, the sign stays visible with its prefab sprite.
        if (fashion != null && fashion.SuitId != 0)
        {
            fashionSign.gameObject.SetActive(true);
            var cfg = fashion.GetFashionIconCfg(sex);
            if (cfg != null)
            {
                fashionSign.spriteName = cfg.icon;
            }
        }
        else
        {
            fashionSign.gameObject.SetActive(false);
        }
        var theVip = vipLevel;
        // A VIP level of 0 hides the VIP block, but its label text is still written.
        vip.SetActive(theVip != 0);
        vipLabel.text = theVip.ToString();

        // If the name label was 100 wide in the prefab and becomes 140 after the name is set, the
        // extra block moves 40 to the right of its position in this row.
        int deltaX = curLength - m_NameOriginalLength;
        extra.transform.localPosition = new Vector3(originalPos.x + deltaX, originalPos.y, originalPos.z);
        // The table is relaid out because the VIP or fashion child may have just been hidden or
        // shown.
        extra.GetComponent<UITable>().repositionNow = true;

        fightLabel.text = fight.ToString();
    }
}
