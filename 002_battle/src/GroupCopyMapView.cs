/*
 * Builds the group-copy chapter map screen and the war-price item application popup.
 * GroupCopyMapView keeps the init callback passed to ShowView and reruns it from OnShowView and
 * from the recovery callback given to UIManager, so a reshown view is filled again by its logic.
 * UpdateView resets the status labels and arrows, then rebuilds one stage icon per level in the
 * map config. For the popup, GroupCopyWarPriceView owns a GroupCopyWarPriceItemListLogic that
 * turns each item id in WarPriceData into a GroupCopyWarPriceItemCompoment row and reuses rows on
 * later updates. Row buttons send apply or cancel requests, and a successful response calls the
 * fresh delegate so the caller can reload.
 */
using GameFramework;
using System;
using System.Collections.Generic;
using UnityEngine;

public class GroupCopyMapView : UIBaseView
{
    /// <summary>
    /// Static, so it outlives the view instance and can refill a view that UIManager shows again.
    /// </summary>
    private static Action<GroupCopyMapView> viewInitFunc;

    #region Model

    private UITexture m_MapBgSprite;//地图背景
    private UITexture m_MapBgSprite2;//地图背景2 
    private UILabel m_ExtralRewardLeftTime;//额外奖励
    private UILabel m_MapName;//地图名字
    private UILabel m_LeftBattleCount;//剩余次数  
    private GameObject m_LeftCountObj;//剩余次数 
    private GameObject m_RewardObj;//额外奖励
    private UILabel m_MapLock;//地图被锁  
    private UILabel m_MapFinish;//挑战通关
    private UIButton m_PaiMing;//排名
    private UIButton m_ZhanLiPing;//战力评估
    private UIButton m_BackBtn;
    private GameObject m_MapBtnListObject;
    /// <summary>
    /// Holds every stage icon created by SetStagePartView, so Clear can close them before the next
    /// rebuild or on destroy.
    /// </summary>
    private List<GroupCopyIconPartLogic> m_StagePartCache = new List<GroupCopyIconPartLogic>();

    private GameObject m_NextMapBtn;
    private GameObject m_PrevMapBtn;
    /// <summary>
    /// Records the last visibility chosen for each arrow under the keys "NextMap" and "PrevMap",
    /// which are seeded false when elements are bound.
    /// </summary>
    private Dictionary<string, bool> m_ActiveDictionary = new Dictionary<string, bool>();
    #endregion

    /// <summary>
    /// isShow is true while UIManager shows the view, so OnShowView skips the stored callback and
    /// the init runs once, directly here. The callback is stored only after that first call, and
    /// reuse happens on later shows.
    /// </summary>
    public static void ShowView(Action<GroupCopyMapView> viewInitFuncP)
    {
        isShow = true;
        GroupCopyMapView view = UIManager.Instance.ShowView<GroupCopyMapView>(ViewID.GroupCopyMapView, recoverEvent);
        viewInitFuncP(view);
        viewInitFunc = viewInitFuncP;
        isShow = false;
    }

    /// <summary>
    /// Creates a new icon per CopyCfg and parents it under the button list in list order. It does
    /// not remove old icons, so callers clear first as UpdateView does. An empty list adds nothing.
    /// </summary>
    public void SetStagePartView(List<CopyCfg> stageList, CopyCfg currentCopyCfg, bool gray)
    {
        GroupCopyIconPartLogic logic = null;
        for (int i = 0; i < stageList.Count; i++)
        { 
            CopyCfg copyCfg = stageList[i];
            logic = new GroupCopyIconPartLogic();
            logic.InitView();
            UIUtility.AddChildToTarget(m_MapBtnListObject, logic.GetViewRoot(), false, ViewID.Invaild);
            logic.SetActive(true);
            logic.UpdateView(copyCfg, currentCopyCfg, gray);
            m_StagePartCache.Add(logic);
        }
    }

    /// <summary>
    /// Given to UIManager.ShowView as the recovery callback. It refills the recovered view with the
    /// stored init callback; before any ShowView has stored one, it does nothing.
    /// </summary>
    private static void recoverEvent(View view)
    {
        if (view)
        {
            GroupCopyMapView mapView = (view as GroupCopyMapView);
            if (viewInitFunc != null)
            {
                viewInitFunc(mapView);
            }
        }
    }

