/*
 * Runs a screen for strengthening and awakening the equipment attached to each hero. It shows a
 * hero list on the left and, on the right, a grid of equipment items with control panels that
 * change with the selected item's state. Show opens the view and can pass a (showAwaken, heroId)
 * tuple, which InitData reads. OnBindViewElements wires the child objects, and Init3DBackGround
 * sets up a model camera that renders into the render texture shown by ActorTexture. OnShowView
 * then reloads the data, picks a hero and builds or refreshes the equipment items. The selected
 * hero UUID and m_CurrentSelectItem are the shared state: hero clicks reload item data for the new
 * hero, and item clicks route to the awaken or upgrade panel depending on the Awaken toggle.
 */
using System;
using System.Collections.Generic;
using FP;
using GameFramework;
using UnityEngine;

public class FixEquipMainView : UIBaseView
{
    public FixEquipMainView()
    {
    }

    #region All ListView related

    /// <summary>
    /// Equipment widgets in grid order, normal items first and then exp items. Each widget's Index
    /// is its position in this list. The list is filled only by initFixEquipment and afterwards
    /// updated in place, so its length is set by the first hero shown.
    /// </summary>
    private List<FixEquipItem> m_FixEquipList = new List<FixEquipItem>();

    /// <summary>
    /// UUID of the displayed hero. Empty means none is chosen, and InitRoleList then falls back to
    /// the first hero. It is set by InitData and setCurrentSelectRole and cleared by the back
    /// button.
    /// </summary>
    private string m_CurrentSelectHeroUUId = string.Empty;

    private string m_CurrentSelectHeroTemplateId = string.Empty;

    #endregion

    #region Common Button Definition

    private UIButton m_CloseButton;
    private UIButton m_GrowUpButton;
    private UILabel m_HeroName;

    #endregion

    #region Common Toggle Definition

    private UIToggle m_ToggleAwaken;
    private UIToggle m_ToggleUpgrade;

    private GameObject m_TabUpgradeRedPoint;
    private GameObject m_TabAwakenRedPoint;

    #endregion

    #region ModelView

    private UITexture ActorTexture;
    private GameObject m_3DModelRoot;
    private GameObject m_RoleModelParent;
    private RoleModelView m_RoleModelView;

    #endregion

    #region Upgrade Panel Definition

    private Transform m_UpgradeRoot;
    private UIGrid m_FixEquipGrid;

    private FixEquipDescribe m_FixDesc;
    private FixNormEquipControlPanel m_FixNormCtrlPanel;
    private FixExpEquipControlPanel m_FixExpCtrlPanel;
    private FixAdvanceControlPanel m_FixAdvCtrlPanel;
    private GameObject m_MaxLvRoot;
    private UISprite m_HeroCareerIcon;

    #endregion

    #region Awaken Panel Definition

    private Transform m_AwakenRoot;

    private AwakenControlPanel m_AwakenCtrlPanel;
    private FixEquipItem m_CurrentSelectItem;

    private FixHeroListView m_HeroListView;

    #endregion

    #region ViewParam

    /// <summary>
    /// Chooses which tab resetDisplayStatusToDefault turns on: Awaken when true, Upgrade when
    /// false. InitData resets it on every open.
    /// </summary>
    private bool showAwaken;

    #endregion

    #region View Activity

    /// <summary>
    /// initFixEquipment's caller passes initViewFuncP both to the activation event and calls it
    /// directly when GetView already returns the view, so the callback can run more than once for a
    /// single Show.
    /// </summary>
    public static void Show(Action<FixEquipMainView> initViewFuncP, bool showAwaken = false, string heroId = null)
    {
        var activeAction = new UIActiveEvent((View activeView) =>
        {
            if (activeView)
                initViewFuncP(activeView as FixEquipMainView);
        });
        // vd stays null when heroId is null or empty, so showAwaken is dropped in that case. For
        // example, Show(f, true) with no hero still opens on the Upgrade tab, because InitData
        // resets showAwaken to false.
        ViewData vd = null;
        if (!string.IsNullOrEmpty(heroId))
        {
            vd = new ViewData();
            vd.data = FP.Tuple.Create<bool, string>(showAwaken, heroId);
        }

        UIManager.Instance.ShowView<FixEquipMainView>(ViewID.UIFixEquip, vd, activeAction);
        var tmpView = uiManager.GetView(ViewID.UIFixEquip) as FixEquipMainView;
        if (tmpView)
            initViewFuncP(tmpView);
    }

    /// <summary>
    /// showAwaken is reset first. The hero and tab are taken from the tuple only when its hero id
    /// is non-empty; otherwise m_CurrentSelectHeroUUId keeps whatever value it had.
    /// </summary>
    protected override void InitData(ViewData viewData)
    {
        base.InitData(viewData);
        showAwaken = false;
        if (viewData != null)
        {
            var parma = viewData.data as FP.Tuple<bool, string>;
            if (!string.IsNullOrEmpty(parma.p2))
            {
                m_CurrentSelectHeroUUId = parma.p2;
                showAwaken = parma.p1;
            }
        }
    }

