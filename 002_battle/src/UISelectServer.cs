/*
 * Builds the server-selection popup: a column of server-group buttons, and beside it either a grid
 * of zones or a panel of the account's existing characters, plus a fixed entry for the last-used
 * zone. Init runs on every show. It fills the group column from the zone config keys, puts the
 * last-login group after the first key when the account has characters, and then simulates a click
 * on the first button. A group click lights that button and calls addSelectServer, which shows the
 * character panel for the last-login group and the zone grid for any other group. Items keep their
 * data in a tagUserData component, and a zone or character click reads it back, records the choice
 * and closes the view.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Linq;
using GameFramework;
using Message = GameFramework.Message;

public class UISelectServer : UIBaseView
{
    GameObject UISelectServerBox;

    GameObject serverGroupScrollView;
    UIGrid serverGroupGrid;

    GameObject selectServerpScrollView;
    UIGrid selectSeverGrid;

    GameObject recommandPanel;
    UIGrid recommandGrid;
    /// <summary>
    /// Group button placed at index 0 the first time a fill runs. Init clicks it so a list is
    /// already showing when the view opens. It is assigned only while null, so it stays on grid
    /// child 0 across later shows.
    /// </summary>
    GameObject m_RecommandObj;
    
    private UILabel currentServer;

    GameObject district_part;

    /// <summary>
    /// Prefab for one zone entry in the zone grid.
    /// </summary>
    private string pathSelectViewItem = "Assets/UIPrefab/Login/District_part.prefab";
    /// <summary>
    /// Prefab for one server-group button.
    /// </summary>
    private string pathServerGroupItem = "Assets/UIPrefab/Login/District_part_02.prefab";
    /// <summary>
    /// Prefab for one character entry in the recommand panel.
    /// </summary>
    private string pathUserInfoItem = "Assets/UIPrefab/Login/PART_UserInfo.prefab";
    GameObject Pool;
 
    public UISelectServer()
    {

    }

    /// <summary>
    /// Opens the view through the UI manager, then fetches the instance registered under the same
    /// ID, so the caller gets the live view object.
    /// </summary>
    public static UISelectServer Show()
    {
        GameFramework.UIManager.Instance.ShowView<UISelectServer>(ViewID.UISelectServer);
        return UIBaseView.uiManager.GetView(ViewID.UISelectServer) as UISelectServer;
    }

    UILabel labelLastID;      //上一次所在的服
    UILabel labelLastName;    //上一次所在的服
    UILabel labelLastState;
    bool isInit = false;

    /// <summary>
    /// Caches the scroll views, grids and current-server label by transform path once. The paths
    /// must match the prefab hierarchy: a failed Find returns null, and the following gameObject or
    /// GetComponent access then throws.
    /// </summary>
    protected override void OnBindViewElements()
    {
        base.OnBindViewElements();
        UISelectServerBox = gameObject;

        Pool = new GameObject("PoolAAA");
        serverGroupScrollView = UISelectServerBox.transform.Find("offset/LoginServerGroupScrollView").gameObject;
        serverGroupGrid = UISelectServerBox.transform.Find("offset/LoginServerGroupScrollView/Grid").GetComponent<UIGrid>();
        
        selectServerpScrollView = UISelectServerBox.transform.Find("offset/SelectServerScrollView").gameObject;
        selectSeverGrid = UISelectServerBox.transform.Find("offset/SelectServerScrollView/Grid").GetComponent<UIGrid>();

        recommandPanel = UISelectServerBox.transform.Find("offset/RecommandPanel").gameObject;
        recommandGrid = UISelectServerBox.transform.Find("offset/RecommandPanel/Grid").GetComponent<UIGrid>();

        currentServer = UISelectServerBox.transform.Find("offset/curServer").GetComponent<UILabel>();

        UISelectServerBox.transform.localPosition = new Vector3(UISelectServerBox.transform.localPosition.x, UISelectServerBox.transform.localPosition.y, -800f);
    }

    protected override void ViewWillDestroy()
    {
        base.ViewWillDestroy();
    }

    protected override void InitViewProperty()
    {
        base.InitViewProperty();
        SetPopupViewProperty();
    }

    protected override void OnShowView()
    {
        base.OnShowView();
        // Lists are rebuilt on every show, not only the first, so zone or character changes made
        // since the last opening appear.
        this.Init();
    }    

    public void Init()
    {
        // Group keys come in the config map's enumeration order. Element 0 is placed first, and
        // the rest follow the optional last-login entry.
        List<string> zoneCfgList = new List<string>(ZoneListMgr.instance.GetZoneCfgMap().Keys);
        // Snapshot of the group buttons already in the grid, taken before filling, used afterwards
        // to hide buttons left over from an earlier, longer fill.
        List<Transform> childList = serverGroupGrid.GetChildList();
        int childIndex = 0;
        if (zoneCfgList.Count > 0)
        {
            string group = zoneCfgList[0];
            this.addServerGroupItem(group, childIndex);
            childIndex++;
        }
        // The last-login group is listed only when the account has characters. Example: keys [A,
        // B, C] plus characters gives A, LastLogin, B, C at indexes 0 to 3. With no characters,
        // the buttons are A, B, C.
        List<AccountLogin.UserInfo> userList = ZoneListMgr.instance.GetUserInfoList();
        if (userList.Count > 0)
        {
            this.addServerGroupItem(ZoneListMgr.instance.LastLogin, childIndex);
            childIndex++;
        }
        for (int i = 1; i < zoneCfgList.Count; i++)
        {
            this.addServerGroupItem(zoneCfgList[i], childIndex);
            childIndex++;
        }
        // Surplus buttons are hidden rather than destroyed, so a later Init can reuse them through
        // GetChild.
        if (childIndex < childList.Count)
        {
            for (int j = childIndex; j < childList.Count; j++)
            {
                childList[j].gameObject.SetActive(false);
            }
        }
        // Repositions the grid immediately and also flags it to reposition again on its next
        // update.
        this.serverGroupGrid.Reposition();
        this.serverGroupGrid.gameObject.GetComponent<UIGrid>().repositionNow = true;

        //最近登陆的一条数据   
        ZoneListMgr.instance.RefreshLastZone();
        tagZoneInfo cfg = ZoneListMgr.instance.LastZone;
        GameObject item = UISelectServerBox.transform.Find("offset/LastZone").gameObject;
        // The fixed last-zone entry is filled by the same InitServerItem used for grid items, so
        // clicking it selects that zone in the same way.
        GameObject itemLast = InitServerItem(item, cfg);

        // Clicking the first group lights it and fills the list beside it. If no group button was
        // ever created, no list is shown.
        if (m_RecommandObj != null)
        {
            this.serverGroupOnClick(m_RecommandObj);
        }
    }

    /// <summary>
    /// Shows the chosen group key as the current-server label and then routes on it. The last-login
    /// key lists the account's characters. Every other key lists the whole ZoneListMgr._zoneDic,
    /// because the key is not passed on.
    /// </summary>
    public void addSelectServer(string zoneGroupKey)
    {
        this.currentServer.text = zoneGroupKey;
        if (zoneGroupKey.Equals(ZoneListMgr.instance.LastLogin))
        {
            List<AccountLogin.UserInfo> userList = ZoneListMgr.instance.GetUserInfoList();
            addUserInfoItems(userList);
        }
        else
        {
            addServerItems(ZoneListMgr.instance._zoneDic);            
        }
    }

    /// <summary>
    /// Switches to the character panel and fills recommandGrid with one entry per UserInfo.
    /// Existing children are reused by index through GetChild, and the character prefab is loaded
    /// only when no child exists at that index.
    /// </summary>
    private void addUserInfoItems(List<AccountLogin.UserInfo> userList)
    {
        this.recommandPanel.SetActive(true); 
        this.selectServerpScrollView.SetActive(false);
        List<Transform> childList = this.recommandGrid.GetChildList();
        int childIndex = 0;
        foreach (AccountLogin.UserInfo userInfo in userList)
        {
            GameObject obj;
            Transform trans = this.recommandGrid.GetChild(childIndex);
            if (trans != null)
            {
                obj = trans.gameObject;
                obj.SetActive(true);
            }
            else
            {
                GameObject pabItem = GameFramework.UIPoolManager.Instance.GetUIPrefab(pathUserInfoItem, ViewID.UISelectServer);
                obj = GameFramework.UIUtility.AddChildToTarget(recommandGrid.gameObject, pabItem, false, ViewID.Invaild);
            }
            childIndex++;

            //vipLevel
            UILabel vipLevelLabel = obj.transform.Find("offset/Sprite1/vipLevel").gameObject.GetComponent<UILabel>();
            vipLevelLabel.text = userInfo.vipLv.ToString();
            //lv
            UILabel lvLabel = obj.transform.Find("offset/Sprite2/level").gameObject.GetComponent<UILabel>();
            lvLabel.text = userInfo.lv.ToString();
            //headimage
            UITexture headImgTexture = obj.transform.Find("offset/BtnHead").gameObject.GetComponent<UITexture>();
            CONFIG_setting.headCfg headCfgItem = HeadCfgHelper.GetHeadCfgByImageId(userInfo.headImage);
            // When the stored head image id has no config, the career-based head config is used
            // instead, with 0 as the second argument.
            if( headCfgItem == null )
            {
                headCfgItem = HeadCfgHelper.GetHeadCfgByCarrer(userInfo.career, 0);
            }
            // The texture name is the config's sprite name plus ".png", loaded through the pool
            // manager under this view's ID.
            Texture2D texImg = GameFramework.UIPoolManager.Instance.GetTexture2D(headCfgItem.spriteName + ".png", ViewID.UISelectServer); 
            headImgTexture.mainTexture = texImg;
            //vipsprite
            obj.transform.Find("offset/Sprite3").gameObject.SetActive(false);
            //nameLable
            UILabel nameLabel = obj.transform.Find("offset/Sprite4/name").gameObject.GetComponent<UILabel>();
            nameLabel.text = userInfo.name;            
            //zone
            UILabel zoneLabel = obj.transform.Find("offset/Zone").gameObject.GetComponent<UILabel>();
            // Joins the zone id, the localized text of code-table entry 208 and the zone name.
            zoneLabel.text = userInfo.zoneInfo.zoneId + ICfgHelper<CodeChineseHelper,CodeChineseCfg>.instance.GetCfg("208").Text + userInfo.zoneInfo.zoneName;

            //数据
            tagUserData us = obj.GetComponent<tagUserData>();
            tagSelectServerData data = null;
            tagZoneInfo zoneInfo = null;
            // A reused entry already holds a tagSelectServerData, and its zoneInfo object is
            // overwritten field by field rather than replaced. A new entry gets a fresh component,
            // data object and zoneInfo linked together.
            if (us != null)
            {
                data = (tagSelectServerData)us.m_objValue;
                zoneInfo = data.zoneInfo;
            }
            else
            {
                us = obj.AddComponent<tagUserData>();
                data = new tagSelectServerData();
                zoneInfo = new tagZoneInfo();
                us.m_objValue = data;
                data.zoneInfo = zoneInfo;
            }
            // Number and name go to LoadGameLogic and PlayerPrefs when the entry is clicked.
            data.serverNum = userInfo.zoneInfo.zoneId + string.Empty;
            data.serverName = userInfo.zoneInfo.zoneName;
            data.serverStatus = userInfo.zoneInfo.status.ToString();

            // Copied into a tagZoneInfo so the click handler can assign it to
            // ZoneListMgr.LastZone.
            zoneInfo.zoneId = userInfo.zoneInfo.zoneId;
            zoneInfo.zoneName = userInfo.zoneInfo.zoneName;
            zoneInfo.serverIp = userInfo.zoneInfo.serverIp;
            zoneInfo.port = userInfo.zoneInfo.port;
            zoneInfo.status = userInfo.zoneInfo.status;
            zoneInfo.isOpen = userInfo.zoneInfo.isOpen;
            zoneInfo.tips = userInfo.zoneInfo.tips;
            //按钮
            obj.GetEvtListener().onClick = this.selectServerOnClick;
        }
        
        // Leftover character entries from an earlier, longer list are hidden. The count used is
        // the child count captured before this fill.
        if (childIndex < childList.Count)
        {
            for (int j = childIndex; j < childList.Count; j++)
            {
                this.recommandGrid.GetChild(j).gameObject.SetActive(false);
            }
        }
        this.recommandGrid.repositionNow = true;
    }

    /// <summary>
    /// Fills the server grid, reusing existing children by index and creating new items only past
    /// the existing count.
    /// </summary>
    private void addServerItems(List<tagZoneInfo> groupList)
    {
        // Shows the zone grid and hides the character panel. addUserInfoItems does the reverse, so
        // the two views swap.
        this.recommandPanel.SetActive(false);
        this.selectServerpScrollView.SetActive(true);
        List<Transform> childList = this.selectSeverGrid.GetChildList();
        Transform oldTransform = this.selectSeverGrid.transform;
        // The child count is read before the loop. Indexes below it reuse existing children, and
        // items added during this fill are not counted.
        int butCount = selectSeverGrid.transform.childCount;
        GameObject item;
        int childIndex = 0;
        foreach (tagZoneInfo info in groupList)
        {
            Transform transform = null;
            if ( childIndex >= butCount )
            {
                GameObject pabItem = GameFramework.UIPoolManager.Instance.GetUIPrefab(pathSelectViewItem, ViewID.UISelectServer);
                if (pabItem.GetComponents<tagUserData>() == null)
                {
                    pabItem.AddComponent<tagUserData>();                      
                }  
                item = GameFramework.UIUtility.AddChildToTarget(selectSeverGrid.gameObject, pabItem, false, ViewID.Invaild);
            }
            else
            {
                if( childIndex<= butCount-1 ){
                    transform = oldTransform.GetChild(childIndex);
                }
                
                if (transform != null)
                {
                    item = transform.gameObject;
                }
                else
                {
                    return;
                }
            }
            item.SetActive(true);
            childIndex++;
            // InitServerItem replaces the item's data and click handler, so a reused child keeps
            // nothing from a previous fill.
            InitServerItem(item, info);            
        }

        // Children beyond this fill's count stay in the grid but are deactivated.
        if ( childIndex < butCount )
        {
            for (int j = childIndex; j < butCount; j++)
            {
                oldTransform.GetChild(j).gameObject.SetActive(false);
            }
        }
        this.selectSeverGrid.repositionNow = true;
    }

    /// <summary>
    /// Writes one zone's number, name and status into an item's labels and colours the status with
    /// ZoneListMgr.getZoneColor. It shows the "Sprite" marker when the zone id equals LastZone's,
    /// then attaches fresh selection data and the click handler. It returns the same item.
    /// </summary>
    private GameObject InitServerItem(GameObject item, tagZoneInfo zoneCfgItem)
    {
        UILabel serverNumLable = item.transform.Find("serverNum").GetComponent<UILabel>();
        UILabel serverNameLable = item.transform.Find("serverName").GetComponent<UILabel>();
        UILabel serverStatusLable = item.transform.Find("serverStatus").GetComponent<UILabel>();
        string serverNum = string.Empty;
        string serverName = string.Empty;
        string serverStatus = string.Empty;
        Color statusColor = ZoneListMgr.instance.getZoneColor(zoneCfgItem);
        // For a null zone, all three strings stay empty.
        if (zoneCfgItem != null)
        {
            serverNum = zoneCfgItem.zoneId + string.Empty;
            serverName = zoneCfgItem.zoneName;
            serverStatus = zoneCfgItem.status;
        }

        Transform lightTransform = item.transform.Find("Sprite");
        if (lightTransform != null)
        {
            UISprite serverLight = lightTransform.GetComponent<UISprite>();
            if (ZoneListMgr.instance.LastZone != null && ZoneListMgr.instance.LastZone.zoneId == zoneCfgItem.zoneId)
            {
                serverLight.gameObject.SetVisible(true);
            }
            else
            {
                serverLight.gameObject.SetVisible(false);
            }
        }

        // Example: zone id 12 shows as "S12". An empty number shows nothing.
        serverNumLable.text = !serverNum.Equals(string.Empty) ? ("S" + serverNum) : string.Empty;
        // An empty name falls back to the localized text of code-table entry 209.
        serverNameLable.text = !serverName.Equals(string.Empty) ? serverName : ICfgHelper<CodeChineseHelper,CodeChineseCfg>.instance.GetCfg("209").Text;
        serverStatusLable.text = serverStatus;
        serverStatusLable.color = statusColor;

        tagUserData us = item.GetComponent<tagUserData>();
        if (us == null)
        {
            us = item.AddComponent<tagUserData>();
        }
        // Always a new data object, unlike addUserInfoItems, which updates the existing one in
        // place.
        tagSelectServerData data = new tagSelectServerData();            
        data.serverNum = serverNum;
        data.serverName = serverName;
        data.serverStatus = serverStatus;
        // Holds the same tagZoneInfo reference, so a click hands this object itself to
        // ZoneListMgr.LastZone.
        data.zoneInfo = zoneCfgItem;

        us.m_objValue = data;
        item.GetEvtListener().onClick = this.selectServerOnClick;
        return item;
    }

    /// <summary>
    /// Places one group button at a grid index, reusing the child there or instantiating the group
    /// prefab. It labels the button with the group key and stores the key in tagUserData.m_strValue
    /// for serverGroupOnClick.
    /// </summary>
    private void addServerGroupItem(string group, int index)
    {
        GameObject item;
        Transform trans = this.serverGroupGrid.GetChild(index);
        if (trans != null)
        {
            item = trans.gameObject;
            item.SetActive(true);
        }
        else
        {
            GameObject pabItem = GameFramework.UIPoolManager.Instance.GetUIPrefab(pathServerGroupItem, ViewID.UISelectServer);
            // The component read below is added to the prefab rather than to the new item.
            if (pabItem.GetComponent<tagUserData>() == null)
            {
                pabItem.AddComponent<tagUserData>();
            } 
            item = GameFramework.UIUtility.AddChildToTarget(serverGroupGrid.gameObject, pabItem, false, ViewID.Invaild);
        }

        UILabel serverGroup = item.transform.Find("serverGroup").GetComponent<UILabel>();
        serverGroup.text = group;

        tagUserData us = item.GetComponent<tagUserData>();
        us.m_strValue = group;
        item.GetEvtListener().onClick = this.serverGroupOnClick;
        // Only the first index-0 button ever becomes m_RecommandObj.
        if (index == 0 && m_RecommandObj == null)
        {
            m_RecommandObj = item;
        }
    }

    /// <summary>
    /// Commits a zone choice. It passes the number and name to LoadGameLogic, saves both in
    /// PlayerPrefs and closes this view.
    /// </summary>
    private void selectServerOnClick(GameObject obj)
    {
        tagUserData us = obj.GetComponent<tagUserData>();
        tagSelectServerData data = (tagSelectServerData)us.m_objValue;
        // LastZone changes only for an item holding a zone with a non-empty id. An item without a
        // zone still opens LoadGameLogic, with an empty number and name.
        if (data.zoneInfo != null && !data.zoneInfo.zoneId.Equals(string.Empty))
        {
            ZoneListMgr.instance.LastZone = data.zoneInfo;
        }
        LoadGameLogic.show();
        LoadGameLogic.SetServerNum((string)data.serverNum);
        LoadGameLogic.SetServerName((string)data.serverName);
        // Keys are per account: the UILoginAndRegistView key name, "_", then the current account,
        // so each account remembers its own zone.
        PlayerPrefs.SetString(UILoginAndRegistView.zoneNum + "_" + UILoginAndRegistView.currentAccount, (string)data.serverNum);
        PlayerPrefs.SetString(UILoginAndRegistView.zoneName + "_" + UILoginAndRegistView.currentAccount, (string)data.serverName);
        UIBaseView.uiManager.CloseView(this.ID);
    }

    /// <summary>
    /// Sets every group button's "light" off and "normal" on, lights the clicked one, then fills
    /// the list for the key stored in that button's tagUserData.
    /// </summary>
    private void serverGroupOnClick(GameObject obj)
    {
        List<Transform> childList = this.serverGroupGrid.GetChildList();
        for (int i = 0; i < childList.Count; i++)
        {
            GameObject item = childList[i].gameObject;
            item.transform.Find("light").gameObject.SetActive(false);
            item.transform.Find("normal").gameObject.SetActive(true);
        }
        obj.transform.Find("light").gameObject.SetActive(true);

        tagUserData us = obj.GetComponent<tagUserData>();        
        this.addSelectServer((String)us.m_strValue);
    }


}