    private static bool isShow = false;

    /// <summary>
    /// Closes every cached stage icon and empties the cache. The GameObjects under the button list
    /// are removed separately with GameUtil.DeleteAllChild.
    /// </summary>
    private void Clear()
    {
        foreach (GroupCopyIconPartLogic logic in m_StagePartCache)
        {
            logic.Close();
        }
        m_StagePartCache.Clear();
    }
    /// <summary>
    /// Reruns the stored init whenever the view is shown by some path other than ShowView, which
    /// guards with isShow.
    /// </summary>
    protected override void OnShowView()
    {
        base.OnShowView();
        if (viewInitFunc != null && !isShow)
        {
            viewInitFunc(this);
        }
    }

    #region override
    protected override void InitViewProperty()
    {
        base.InitViewProperty();
        SetNormalViewProperty();
    }

    protected override void ViewWillDestroy()
    {
        this.Clear();
    }

    protected override void OnBindViewElements()
    {
        base.OnBindViewElements();

        // Each lookup is a fixed hierarchy path in the prefab; renaming a node in the prefab
        // breaks the matching Find.
        m_BackBtn = transform.Find("BackPanel/BackBtn").GetComponent<UIButton>();

        m_MapBgSprite = transform.Find("LevelButtonPanel/GameObject").GetComponent<UITexture>();
        m_MapBgSprite2 = transform.Find("LevelButtonPanel/Texture").GetComponent<UITexture>();
        m_MapBtnListObject = transform.Find("LevelButtonPanel/ButtonList").gameObject;

        m_NextMapBtn = transform.Find("Background/RightArrow").gameObject;
        m_PrevMapBtn = transform.Find("Background/LeftArrow").gameObject;

        // Both arrows start hidden until SetArrowState decides from the configs.
        m_NextMapBtn.SetActive(false);
        m_PrevMapBtn.SetActive(false);
        m_ActiveDictionary.Add("NextMap", false);
        m_ActiveDictionary.Add("PrevMap", false);

        // The "bangpaifuben" group holds the reward timer, remaining-fight counter, finish and
        // lock labels, and the ranking and rating buttons that the status methods toggle.
        m_ExtralRewardLeftTime = transform.Find("bangpaifuben/Label1/Label").GetComponent<UILabel>();
        m_MapName = transform.Find("NameOfMapLabel").GetComponent<UILabel>();
        m_LeftCountObj = transform.Find("bangpaifuben/Label").gameObject;
        m_RewardObj = transform.Find("bangpaifuben/Label1").gameObject;
        m_LeftBattleCount = transform.Find("bangpaifuben/Label/Label").GetComponent<UILabel>();
        m_MapFinish = transform.Find("bangpaifuben/Label2").GetComponent<UILabel>();
        m_MapLock = transform.Find("bangpaifuben/Label3").GetComponent<UILabel>();
        m_PaiMing = transform.Find("bangpaifuben/paiming").GetComponent<UIButton>();
        m_ZhanLiPing = transform.Find("bangpaifuben/zhanliping").GetComponent<UIButton>();
    }
    #endregion

    #region Delegate
    public void SetBackBtnDelegate(Action callback)
    {
        m_BackBtn.SetClickEvent(callback);
    }
    #endregion

    public void SetPaiMingDelegate(Action callBack)
    {
        m_PaiMing.SetClickEvent(callBack);
    }

    public void SetZhanLiPingDelegate(Action callBack)
    {
        m_ZhanLiPing.SetClickEvent(callBack);
    }

    public void SetNextMapDelegate(Action callback)
    {
        // The arrows are stored as GameObjects, so the UIButton is fetched on each call.
        m_NextMapBtn.GetComponent<UIButton>().SetClickEvent(callback);
    }

    public void SetPrevMapDelegate(Action callback)
    {
        m_PrevMapBtn.GetComponent<UIButton>().SetClickEvent(callback);
    }
    //设置地图背景中相关字段

