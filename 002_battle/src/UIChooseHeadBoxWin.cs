/*
 * Pop-up that lists the player's unlocked head boxes and the locked ones in two grids inside one
 * scroll table. OnBindViewElements wires the close controls and fills the grids, and InitData
 * repeats the same reset and fill. Pooled entries are kept and reused across fills: reset hides
 * them all, and SetHeadBox shows and restyles as many as it needs. Clicking an unlocked entry
 * sends a change-head-box request; clicking a locked one shows its tip.
 */
using System;
using GameFramework;
using UnityEngine;
using System.Collections.Generic;


public class UIChooseHeadBoxWin : UIBaseView
{
    string m_BtnHeadBox = "Assets/UIPrefab/MainCity/ClientSetting/PART_HeadBox.prefab";//头像框预制
    private Transform m_Transform;
    private UITable m_UIMainTable;
    private UIGrid m_UILockTable;
    private UIGrid m_UIUnlockTable;
    private GameObject m_BtnClose;
    private GameObject m_BlackBG;

    /// <summary>
    /// These are the pooled entries for unlocked (hasList) and locked (unHasList) boxes; they only
    /// grow, so later fills reuse them.
    /// </summary>
    private List<UISprite> hasList = new List<UISprite>();
    private List<UISprite> unHasList = new List<UISprite>();
    public static UIChooseHeadBoxWin Show()
    {
        UIManager.Instance.ShowView<UIChooseHeadBoxWin>(ViewID.UIChooseHeadBoxWin);
        return uiManager.GetView(ViewID.UIChooseHeadBoxWin) as UIChooseHeadBoxWin;
    }
    
    /// <summary>
    /// 初始化组件
    /// </summary>
    /// 
    protected override void InitViewProperty()
    {
        base.InitViewProperty();
        SetPopupViewProperty();
        ShowMode = UIViewShowMode.ExtenalStandalone;



    }
    protected override void OnBindViewElements()
    {
        base.OnBindViewElements();
        this.Init();
        EventDelegate.Set(m_BtnClose.GetComponent<UIButton>().onClick, new EventDelegate.Callback(closeView));
        GoEventHelper.GetEvtListener(m_BlackBG).onClick = Close;
        reset();
        // Unlocked ids come from SettingDataMgr's cached list, which is filled by setHeadBoxList;
        // the locked ids are derived from them by HeadBoxCfgHelper.
        List<string> having = SettingDataMgr.GetMyself().getHeadBoxList();
        List<string> unHaving = HeadBoxCfgHelper.GetLockHeadBox(having);
        // With nothing unlocked, a tip is shown and the grids stay empty, because reset has
        // already hidden every entry.
        if (having == null || having.Count == 0)
        {
            UIMsgTips.Show("用户已解锁头像框列表为空");
            return;
        }
        SetHeadBox(having, unHaving);
    }
    protected override void InitData(ViewData viewData)
    {
        base.InitData(viewData);
        // This is the same reset and fill as in OnBindViewElements, so each InitData call reflects
        // the current cached list.
        reset();
        List<string> having = SettingDataMgr.GetMyself().getHeadBoxList();
        List<string> unHaving = HeadBoxCfgHelper.GetLockHeadBox(having);
        if (having == null || having.Count == 0)
        {
            UIMsgTips.Show("用户已解锁头像框列表为空");
            return;
        }
        SetHeadBox(having, unHaving);
    }
    /// <summary>
    /// 获取组件并绑定事件
    /// </summary>
    /// 
    private void Init()
    {
        m_Transform = transform;
        m_BtnClose = m_Transform.Find("offset/BtnClose").gameObject;
        m_UIMainTable = m_Transform.Find("offset/ScrollView/BoxTable").GetComponent<UITable>();
        m_BlackBG = m_Transform.Find("offset/BG/BlackBG").gameObject;
        m_UILockTable = m_Transform.Find("offset/ScrollView/BoxTable/Lock/Table").GetComponent<UIGrid>();
        m_UIUnlockTable = m_Transform.Find("offset/ScrollView/BoxTable/Unlock/Table").GetComponent<UIGrid>();
    }