    /// <summary>
    /// Creates the panel helpers that OnBindViewElements later binds to child objects.
    /// m_HeroListView must exist before InitListView is called on it there.
    /// </summary>
    protected override void InitViewProperty()
    {
        Mix3DUIMode = true;
        m_FixDesc = new FixEquipDescribe();
        m_FixNormCtrlPanel = new FixNormEquipControlPanel();
        m_FixExpCtrlPanel = new FixExpEquipControlPanel();
        m_AwakenCtrlPanel = new AwakenControlPanel();
        m_FixAdvCtrlPanel = new FixAdvanceControlPanel();
        m_HeroListView = new FixHeroListView();
        m_HeroListView.SetClickEvent(OnRoleIconClick);
    }

    protected override void OnBindViewElements()
    {
        m_CloseButton = transform.Find("offset/Btn_back").GetComponent<UIButton>();
        ActorTexture = transform.Find("offset/Right/ActorTexture").GetComponent<UITexture>();

        Transform tmpLeftActorTrans = transform.Find("offset/Left");
        ListView tmpRoleListView = tmpLeftActorTrans.Find("Scroll View").GetComponent<ListView>();
        m_HeroListView.InitListView(tmpRoleListView);

        Transform tmpRightActorTrans = transform.Find("offset/Right");
        m_MaxLvRoot = tmpRightActorTrans.Find("finish").gameObject;
        m_HeroCareerIcon = tmpRightActorTrans.Find("name/Sprite").GetComponent<UISprite>();

        m_ToggleUpgrade = tmpRightActorTrans.Find("Btn_Strengthen").GetComponent<UIToggle>();
        m_TabUpgradeRedPoint = tmpRightActorTrans.Find("Btn_Strengthen/HotPoint").gameObject;
        m_ToggleAwaken = tmpRightActorTrans.Find("Btn_Awaken").GetComponent<UIToggle>();
        m_TabAwakenRedPoint = tmpRightActorTrans.Find("Btn_Awaken/HotPoint").gameObject;
        // Sets the starting tab state. These assignments come before EventDelegate.Set registers
        // the onChange handlers, so they do not run the tab handlers. resetDisplayStatusToDefault
        // sets the final state from showAwaken.
        m_ToggleUpgrade.value = true;
        m_ToggleAwaken.value = false;
        m_UpgradeRoot = tmpRightActorTrans.Find("Strengthen");
        m_AwakenRoot = tmpRightActorTrans.Find("Awaken");

        m_AwakenCtrlPanel.BindElements(m_AwakenRoot.gameObject);
        m_AwakenCtrlPanel.SetButtonEvent(onAwakenClick, onStarLvDownClick);

        var itemDesRoot = m_UpgradeRoot.Find("ArtifactDeatils").gameObject;
        m_FixDesc.BindElements(itemDesRoot);

        var tmpCtrlPanelInstance = m_UpgradeRoot.Find("Intensify").gameObject;
        m_FixNormCtrlPanel.BindElements(tmpCtrlPanelInstance);
        m_FixNormCtrlPanel.SetUpgradeClick(OnNormEquipUpgradClick, OnNormEquipUpgradToMaxClick);

        tmpCtrlPanelInstance = m_UpgradeRoot.Find("SpeciaStrengthen").gameObject;
        m_FixExpCtrlPanel.BindElements(tmpCtrlPanelInstance);

        // Searched from the Right node, so this path reaches the same Strengthen child that
        // m_UpgradeRoot points to.
        tmpCtrlPanelInstance = tmpRightActorTrans.Find("Strengthen/SpeciaAdvanced").gameObject;
        m_FixAdvCtrlPanel.BindElements(tmpCtrlPanelInstance);
        m_FixAdvCtrlPanel.SetUpgradeClickEven(onAdvanceClick);

        m_GrowUpButton = tmpRightActorTrans.Find("Btn_GrowUp").GetComponent<UIButton>();

        m_FixEquipGrid = tmpRightActorTrans.Find("Artifact/Table").GetComponent<UIGrid>();
        m_HeroName = tmpRightActorTrans.Find("name").GetComponent<UILabel>();

        UIEventListener.Get(m_CloseButton.gameObject).onClick = onBackButtonClick;
        UIEventListener.Get(m_GrowUpButton.gameObject).onClick = onGrowupClick;
        // EventDelegate.Set replaces any delegates already on onChange rather than adding to them,
        // so binding twice still leaves one handler per toggle.
        EventDelegate.Set(m_ToggleUpgrade.onChange, onUpgradeToggleChange);
        EventDelegate.Set(m_ToggleAwaken.onChange, onAwakenToggleChange);

        // The grow-up button starts hidden, so onGrowupClick can fire only if something shows the
        // button again.
        m_GrowUpButton.gameObject.SetActive(false);

        // Matches the texture's aspect ratio to the screen's. The float cast avoids integer
        // division: on a 1920x1080 screen with height 600, 1920/1080f*600 = 1066.67, truncated to
        // 1066. Integer division would give 1*600.
        ActorTexture.width = (int) (Screen.width / (float) Screen.height * ActorTexture.height);
        ActorTexture.mainTexture = RenderTextureManager.Instance.renderTexture;
    }