    private void SetBackground(GroupCopyMapRecord record, GroupCopyMapCfg worldMapCfg)
    {
        // The second texture always gets the fixed bg_map_PuTong.png. The first gets the chapter's
        // ChaterBg image from the same folder with a ".png" suffix.
        m_MapName.text = record.Name;
        string texName = "bg_map_PuTong.png";
        Texture texture = AssetManager.Instance.LoadRes("Assets/Textures/PackIn/Map/" + texName, typeof(Texture2D), false) as Texture2D;
        m_MapBgSprite2.mainTexture = texture;

        string path = "Assets/Textures/PackIn/Map/" + worldMapCfg.ChaterBg + ".png";
        GameUtil.SetTextureAndAlphaMask(m_MapBgSprite, path, ViewID.GroupCopyMapView, string.Empty);

        if (m_MapBgSprite == null)
        {
            return;
        }

        // Lock and Open are treated alike: the lock label stays and ranking and rating are hidden.
        // AllFinish keeps the finish label and both buttons but hides the lock, reward and count.
        if (record.Status == GroupCopyCmd.GroupCopyMapStatus.GroupCopyMapStatusLock ||
            record.Status == GroupCopyCmd.GroupCopyMapStatus.GroupCopyMapStatusOpen)
        {
            SetMapLock();
        }
        else if (record.Status == GroupCopyCmd.GroupCopyMapStatus.GroupCopyMapStatusAllFinish)
        {
            SetMapFinish();
        }
        else
        {
            // Any other status, for example Start, is playable. It hides lock and finish and shows
            // the reward timer and fight count.
            m_MapFinish.gameObject.SetActive(false);
            m_MapLock.gameObject.SetActive(false);
            string tempTime = GroupCopyMainLogic.getRewardTipsByServerTime(record.RewardTime, false);
            // A null timer string hides the whole extra-reward block rather than leaving a blank
            // label.
            if (tempTime == null)
            {
                m_RewardObj.SetActive(false);
            }
            else
            {
                m_ExtralRewardLeftTime.text = tempTime;
            }

            UserGroupCopyMapRecord userRecord = UserGroupCopyMapRecordHolder.Instance.getRecord(record.ChaterID);
            if (userRecord == null)
            {
                // With no user record the player is shown the full allowance of 2. Otherwise the
                // text is the remaining count over 2, for example LeftFightCount 1 gives "1/2".
                m_LeftBattleCount.text = "2/2";
            }
            else
            {
                m_LeftBattleCount.text = userRecord.LeftFightCount + "/2";
            }
        }
    }

    private void SetMapFinish()
    {
        m_MapLock.gameObject.SetActive(false);
        m_RewardObj.SetActive(false);
        m_LeftCountObj.SetActive(false);
        m_LeftCountObj.SetActive(false);
    }

    private void SetMapLock()
    {

        m_MapFinish.gameObject.SetActive(false);
        m_RewardObj.SetActive(false);
        m_LeftCountObj.SetActive(false);            
        m_PaiMing.gameObject.SetActive(false);
        m_ZhanLiPing.gameObject.SetActive(false);
    }

    /// <summary>
    /// UpdateView calls this first so the status methods only need to hide elements. A status that
    /// hid something on the previous chapter does not leave it hidden on the next one.
    /// </summary>
    private void SetAllElementActive()
    {
        m_MapLock.gameObject.SetActive(true);
        m_LeftCountObj.SetActive(true);
        m_MapFinish.gameObject.SetActive(true);
        m_RewardObj.SetActive(true);
        m_PaiMing.gameObject.SetActive(true);
        m_ZhanLiPing.gameObject.SetActive(true);
    }

