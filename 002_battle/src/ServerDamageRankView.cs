/*
 * Damage ranking popup for a level. Show stores the setup callback, opens the view and runs the
 * callback, and recoverEvent reruns it on a recovered view. UpdateView reads the cached record for
 * a level from ServerCopyDamageRecordHolder. The first-kill block is shown and filled only when a
 * first kill exists. The rank rows are built or refreshed through ServerRankItemListLogic, which
 * adds each row through addItemPrefab.
 */
using GameFramework;
using UnityEngine;
using System.Collections.Generic;
using System;
using UIWidgets;

public class ServerDamageRankView : UIBaseView
{
    private static ServerDamageRankView s_HurtView;
    private static Action<ServerDamageRankView> initFunc;

    public static void Show(Action<ServerDamageRankView> InitFunP)
    {
        initFunc = InitFunP;
        s_HurtView = UIManager.Instance.ShowView<ServerDamageRankView>(ViewID.ServerDamageRank, recoverEvent);
        initFunc(s_HurtView);
    }

    private static void recoverEvent(View view)
    {
        if (view)
        {
            s_HurtView = view as ServerDamageRankView;
            if (s_HurtView != null)
            {
                initFunc(s_HurtView);
            }
        }
    }
    private GameObject m_FirstKill;
    private UITexture m_RoleHeadIcon;
    private UILabel m_FirstKillName;
    private UILabel m_GroupName;
    private UILabel m_KillTime;
    private UIButton m_ExitBtn;
    private UILabel m_Title;
    private UITable m_Table;
    private UILabel m_Lv;

    private ServerRankItemListLogic itemList;

    public GameObject addItemPrefab(GameObject itemPrefab)
    {
        // Each row is parented under the table, and the table repositions right away, so layout is
        // redone after every added row.
        GameObject item = UIUtility.AddChildToTarget(m_Table.gameObject, itemPrefab);
        m_Table.GetComponent<UITable>().Reposition();
        return item;
    }

    public void SetExitBtnDelegate(Action callBack)
    {
        m_ExitBtn.SetClickEvent(callBack);
    }

    public void SetTitle(string title)
    {
        m_Title.text = title;
    }

    public void UpdateView(string levelID)
    {
        ServerGroupCopyDamageRecord data = ServerCopyDamageRecordHolder.Instance.GetRecord(levelID);
        // Both branches set repositionNow, because hiding or showing the first-kill block changes
        // the table layout.
        if (data == null || data.FirstKillInfo == null)
        {
            m_FirstKill.SetActive(false);
            m_Table.repositionNow = true;
        }
        else
        {
            m_FirstKill.SetActive(true);
            m_Table.repositionNow = true;
            UpdateFirstKillUI(data.FirstKillInfo);
        }

        // With no record or no Records list, the existing rows are left unchanged.
        if (data != null && data.Records != null)
        {
            UpdateItemList(data.Records);
        }
    }

    private void UpdateFirstKillUI(GroupCopyArmyDamageInfo data)
    {

        m_RoleHeadIcon.mainTexture = SpriteUtil.GetHeadImageTexture(data.Army.PlayerHeadImage);
        m_FirstKillName.text = data.Army.PlayerName;
        m_GroupName.text = data.Army.GuildName;
        m_KillTime.text = TimeUtil.GetTimeStr(data.Time);
        m_Lv.text = data.Army.Player.Level.ToString();
    }

    /// <summary>
    /// The row logic is created lazily and kept on the view. NewItemList builds the rows the first
    /// time and UpdateData is used afterwards, both with addItemPrefab as the row factory.
    /// </summary>
    private void UpdateItemList(List<GroupCopyArmyDamageInfo> records)
    {
        if (itemList == null)
        {
            itemList = new ServerRankItemListLogic();
        }

        if (!itemList.isInited())
        {
            itemList.NewItemList(addItemPrefab, records);
        }
        else
        {
            itemList.UpdateData(addItemPrefab, records);
        }
    }





    protected override void InitViewProperty()
    {
        base.InitViewProperty();
        this.SetPopupViewProperty();
    }

    protected override void OnBindViewElements()
    {
        base.OnBindViewElements();
        // The first-kill fields are found under this node, which sits inside the same Grid node
        // used as m_Table, so the first-kill block shares the table with the rank rows.
        m_FirstKill = gameObject.FindCom<Transform>("offset/Scroll View/Grid/First Blood").gameObject;
        m_RoleHeadIcon = m_FirstKill.FindCom<UITexture>("Icon/Icon");
        m_FirstKillName = m_FirstKill.FindCom<UILabel>("RoleName");
        m_GroupName = m_FirstKill.FindCom<UILabel>("GroupName");
        m_KillTime = m_FirstKill.FindCom<UILabel>("KillTime");
        m_Table = gameObject.FindCom<UITable>("offset/Scroll View/Grid");
        m_ExitBtn = gameObject.FindCom<UIButton>("offset/Exit");
        m_Title = gameObject.FindCom<UILabel>("offset/Title/Label");
        m_Lv = m_FirstKill.FindCom<UILabel>("Icon/Lv");
    }
}