    /// <summary>
    /// Loads the model camera prefab and adds a RoleModelView under Camera/Modle. The camera's
    /// targetTexture is the same render texture assigned to ActorTexture, which is how the 3D hero
    /// appears inside the 2D UI.
    /// </summary>
    protected override GameObject Init3DBackGround()
    {
        var modelRoot = AssetManager.Instance.LoadRes("Assets/UIPrefab/MainCity/FixEquip/Ui_modle_cam.prefab", typeof(GameObject), false) as GameObject;
        if (modelRoot)
            this.m_3DModelRoot = modelRoot;

        m_RoleModelParent = m_3DModelRoot.transform.Find("Camera/Modle").gameObject;
        m_RoleModelView = m_RoleModelParent.AddComponent<RoleModelView>();

        var faceCamera = m_3DModelRoot.transform.FindChild("Camera").GetComponent<Camera>();
        faceCamera.targetTexture = RenderTextureManager.Instance.renderTexture;
        return m_3DModelRoot;
    }

    /// <summary>
    /// The order matters. Data is reloaded first, then InitRoleList picks the hero, and only then
    /// are the model and equipment built for that hero. updateRoleModel is called here explicitly
    /// because setCurrentSelectRole skips the model refresh when the UUID passed through InitData
    /// already matches.
    /// </summary>
    protected override void OnShowView()
    {
        base.OnShowView();
        FixEquipMainData.Instance.Reload();
        InitRoleList(FixEquipMainData.Instance.AllRoleList);
        updateRoleModel();
        // InitRoleList logs and returns on an empty list, so the equipment list is built only when
        // there is at least one role.
        if (FixEquipMainData.Instance.AllRoleList.Count > 0)
        {
            UpdateFixEquipList(m_CurrentSelectHeroUUId);
        }

        // The Awaken tab is visible only while the FIX_EQUIP_AWAKEN open-level check passes.
        // SetVisible is called only when the current active state differs.
        if (OpenLevelLimitHelper.instance.CheckOpenIsTips(eOpenLevelType.FIX_EQUIP_AWAKEN, false))
        {
            if (!m_ToggleAwaken.gameObject.activeSelf)
                m_ToggleAwaken.gameObject.SetVisible(true);
        }
        else
        {
            if (m_ToggleAwaken.gameObject.activeSelf)
                m_ToggleAwaken.gameObject.SetVisible(false);
        }

        // Forces the four red-point types this screen displays to sync once the hero and items are
        // in place.
        InterLayer.RedPointDataSync.Instance.ManualSyncWithType(CONFIG_RedPoint.RedPointMap.RedPointType
            .HERO_FIX_EQUIP_QUALITY_UP);
        InterLayer.RedPointDataSync.Instance.ManualSyncWithType(CONFIG_RedPoint.RedPointMap.RedPointType
            .HERO_FIX_EQUIP_START_UP);

        InterLayer.RedPointDataSync.Instance.ManualSyncWithType(CONFIG_RedPoint.RedPointMap.RedPointType
            .FIX_EQUIP_HERO_LIST);
        InterLayer.RedPointDataSync.Instance.ManualSyncWithType(CONFIG_RedPoint.RedPointMap.RedPointType.FIX_EQUIP_LIST);
    }

    /// <summary>
    /// On re-activation, refreshes the cost display of the selected item. A normal item gets
    /// RefreshCost. An exp item's panel is redrawn with the exp needed to go from its current level
    /// to MaxLevel under its cost plan.
    /// </summary>
    protected override void OnActive()
    {
        base.OnActive();
        if (m_CurrentSelectItem)
        {
            if (m_CurrentSelectItem.ItemData.IsNormEquip)
            {
                m_FixNormCtrlPanel.RefreshCost(m_CurrentSelectItem.ItemData);
            }
            else
            {
                var tmpLvExpForLvMax =
                    FixEquipMainData.Instance.ExpCostData.GetLvExpToMax(
                        m_CurrentSelectItem.ItemData.EquipCfg.LevelCostPlanId,
                        m_CurrentSelectItem.ItemData.CurrentLevel, m_CurrentSelectItem.ItemData.MaxLevel);
                m_FixExpCtrlPanel.RefreshPanelView(m_CurrentSelectItem.ItemData, tmpLvExpForLvMax);
            }
        }
    }

    /// <summary>
    /// Stops the description panel's effects while the view is inactive; OnHideView calls its
    /// OnExit.
    /// </summary>
    protected override void OnDeactive()
    {
        m_FixDesc.StopUpdateEffect();
    }

    protected override void OnHideView(Action callbackAction)
    {
        base.OnHideView(callbackAction);
        m_FixDesc.OnExit();
        m_HeroListView.OnExit();
    }

