/*
 * Shows the list of peak arena battle records. The static Show opens the view through UIManager
 * and passes it the list. RefreshView then removes the rows from the grid and builds one row per
 * record. Each row shows the name, level, time, head image, place change and the win or loss
 * sprites, and it keeps the record on a tagUserData component.
 */
using GameFramework;
using NSGameData;
using PeakArenaService;
using System.Collections.Generic;
using UnityEngine;

public class UIPeakArenaRecord : UIBaseView
{
    UIButton m_BtnClose; //关闭按钮 

    Transform m_RecordGrid;

    string m_RecordItem;

    List<ArenaRecord> m_RecordList;

    protected override void InitViewProperty()
    {
        base.InitViewProperty();

        // Sets the collider mode for this view before the base class uses it.
        ColliderMode = UIViewColliderMode.Normal;
    }

    public static void Show(List<ArenaRecord> listRecord)
    {
        // A null list returns before the view is opened at all.
        if (listRecord == null)
        {
            return;
        }
        UIPeakArenaRecord pView = UIManager.Instance.ShowView<UIPeakArenaRecord>(ViewID.UIPeakArenaRecord);
        pView.ShowView(listRecord);
    }

    private void ShowView(List<ArenaRecord> listRecord)
    {
        m_RecordList = listRecord;
        RefreshView();
    }

    protected override void OnBindViewElements()
    {
        m_BtnClose = gameObject.transform.Find("offset/BtnClose").gameObject.GetComponent<UIButton>();
        m_RecordGrid = gameObject.transform.Find("offset/Scroll View/Grid");

        // Path of the row prefab; each row is fetched through UIPoolManager under this view's id.
        m_RecordItem = "Assets/UIPrefab/MainCity/PeakArena/PART_Record.prefab";
        UIUtility.SetButtonEventDelegate(m_BtnClose, () =>
        {
            uiManager.CloseView(ID);
        });
    }

    void RefreshView()
    {
        // Unity's Destroy removes objects at the end of the frame, so childCount stays the same
        // while this loop runs and every old row is removed.
        for (int i = 0; i < m_RecordGrid.childCount; i++)
        {
            GameObject go = m_RecordGrid.GetChild(i).gameObject;
            Destroy(go);
        }

        // Rows are added from the end of the list, so the last record in the list becomes the
        // first row in the grid.
        for (int i = m_RecordList.Count - 1; i >= 0; i--)
        {
            ArenaRecord record = m_RecordList[i];
            AddRecordItem(record);
        }

        // Asks the grid to lay out its new children again.
        m_RecordGrid.gameObject.GetComponent<UIGrid>().repositionNow = true;
    }

    void AddRecordItem(ArenaRecord record)
    {
        GameObject go = UIUtility.AddChildToTarget(m_RecordGrid.gameObject, UIPoolManager.Instance.GetUIPrefab(m_RecordItem, ViewID.UIPeakArenaRecord));
        go.transform.Find("PlayerName").gameObject.GetComponent<UILabel>().text = record.name;
        go.transform.Find("Level").gameObject.GetComponent<UILabel>().text = "lv." + record.level;
        go.transform.Find("Time").gameObject.GetComponent<UILabel>().text = TimeUtil.GetStrTimeBefore(record.time, eTimeBefore.Month);

        UITexture texture = go.transform.Find("Head/Icon").gameObject.GetComponent<UITexture>();
        texture.mainTexture = SpriteUtil.GetHeadImageTexture(record.headImage);

        UILabel label = go.transform.Find("PlaceUp").gameObject.GetComponent<UILabel>();
        // Only the size of the place change is printed; the up or down arrow below, chosen by
        // record.win, shows its direction. For example placeUp -3 shows "3".
        label.text = Mathf.Abs(record.placeUp).ToString();

        if (record.win)
        {
            go.transform.Find("IconUp").gameObject.GetComponent<UISprite>().spriteName = "ect_up";
            go.transform.Find("Result").gameObject.GetComponent<UISprite>().spriteName = "ect_MiJing_Sheng";
        }
        else
        {
            go.transform.Find("IconUp").gameObject.GetComponent<UISprite>().spriteName = "ect_down";
            go.transform.Find("Result").gameObject.GetComponent<UISprite>().spriteName = "ect_MiJing_Bai";
        }

        // Keeps the record on the row object, so code that handles the row can read it back from
        // tagUserData.
        go.AddComponent<tagUserData>();
        go.GetComponent<tagUserData>().m_objValue = record;


        UIUtility.SetButtonEventDelegate(go.transform.Find("Head").gameObject.GetComponent<UIButton>(), () =>
        {
        });

        // Replay and share only show the not-open notice.
        UIUtility.SetButtonEventDelegate(go.transform.Find("BtnReplay").gameObject.GetComponent<UIButton>(), () =>
        {
            GameUtil.FunctionNotOpen();
        });
        UIUtility.SetButtonEventDelegate(go.transform.Find("BtnShare").gameObject.GetComponent<UIButton>(), () =>
        {
            GameUtil.FunctionNotOpen();
        });
    }
}