    private void SetHeadBox(List<string> unlockList, List<string> lockList)
    {
        CONFIG_setting.headBoxCfg headBoxCfg = null;
        // The loop runs from the last id down. New entries are created only while the pool is
        // smaller than the list; for example, with 2 pooled entries and 4 ids, ids 3 and 2 get new
        // entries, and ids 1 and 0 reuse hasList[1] and hasList[0].
        for (int i = unlockList.Count - 1; i >= 0; i--)
        {
            UISprite headbox = null;
            headBoxCfg = HeadBoxCfgHelper.GetHeadBoxByImageId(unlockList[i]);
            if (hasList.Count < unlockList.Count)
            {
                headbox = UIPoolManager.Instance.GetUIPrefab(m_BtnHeadBox, ViewID.UIChooseHeadBoxWin).GetComponent<UISprite>();
                UIUtility.AddChildToTarget(m_UIUnlockTable.gameObject, headbox.gameObject);
                // A new unlocked entry hides its lock icon and calls ChangeHeadBox on click; these
                // settings persist when the entry is reused.
                headbox.transform.Find("Lock").gameObject.FastVisible(false);
                headbox.gameObject.SetOnClick(ChangeHeadBox);
                hasList.Add(headbox);
            }
            else
            {
                headbox = hasList[i];
            }
            headbox.gameObject.FastVisible(true);
            headbox.transform.Find("Name").GetComponent<UILabel>().text = headBoxCfg.tips;
            // spriteName holds the image name that ChangeHeadBox and ShowTips later use to look up
            // the config.
            headbox.spriteName = headBoxCfg.spriteName;
            headbox.GetComponent<UISprite>().spriteName = headBoxCfg.spriteName;
        }
        for (int i = lockList.Count - 1; i >= 0; i--)
        {
            UISprite headbox = null;
            headBoxCfg = HeadBoxCfgHelper.GetHeadBoxByImageId(lockList[i]);
            if (unHasList.Count < lockList.Count)
            {
                headbox = UIPoolManager.Instance.GetUIPrefab(m_BtnHeadBox, ViewID.UIChooseHeadBoxWin).GetComponent<UISprite>();
                UIUtility.AddChildToTarget(m_UILockTable.gameObject, headbox.gameObject);
                headbox.transform.Find("Lock").gameObject.FastVisible(true);
                // The handler reads spriteName at click time, so a reused entry shows the tip of
                // whichever box it currently displays.
                headbox.gameObject.SetOnClick(delegate (GameObject go)
               {
                   ShowTips(headbox.GetComponent<UISprite>().spriteName);
               });
                unHasList.Add(headbox);
            }
            else
            {
                headbox = unHasList[i];
            }
            headbox.gameObject.FastVisible(true);
            headbox.spriteName = headBoxCfg.spriteName;
            headbox.GetComponent<UISprite>().spriteName = headBoxCfg.spriteName;
            headbox.transform.Find("Name").GetComponent<UILabel>().text = headBoxCfg.tips;
        }
        // The grids are laid out again after filling; the outer table's flag is set inside a
        // MultiTasks.AsynUITask task instead of here.
        m_UIUnlockTable.repositionNow = true;
        m_UILockTable.repositionNow = true;
         MultiTasks.AsynUITask.Run(delegate
    {
        m_UIMainTable.repositionNow = true;
        } );
    }

    private void reset()
    {
        // Every pooled entry is hidden; entries that SetHeadBox does not refill stay hidden, so a
        // shorter list leaves no stale boxes.
        for (int i = 0; i < unHasList.Count; i++)
        {
            unHasList[i].gameObject.FastVisible(false);
        }
        for (int i = 0; i < hasList.Count; i++)
        {
            hasList[i].gameObject.FastVisible(false);
        }
    }

    private void ChangeHeadBox(GameObject go)
    {
        // The sprite name set in SetHeadBox is mapped back to its config; an unknown name shows
        // text entry 402 instead of sending a request.
        string name = go.GetComponent<UISprite>().spriteName;
        CONFIG_setting.headBoxCfg headBoxCfg = HeadBoxCfgHelper.GetHeadBoxByImageName(name);
        if (headBoxCfg == null)
        {
            UIMsgTips.Show(CodeChineseHelper.instance.GetCfg("402").Text);
            return;
        }
        NetMsg_Setting.SendMsgSettingRequest(PlayerSetting.eSettingRequestType.CHANGE_HEADBOX, headBoxCfg.spriteId);
    }
    private void ShowTips(string name)
    {
        CONFIG_setting.headBoxCfg headBoxCfg = HeadBoxCfgHelper.GetHeadBoxByImageName(name);
        if (headBoxCfg == null)
        {
            UIMsgTips.Show(CodeChineseHelper.instance.GetCfg("402").Text);
            return;
        }
        UIMsgTips.Show(headBoxCfg.tips);
    }
    private void Close(GameObject obj = null)
    {
        closeView();

    }
    //关闭界面
    public void closeView()
    {
        uiManager.CloseView(ID);
    }
}