    /// <summary>
    /// Destroys every equipment widget created from the UI pool and empties the list. Panels that
    /// have an OnDestroy are disposed before their references are cleared; m_FixDesc and
    /// m_FixNormCtrlPanel are only set to null.
    /// </summary>
    protected override void ViewWillDestroy()
    {
        base.ViewWillDestroy();
        if (m_FixEquipList.Count > 0)
        {
            for (int i = 0; i < m_FixEquipList.Count; i++)
            {
                Destroy(m_FixEquipList[i].gameObject);
            }

            m_FixEquipList.Clear();
        }

        m_FixDesc = null;
        m_FixNormCtrlPanel = null;
        if (m_FixExpCtrlPanel != null)
        {
            m_FixExpCtrlPanel.OnDestroy();
            m_FixExpCtrlPanel = null;
        }

        if (m_FixAdvCtrlPanel != null)
        {
            m_FixAdvCtrlPanel.OnDestroy();
            m_FixAdvCtrlPanel = null;
        }

        if (m_AwakenCtrlPanel != null)
        {
            m_AwakenCtrlPanel.OnDestroy();
            m_AwakenCtrlPanel = null;
        }
    }

    #endregion

    #region Update View

    /// <summary>
    /// Builds widgets only into an empty list; otherwise it logs and does nothing, and
    /// refreshFixEquipment handles later updates. Each widget takes the current list count as its
    /// index, so if there are four normal items, the two exp items get indices 4 and 5. Those are
    /// the two indices that selectCurrentSelectItem gates with level checks.
    /// </summary>
    private void initFixEquipment(List<FixNormEquipDataItem> normList, List<FixExpEquipDataItem> expList)
    {
        if (m_FixEquipList.Count > 0)
        {
            Debug.Log(string.Format(
                "<color=red>[FixEquipMainView] initFixEquipment error, CurrentFixEquipList is not empty, count : {0}</color>",
                m_FixEquipList.Count));
            return;
        }

        FixEquipItem tmpIns;
        for (int i = 0; i < normList.Count; i++)
        {
            tmpIns = GameFramework.UIPoolManager.Instance.GetUIPrefab(FixEquipItem.Prefab, ViewID.UIFixEquip)
                .AddComponent<FixEquipItem>();
            GameFramework.UIUtility.AddChildToTarget(m_FixEquipGrid.gameObject, tmpIns.gameObject, false,
                ViewID.Invaild);
            tmpIns.UpdateByNormalData(normList[i], m_FixEquipList.Count);
            tmpIns.SetItemClickEvent(OnEquipItemClick);
            m_FixEquipList.Add(tmpIns);
        }
        for (int i = 0; i < expList.Count; i++)
        {
            tmpIns = GameFramework.UIPoolManager.Instance.GetUIPrefab(FixEquipItem.Prefab, ViewID.UIFixEquip)
                .AddComponent<FixEquipItem>();
            GameFramework.UIUtility.AddChildToTarget(m_FixEquipGrid.gameObject, tmpIns.gameObject, false,
                ViewID.Invaild);
            tmpIns.UpdateByExpData(expList[i], m_FixEquipList.Count);
            tmpIns.SetItemClickEvent(OnEquipItemClick);
            m_FixEquipList.Add(tmpIns);
        }

        // Makes the grid lay out the newly added children.
        m_FixEquipGrid.repositionNow = true;

        // select first
        if (m_FixEquipList.Count > 0)
        {
            // The first item is selected directly rather than through selectCurrentSelectItem, so
            // the index 4 and 5 level gates do not apply to this default pick.
            m_CurrentSelectItem = m_FixEquipList[0];
            m_CurrentSelectItem.SelectItem();
            OnEquipSelectUpdate(m_CurrentSelectItem.ItemData);
        }
    }

    /// <summary>
    /// Hands every role to the list view and picks the hero to display. An empty UUID, or one that
    /// GameData does not know, falls back to roleList[0] and asks for the equipment selection to
    /// reset to the first item. A known UUID keeps the current item selection and looks up the
    /// hero's position for scrolling.
    /// </summary>
    public void InitRoleList(List<tagRoleData> roleList)
    {
        if (roleList == null || roleList.Count == 0)
        {
            Debug.LogError("[FixEquipMainView] UpdateRoleList Error, roleList is null or empty");
            return;
        }

        m_HeroListView.AddHeroDataRange(roleList);
        int heroIndex = 0;
        if (roleList.Count > 0)
        {
            tagRoleData currentRoleData = null;
            bool isResetEquip = false;
            if (string.IsNullOrEmpty(m_CurrentSelectHeroUUId))
            {
                currentRoleData = roleList[0];
                isResetEquip = true;
            }
            else
            {
                currentRoleData = NSGameData.GameData.Instance.GetRoleDataByUUID(m_CurrentSelectHeroUUId);
                if (currentRoleData == null)
                {
                    currentRoleData = roleList[0];
                    isResetEquip = true;
                }
                else
                {
                    for (int i = 0; i < roleList.Count; i++)
                    {
                        if (m_CurrentSelectHeroUUId.Equals(roleList[i].UUID))
                        {
                            heroIndex = i;
                            break;
                        }
                    }
                }
            }
            resetDisplayStatusToDefault(currentRoleData, isResetEquip);
            // heroIndex stays 0 when the hero is first, and also when GameData knows the UUID but
            // roleList does not contain it; in both cases no scroll happens.
            if (heroIndex > 0)
            {
                m_HeroListView.ScrollToIndex(heroIndex);
            }
        }
    }