    /// <summary>
    /// Order matters: elements are re-enabled, the status hides some, arrows are decided, then
    /// cached icons are closed, leftover children deleted and new icons built. Icons are gray
    /// unless the status is Start.
    /// </summary>
    public void UpdateView(GroupCopyMapCfg worldMapCfg, CopyCfg copyCfg, GroupCopyMapRecord record)
    {
        // 更新时默认一次全部激活数据
        SetAllElementActive();

        // 背景图赋值
        SetBackground(record, worldMapCfg);
        // 设置当前箭头的状态
        SetArrowState(worldMapCfg);
        this.Clear();

        // 清空按钮节点
        GameUtil.DeleteAllChild(m_MapBtnListObject.transform);
        this.SetStagePartView(worldMapCfg.LevelIds, copyCfg, record.Status != GroupCopyCmd.GroupCopyMapStatus.GroupCopyMapStatusStart);
    }

    /// <summary>
    /// 设置当前的箭头状态
    /// </summary>
    /// <param name="worldMapCfg"></param>
    public void SetArrowState(GroupCopyMapCfg worldMapCfg)
    {
        bool isOpen = false;
        // 这里判断lv
        GroupCopyLevelCfg nextLevelCfg = ICfgHelper<GroupCopyLevelCfgHelper, GroupCopyLevelCfg>.instance.GetNextCfg(worldMapCfg.EndLvID.ToString());
        GroupBaseData groupData = GroupBaseDataHolder.Instance.get();
        if (nextLevelCfg != null)
        {
            if (ICfgHelper<GroupCopyMapCfgHelper, GroupCopyMapCfg>.instance.GetCfg(nextLevelCfg.ChaterID).UnlockLv <= groupData.GroupLevel)
            {
                isOpen = true;
            }
        }

        m_NextMapBtn.SetActive(isOpen);
        m_ActiveDictionary["NextMap"] = isOpen;

        // 判断可以打开前一个箭头的条件
        isOpen = false;
        // The previous arrow needs only a level config at the first level's previousLevelID.
        // nextLevelCfg is reused here to hold that previous level.
        CopyCfg copyCfg = CopyCfgHelper.Instance.GetCopyCfg(worldMapCfg.StartLvID);
        nextLevelCfg = ICfgHelper<GroupCopyLevelCfgHelper, GroupCopyLevelCfg>.instance.GetCfg(copyCfg.previousLevelID.ToString());
        if (nextLevelCfg != null)
        {
            isOpen = true;
        }
        m_PrevMapBtn.SetActive(isOpen);
        m_ActiveDictionary["PrevMap"] = isOpen;
    }

    public void SetViewClose()
    {
        // Closes through the UI manager, then closes and deletes the stage icons so a later show
        // rebuilds from empty.
        uiManager.CloseView(ID);
        this.Clear();
        GameUtil.DeleteAllChild(m_MapBtnListObject.transform);
    }
}

#region 战力评估
/// <summary>
/// Wraps one row of the item application list: icon, name, status tip, and apply and cancel buttons
/// bound from the row's GameObject.
/// </summary>
public class GroupCopyWarPriceItemCompoment
{
    #region compoments
    private GameObject itemGo;
    private UITexture m_ItemIcon;
    private UILabel m_ItemName;
    private UILabel m_ApplyTips;
    private UIButton Btn_Detail;
    private UIButton Btn_UnApply;
    private UIButton Btn_Apply;
    #endregion

    public GroupCopyWarPriceItemCompoment(GameObject child)
    {
        this.itemGo = child;
        this.bindElement();
    }

    /// <summary>
    /// These three format strings are read from the text config once, when the type is first used,
    /// and are shared by every row.
    /// </summary>
    private static string leftItme = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("589").Text;

    private static string applyCount = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("590").Text;

    private static string applyIndex = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("591").Text;
    private void bindElement()
    {
        this.m_ItemIcon = this.itemGo.FindCom("item/Item/Texture").GetComponent<UITexture>();
        this.m_ItemName = this.itemGo.FindCom("item/Item/Name").GetComponent<UILabel>();
        this.m_ApplyTips = this.itemGo.FindCom("item/Item/Tips").GetComponent<UILabel>();
        this.Btn_Detail = this.itemGo.FindCom("item/Btn_Detail").GetComponent<UIButton>();
        this.Btn_Apply = this.itemGo.FindCom("item/Btn_Apply").GetComponent<UIButton>();
        this.Btn_UnApply = this.itemGo.FindCom("item/Btn_UnApply").GetComponent<UIButton>();

        // The detail button is hidden on every row as soon as it is bound.
        Btn_Detail.gameObject.SetActive(false);
    }

