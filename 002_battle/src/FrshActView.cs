/*
 * Drives a popup panel for a tabbed set of activities. The panel has a row of large tabs, up to
 * three small tabs, a recycled list of activity rows, and a final-reward panel with a progress
 * bar, ten light sprites, reward cells and a rotatable 3D model. Outside code supplies data and
 * callbacks through the public setters. OnBindViewElements caches the child nodes, and InitData
 * then maps progress thresholds to those cached light sprites. RefreshList stores the row count
 * that the ListView reads back through the ListViewInterface methods. The large-tab setter reads
 * sortedList, so SetActsIsOpen must run before it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using GameFramework;

/// <summary>
/// Serves as its own list data source, which is why frshListView.manager is set to this instance.
/// </summary>
public class FrshActView : UIBaseView, ListViewInterface
{
    private GameObject finalBtn;
    private UILabel timeTxt;
    private GameObject closeBtn;

    public System.Action OnShow;
    private ListView frshListView;
    /// <summary>
    /// Row count reported to the ListView; only RefreshList sets it.
    /// </summary>
    private uint taskcount = 0;

    /// <summary>
    /// Prefab path used to create a reward cell in tableReward when no existing child is at that
    /// position.
    /// </summary>
    private string itemCell = "Assets/UIPrefab/MainCity/ItemBag/Cell_1.prefab";
    private List<PartFrshActItem> partList;
    private GameObject finalReward;
    private UIProgressBar slide;
    private UILabel lblProgressNum;
    private GameObject btnIntroduce;
    private UIButton btnReceive;
    private UITable tableReward;
    private UILabel lblTips;
    private System.TimeSpan tick;
    private UILabel tickTxt;
    /// <summary>
    /// Open state per large tab, set by SetActsIsOpen. Tabs look it up by child position cast to
    /// EFrshActTabType, so the child order under BigType must match the enum values.
    /// </summary>
    private SortedList<EFrshActTabType, FrshActDataMgr.OpenInfo> sortedList;
    /// <summary>
    /// Label colour for the selected tab; the other tabs use NormalColor, which is white.
    /// </summary>
    private UnityEngine.Color LightColor = new UnityEngine.Color(0.615f, 0.3f, 0f);
    private UnityEngine.Color NormalColor = new UnityEngine.Color(1f, 1f, 1f);           
    /// <summary>
    /// Maps a percentage (10 to 100 in steps of 10) to the light sprite that turns on once progress
    /// passes it; InitData fills it.
    /// </summary>
    private Dictionary<int, UISprite> lightMap = new Dictionary<int, UISprite>();
    /// <summary>
    /// Small-tab buttons by activity type. RefreshLittleToggle rebuilds it, and HideSmallButton and
    /// SetSmallButtonLabelColor read it.
    /// </summary>
    private Dictionary<eActivityType, UIButton> buttonDic = new Dictionary<eActivityType, UIButton>();
    /// <summary>
    /// Large-tab buttons by tab type, only for tabs covered by sortedList; it is rebuilt each time
    /// largeToggleOnChange is set.
    /// </summary>
    private Dictionary<EFrshActTabType, UIButton> buttonBigDic = new Dictionary<EFrshActTabType, UIButton>();
    private GameObject modelEvent;

    //展示人物模型相关
    private GameObject m_3DModelRoot;
    private GameObject m_RoleModelView;//外观
    private UIWidget m_ModelShowWidget;
    private UITexture modeltexture;
    /// <summary>
    /// Model id last passed to BindModel; PlayAction uses it to look up the fashion config.
    /// </summary>
    private int m_ModelId;
    /// <summary>
    /// Handle from the delayed task that sends the model back to idle.
    /// </summary>
    private System.Action cancel;

    /// <summary>
    /// Opens the view through the UI manager and then fetches the instance back by ID, so callers
    /// can attach data and callbacks right away.
    /// </summary>
    public static FrshActView ShowView(UIActiveEvent activeEvent)
    {
        GameFramework.UIManager.Instance.ShowView<FrshActView>(ViewID.FrshAct, activeEvent);
        var view = uiManager.GetView(ViewID.FrshAct) as FrshActView;

        return view;                       
    }

    /// <summary>
    /// Caches child nodes by fixed paths. If a path is missing from the prefab, Transform.Find
    /// returns null and the chained call that follows throws.
    /// </summary>
    protected override void OnBindViewElements()
    {
        base.OnBindViewElements();

        finalBtn = transform.Find("offset/Button2").gameObject;  
        timeTxt = transform.Find("offset/Time/Label1").GetComponent<UILabel>();
        closeBtn = transform.Find("offset/CloseBtn").gameObject;
        // Same node as timeTxt; SetTickTxt and SetTickTxtColor write to it.
        tickTxt = transform.Find("offset/Time/Label1").GetComponent<UILabel>();
        frshListView = transform.Find("offset/ListView").GetComponent<ListView>();
        // The list pulls its row count, spacing and cells from this view.
        frshListView.manager = this;
        frshListView.Init(ListView.ListViewScrollStyle.Top);
        transform.Find("offset/CloseBtn").gameObject.GetEvtListener().onClick = (g) => { uiManager.CloseView(this.ID); };

        partList = new List<PartFrshActItem>();
        finalReward = transform.Find("offset/FinalReward").gameObject;
        slide = transform.Find("offset/FinalReward/Progress").GetComponent<UIProgressBar>();
        // The background texture is the widget the 3D model is bound to in AddRewardModel.
        m_ModelShowWidget=transform.Find("offset/FinalReward/Bg").GetComponent<UITexture>();
        lblProgressNum = transform.Find("offset/FinalReward/ProgressReward/ProgressNum").GetComponent<UILabel>();
        btnIntroduce = transform.Find("offset/FinalReward/BtnIntroduce").gameObject;
        btnReceive = transform.Find("offset/FinalReward/BtnReceive").GetComponent<UIButton>();
        // Glow effect on the receive button, shown only while the reward can be received (see
        // SetProgressNum).
        fx_ui_anniu_huang=transform.Find("offset/FinalReward/BtnReceive/fx_ui_anniu_huang").gameObject;
        tableReward = transform.Find("offset/FinalReward/Table").GetComponent<UITable>();
        lblTips = transform.Find("offset/FinalReward/Tips").GetComponent<UILabel>();

        // Ten progress lights, Light0 to Light9; InitData keys them by 10 to 100 percent.
        light0 = transform.Find("offset/FinalReward/Progress/Light/Light0").GetComponent<UISprite>();
        light1 = transform.Find("offset/FinalReward/Progress/Light/Light1").GetComponent<UISprite>();
        light2 = transform.Find("offset/FinalReward/Progress/Light/Light2").GetComponent<UISprite>();
        light3 = transform.Find("offset/FinalReward/Progress/Light/Light3").GetComponent<UISprite>();
        light4 = transform.Find("offset/FinalReward/Progress/Light/Light4").GetComponent<UISprite>();
        light5 = transform.Find("offset/FinalReward/Progress/Light/Light5").GetComponent<UISprite>();
        light6 = transform.Find("offset/FinalReward/Progress/Light/Light6").GetComponent<UISprite>();
        light7 = transform.Find("offset/FinalReward/Progress/Light/Light7").GetComponent<UISprite>();
        light8 = transform.Find("offset/FinalReward/Progress/Light/Light8").GetComponent<UISprite>();
        light9 = transform.Find("offset/FinalReward/Progress/Light/Light9").GetComponent<UISprite>();

        modeltexture = transform.Find("offset/FinalReward/ModelTexture").GetComponent<UITexture>();
        // Dragging the model texture rotates the model, and clicking it replays the configured
        // action.
        UIEventListener.Get(modeltexture.gameObject).onDrag = OnDragRole;
        UIEventListener.Get(modeltexture.gameObject).onClick = OnClickRole;
    }
    /// <summary>
    /// Clears parent, loads the character prefab for modelId under it, binds the model to widget,
    /// then fixes scale, position, facing and layer. For modelId 12 the path is
    /// .../Prefab/12.prefab. depth is written into the parent's local z position.
    /// </summary>
    public GameObject AddRewardModel(UIWidget widget, int modelId, Transform parent, bool clip = false, int depth = 1000)
    {
        //移除3D模型
        int childCount = parent.childCount;
        // Destroys every existing child so that only the new model remains. childCount is read
        // before the loop, so the deferred Destroy calls do not shift the indices.
        for (int index = 0; index < childCount; index++)
        {
            Transform model = parent.GetChild(index);
            if (null != model)
            {
                GameObject.Destroy(model.gameObject);
            }
        }
        //装载3D模型
        string rolePath = "Assets/Model/Charactor/Prefab/" + modelId + ".prefab";
        GameObject roleModel = AssetManager.Instance.LoadRes(rolePath, typeof(GameObject)) as GameObject;
        roleModel.SetActive(false);
        roleModel.transform.SetParent(parent);
        roleModel.transform.localPosition = Vector3.zero;
        roleModel.transform.localRotation = Quaternion.identity;
        roleModel.transform.localScale = Vector3.one;

        //模型挂载节点
        UIEffectToWidget effectWidget = roleModel.ReuseOrAdd<UIEffectToWidget>();
        effectWidget.parentWidget = widget;
        effectWidget.needClip = clip;
        //修正大小和位置
        parent.transform.localScale = Vector3.one * 200f;
        parent.transform.localPosition = new Vector3(-10f, -230f, depth);
        parent.transform.eulerAngles = new Vector3(0f, 180f, 0f);
        //设置图层
        int uiLayer = LayerMask.NameToLayer("UI");
        SetAllChildLayer(uiLayer, roleModel);
        // Plays the configured action as soon as the model loads. This relies on m_ModelId, which
        // BindModel sets before calling here.
        PlayAction(roleModel);
        return roleModel;
    }

    /// <summary>
    /// Depth-first: sets obj's layer, then sets each child and recurses into its children. count ==
    /// 0 ends the recursion at a leaf.
    /// </summary>
    private void SetAllChildLayer(int layer, GameObject obj)
    {
        obj.layer = layer;
        int count = obj.transform.childCount;
        if (count == 0)
        {
            return;
        }
        for (int i = 0; i < count; i++)
        {
            Transform item = obj.transform.GetChild(i);
            item.gameObject.layer = layer;
            SetAllChildLayer(layer, item.gameObject);
        }
    }


    protected override void InitViewProperty()
    {
        base.InitViewProperty();
        this.Mix3DUIMode = true;
        SetPopupViewProperty();
    }

    protected override void InitData(ViewData viewData)
    {
        base.InitData(viewData);
        // Clearing first keeps Dictionary.Add from throwing on duplicate keys when the view is
        // initialised again.
        lightMap.Clear();
        // The key is the percentage that progress must exceed for that light to show; for example,
        // 40 maps to Light3.
        lightMap.Add(10, light0);
        lightMap.Add(20, light1);
        lightMap.Add(30, light2);
        lightMap.Add(40, light3);
        lightMap.Add(50, light4);
        lightMap.Add(60, light5);
        lightMap.Add(70, light6);
        lightMap.Add(80, light7);
        lightMap.Add(90, light8);
        lightMap.Add(100, light9);
    }

    protected override void OnShowView()
    {
        base.OnShowView();
        // Lets the opener run its setup after the view is shown; a null OnShow is skipped.
        if (null != OnShow)
        {
            OnShow();
        }
    }

    /// <summary>
    /// Stores the open states and shows the "Suo" child on every large tab whose type is closed.
    /// Each child index must exist as a key in sortedList, or the SortedList indexer throws
    /// KeyNotFoundException.
    /// </summary>
    public void SetActsIsOpen(SortedList<EFrshActTabType, FrshActDataMgr.OpenInfo> sortedList)
    {
        this.sortedList = sortedList;
        for (int i = 0; i < transform.Find("offset/BigType").childCount; i++)
        {
            var child = transform.Find("offset/BigType").GetChild(i);
            bool isOpen = sortedList[(EFrshActTabType)i].isOpen;
            child.Find("Suo").gameObject.SetActive(!isOpen);
            if (!isOpen)
            {
                child.GetComponent<UIButton>().normalSprite = "FrshActLeftLight";
            }            
        }
    }

    public void SetTickTxt(string value)
    {
        tickTxt.text = value;
    }

    public void SetTickTxtColor(Color value)
    {
        tickTxt.color = value;
    }
    /// <summary>
    /// Setting this wires each large tab to call the given action with its index as
    /// EFrshActTabType, then resets all sprites to normal. Only tabs with i &lt; sortedList.Count
    /// get a label colour and an entry in buttonBigDic. Requires SetActsIsOpen first, because
    /// sortedList.Count is read here.
    /// </summary>
    public Action<EFrshActTabType> largeToggleOnChange
    {
        set
        {
            string hight = "FrshActLeftLight";
            string normal = "FrshActLeftNormal";
            buttonBigDic.Clear();
            for (int i = 0; i < transform.Find("offset/BigType").childCount; i++)
            {
                Transform child = transform.Find("offset/BigType").GetChild(i);
                SetToggleOnChange<EFrshActTabType>(transform.Find("offset/BigType"), child, normal, hight, (EFrshActTabType)i, value);
                UIButton button = child.GetComponent<UIButton>();
                button.normalSprite = normal;
                if (i < sortedList.Count)
                {
                    UILabel label = child.transform.Find("Back").GetComponent<UILabel>();
                    // Keys[i] is the i-th key in sorted order. It matches the (EFrshActTabType)i
                    // passed to the click handler only when the keys run 0, 1, 2... without gaps.
                    EFrshActTabType key = sortedList.Keys[i];
                    buttonBigDic.Add(key, button);
                    // The first tab starts selected, with the highlight sprite and a LightColor
                    // label.
                    if (i == 0)
                    {
                        button.normalSprite = hight;
                        label.color = LightColor;
                    }
                    else
                    {
                        label.color = NormalColor;
                    }                    
                }
            }
        }
    }

    /// <summary>
    /// Installs a click handler on child that restyles its siblings, marks the clicked one, then
    /// calls action with type. With more than four siblings (the large tabs) it looks up the
    /// clicked child's open state in sortedList by index. Clicking a closed tab leaves the other
    /// sprites alone and gives it the dis sprite. Otherwise (the small tabs) all siblings go to
    /// normal and the clicked one to hight.
    /// </summary>
    private void SetToggleOnChange<T>(Transform parent, Transform child, string normal, string hight, T type, System.Action<T> action)
    {
        string dis = "FrshActLeftNormal";
        bool curIsOpen = true;
        child.gameObject.GetEvtListener().onClick = (obj) =>
        {
            // RefreshRedPoint addresses six large buttons and three small ones, so the large tab
            // bar takes this branch and the small one takes the else branch.
            if (parent.childCount > 4)
            {
                for (int i = 0; i < parent.childCount; i++)
                {
                    if (parent.GetChild(i) == obj.transform)
                    {
                        curIsOpen = sortedList[(EFrshActTabType)i].isOpen;
                    }
                }
                if (curIsOpen)
                {
                    for (int i = 0; i < parent.childCount; i++)
                    {
                        // Closed tabs keep the dis sprite and open ones reset to normal before the
                        // clicked tab is highlighted.
                        parent.GetChild(i).GetComponent<UIButton>().normalSprite = sortedList[(EFrshActTabType)i].isOpen == false ? dis : normal;
                    }                    
                }
                obj.GetComponent<UIButton>().normalSprite = curIsOpen == false ? dis : hight;
            }
            else
            {
                for (int i = 0; i < parent.childCount; i++)
                {
                    parent.GetChild(i).GetComponent<UIButton>().normalSprite = normal;
                }
                obj.GetComponent<UIButton>().normalSprite = hight;
            }
            // Runs whether or not the clicked tab is open.
            action(type);
        };
    }

    /// <summary>
    /// Fills the three small tabs from typeList in key order and hides the slots beyond its count.
    /// The tab whose key equals curType is highlighted; if curType is absent, the first tab is.
    /// Example: keys [A, B] with curType C highlights tab 0 and hides tab 2.
    /// </summary>
    public void RefreshLittleToggle(SortedList<eActivityType, string> typeList,System.Action<eActivityType> littleToggleOnChange, eActivityType curType)
    {
        buttonDic.Clear();
        // Fixed at three slots, so SmallType needs at least three children and typeList entries
        // past the third are ignored.
        for (int i = 0; i < 3; i++)
        {
            string hight = "FrshActTopLight";
            string normal = "FrshActTopNormal";
            GameObject child = transform.Find("offset/SmallType").GetChild(i).gameObject;
            child.SetActive(i < typeList.Count);
            UIButton button = child.GetComponent<UIButton>();
            button.normalSprite = normal;
            if(i < typeList.Count)
            {
                UILabel label = child.transform.Find("Label").GetComponent<UILabel>();
                label.text = typeList.Values[i];
                eActivityType key = typeList.Keys[i];
                // Each refresh replaces the click handler, so the latest callback and key take
                // effect.
                SetToggleOnChange(transform.Find("offset/SmallType"), child.transform, normal, hight, typeList.Keys[i], littleToggleOnChange);
                if (typeList.Keys[i] == curType || (i == 0 && typeList.Keys.IndexOf(curType) == -1))
                {
                    button.normalSprite = hight;
                    label.color = LightColor;
                }
                else
                {
                    label.color = NormalColor;
                }
                buttonDic.Add(key, button);
            }
        }
    }

    /// <summary>
    /// Replaces the final-reward button's click handler with one that calls value.
    /// </summary>
    public Action finalBtnOnClick
    {
        set
        {
            finalBtn.GetEvtListener().onClick = (obj) =>
            {
                value();
            };
        }
    }

    /// <summary>
    /// Only the count is taken from actList. CellForRow reads row data from
    /// FrshActLoigc.Instance().list, so that list must be at least as long as actList.
    /// </summary>
    public void RefreshList(List<FrshActItem> actList)
    {
        taskcount = (uint)actList.Count;
        frshListView.Refresh(true);        
    }

    #region ListViewInterface
    /// <summary>
    /// Reuses a cell with the Part_FrshActItem identifier, or builds one from the pooled prefab.
    /// PartFrshActItem is added only when the cell is created. The row indexes
    /// FrshActLoigc.Instance().list.
    /// </summary>
    public Cell CellForRow(ListView listView, int row)
    {
        Cell cell = listView.CellForReuseIndentify("Part_FrshActItem");
        if (cell == null)
        {
            cell = new Cell(listView);
            cell.identify = "Part_FrshActItem";
            var obj = UIPoolManager.Instance.GetUIPrefab(PartFrshActItem.prefabPath, ViewID.FrshAct) as GameObject;
            obj.AddComponent<PartFrshActItem>();
            cell.content = obj;
        }
        PartFrshActItem item = cell.content.GetComponent<PartFrshActItem>();
        FrshActItem activityCfg = FrshActLoigc.Instance().list[row];
        
        item.SetData(activityCfg);
        return cell;
    }
    public float SpacingForRow(ListView listView, int row)
    {
        // Every row uses the same fixed spacing of 150.
        return 150;
    }

    public uint CountOfRows(ListView listView)
    {
        return taskcount;
    }
    #endregion

    /// <summary>
    /// Shows red dots from cache. Keys 0 to 5 are large-tab indices and 6 is the final-reward
    /// button; the current tab's list holds the small-tab indices 0 to 2. Example: cache {1: [0,
    /// 2]} with currTabType 1 lights BigType/Button2 and SmallType/Button1 and Button3.
    /// </summary>
    public void RefreshRedPoint(EFrshActTabType currTabType, Dictionary<int, List<int>> cache)
    {
        // Unity's overloaded == reports a destroyed object as null, so this skips calls that come
        // after the view is destroyed.
        if (gameObject == null)
        {
            return;
        }

        for (int i = 0; i < 6; i++)
        {
            GameObject redpoint = gameObject.FindCom("offset/BigType/Button" + (i + 1) + "/HotPoint");
            redpoint.SetVisible(cache.ContainsKey(i));
        }

        for (int j = 0; j < 3; j++)
        {
            bool isShow = false;
            GameObject redpoint = gameObject.FindCom("offset/SmallType/Button" + (j + 1) + "/HotPoint");
            if (cache.ContainsKey((int)currTabType))
            {
                isShow = cache[(int)currTabType].Contains(j);
            }
            else
            {
                isShow = false;
            }
            redpoint.SetVisible(isShow);
        }
        GameObject finalRedpoint = gameObject.FindCom("offset/Button2/HotPoint");
        finalRedpoint.SetVisible(cache.ContainsKey(6));
    }

    public void SetFrshScrollViewActive(bool value)
    {
        frshListView.gameObject.SetActive(value);
    }

    public void SetFinalRewardActive(bool value)
    {
        finalReward.gameObject.SetActive(value);
    }

    public void SetProgressBarValue(float value)
    {
        slide.value = value;
    }

    public void SetBtnIntroduceClick(System.Action action)
    {
        btnIntroduce.GetComponent<UIButton>().SetClickEvent(action);
    }

    public void SetBtnAchieveClick(System.Action action)
    {
        btnReceive.GetComponent<UIButton>().SetClickEvent(action);
    }

    /// <summary>
    /// When the reward can be received, the number is wrapped in NGUI colour markup to show green,
    /// and the button is enabled with its glow.
    /// </summary>
    public void SetProgressNum(string value, bool canReceive, FrshActDataMgr.RewardItemInfo[] reward)
    {
        if (canReceive)
        {
            lblProgressNum.text = "[00ff00]" + value + "[-]";
            btnReceive.GrayBtn(false);
            fx_ui_anniu_huang.SetActive(true);

        }
        else
        {
            // With a null reward the label keeps the fallback text set by BindCurrentFinalReward.
            if (reward != null)
            {
                lblProgressNum.text = value;
            }
            btnReceive.GrayBtn(true);
            fx_ui_anniu_huang.SetActive(false);
        }
    }

    public void HideSmallButton()
    {
        foreach (var temp in buttonDic)
        {
            temp.Value.gameObject.SetActive(false);
        }
    }

    public void SetSmallButtonLabelColor(eActivityType type)
    {
        foreach (var temp in buttonDic)
        {
            UILabel label = temp.Value.transform.Find("Label").GetComponent<UILabel>();
            if (temp.Key == type)
            {
                label.color = LightColor;
            }
            else
            {
                label.color = NormalColor;
            }
        }
    }

    public void SetButtonLabelColor(EFrshActTabType type)
    {
        foreach (var temp in buttonBigDic)
        {
            UILabel label = temp.Value.transform.Find("Back").GetComponent<UILabel>();
            if (temp.Key == type)
            {
                label.color = LightColor;
            }
            else
            {
                label.color = NormalColor;
            }
        }
    }

    /// <summary>
    /// Shows each reward as a goods cell in tableReward. Children are reused by position and pooled
    /// cells are created for the rest, then the table is repositioned. A null reward writes a
    /// configured fallback text instead.
    /// </summary>
    public void BindCurrentFinalReward(FrshActDataMgr.RewardItemInfo[] reward)
    {
        if (reward == null)
        {
            lblProgressNum.text = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("451").Text;
            return;
        }
        int childNum = tableReward.transform.childCount;
        var tableTrans = tableReward.transform;
        int index = 0;
        foreach (var itemReward in reward)
        {
            GoodsCell cell;
            GameObject cellObj;
            if (childNum > index)
            {
                var child = tableTrans.GetChild(index);
                if (child == null)
                {
                    cellObj = UIPoolManager.Instance.GetUIPrefab(itemCell, ViewID.FrshAct);
                    GameUtil.AddChild(this.tableReward.gameObject, cellObj);
                    cellObj.name = "Cell_" + itemReward._itemModelId;
                }
                else
                {
                    cellObj = child.gameObject;
                }
                // A new GoodsCell wrapper is built around the reused or created object on every
                // call.
                cell = new GoodsCell(cellObj);
            }
            else
            {
                cellObj = UIPoolManager.Instance.GetUIPrefab(itemCell, ViewID.FrshAct);
                GameUtil.AddChild(this.tableReward.gameObject, cellObj);
                cellObj.name = "Cell_" + itemReward._itemModelId;
                cell = new GoodsCell(cellObj);
            }
            tagItemData data = new tagItemData();
            data.init(itemReward._itemModelId);
            data.count = itemReward._itemCount;
            cell.SetData(data);
            cell.SetPressShowTips(true, itemReward._itemModelId);
            cell.SetSelectStatus(false);
            cell.SetScale(0.8f);//缩放
            index++;
        }
        tableReward.Reposition();
    }

    /// <summary>
    /// Turns on each light whose threshold is strictly below fCurProgressPercent, which is read on
    /// a 0 to 100 scale. Example: 35 turns on the lights for 10, 20 and 30 but not 40. This method
    /// only switches lights on.
    /// </summary>
    public void BindLight(FrshActDataMgr.FrshActFinalReward reward)
    {
        foreach (int percent in lightMap.Keys)
        {
            if (reward.fCurProgressPercent > percent)
            {
                UISprite light;
                lightMap.TryGetValue(percent, out light);
                if (light != null)
                {
                    light.gameObject.SetActive(true);
                }
            }
        }
    }

    /// <summary>
    /// 奖励展示模型的显示
    /// </summary>
    /// <param name="modelID"></param>
    public void BindModel(int modelID)
    {
        // m_ModelId is set first because AddRewardModel's PlayAction call reads it.
        m_ModelId = modelID;
        m_RoleModelView = AddRewardModel(m_ModelShowWidget, modelID, modeltexture.transform);
    }

    private void OnClickRole(GameObject go)
    {
        PlayAction(m_RoleModelView);
    }

    /// <summary>
    /// Plays the fashion action configured for m_ModelId on obj's Animator, then schedules a return
    /// to idle after the clip's length. Nothing plays if either config lookup fails. If no clip
    /// with that name is found, the action still plays but no idle return is scheduled.
    /// </summary>
    private void PlayAction(GameObject obj)
    {
        CONFIG_fashion.FashionResCfg resCfg = CONFIG_fashion.FashionResCfg.getSuitCfgByModelId(m_ModelId);
        if (resCfg != null)
        {
            CONFIG_fashion.FashionCommonCfg cfg = CONFIG_fashion.FashionCommonCfg.GetByKey(resCfg.fashionID);
            if (cfg != null)
            {
                // obj must carry an Animator on its root object.
                Animator animator = obj.GetComponent<Animator>();
                animator.Play(cfg.actionName);
                AnimationClip clip = FindCurrentClip(animator, cfg.actionName);
                if (clip != null)
                {
                    // The delay is the clip length in seconds, and each call overwrites cancel
                    // with the newest handle.
                    cancel = MultiTasks.AsynUITask.Run(clip.length, () =>
                    {
                        ContinueAction(obj);
                    });
                }
            }
        }
    }

    /// <summary>
    /// Switches back to idle once the action clip has run; nothing happens if the model has already
    /// been destroyed.
    /// </summary>
    private void ContinueAction(GameObject obj)
    {
        if (obj != null)
        {
            Animator animator = obj.GetComponent<Animator>();
            if (animator != null)
            {
                animator.Play("idle");
            }

            cancel = cancel.DoOnceNull();
        }
    }

    /// <summary>
    /// Linear, case-sensitive search of the controller's clips by exact name; returns null when
    /// none matches.
    /// </summary>
    private AnimationClip FindCurrentClip(Animator animator, string clipName)
    {
        var clips = animator.runtimeAnimatorController.animationClips;
        foreach (AnimationClip clip in clips)
        {
            if (clip.name.Equals(clipName))
            {
                return clip;
            }
        }
        return null;
    }

    /// <summary>
    /// Turns by a fixed 10 degrees about Y per drag event, whatever the drag distance. Negative x
    /// turns +10 and anything else turns -10. Requires m_RoleModelView from BindModel.
    /// </summary>
    private void OnDragRole(GameObject go, Vector2 delta)
    {
        Transform body = m_RoleModelView.transform;

        if (delta.x < 0)
        {
            body.Rotate(new Vector3(0, 10, 0));
        }
        else
        {
            body.Rotate(new Vector3(0, -10, 0));
        }
    }


    protected override void OnHideView(Action callbackAction)
    {
        base.OnHideView(callbackAction);
        // Cancels the shared logic's timer each time this view hides.
        FrshActLoigc.Instance().CancelTimer();
    }
    

    /// <summary>
    /// Assigned in OnBindViewElements.
    /// </summary>
    private GameObject fx_ui_anniu_huang;//特效按钮闪光
    /// <summary>
    /// The ten progress lights are reached through lightMap.
    /// </summary>
    private UISprite light0;
    private UISprite light1;
    private UISprite light2;
    private UISprite light3;
    private UISprite light4;
    private UISprite light5;
    private UISprite light6;
    private UISprite light7;
    private UISprite light8;
    private UISprite light9;
}