    /// <summary>
    /// Applies the selection to the list highlight, name label and career icon.
    /// setCurrentSelectRole reloads the model only when the UUID changed. When isResetEquip is set,
    /// only the highlight moves to the first item; the panels are redrawn later, when
    /// UpdateFixEquipList runs OnEquipSelectUpdate. The tab toggles are set last, from showAwaken.
    /// </summary>
    private void resetDisplayStatusToDefault(tagRoleData defaultRoleData, bool isResetEquip)
    {
        if (defaultRoleData == null)
        {
            Debug.LogError("[FixEquipMainView] resetDisplayStatusToDefault error, defaultRoleData is null.");
            return;
        }

        m_HeroListView.SetSelect(defaultRoleData.UUID);
        m_HeroName.text =
            RoleCfgHelper.instance.GetNameAddQuality(defaultRoleData.Name, defaultRoleData.QualityId);
        m_HeroCareerIcon.spriteName = SpriteUtil.GetCareerIcon(defaultRoleData.QualityId);
        setCurrentSelectRole(defaultRoleData.UUID, defaultRoleData.TemplateId);

        if (isResetEquip && m_FixEquipList.Count > 0 && m_CurrentSelectItem != m_FixEquipList[0])
        {
            if (m_CurrentSelectItem)
                m_CurrentSelectItem.CancelSelect();
            m_CurrentSelectItem = m_FixEquipList[0];
            m_CurrentSelectItem.SelectItem();
        }

        m_ToggleAwaken.Set(showAwaken);
        m_ToggleUpgrade.Set(!showAwaken);
    }

    /// <summary>
    /// Reuses the existing widgets. Position i shows normList[i] while i &lt; normCount, and
    /// otherwise expList[i - normCount]. For example, with 4 normal items and 6 widgets, widget 5
    /// shows expList[1]. Widgets with no matching entry keep their old data, and entries beyond the
    /// widget count are not shown. The current selection is then redrawn.
    /// </summary>
    private void refreshFixEquipment(List<FixNormEquipDataItem> normList, List<FixExpEquipDataItem> expList)
    {
        if (m_FixEquipList.Count == 0)
        {
            Debug.Log(string.Format(
                "<color=red>[FixEquipMainView] refreshFixEquipment error, CurrentFixEquipList is empty!</color>"));
            return;
        }

        int normCount = normList.Count;
        int currentExpIndex;
        for (int i = 0; i < m_FixEquipList.Count; i++)
        {
            if (i < normList.Count)
            {
                m_FixEquipList[i].UpdateByNormalData(normList[i], i);
            }
            else
            {
                currentExpIndex = i - normCount;
                if (currentExpIndex < expList.Count)
                {
                    m_FixEquipList[i].UpdateByExpData(expList[currentExpIndex], i);
                }
            }
        }

        OnEquipSelectUpdate(m_CurrentSelectItem.ItemData);
    }

    /// <summary>
    /// Clears the highlight on every widget; m_CurrentSelectItem is left unchanged.
    /// </summary>
    public void CancelAllItemSelectState()
    {
        for (int i = 0; i < m_FixEquipList.Count; i++)
        {
            m_FixEquipList[i].CancelSelect();
        }
    }

    /// <summary>
    /// Returns true only when the selection actually changed, which is the signal OnEquipItemClick
    /// uses to redraw the panels. Widgets at index 4 and 5 need their open-level checks and show a
    /// tip when locked. The gate runs before the same-item test, so clicking a locked item again
    /// shows the tip again.
    /// </summary>
    private bool selectCurrentSelectItem(FixEquipItem item)
    {
        Debug.Log("selectCurrentSelectItem index : " + item.Index + ", itemId : " + item.EquipCfg.Id);
        switch (item.Index)
        {
            case 4:
                if (!OpenLevelLimitHelper.instance.CheckOpenIsTips(eOpenLevelType.FIX_EXP_LEFT))
                {
                    UIMsgTips.Show(ChineseCfgHelper.instance.GetString("FixEquipLvLimit1"));
                    return false;
                }
                break;
            case 5:
                if (!OpenLevelLimitHelper.instance.CheckOpenIsTips(eOpenLevelType.FIX_EXP_RIGHT))
                {
                    UIMsgTips.Show(ChineseCfgHelper.instance.GetString("FixEquipLvLimit2"));
                    return false;
                }
                break;
        }

        if (item == m_CurrentSelectItem)
            return false;

        if (m_CurrentSelectItem)
            m_CurrentSelectItem.CancelSelect();
        m_CurrentSelectItem = item;
        m_CurrentSelectItem.SelectItem();
        return true;
    }