    /// <summary>
    /// All three counts zero means nothing dropped and nobody applied: only the Btn_UnApply button
    /// shows, with no tip. Otherwise the tip is the item count text (when above 0), a comma if
    /// anything came before, then either the player's own position or the count of other
    /// applicants.
    /// </summary>
    private void SetContent(int ownApplyIndex, int otherApplyCount, int itemCount)
    {
        if (ownApplyIndex == 0 && otherApplyCount == 0 && itemCount == 0)
        {
            m_ApplyTips.gameObject.SetActive(false);
            Btn_Apply.gameObject.SetActive(false);
            Btn_UnApply.gameObject.SetActive(true);
        }
        else
        {
            m_ApplyTips.gameObject.SetActive(true);
            string tips = string.Empty;
            if (itemCount > 0)
            {
                // For example, itemCount 3, own 0 and others 2 gives the 589 text with 3, a comma,
                // then the 590 text with 2. itemCount 0 with own 2 gives only the 591 text with 2.
                tips += string.Format(leftItme, itemCount);
            }
          
            if (!string.Equals(string.Empty,tips))
            {
                tips += ",";
            }

            // Btn_Apply is shown only when the player already holds a queue position, and its
            // click leads to the cancel request. Btn_UnApply shows otherwise and leads to the
            // apply request.
            if (ownApplyIndex > 0)
            {
                tips += string.Format(applyIndex, ownApplyIndex);

                Btn_Apply.gameObject.SetActive(true);
                Btn_UnApply.gameObject.SetActive(false);

            }
            else
            {
                tips += string.Format(applyCount, otherApplyCount);

                Btn_Apply.gameObject.SetActive(false);
                Btn_UnApply.gameObject.SetActive(true);
            }

            m_ApplyTips.text = tips;
        }
    }

    public void UpdateView(int ownApplyIndex, int otherApplyCount, int itemCount, string id)
    {
        SetContent(ownApplyIndex, otherApplyCount, itemCount);

        // Old icon children are deleted first so a reused row does not stack icons. The id must
        // parse as int for both the icon and the item config lookup.
        GameUtil.DeleteAllChild(m_ItemIcon.transform);
        PartItemIcon icon = PartItemIcon.GetItemIcon(m_ItemIcon.transform, true, true);
        icon.bPressShowTip = true;
        icon.SetData(int.Parse(id), false, false);

        BaseItemCfg itemCfg = ItemCfgHelper.instance.GetConfig(int.Parse(id));
        m_ItemName.text = itemCfg.name;
    }

    /// <summary>
    /// Shows or hides the row.
    /// </summary>
    public void SetActive(bool active)
    {
        this.itemGo.SetActive(active);
    }

    public void SetBtnDetailDelegate(Action callBack)
    {
    }

    public void SetBtnUnApplyDelegate(Action callBack)
    {
        this.Btn_UnApply.SetClickEvent(callBack);
    }

    public void SetBtnApplyDelegate(Action callBack)
    {
        this.Btn_Apply.SetClickEvent(callBack);
    }

}

/// <summary>
/// Builds and refreshes the rows for a WarPriceData. It also remembers which item the current
/// player applied for (name, id and 1-based position), which the button handlers use to word their
/// confirmation boxes.
/// </summary>
public class GroupCopyWarPriceItemListLogic
{
    /// <summary>
    /// Supplied by the owning view. It receives the pooled prefab instance and returns the
    /// GameObject actually placed in the grid.
    /// </summary>
    public delegate GameObject addFuncDelegate(GameObject go);

    private Action ReqCallBack;

    private List<GroupCopyWarPriceItemCompoment> itemList;

    private WarPriceData priceData;

    private ApplyInfo ownApplyInfo;

    private string path = "Assets/UIPrefab/Maincity/groupcopy/Part_AskForEquipment.prefab";

    public void SetFreshDelegate(Action callBack)
    {
        this.ReqCallBack = callBack;
    }

