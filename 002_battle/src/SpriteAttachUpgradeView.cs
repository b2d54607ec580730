/*
 * Shows one attach's upgrade window with NGUI widgets. The window holds the attach icon and name,
 * its current attributes beside those at the level the selected material would reach, an exp bar
 * with a second bar for pending exp, the gold cost and the material list. Everything is read from
 * the SpriteAttachUpgradeViewData received in InitData, the same object the upgrade logic changes.
 * InitData calls the data's ViewCallback to get the buttons wired. OnShowView subscribes to the
 * logic's refresh, effect and add/minus events plus user data updates, then draws once; OnHideView
 * passes the collected subscriptions to DoOnceNull. Attribute rows come from a prefab and are kept
 * in two index-ordered caches that each refresh hides and reuses.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using GameFramework;
using UIEventSystem;
using NSGameData;

public class SpriteAttachUpgradeView : UIBaseView
{
    UIButton btnClose;
    SpriteAttachItemDisplay curItem;
    UILabel labelAttachName;
    UIGrid gridCurAttr;
    UIGrid gridNextAttr;

    SpriteAttachGoodsView goodsView;

    UISlider slider;
    UISlider sliderAdd;
    UILabel labelExpLv;
    UILabel labelExp;

    UIButton btnReqAttach;
    UILabel labelCost;
    UIButton btnQuickAdd;

    GameObject arrowGO;
    UILabel labelNextLv;
    UILabel noGoodsTips;

    SpriteAttachUpgradeViewData viewData;
    SpriteAttachAttrCfg curAttrCfg;
    SpriteAttachAttrCfg nextAttrCfg;

    /// <summary>
    /// Only SetCurAttachAttr uses this, to hold the row currently being filled.
    /// </summary>
    GameObject temp;

    /// <summary>
    /// Collects the cancel delegates from OnShowView's subscriptions for OnHideView.
    /// </summary>
    System.Action cancelAction;

    /// <summary>
    /// Attribute rows for the current-level and next-level grids; row i of a grid is the cache
    /// entry at index i.
    /// </summary>
    List<GameObject> curAttrCache=new List<GameObject>();
    List<GameObject> nextAttrCache=new List<GameObject>();

    private CONFIG_AttributeLanguage.AttributeLanguageCfg attributelInfo;

    public static void ShowView(SpriteAttachUpgradeViewData viewData)
    {
        uiManager.ShowView<SpriteAttachUpgradeView>(ViewID.UI_SpriteAttachUpgrade, viewData);
    }

    /// <summary>
    /// Full refresh, run on show and on UpdateUpgradeView; it passes viewData to the goods list's
    /// UpdateView.
    /// </summary>
    public void UpdateView()
    {
        SetCurAttachItem();
        SetCurAttachAttr();
        goodsView.UpdateView(viewData);
        SetExpInfo();
        OtherInfo();
    }

    /// <summary>
    /// Handles AddOrMinusGoods with the same steps as UpdateView, except that the goods list only
    /// gets UpdateSelectedOrPressed.
    /// </summary>
    public void UpdateViewNotFlushListView()
    {
        SetCurAttachItem();
        SetCurAttachAttr();
        goodsView.UpdateSelectedOrPressed();
        SetExpInfo();
        OtherInfo();
    }

    void OtherInfo()
    {
        SetCost();
        HideNext();
        SetBtnStatus();
        noGoodsTips.text = SpriteAttachUtil.noMaterial;
        // The no-material hint shows only when no owned item has enchantExp.
        noGoodsTips.gameObject.SetActive(viewData.FilterGoodsList.Count == 0);
    }

    void SetBtnStatus()
    {
        // The request button is grayed while no exp is pending; ReqAttachCheck still guards on the
        // selection itself.
        GameUtil.GrayBtn(btnReqAttach, viewData.VirtualExp == 0);
    }

    void HideNext()
    {
        // VirtualExp is clamped at zero, so the next-level grid, arrow and level label show
        // whenever any exp is pending.
        bool show = !(viewData.VirtualExp == 0);
        gridNextAttr.gameObject.SetActive(show);
        arrowGO.SetActive(show);
        labelNextLv.gameObject.SetActive(show);
    }

    void SetCost()
    {
        int level = 0;
        long exp = 0;
        long totalExp = 0;
        int heroLimitLv = 0;

        SpriteAttachUtil.CalDisplayLvAndExp(viewData.AttachCfg.LevelCostPlanId, viewData.AttachItem.Level,
            viewData.AttachItem.Exp, viewData.VirtualExp, out level, out exp, out totalExp, out heroLimitLv);

        // Gold comes from the stored level and exp plus the pending VirtualExp, the same inputs
        // that CostCheck in the logic uses.
        long gold = SpriteAttachUtil.CalUpgradeGold(viewData.AttachItem.Level, viewData.AttachItem.Exp,
            viewData.AttachItem.SpriteAttachId,
            viewData.VirtualExp);
        labelCost.text = gold.ToString();
        // Red marks the case where CostCheck stops the request: coins below the cost.
        labelCost.color = GameData.MainRole.Coin < gold?StandardColor.vRed:StandardColor.vOrange;
    }

    void SetExpInfo()
    {
        int level = 0;
        long exp = 0;
        long totalExp = 0;
        int heroLimitLv = 0;

        SpriteAttachUtil.CalDisplayLvAndExp(viewData.AttachCfg.LevelCostPlanId, viewData.AttachItem.Level,
            viewData.AttachItem.Exp, viewData.VirtualExp, out level, out exp, out totalExp, out heroLimitLv);

        // labelExpLv shows the stored level, while labelNextLv shows the level that
        // CalDisplayLvAndExp projects with the pending exp.
        labelExpLv.text=string.Format(CodeChineseHelper.instance.GetCfg("924").Text,viewData.AttachItem.Level);
        labelNextLv.text = string.Format(CodeChineseHelper.instance.GetCfg("924").Text, level); ;
        labelNextLv.color=StandardColor.vOrange;
        // Reads as the stored exp, then the pending exp in parentheses inside a color tag closed
        // by [-], then totalExp; 40 stored, 30 pending and 100 total gives 40(+30)/100 around the
        // tag.
        labelExp.text = string.Format("{0}{1}(+{2})[-]/{3}",viewData.AttachItem.Exp,"[96ff00]",viewData.VirtualExp, totalExp);

        // Both bars divide by the totalExp returned for the projected level. The base bar uses the
        // stored Exp and sliderAdd the projected exp, so with Exp 40 and totalExp 100 the base bar
        // sits at 0.4.
        slider.value = (float)viewData.AttachItem.Exp/(float)totalExp;
        sliderAdd.value = (float)exp/(float)totalExp;
    }

    void SetCurAttachItem()
    {
        SpriteAttachCfg cfg = viewData.AttachCfg;
        curItem.UpdateItem(viewData.AttachItem, false,true);
        labelAttachName.text = cfg.Name;
        curItem.HideLevelLabel();
    }

    void SetCurAttachAttr()
    {
        // Hiding every cached row first keeps rows beyond this refresh's attribute count hidden;
        // the fetch helpers reactivate the rows that are reused.
        HideAllCache();
        SpriteAttachCfg cfg = viewData.AttachCfg;
        
        int level = 0;
        long exp = 0;
        long totalExp = 0;
        int heroLimitLv = 0;

        SpriteAttachUtil.CalDisplayLvAndExp(viewData.AttachCfg.LevelCostPlanId, viewData.AttachItem.Level,
            viewData.AttachItem.Exp, viewData.VirtualExp, out level, out exp, out totalExp, out heroLimitLv);

        // Attribute rows use LevelPlanId, while exp and cost use LevelCostPlanId; a null lookup
        // leaves that grid empty.
        curAttrCfg = SpriteAttachAttrCfgHelper.instance.GetByPlanIdAndLv(cfg.LevelPlanId, viewData.AttachItem.Level);
        // The next-level config is looked up even when no exp is pending; HideNext then hides that
        // grid.
        nextAttrCfg = SpriteAttachAttrCfgHelper.instance.GetByPlanIdAndLv(cfg.LevelPlanId, level);

        List<KeyValuePair<String, string>> curAttrList =new List<KeyValuePair<string, string>>();
        List<KeyValuePair<String, string>> nextAttrList = new List<KeyValuePair<string, string>>();

        if (curAttrCfg != null)
        {
            curAttrList = SpriteAttachUtil.ParseAttr2(curAttrCfg.attrData);
            for (int i = 0; i < curAttrList.Count; i++)
            {
                temp = GetCurAttrFromCache(i);
                AttrDisplayCur(temp, curAttrList[i], StandardColor.vWhite);                
            }
            gridCurAttr.Reposition();
        }

        if (nextAttrCfg != null)
        {
            nextAttrList = SpriteAttachUtil.ParseAttr2(nextAttrCfg.attrData);
            int addValue = 0;
            for (int i = 0; i < nextAttrList.Count; i++)
            {
                temp = GetNextAttrFromCache(i);
                // Attributes are matched by position, not by name, so both lists must give
                // attributes in the same order; a next attribute without a current counterpart
                // shows +0.
                if (i >= curAttrList.Count)
                {
                    addValue = 0;
                }
                else
                {
                    var cur = nextAttrList[i];
                    // Both values must parse as integers; for example, current 120 and next 150
                    // shows +30.
                    addValue = int.Parse(cur.Value) - int.Parse(curAttrList[i].Value);
                }
                AttrDisplayNext(temp, nextAttrList[i], StandardColor.vLightGreen, addValue);

            }
            gridNextAttr.Reposition();
        }


    }

    void AttrDisplayCur(GameObject go, KeyValuePair<String, string> kvp, Color color)
    {
        UILabel labelName = go.FindCom("name").GetComponent<UILabel>();
        UILabel labelValue = go.FindCom("num").GetComponent<UILabel>();
        // The config key is the attribute name from ParseAttr2, and the label shows that config's
        // english text.
        attributelInfo = CONFIG_AttributeLanguage.AttributeLanguageCfg.GetCfgByChineseName(kvp.Key);
        labelName.text =attributelInfo.english + ":";
        labelValue.text = kvp.Value;
        labelValue.color = color;
    }

    void AttrDisplayNext(GameObject go, KeyValuePair<String, string> kvp, Color color, int addValue)
    {
        UILabel labelName = go.FindCom("name").GetComponent<UILabel>();
        UILabel labelValue = go.FindCom("num").GetComponent<UILabel>();
        attributelInfo = CONFIG_AttributeLanguage.AttributeLanguageCfg.GetCfgByChineseName(kvp.Key);
        labelName.text = attributelInfo.english + ":";
        // Shows the next value in one color tag and the increase in another, each closed by [-].
        labelValue.text =string.Format("{0}{1}[-]{2}(+{3})[-]","[ffbb00]", kvp.Value,"[96ff00]", addValue);
    }

    void HideAllCache()
    {
        for (int i = 0; i < curAttrCache.Count; i++)
        {
            // fx_shua is turned off as well, so the flash from ShowUpgradeEffect does not reappear
            // when the row is reused.
            curAttrCache[i].FindCom("fx_shua").SetActive(false);
            curAttrCache[i].SetActive(false);
        }
        for (int i = 0; i < nextAttrCache.Count; i++)
        {
            nextAttrCache[i].FindCom("fx_shua").SetActive(false);
            nextAttrCache[i].SetActive(false);
        }
    }

    

    GameObject GetCurAttrFromCache(int index)
    {
        GameObject cell=null;
        GameObject cellObject = null;
        // Indices arrive in order from 0, so a new row is needed only when index equals Count,
        // which keeps cache index and grid row aligned.
        if (index >= curAttrCache.Count)
        {
            // A new row is made from the Part_AttrItem prefab and added as a child of the
            // current-attribute grid.
            cellObject = UIPoolManager.Instance.GetUIPrefab("Assets/UIPrefab/MainCity/SpiritOf/Part_AttrItem.prefab", ViewID.UI_SpriteAttachUpgrade);
            cell = UIUtility.AddChildToTarget(gridCurAttr.gameObject, cellObject, false, ViewID.Invaild);
            curAttrCache.Add(cell);
        }
        else
        {
            cell = curAttrCache[index];
            cell.SetActive(true);
        }
        return cell;
    }

    GameObject GetNextAttrFromCache(int index)
    {
        GameObject cell = null;
        GameObject cellObject = null;
        // Same scheme as GetCurAttrFromCache, applied to the next-level grid.
        if (index >= nextAttrCache.Count)
        {
            cellObject = UIPoolManager.Instance.GetUIPrefab("Assets/UIPrefab/MainCity/SpiritOf/Part_AttrItem.prefab", ViewID.UI_SpriteAttachUpgrade);
            cell = UIUtility.AddChildToTarget(gridNextAttr.gameObject, cellObject, false, ViewID.Invaild);
            nextAttrCache.Add(cell);
        }
        else
        {
            cell = nextAttrCache[index];
            cell.SetActive(true);
        }
        return cell;
    }

    void ShowUpgradeEffect()
    {
        // Switching off and then on re-enables the effect object even when it is already active.
        curItem.upgradeEffect.SetActive(false);
        curItem.upgradeEffect.SetActive(true);
        for (int i = 0; i < curAttrCache.Count; i++)
        {
            GameObject cur = curAttrCache[i];
            // Only rows in use by the current attribute list get the fx_shua flash.
            if (cur.activeInHierarchy)
            {
                cur.FindCom("fx_shua").SetActive(false);
                cur.FindCom("fx_shua").SetActive(true);
            }
        }
        // Invoke finds ShowPopUp by name, so renaming that method stops the popup without any
        // error; the call comes half a second after the effect starts.
        Invoke("ShowPopUp", 0.5f);
    }

    void ShowPopUp()
    {
        // ToShow pairs with the Wait set on the upgrade request in the logic.
        uiManager.ExecutePopupEvent(GameFramework.UISeqPopupExecuteEvent.ToShow);
    }

    #region 子类可能会用到的方法

    protected override void InitViewProperty()
    {
        SetPopupViewProperty();
    }

    protected override void InitData(ViewData vData)
    {
        viewData = vData as SpriteAttachUpgradeViewData;
        // vData must be a SpriteAttachUpgradeViewData with ViewCallback set; the callback wires
        // the close, request and quick-add buttons.
        viewData.ViewCallback(this);
    }

    protected override void OnShowView()
    {
        base.OnShowView();
        
        cancelAction+=UIEventMgr.Register(SpriteAttachToViewEvent.UpdateUpgradeView.ToString(),(string a,object b)=>{ UpdateView();});
        cancelAction += UIEventMgr.Register(SpriteAttachToViewEvent.ShowUpgradeEffect.ToString(), (string a,object b)=>{ ShowUpgradeEffect();});
        cancelAction += UIEventMgr.Register(SpriteAttachToViewEvent.AddOrMinusGoods.ToString(), (string a, object b) => { UpdateViewNotFlushListView(); });
        // Recomputes only the cost when user data updates, so its red or orange color follows the
        // coin balance.
        cancelAction += UserGameDataHolder.updatingData.NoCloseSubscribe(a => { SetCost();});
        UpdateView();
        // The list scroller is reset on every show, after the first full refresh.
        goodsView.ResetScroller();
    }

    protected override void OnHideView(System.Action callbackAction)
    {
        base.OnHideView(callbackAction);
        // The subscriptions collected in OnShowView are passed to DoOnceNull, pairing with the +=
        // registrations made on each show.
        callbackAction=cancelAction.DoOnceNull();
        curItem.upgradeEffect.SetActive(false);
        for (int i = 0; i < nextAttrCache.Count; i++)
        {
            GameObject cur = nextAttrCache[i];
            cur.FindCom("fx_shua").SetActive(false);
        }
        StopAllCoroutines();
    }
    protected override void ViewWillDestroy()
    {
        base.ViewWillDestroy();
        // Only the lists are emptied; the row objects themselves are children of the grids.
        curAttrCache.Clear();
        nextAttrCache.Clear();
    }

    protected override void OnBindViewElements()
    {
        // Each path must match the window prefab's hierarchy.
        btnClose = gameObject.FindCom("offset/Button/CloseBtn").GetComponent<UIButton>();
        GameObject posGo = gameObject.FindCom("offset/CurrentSelect/LingYun");
    // The attach display comes from a prefab placed under LingYun, with SpriteAttachItemDisplay
    // added at runtime.
    GameObject template = UIPoolManager.Instance.GetUIPrefab("Assets/UIPrefab/MainCity/SpiritOf/Part_SpriteAttach.prefab",ViewID.UI_SpriteAttachUpgrade);
        posGo=UIUtility.AddChildToTarget(posGo, template);
        curItem = posGo.AddComponent<SpriteAttachItemDisplay>();
        curItem.InitComponent();

        labelAttachName = gameObject.FindCom("offset/CurrentSelect/Name").GetComponent<UILabel>();
        gridCurAttr = gameObject.FindCom("offset/CurrentSelect/CurAttr/Grid").GetComponent<UIGrid>();
        gridNextAttr = gameObject.FindCom("offset/CurrentSelect/NextAttr/Grid").GetComponent<UIGrid>();
        

        // The goods list is a SpriteAttachGoodsView component added to ListView here; it receives
        // viewData in UpdateView.
        goodsView = gameObject.FindCom("offset/ListView").AddComponent<SpriteAttachGoodsView>();
        goodsView.InitComponent();
        slider = gameObject.FindCom("offset/CurrentSelect/Progress").GetComponent<UISlider>();
        sliderAdd = gameObject.FindCom("offset/CurrentSelect/Progress1").GetComponent<UISlider>();
        labelExpLv = gameObject.FindCom("offset/CurrentSelect/Progress/Level").GetComponent<UILabel>();
        labelNextLv = gameObject.FindCom("offset/CurrentSelect/Progress/NextLv").GetComponent<UILabel>();
        labelExp = gameObject.FindCom("offset/CurrentSelect/Progress/exp").GetComponent<UILabel>();

        btnReqAttach = gameObject.FindCom("offset/Button/BtnSpiritOf").GetComponent<UIButton>();
        labelCost = gameObject.FindCom("offset/Spend/num").GetComponent<UILabel>();
        btnQuickAdd = gameObject.FindCom("offset/Button/BtnFastAdd").GetComponent<UIButton>();
        arrowGO = gameObject.FindCom("offset/CurrentSelect/Arrow");
        noGoodsTips = gameObject.FindCom("offset/NotGoods").GetComponent<UILabel>();

    }

    /// <summary>
    /// Called from the logic's SetViewCallback; each of the three setters attaches one callback to
    /// its button.
    /// </summary>
    public void SetBtnCloseCallback(EventDelegate.Callback callback)
    {
        UIUtility.SetButtonEventDelegate(btnClose, callback, true);
    }

    public void SetBtnReqAttachCallback(EventDelegate.Callback callback)
    {
        UIUtility.SetButtonEventDelegate(btnReqAttach, callback,true);
    }

    public void SetBtnQuickAddCallback(EventDelegate.Callback callback)
    {
        UIUtility.SetButtonEventDelegate(btnQuickAdd, callback, true);
    }

    #endregion

}