    /// <summary>
    /// Returns false without changes when the UUID is already selected. Otherwise it stores both
    /// ids and rebuilds the 3D model.
    /// </summary>
    private bool setCurrentSelectRole(string roleUUID, string roleTemplateId)
    {
        if (m_CurrentSelectHeroUUId.Equals(roleUUID))
        {
            return false;
        }
        m_CurrentSelectHeroUUId = roleUUID;
        m_CurrentSelectHeroTemplateId = roleTemplateId;
        updateRoleModel();
        return true;
    }

    #endregion

    #region Common Update View Functions

    /// <summary>
    /// At most one of the three control panels or the max-level marker is meant to be visible; each
    /// switch method hides all of them before showing one.
    /// </summary>
    private void hideAllCtrlPanel()
    {
        if (m_MaxLvRoot.activeSelf)
            m_MaxLvRoot.SetActive(false);
        m_FixExpCtrlPanel.Hide();
        m_FixNormCtrlPanel.Hide();
        m_FixAdvCtrlPanel.Hide();
    }

    private void switchToNormCtrlPanel()
    {
        hideAllCtrlPanel();
        m_FixNormCtrlPanel.Show();
    }

    private void switchToExpCtrlPanel()
    {
        hideAllCtrlPanel();
        m_FixExpCtrlPanel.Show();
    }

    private void switchToAdvCtrlPanel()
    {
        hideAllCtrlPanel();
        m_FixAdvCtrlPanel.Show();
    }

    private void switchToLvMax()
    {
        hideAllCtrlPanel();
        m_MaxLvRoot.SetActive(true);
    }

    /// <summary>
    /// Refreshes the equipment list for the hero currently selected, reading the item data from the
    /// per-hero holders.
    /// </summary>
    public void UpdateView(FixEquipMainData fixEquipMainViewData)
    {
        UpdateFixEquipList(m_CurrentSelectHeroUUId);
    }

    /// <summary>
    /// Item data comes from the normal and exp holders for the given hero. The first call builds
    /// the widgets, and every later call updates them in place.
    /// </summary>
    public void UpdateFixEquipList(string selectRoleUUID)
    {
        Debug.Log(string.Format("[FixEquipMainView] UpdateFixEquipList, selectRoleUUID : {0}", selectRoleUUID));
        List<FixNormEquipDataItem> normList =
            FixNormEquipDataItemHolder.Instance.getItemList(selectRoleUUID);
        List<FixExpEquipDataItem> expList =
            FixExpEquipDataItemHolder.Instance.getItemList(selectRoleUUID);

        if (m_FixEquipList.Count == 0)
        {
            initFixEquipment(normList, expList);
        }
        else
        {
            refreshFixEquipment(normList, expList);
        }
    }

    /// <summary>
    /// The Awaken toggle's value decides which panel is redrawn. The quality-up and star-up red
    /// points are synced afterwards, because they depend on the newly selected item.
    /// </summary>
    public void OnEquipSelectUpdate(FixEquipItemData itemData)
    {
        if (m_ToggleAwaken.value)
        {
            onAwakenPanelUpdate(itemData);
        }
        else
        {
            onUpgradePanelUpdate(itemData);
        }
        InterLayer.RedPointDataSync.Instance.ManualSyncWithType(CONFIG_RedPoint.RedPointMap.RedPointType
            .HERO_FIX_EQUIP_QUALITY_UP);
        InterLayer.RedPointDataSync.Instance.ManualSyncWithType(CONFIG_RedPoint.RedPointMap.RedPointType
            .HERO_FIX_EQUIP_START_UP);
    }

    /// <summary>
    /// The advance button's red point and the Upgrade tab's red point both follow whether the node
    /// flags the selected item's ID.
    /// </summary>
    public void UpdateAdvRedPointState(InterLayer.RedPointNode node)
    {
        m_FixAdvCtrlPanel.SetUpgradeButtonRedPointState(node.IsShowWithId(m_CurrentSelectItem.ItemData.ID));
        m_TabUpgradeRedPoint.SetActive(node.IsShowWithId(m_CurrentSelectItem.ItemData.ID));
    }

    /// <summary>
    /// Same rule for the Awaken tab: the panel's red point and the tab's red point follow the
    /// node's flag for the selected item's ID.
    /// </summary>
    public void UpdateAwakenRedPointState(InterLayer.RedPointNode node)
    {
        m_AwakenCtrlPanel.SetRedPointState(node.IsShowWithId(m_CurrentSelectItem.ItemData.ID));
        m_TabAwakenRedPoint.SetActive(node.IsShowWithId(m_CurrentSelectItem.ItemData.ID));
    }

    /// <summary>
    /// Each widget's red point is looked up in the node by that widget's own item ID.
    /// </summary>
    public void UpdateEquipListRedPointState(InterLayer.RedPointNode node)
    {
        for (int i = 0; i < m_FixEquipList.Count; i++)
        {
            m_FixEquipList[i].SetRedPointState(node.IsShowWithId(m_FixEquipList[i].ItemData.ID));
        }
    }