    /// <summary>
    /// True once NewItemList has created the list. The owning view uses this to choose between
    /// building and updating.
    /// </summary>
    public bool Inited()
    {
        return itemList != null;
    }
    /// <summary>
    /// The apply info is reset before the rows are built, so only rows built in this pass can set
    /// it.
    /// </summary>
    public void NewItemList(addFuncDelegate addFunc, WarPriceData data)
    {
        this.priceData = data;
        if (itemList == null)
        {
            itemList = new List<GroupCopyWarPriceItemCompoment>(); 
        }

        this.ResetApplyInfo();
        foreach (string id in data.Ids)
        {
            this.CreateItemCompoment(addFunc, id);
        }
    }

    private void ResetApplyInfo()
    {
        this.applyIndex = 0;
        this.applyItemName = string.Empty;
        this.applyID = string.Empty;
    }
    private static string applyStr = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("592").Text;

    private static string changeApplyStr = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("593").Text;
    private void CreateItemCompoment(addFuncDelegate addFunc, string id)
    {
        // The row comes from the UI pool for the price-view ID and is parented by addFunc. The
        // returned object, not the pooled one, is wrapped.
        GameObject itemObj = UIPoolManager.Instance.GetUIPrefab(this.GetItemPrefab(), ViewID.GroupCopyPriceApplyView);
        GameObject go = addFunc(itemObj);
        GroupCopyWarPriceItemCompoment com = new GroupCopyWarPriceItemCompoment(go);
        this.UpdateCompoment(com, id);

        this.itemList.Add(com);

    }

    private void UpdateCompoment(GroupCopyWarPriceItemCompoment com, string id)
    {
        // The applicant list is copied before sorting so the sort does not reorder temp.ApplyData.
        // A missing drop entry or empty list leaves it empty.
        ItemDropAndApplyTemplate temp = priceData.GetDropData(id);
        string roleID = NSGameData.GameData.GetUserGameDataByDataHolder().UserId;
        List<ApplyInfo> applyInfo = new List<ApplyInfo>();
        if (temp != null && !temp.ApplyData.IsNullOrEmpty())
        {
            applyInfo.AddRange(temp.ApplyData);
            applyInfo.Sort(GroupCopyWarPriceViewLogic.applyComparator);
        }
        // Other applicants exclude the player. For example, 3 applicants with the player sorted
        // second gives index 2 and count 2, and 3 applicants without the player gives index 0 and
        // count 3.
        int rolsApplyIndex = this.GetRoleAppyIndex(roleID, applyInfo);
        int count = 0;
        if (rolsApplyIndex != 0)
            count = applyInfo.Count - 1;
        else
        {
            count = applyInfo.Count;
        }

        // Each handler captures its own item id but reads priceData when clicked, so the chapter
        // id comes from the latest data passed in.
        com.SetBtnApplyDelegate(delegate ()
        {
            this.BtnApplyEvent(this.priceData.ChaterID, id);
        });

        com.SetBtnDetailDelegate(delegate ()
        {
            this.BtnDetailEvent(this.priceData.ChaterID, id);
        });
        com.SetBtnUnApplyDelegate(delegate ()
        {
            this.BtnUnApplyEvent(this.priceData.ChaterID, id);
        });
        int itemCount = temp != null ? this.GetItemCount(temp.DropInfoList) : 0;
        com.UpdateView(rolsApplyIndex, count, itemCount, id);
        // Activating here also re-shows rows that an earlier, shorter update had hidden.
        com.SetActive(true);

        // If the player appears under several items, the last row processed overwrites the
        // remembered application.
        if (rolsApplyIndex != 0)
        {
            BaseItemCfg itemCfg = ItemCfgHelper.instance.GetConfig(int.Parse(id));
            this.applyItemName = itemCfg.name;
            this.applyID = id;
            this.applyIndex = rolsApplyIndex;

        }

    }

    /// <summary>
    /// Sums Count over all drop entries. It gives 0 when IsNullOrEmpty reports the list as empty.
    /// </summary>
    private int GetItemCount(List<DropInfo> data)
    {
        int count = 0;
        if (!data.IsNullOrEmpty())
        {
            foreach (DropInfo temp in data)
            {
                count += temp.Count;
            }
        }
        return count;
    }

