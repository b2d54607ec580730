/*
 * Pop-up that shows one clickable portrait for each id in SettingDataMgr's cached head list. Show
 * opens the view and then calls UpdateView, which builds new pooled entries every time. OnHideView
 * deletes all grid children, so each showing starts from an empty grid. Clicking a portrait sends
 * a change-head request with that portrait's config id.
 */
using System;
using GameFramework;
using UnityEngine;
using System.Collections.Generic;

public class UIChooseHeadWin : UIBaseView
{
    string m_BtnHead = "Assets/UIPrefab/MainCity/ClientSetting/PART_Head.prefab";//玩家头像
    private Transform m_Transform;
    private UIGrid m_UIGrid;
    private GameObject m_BlackBG;
    private GameObject m_BtnClose;
    public static UIChooseHeadWin Show()
    {
        UIManager.Instance.ShowView<UIChooseHeadWin>(ViewID.UIChooseHeadWin);
        UIChooseHeadWin win = uiManager.GetView(ViewID.UIChooseHeadWin) as UIChooseHeadWin;
        // A null result from the cast skips UpdateView.
        if (win)
        {
            win.UpdateView();
        }
        return win;
    }

    private void UpdateView()
    {
        List<string> headName = SettingDataMgr.GetMyself().getHeadList();
        // A null or empty list shows text entry 403 and leaves the grid unfilled.
        if (headName == null || headName.Count == 0)
        {
            UIMsgTips.Show(CodeChineseHelper.instance.GetCfg("403").Text);
            return;
        }
        SetHead(headName);
        m_UIGrid.repositionNow = true;
    }

    protected override void OnBindViewElements()
    {
        base.OnBindViewElements();
        initview();
    }

    protected override void InitViewProperty()
    {
        base.InitViewProperty();
        SetPopupViewProperty();
        ShowMode = UIViewShowMode.ExtenalStandalone;
    }

    protected override void OnHideView(Action callbackAction = null)
    {
        // This removes the entries added by SetHead; without it, the next UpdateView would append
        // a second set.
        GameUtil.DeleteAllChild(m_UIGrid.transform);
    }
    /// <summary>
    /// 初始化组件
    /// </summary>
    /// 
    private void Init()
    {
        m_Transform = transform;
        m_BlackBG = m_Transform.Find("offset/BG/BlackBG").gameObject;
        m_BtnClose = m_Transform.Find("offset/BtnClose").gameObject;
        m_UIGrid = m_Transform.Find("offset/ScrollView/Grid").GetComponent<UIGrid>();
    }

    public void initview()
    {
        this.Init();
        // The close button and the backdrop both end in closeView.
        EventDelegate.Set(m_BtnClose.GetComponent<UIButton>().onClick, new EventDelegate.Callback(closeView));
        GoEventHelper.GetEvtListener(m_BlackBG).onClick = Close;
    }

    private void SetHead(List<string> headList)
    {
        GameObject tempHead;
        Texture2D texture;
        for (int i = 0; i < headList.Count; i++)
        {
            tempHead = UIPoolManager.Instance.GetUIPrefab(m_BtnHead, ViewID.UIChooseHeadWin);
            UIUtility.AddChildToTarget(m_UIGrid.gameObject, tempHead);
            CONFIG_setting.headCfg headCfg = HeadCfgHelper.GetHeadCfgByImageId(headList[i]);
            // The portrait texture is loaded by the config's spriteName with a .png suffix.
            texture = AssetManager.Instance.LoadRes(headCfg.spriteName + ".png", typeof(Texture2D)) as Texture2D;
            tempHead.transform.Find("Head_Cut/HeadPic").GetComponent<UITexture>().mainTexture = texture;
            // headCfg is declared inside the loop, so each lambda captures its own config, and a
            // click sends that portrait's id.
            EventDelegate.Add(tempHead.transform.Find("Head_Cut/HeadPic").GetComponent<UIButton>().onClick, new EventDelegate.Callback(new Action(() => ChangeHead(headCfg))));


        }
    }


    private void ChangeHead(CONFIG_setting.headCfg headCfg)
    {
        NetMsg_Setting.SendMsgSettingRequest(PlayerSetting.eSettingRequestType.CHANGE_HEAD, headCfg.spriteId);
    }
    /// <summary>
    /// 关闭选择头像UI
    /// </summary>
    /// 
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