    public void UpdateHeroListRedPointState(InterLayer.RedPointNode node)
    {
        m_HeroListView.UpdateRedPointState(node);
    }


    #region Upgrade Panel

    /// <summary>
    /// The max-star check reads m_CurrentSelectItem, while the panel is drawn from itemData;
    /// callers pass the selected item's data, so the two agree. The max marker is the same object
    /// the upgrade tab uses for max level.
    /// </summary>
    private void onAwakenPanelUpdate(FixEquipItemData itemData)
    {
        if (m_CurrentSelectItem.ItemData.IsReachMaxStar)
        {
            m_MaxLvRoot.SetActive(true);
        }else
        {
            m_MaxLvRoot.SetActive(false);
        }
        m_AwakenCtrlPanel.UpdateView(itemData);
    }

    /// <summary>
    /// Checks in order: an item that needs a quality upgrade gets the advance panel; otherwise an
    /// item with a next level gets the normal or exp panel, chosen by IsNormEquip; otherwise the
    /// max-level marker is shown. The description is updated in every case.
    /// </summary>
    private void onUpgradePanelUpdate(FixEquipItemData itemData)
    {
        m_FixDesc.UpdateView(itemData);
        if (FixEquipMainLogic.Instance.CheckNeedQualityUpgrade(itemData))
        {
            switchToAdvCtrlPanel();
            m_FixAdvCtrlPanel.UpdateView(itemData);
        }
        else
        {
            if (itemData.HasNextLevel)
            {
                if (itemData.IsNormEquip)
                {
                    switchToNormCtrlPanel();
                    m_FixNormCtrlPanel.UpdateView(itemData);
                }
                else
                {
                    switchToExpCtrlPanel();
                    m_FixExpCtrlPanel.UpdateView(itemData);
                }
            }
            else
            {
                switchToLvMax();
            }
        }
    }

    #endregion

    /// <summary>
    /// Does nothing until Init3DBackGround has added the RoleModelView. The model's position,
    /// rotation and scale come from a config keyed by ModelID as a string; if it is missing, the
    /// error is logged and the previous transform is kept.
    /// </summary>
    private void updateRoleModel()
    {
        if (m_RoleModelView)
        {
            tagRoleData roleData = NSGameData.GameData.Instance.GetRoleDataByUUID(m_CurrentSelectHeroUUId);
            FixEquipHeroTranformCfg heroTranformData = FixEquipHeroTranformCfgHelper.instance.GetCfg(roleData.ModelID.ToString());
            if (heroTranformData == null)
            {
                Debug.LogError(string.Format("[FixEquipMainView] update model:{0} error!, can not load FixEquipHeroTranformCfg!", roleData.ModelID));
            }
            else
            {
                m_RoleModelParent.transform.localPosition = new Vector3(heroTranformData.PosX, heroTranformData.PosY, heroTranformData.PosZ);
                m_RoleModelParent.transform.localEulerAngles = new Vector3(0, heroTranformData.Rotation, 0);
                m_RoleModelParent.transform.localScale = new Vector3(heroTranformData.Scale, heroTranformData.Scale, heroTranformData.Scale);
            }

            // For the main role, a suit ID above 0 replaces the model with the fashion model, and
            // the main role's magic model id is passed as well. Other roles always use their own
            // ModelID.
            var tmpFashionId = roleData.ModelID;
            if (NSGameData.GameData.Instance.IsMainRole(roleData.UUID))
            {
                var fashionUsed = FashionService.FashionUsed.Create(FashionMgr.GetFashionUsed());
                var suitID = fashionUsed.GetSuitID();
                if (suitID > 0)
                {
                    tmpFashionId = fashionUsed.GetMainRoleModelId();
                }
                m_RoleModelView.CreateModelWithoutCfg( tmpFashionId, NSGameData.GameData.MainRole.GetMagic().modelId);
            }
            else
            {
                m_RoleModelView.CreateModelWithoutCfg( tmpFashionId);
            }
        }
    }

    #endregion

    #region Event Processor

    /// <summary>
    /// Clicks on the hero already shown are ignored. For a new hero, this updates the highlight,
    /// role, name and icon, then reloads the equipment data into the existing widgets. The current
    /// item position stays selected, and its panel is redrawn with the new hero's data before the
    /// three red-point types are synced.
    /// </summary>
    private void OnRoleIconClick(string roleId)
    {
        if (m_CurrentSelectHeroUUId.Equals(roleId))
        {
            return;
        }
        m_HeroListView.SetSelect(roleId);
        var roleData = NSGameData.GameData.Instance.GetRoleDataByUUID(roleId);
        setCurrentSelectRole(roleId, roleData.TemplateId);
        m_HeroName.text =
            RoleCfgHelper.instance.GetNameAddQuality(roleData.Name, roleData.QualityId);
        m_HeroCareerIcon.spriteName = SpriteUtil.GetCareerIcon(roleData.QualityId);
        UpdateFixEquipList(roleId);
        InterLayer.RedPointDataSync.Instance.ManualSyncWithType(CONFIG_RedPoint.RedPointMap.RedPointType
            .HERO_FIX_EQUIP_QUALITY_UP);
        InterLayer.RedPointDataSync.Instance.ManualSyncWithType(CONFIG_RedPoint.RedPointMap.RedPointType
            .HERO_FIX_EQUIP_START_UP);
        InterLayer.RedPointDataSync.Instance.ManualSyncWithType(CONFIG_RedPoint.RedPointMap.RedPointType.FIX_EQUIP_LIST);
    }