    /// <summary>
    /// Returns the 1-based position of the first entry whose RoleID matches, or 0 when none does.
    /// For example, a match at i = 0 returns 1.
    /// </summary>
    private int GetRoleAppyIndex(string roleID, List<ApplyInfo> applyList)
    {
        int index = 0;
        for (int i = 0; i < applyList.Count; i++)
        {
            if (string.Equals(roleID,applyList[i].RoleID))
            {
                index = i + 1;
                break;
            }
        }
        return index;
    }

    private string GetItemPrefab()
    {
        return this.path;
    }

    /// <summary>
    /// Needs itemList from NewItemList. Existing rows are updated in place. Extra ids get new rows,
    /// and surplus rows are hidden rather than destroyed, so they can be reused by a later, longer
    /// list.
    /// </summary>
    public void UpdateItemList(addFuncDelegate addFunc, WarPriceData data)
    {
        this.priceData = data;
        this.ResetApplyInfo();
        if (data.Ids.Count > itemList.Count)
        {
            for (int i = 0; i < data.Ids.Count; i++)
            {
                if (i >= this.itemList.Count)
                {
                    this.CreateItemCompoment(addFunc, data.Ids[i]);
                }
                else
                {
                    this.UpdateCompoment(itemList[i], data.Ids[i]);
                }
            }
        }
        else
        {
            for (int i = 0; i < this.itemList.Count; i++)
            {
                if (i >= data.Ids.Count)
                {
                    itemList[i].SetActive(false);
                }
                else
                {
                    this.UpdateCompoment(itemList[i], data.Ids[i]);
                }
            }
        }
    }

    #region 界面事件处理 

    private string applyItemName = string.Empty;

    private string applyID = string.Empty;

    private void BtnDetailEvent(string chaterID, string itemID)
    {
        UIMsgTips.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("594").Text);
    }

    private int applyIndex = 0;
    /// <summary>
    /// Sends the apply request directly when the player has no application. Otherwise a yes/no box
    /// shows the current application, adding the change notice when it is for a different item, and
    /// the apply request is sent only from the right button.
    /// </summary>
    private void BtnUnApplyEvent(string chaterID, string itemID)
    {
        string msg = string.Empty;
        string tips;
        if (applyIndex != 0)
        {
            msg = string.Format(applyStr, this.applyItemName, this.applyIndex, this.applyItemName);
            if (!string.Equals(this.applyID, itemID))
            {
                tips = string.Format(changeApplyStr, this.applyItemName);
                msg += tips;
            }
        }
        if (applyIndex == 0)
        {
            this.SendApplyMsg(chaterID, itemID,GroupCopyCmd.GroupCopyReqType.ReqTypeApplyItem);
        }
        else
        {
            UIMsgBox uiBox = UIMsgBox.Show(msg, ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("553").Text, eMsgBoxType.MB_YESNO);
            uiBox.SetRightBtnClickedDelegate(delegate (GameObject go)
                {
                    this.SendApplyMsg(chaterID, itemID, GroupCopyCmd.GroupCopyReqType.ReqTypeApplyItem);
                }
            );
        }
    }


    /// <summary>
    /// Asks to confirm and then sends a cancel request, but only for the item the player applied
    /// for. Any other id shows a tip naming the item currently applied for.
    /// </summary>
    private void BtnApplyEvent(string chaterID, string itemID)
    {
        if (itemID == this.applyID)
        {
            string msg = string.Format(applyStr, this.applyItemName, this.applyIndex, this.applyItemName);
            UIMsgBox uiBox = UIMsgBox.Show(msg, ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("595").Text, eMsgBoxType.MB_YESNO);
            uiBox.SetRightBtnClickedDelegate(delegate (GameObject go)
            {
                this.SendApplyMsg(chaterID, itemID, GroupCopyCmd.GroupCopyReqType.CANCEL_APPLY_ITEM);
            }
            );
        }
        else
        {
            UIMsgTips.Show("申请取消的道具id不正确!,已申请的道具为：" + this.applyItemName);
        }
    }

    /// <summary>
    /// Fills the chapter and item ids into a request of the given type. ReqCallBack runs only on a
    /// successful response, so the screen is refreshed only when the server accepts.
    /// </summary>
    private void SendApplyMsg(string chaterID, string itemID, GroupCopyCmd.GroupCopyReqType type)
    {
        GroupCopyCmd.GroupCopyCmdReqMsg req = NetMsg_GroupCopyCmd.getCmdReqMsg(type);
        req.id = chaterID;
        req.itemID = itemID;

        Action<GroupCopyCmd.GroupCopyCmdRspMsg> action = delegate (GroupCopyCmd.GroupCopyCmdRspMsg rspMsg)
        {
            if (rspMsg.isSuccess)
            {
                this.ReqCallBack();
            }

        };
        NetMsg_GroupCopyCmd.send(req, action);
    }
    #endregion
}