    /// <summary>
    /// Panels are redrawn only when the selection really changed and the item passed its level
    /// gate.
    /// </summary>
    private void OnEquipItemClick(FixEquipItem item)
    {
        if (selectCurrentSelectItem(item))
        {
            OnEquipSelectUpdate(item.ItemData);
        }
    }

    // Normal Equip
    private void OnNormEquipUpgradToMaxClick()
    {
        // The second argument is true for the upgrade-to-max request and false for the
        // single-level one. The description's state is marked only after the check passes, just
        // before the request is sent.
        if (FixEquipMainLogic.Instance.CheckFixItemCanUpgrade(m_CurrentSelectItem.ItemData, true))
        {
            m_FixDesc.MarkCurrentParam();
            FixEquipMainLogic.Instance.SendNormEquipUpgradeToMax(m_CurrentSelectItem.ItemData);
        }
    }

    private void OnNormEquipUpgradClick()
    {
        if (FixEquipMainLogic.Instance.CheckFixItemCanUpgrade(m_CurrentSelectItem.ItemData, false))
        {
            m_FixDesc.MarkCurrentParam();
            FixEquipMainLogic.Instance.SendNormEquipUpgrade(m_CurrentSelectItem.ItemData);
        }
    }

    private void onGrowupClick(GameObject go)
    {
        FixEquipGrowupView.Show();
    }


    private void onAdvanceClick()
    {
        // An advance request goes out only after CheckFixItemCanAdvance passes.
        if (FixEquipMainLogic.Instance.CheckFixItemCanAdvance(m_CurrentSelectItem.ItemData))
            FixEquipMainLogic.Instance.SendEquipAdvance(m_CurrentSelectItem.ItemData);
    }

    private void onAwakenClick()
    {
        // Sent without a client-side check, unlike the upgrade and advance handlers.
        FixEquipMainLogic.Instance.SendEquipAwaken(m_CurrentSelectItem.ItemData);
    }

    private void onStarLvDownClick()
    {
        // Star 0 is the floor: a tip is shown and no request is made. Otherwise a yes/no box shows
        // the star-down cost, and the request is sent only on MB_YES. The callback reads
        // m_CurrentSelectItem when the player answers, not when the button was clicked.
        if (m_CurrentSelectItem.ItemData.Star == 0)
        {
            UIMsgTips.ShowText(ChineseCfgHelper.instance.GetString("FIXEQUIP_STAR_REDUCE_LOWEST"));
            return;
        }

        string tipsText = string.Format(ChineseCfgHelper.instance.GetString("FIXEQUIP_STAR_REDUCE_ASK"), m_CurrentSelectItem.ItemData.GetStarLvCost());
        UIMsgBox.Show(tipsText, null, eMsgBoxType.MB_YESNO, (nType) =>
        {
            if (nType == eMsgBoxType.MB_YES)
            {
                FixEquipMainLogic.Instance.SendEquipStarLvDown(m_CurrentSelectItem.ItemData);
            }
        }, null);
    }

    //back
    private void onBackButtonClick(GameObject go)
    {
        // Clearing the UUID makes the next open without a hero id start from the first hero,
        // through InitRoleList's fallback.
        m_CurrentSelectHeroUUId = string.Empty;
        uiManager.CloseView(ID);
    }

    #endregion


    #region Tab Function

    /// <summary>
    /// Shows the upgrade root only while the tab is on. Turning the tab on redraws the panel for
    /// the selected item; turning it off hides only the description.
    /// </summary>
    private void onUpgradeToggleChange()
    {
        m_UpgradeRoot.gameObject.SetActive(m_ToggleUpgrade.value);
        if (m_ToggleUpgrade.value)
        {
            m_FixDesc.Show();
            onUpgradePanelUpdate(m_CurrentSelectItem.ItemData);
        }
        else
        {
            m_FixDesc.Hide();
        }
    }

    /// <summary>
    /// Awaken root visibility follows the toggle. The panel is redrawn only when an item is
    /// selected.
    /// </summary>
    private void onAwakenToggleChange()
    {
        m_AwakenRoot.gameObject.SetActive(m_ToggleAwaken.value);
        if (m_ToggleAwaken.value && m_CurrentSelectItem)
        {
            onAwakenPanelUpdate(m_CurrentSelectItem.ItemData);
        }
    }

    #endregion
}