public class GroupCopyWarPriceView : UIBaseView
{
#region  compoments
        private UIButton m_CloseBtn;
        private UIGrid m_ItemGrid;
        private GroupCopyWarPriceItemListLogic itemList;
#endregion

    /// <summary>
    /// Holds the shown popup; Show and the recovery callback replace it with the instance returned
    /// or recovered from UIManager.
    /// </summary>
    static GroupCopyWarPriceView priceView = new GroupCopyWarPriceView();

    /// <summary>
    /// Kept so the recovery callback can refill a popup that UIManager recovers.
    /// </summary>
    private static Action<GroupCopyWarPriceView> InitFunc = null;

    public static void Show(Action<GroupCopyWarPriceView> initFunP)
    {
        InitFunc = initFunP;
        // The init callback is stored before showing so that recoverEvent has it, then run on the
        // returned view.
        priceView = UIManager.Instance.ShowView<GroupCopyWarPriceView>(ViewID.GroupCopyApplyItem, recoverEvent);
        InitFunc(priceView);
    }

    private static void recoverEvent(View view)
    {
        if (view)
        {
            priceView = (view as GroupCopyWarPriceView);
            if (priceView != null)
            {
                InitFunc(priceView);
            }
        }
    }

    /// <summary>
    /// Creates the list logic on first use. It has to be called before UpdateItemList, which uses
    /// itemList without creating it.
    /// </summary>
    public void SetItemListFreshDelegate(Action callBack)
    {
        if (this.itemList == null)
        {
            this.itemList = new GroupCopyWarPriceItemListLogic();
        }
        this.itemList.SetFreshDelegate(callBack);
    }

    /// <summary>
    /// The first call builds the rows. Later calls reuse them through UpdateItemList, with
    /// AddItemPrefab used for any new ones.
    /// </summary>
    public void UpdateItemList(WarPriceData data)
    {
        if (!this.itemList.Inited())
        {
            this.itemList.NewItemList(this.AddItemPrefab,data);
        }
        else
        {
            this.itemList.UpdateItemList(this.AddItemPrefab, data);
        }
    }

    /// <summary>
    /// Used as the addFuncDelegate. It parents the row under the grid and repositions the grid so
    /// rows added one by one stay laid out.
    /// </summary>
    public GameObject AddItemPrefab(GameObject itemPrefab)
    {
        GameObject itemObj = UIUtility.AddChildToTarget(m_ItemGrid.gameObject, itemPrefab, false, ViewID.Invaild);
        m_ItemGrid.GetComponent<UIGrid>().Reposition();
        return itemObj;
    }

    #region Btn_click

    public void SetCloseBtnDelegate(Action callBack)
    {
        m_CloseBtn.SetClickEvent(callBack);
    }

    #endregion 

    #region init

    protected override void InitViewProperty()
    {
        base.InitViewProperty();

        // pop-up
        SetPopupViewProperty();
    }

    protected override void OnBindViewElements()
    {
        base.OnBindViewElements();
        m_CloseBtn = this.gameObject.FindCom("closeBtn").GetComponent<UIButton>();

        m_ItemGrid = this.gameObject.FindCom("Scroll View/Grid").GetComponent<UIGrid>();
    }

    #endregion 
}
#endregion 
