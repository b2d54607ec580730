/*
 * Drives a plot (cutscene) editor screen. It keeps an ordered sequence of PlotCfg steps in two
 * parallel structures from the base class: plotCfgDictionary, keyed by stepId, and plotCfgList,
 * where step N sits at index N-1. OnAwake fills the int-to-label maps, loads them into popup lists
 * and wires the buttons. Choosing a step in mOrderList calls SetOrderData to copy that config into
 * the form and set curPlotCfg. Changing the action type calls UpdateView to show only the fields
 * that type uses. SaveOrderData copies the form back into curPlotCfg, and the add, insert and
 * remove handlers renumber steps so both structures stay contiguous from 1.
 */
using System;
using System.Collections.Generic;
using BattleCommon;
using UnityEngine;
public class UIPlotEditData : UIPlotEditBase
{
  

    private GameObject cachePopupMenuView = null;
    /// <summary>
    /// Holds the eActionType, as an int, that the form is showing. It decides which widgets
    /// UpdateView activates and which branch SaveOrderData takes.
    /// </summary>
    private int curSelectItemCellActionType;

    private GameObject itemCell = null;

    /// <summary>
    /// Created on first use by UpdateView when a DynamicText step is shown, then only activated or
    /// deactivated. SaveOrderData and SetOrderData reach the DynamicTextView through it only when
    /// it already exists.
    /// </summary>
    private GameObject partDynamicText = null;

    /// <summary>
    /// Each map goes from an enum value cast to int to a display label. The key is stored as the
    /// popup item's data and cast back to the enum on save. SetOrderData indexes these maps
    /// directly, so a config holding a value with no entry here throws KeyNotFoundException.
    /// </summary>
    protected Dictionary<int, string> orderTypes = new Dictionary<int, string>();
    protected Dictionary<int, string> modelTypes = new Dictionary<int, string>();
    protected Dictionary<int, string> modelCamps = new Dictionary<int, string>();
    protected Dictionary<int, string> battleOrders = new Dictionary<int, string>();
    protected Dictionary<int, string> sayDictionarys = new Dictionary<int, string>();
    protected Dictionary<int, string> modelDictionarys = new Dictionary<int, string>();
    protected Dictionary<int, string> battleResultMap = new Dictionary<int, string>(4);
    protected Dictionary<int, string> soundTypeMap = new Dictionary<int, string>(4);

    private int width;
    private int height;

    protected override void OnAwake()
    {
        width = Screen.width;
        height = Screen.height;
        base.OnAwake();
        // Makes sure an AssetManager exists before anything uses its Instance; UpdateView repeats
        // this check before loading the dynamic text prefab.
        if (AssetManager.Instance == null)
        {
            transform.gameObject.AddComponent<AssetManager>();
        }
        // Every action type offered in the type popup must be added here. UpdateView and
        // SetOrderData look up labels and widget sets by this same int key, and Dictionary.Add
        // throws if two entries share a key.
        orderTypes.Add((int)eActionType.HideBattle, "隐藏战斗&UI");
        orderTypes.Add((int)eActionType.HideBattleUI, "隐藏战斗UI");
        orderTypes.Add((int)eActionType.BlackScreen, "渐变黑屏");
        orderTypes.Add((int)eActionType.Explain, "黑屏说话");
        orderTypes.Add((int)eActionType.MoveCamera, "移动摄相机");
        orderTypes.Add((int)eActionType.TweenCamera, "缓动摄相机");
        orderTypes.Add((int)eActionType.CameraAnimation, "摄像机动画");
        orderTypes.Add((int)eActionType.DynamicText, "动态文字");
        orderTypes.Add((int)eActionType.IsShowSkip, "显示跳过");
        orderTypes.Add((int)eActionType.CreateRole, "创建角色");
        orderTypes.Add((int)eActionType.DeleteRole, "删除角色");
        orderTypes.Add((int)eActionType.Speak, "人物说话");
        orderTypes.Add((int)eActionType.PopupSay, "弹窗对话");
        orderTypes.Add((int)eActionType.BattleSay, "战斗对话");
        orderTypes.Add((int)eActionType.PlaySound, "播放声音");
        orderTypes.Add((int)eActionType.PlayAction, "播放动作");
        orderTypes.Add((int)eActionType.PlayEffect, "播放特效");
        orderTypes.Add((int)eActionType.EmptyTime, "空白时间");
        orderTypes.Add((int)eActionType.Animation, "剧情动画");
		
		orderTypes.Add((int)eActionType.Idle, "待机状态");
		orderTypes.Add((int)eActionType.Rotate, "角色角度");
		orderTypes.Add((int)eActionType.Move, "人物移动");
		orderTypes.Add((int)eActionType.TriggleGuide, "触发引导");
		orderTypes.Add((int)eActionType.BattleOrder, "战斗指令");
		orderTypes.Add((int)eActionType.AssistEnter, "助战入场");
        orderTypes.Add((int)eActionType.ShowOnlyBattle, "显示战斗&UI");
        orderTypes.Add((int)eActionType.ShowBattle, "显示战斗");
        orderTypes.Add((int)eActionType.ShowBattleUI, "显示战斗UI");
        orderTypes.Add((int)eActionType.EndPlot, "结束剧情");

        // The three monster player types share one label, so the popup shows it three times; the
        // entries differ only in their int data, which is what gets saved.
        modelTypes.Add((int)BattleCommon.ePlayerType.eUserPlayer, "角色");
        modelTypes.Add((int)BattleCommon.ePlayerType.eUserFellow, "佣兵");
        modelTypes.Add((int)BattleCommon.ePlayerType.eUserMonster, "怪物");
        modelTypes.Add((int)BattleCommon.ePlayerType.eZhuqueMonster, "怪物");
        modelTypes.Add((int)BattleCommon.ePlayerType.eQinglongMonster, "怪物");

        modelCamps.Add((int)ePlayerCamp.eSelf, "我方");
        modelCamps.Add((int)ePlayerCamp.eEnemy, "敌方");

        battleOrders.Add((int)eBattleOrder.EnergyFull, "角色能量满");
        battleOrders.Add((int)eBattleOrder.MagicFull, "法宝能量满");
        battleOrders.Add((int)eBattleOrder.PlaySkill, "播放技能");
		battleOrders.Add((int)eBattleOrder.SwitchCamera, "切换UI镜头");
		battleOrders.Add((int)eBattleOrder.AssistHeroIn, "助战上场");
		battleOrders.Add((int)eBattleOrder.AssistHeroOut, "助战离场");
		battleOrders.Add((int)eBattleOrder.None_Skip, "不显示跳过");
		battleOrders.Add((int)eBattleOrder.ShowBattleCalcView, "结算战斗");
        sayDictionarys.Add((int)eSayDirection.Left, "左");
        sayDictionarys.Add((int)eSayDirection.Right, "右");

        modelDictionarys.Add((int)eDirection.Left, "左");
        modelDictionarys.Add((int)eDirection.Right, "右");

        battleResultMap.Add((int)eBattleResult.Win, "胜利");
        battleResultMap.Add((int)eBattleResult.Lose, "失败");
        battleResultMap.Add((int)eBattleResult.TimesUp, "超时");

        soundTypeMap.Add((int)eSoundType.Bg_Sound, "背景音乐");
        soundTypeMap.Add((int)eSoundType.Effect_Sound, "特效音乐");
        soundTypeMap.Add((int)eSoundType.Role_Voice_Single, "互斥人声");
        soundTypeMap.Add((int)eSoundType.Role_Voice_Mutli, "混合人声");

        // The form opens on CreateRole. OrderTypeName and the visible widgets are set through
        // UpdateView before the popups are filled, so UpdateView must not depend on popup data
        // here.
        curSelectItemCellActionType = (int)eActionType.CreateRole;
        OrderTypeName.text = orderTypes[curSelectItemCellActionType];
        UpdateView();

        // Each map is enumerated to fill its popup with label text and int data. Each popup's
        // value is then set to a default label, which also sets the data that SaveOrderData casts
        // back to an enum.
        foreach (KeyValuePair<int, string> item in orderTypes)
        {
            mOrderTypeList.AddItem(item.Value, item.Key);
        }
        mOrderTypeList.value = orderTypes[(int)eActionType.CreateRole];

        // One model-type map feeds four popups: the main model, the secondary model, and the left
        // and right speakers used by BattleSay steps.
        foreach (KeyValuePair<int, string> item in modelTypes)
        {
            mModelTypeList.AddItem(item.Value, item.Key);
            sModelTypeList.AddItem(item.Value, item.Key);
            leftModelType.AddItem(item.Value, item.Key);
            rightModelType.AddItem(item.Value, item.Key);
        }
        mModelTypeList.value = modelTypes[(int)BattleCommon.ePlayerType.eUserFellow];
        sModelTypeList.value = modelTypes[(int)BattleCommon.ePlayerType.eUserFellow];
        leftModelType.value = modelTypes[(int)BattleCommon.ePlayerType.eUserFellow];
        rightModelType.value = modelTypes[(int)BattleCommon.ePlayerType.eUserFellow];

        foreach (KeyValuePair<int, string> item in modelCamps)
        {
            mModelCampList.AddItem(item.Value, item.Key);
        }
        mModelCampList.value = modelCamps[(int)ePlayerCamp.eSelf];

        foreach (KeyValuePair<int, string> item in battleOrders)
        {
            mBattleOrderList.AddItem(item.Value, item.Key);
        }
        mBattleOrderList.value = battleOrders[(int)eBattleOrder.EnergyFull];

        foreach (KeyValuePair<int, string> item in sayDictionarys)
        {
            mSayDictionaryList.AddItem(item.Value, item.Key);
            sSayDictionaryList.AddItem(item.Value, item.Key);
        }
        mSayDictionaryList.value = sayDictionarys[(int)eSayDirection.Left];
        sSayDictionaryList.value = sayDictionarys[(int)eSayDirection.Left];

        foreach (KeyValuePair<int, string> item in modelDictionarys)
        {
            mModelDictionaryList.AddItem(item.Value, item.Key);
        }
        mModelDictionaryList.value = modelDictionarys[(int)eDirection.Left];

        foreach (KeyValuePair<int, string> item in battleResultMap)
        {
            battleResultList.AddItem(item.Value, item.Key);
        }
        battleResultList.value = battleResultMap[(int)eBattleResult.Win];

        foreach(KeyValuePair<int, string> item in soundTypeMap)
        {
            soundTypeList.AddItem(item.Value, item.Key);
        }
        soundTypeList.value = soundTypeMap[(int)eSoundType.Bg_Sound];

        // Buttons are found by hierarchy path under the scroll view grid. Some buttons are
        // children of other buttons, so renaming or moving any of these objects makes Find return
        // null and the .gameObject access throw.
        UIEventListener.Get(transform.Find("Content/Scroll View/Grid/AddOrderButton").gameObject).onClick = OnAddOrderButton;
        UIEventListener.Get(transform.Find("Content/Scroll View/Grid/AddOrderButton/InsertOrderButton").gameObject).onClick = OnInsertOrderButton;
        UIEventListener.Get(transform.Find("Content/Scroll View/Grid/SaveOrderButton/RemoveOrderButton").gameObject).onClick = OnRemoveOrderButton;
        UIEventListener.Get(transform.Find("Content/Scroll View/Grid/SaveOrderButton").gameObject).onClick = OnSaveOrderButton;
        UIEventListener.Get(transform.Find("Content/Scroll View/Grid/ModelID/CreateModelButton").gameObject).onClick = OnCreateModelButton;
        UIEventListener.Get(transform.Find("Content/Scroll View/Grid/DeleteModelID/DeleteModelButton").gameObject).onClick = OnDeleteModelButton;

        // A selection change in the step popup loads that step into the form through
        // OnOrderListChange.
        EventDelegate.Add(mOrderList.onChange, OnOrderListChange);
        UIEventListener.Get(mOrderList.gameObject).onClick = delegate(GameObject a) 
        {
            mOrderList.ShowPopupList(mOrderList.gameObject);
        };
        UIEventListener.Get(mModelTypeList.gameObject).onClick = delegate(GameObject a) 
        {
            mModelTypeList.ShowPopupList(mModelTypeList.gameObject);
        };
        UIEventListener.Get(sModelTypeList.gameObject).onClick = delegate(GameObject a)
        {
            sModelTypeList.ShowPopupList(sModelTypeList.gameObject);
        };
        UIEventListener.Get(mModelCampList.gameObject).onClick = delegate(GameObject a)
        {
            mModelCampList.ShowPopupList(mModelCampList.gameObject);
        };
        UIEventListener.Get(mBattleOrderList.gameObject).onClick = delegate(GameObject a)
        {
            mBattleOrderList.ShowPopupList(mBattleOrderList.gameObject);
        };
        UIEventListener.Get(mSayDictionaryList.gameObject).onClick = delegate(GameObject a)
        {
            mSayDictionaryList.ShowPopupList(mSayDictionaryList.gameObject);
        };
        UIEventListener.Get(sSayDictionaryList.gameObject).onClick = delegate(GameObject a)
        {
            sSayDictionaryList.ShowPopupList(sSayDictionaryList.gameObject);
        };
        UIEventListener.Get(mModelDictionaryList.gameObject).onClick = delegate(GameObject a)
        {
            mModelDictionaryList.ShowPopupList(mModelDictionaryList.gameObject);
        };
        // The handler is attached each time the type button is clicked, just before the popup
        // opens, so a picked item always routes to ItemCellClickHandler.
        UIEventListener.Get(OrderTypeButton.gameObject).onClick = delegate(GameObject a) 
        {
            mOrderTypeList.SetItemCellClickAction(ItemCellClickHandler);
            mOrderTypeList.ShowPopupList(OrderTypeButton.gameObject);
        };
        UIEventListener.Get(leftModelType.gameObject).onClick = delegate (GameObject a)
        {
            leftModelType.ShowPopupList(leftModelType.gameObject);
        };
        UIEventListener.Get(rightModelType.gameObject).onClick = delegate (GameObject a)
        {
            rightModelType.ShowPopupList(rightModelType.gameObject);
        };
        UIEventListener.Get(battleResultList.gameObject).onClick = delegate (GameObject a)
        {
            battleResultList.ShowPopupList(battleResultList.gameObject);
        };
        UIEventListener.Get(soundTypeList.gameObject).onClick = delegate (GameObject a)
        {
            soundTypeList.ShowPopupList(soundTypeList.gameObject);
        };

        // Registered last, after the battle-order popup has its items and default value.
        EventDelegate.Add(mBattleOrderList.onChange, OnBattleOrderListChange);
    }

    /// <summary>
    /// Shows the widgets listed for the current action type in activeItemList and hides every other
    /// widget in goList. It then handles the dynamic-text sub-editor, asks the table to re-layout,
    /// and for BattleOrder narrows the set again through OnBattleOrderListChange.
    /// </summary>
    private void UpdateView()
    {
        eActionType actionType = (eActionType)curSelectItemCellActionType;
        List<ePlotItem> plotItemList = activeItemList[actionType];
        // Returns early when no widget list is registered for the type, which leaves the
        // previously visible widgets unchanged.
        if (plotItemList == null)
        {
            return;
        }
        foreach (KeyValuePair<ePlotItem, GameObject> item in goList)
        {
            if (plotItemList.Contains(item.Key))
            {
                item.Value.SetActive(true);
            }
            else
            {
                item.Value.SetActive(false);
            }
        }

        if (actionType == eActionType.DynamicText)
        {
            if (AssetManager.Instance == null)
            {
                transform.gameObject.AddComponent<AssetManager>();
            }
            // The prefab is loaded and added under the table only once; later calls reuse the same
            // instance.
            if (partDynamicText == null)
            {
                GameObject prefab = AssetManager.Instance.LoadRes("Assets/PlotEdit/DynamicTextEditor.prefab", typeof(GameObject), false) as GameObject;
                partDynamicText = NGUITools.AddChild(table.gameObject, prefab);
            }
            partDynamicText.SetActive(true);
        }
        else if (partDynamicText != null)
        {
            partDynamicText.SetActive(false);
        }

        // Turning on repositionNow makes the table re-layout after widgets are turned on or off,
        // so hidden rows leave no gaps.
        table.repositionNow = true;

        if (actionType == eActionType.BattleOrder)
        {
            OnBattleOrderListChange();
        }
    }

    /// <summary>
    /// Runs when a type is chosen from the type popup. It switches the form to that type and clears
    /// the skip, stop-game, in-battle and background-sound toggles and both sound path inputs, so
    /// values from the previous type are not saved with the new one. Other fields keep their
    /// contents.
    /// </summary>
    private void ItemCellClickHandler(int id)
    {
        curSelectItemCellActionType = id;
        OrderTypeName.text = orderTypes[curSelectItemCellActionType];
        canNotSkip.value = false;
        noneStopGame.value = false;
        roleModelIsInBattle.value = false;
        isBgSoundToggle.value = false;
        soundManInput.value = string.Empty;
        soundWomanInput.value = string.Empty;
        UpdateView();
    }

    protected override void OnStart()
    {
        base.OnStart();
    }

    protected override void OnUpdate()
    {
        base.OnUpdate();
    }

    /// <summary>
    /// Appends a blank step numbered maxOrder + 1, adds it to both structures and the step popup,
    /// selects it, then saves. SaveOrderData writes the form into whichever config curPlotCfg
    /// refers to at that moment. NewPlot and OnRemoveOrderButton call this with a null argument,
    /// which the method does not use.
    /// </summary>
    private void OnAddOrderButton(GameObject go)
    {
        PlotCfg temp = new PlotCfg();
        temp.stepId = maxOrder + 1;
        AddPlotCfg(temp.stepId, temp);
        mOrderList.AddItem(temp.stepId.ToString(), temp.stepId);
        mOrderList.value = temp.stepId.ToString();
        SaveOrderData();
    }

    /// <summary>
    /// Inserts a blank step at the number typed in the insert field, pushing that step and every
    /// later one up by one. The number must be greater than 0 and less than maxOrder, and empty
    /// text is ignored. Non-numeric text makes int.Parse throw.
    /// </summary>
    private void OnInsertOrderButton(GameObject go)
    {
        if (_AddInsertLabel.value == string.Empty)
        {
            return;
        }
        int value = int.Parse(_AddInsertLabel.value);
        if (value <= 0 || value >= maxOrder)
        {
            return;
        }
        PlotCfg temp = new PlotCfg();
        temp.stepId = value;
        // The loop runs from the end so each shifted step moves into a slot whose old occupant has
        // already moved. Example with steps 1,2,3 and an insert at 2: step 3 becomes 4 and is
        // appended, step 2 becomes 3 and replaces index 2, step 1 is skipped. The new config then
        // fills index 1, giving 1, new 2, 3, 4.
        for (int i = plotCfgList.Count - 1; i >= 0; i--)
        {
            if (plotCfgList[i].stepId >= value)
            {
                plotCfgList[i].stepId += 1;
                AddPlotCfg(plotCfgList[i].stepId, plotCfgList[i]);
            }
        }
        AddPlotCfg(temp.stepId, temp);
        InitOrderPopupList();
        mOrderList.value = temp.stepId.ToString();
    }

    /// <summary>
    /// Deletes the step typed in the remove field and renumbers later steps down by one. The number
    /// must be from 1 to maxOrder inclusive. If the plot becomes empty, a fresh step 1 is added so
    /// the editor always has a step to show.
    /// </summary>
    private void OnRemoveOrderButton(GameObject go)
    {
        if (_RemoveInsertLabel.value == string.Empty)
        {
            return;
        }
        int value = int.Parse(_RemoveInsertLabel.value);
        if (value <= 0 || value > maxOrder)
        {
            return;
        }
        // The Dictionary indexer throws KeyNotFoundException when the key is absent, so this line
        // only gets past a missing step if it is stored with a null value.
        PlotCfg temp = plotCfgDictionary[value];
        if (temp != null)
        {
            // Removing from the list shifts later items down one index. Each item with a larger
            // stepId is then decremented and written back through AddPlotCfg, which puts it under
            // its new key and at index stepId - 1, the index it now occupies.
            plotCfgList.Remove(temp);
            for (int i = 0; i < plotCfgList.Count; i++)
            {
                if (plotCfgList[i].stepId > value)
                {
                    plotCfgList[i].stepId -= 1;
                    AddPlotCfg(plotCfgList[i].stepId, plotCfgList[i]);
                }
            }
            // After the shift, the old highest key (new count + 1) is left over in the dictionary.
            // Example: steps 1,2,3, remove 2, leaves a list of two, so key 3 is dropped.
            plotCfgDictionary.Remove(plotCfgList.Count + 1);
            if (plotCfgList.Count == 0)
            {
                OnAddOrderButton(null);
            }
            InitOrderPopupList();
			// Clears the dynamic text sub-editor, if it was ever created, so it does not keep
			// showing data from the removed step.
			if(partDynamicText)
			{
				DynamicTextView view = partDynamicText.GetComponent<DynamicTextView>();
				if(view)
					view.ResetView();
			}
        }
    }

    private void OnSaveOrderButton(GameObject go)
    {
        SaveOrderData();
    }

    /// <summary>
    /// Builds a one-off CreateRole config from the position, model, type, mark and facing fields
    /// and runs it at once through PlotEventContainer. It previews the role without adding a step
    /// to the plot.
    /// </summary>
    private void OnCreateModelButton(GameObject go)
    {
        PlotCfg cfg = new PlotCfg();
        cfg.actionType = eActionType.CreateRole;
        cfg.posId = _PosIDLabel.value;
        cfg.modelId = _ModelIDLabel.value;
        cfg.playType = (BattleCommon.ePlayerType)(int)mModelTypeList.data;
        cfg.modelMark = _ModelMarkLabel.value;
        cfg.modelDictionary = (eDirection)(int)mModelDictionaryList.data;
        PlotEventContainer.Instance.ExecuteCommond(cfg);
    }

    /// <summary>
    /// Runs a config carrying only the model id and mark to be deleted. actionType is left at
    /// whatever PlotCfg defaults it to.
    /// </summary>
    private void OnDeleteModelButton(GameObject go)
    {
        PlotCfg cfg = new PlotCfg();
        cfg.modelId = _deleteModelID.value;
        cfg.modelMark = _deleteModelMark.value;
        PlotEventContainer.Instance.ExecuteCommond(cfg);
    }

    /// <summary>
    /// Takes over the passed dictionary as plotCfgDictionary. The old dictionary is cleared first,
    /// and later edits change the caller's dictionary object. The list is rebuilt by
    /// AddPlotCfgList, which only appends a step numbered count + 1 or overwrites an existing slot.
    /// It is complete only when the dictionary enumerates steps in ascending order starting at 1.
    /// </summary>
    protected void LoadPlot(Dictionary<int, PlotCfg> mPlotCfgList)
    {
        plotCfgDictionary.Clear();
        plotCfgList.Clear();
        plotCfgDictionary = mPlotCfgList;
        foreach (KeyValuePair<int, PlotCfg> item in plotCfgDictionary)
        {
            AddPlotCfgList(item.Value);
        }
        InitOrderPopupList();
    }

    /// <summary>
    /// Starts an empty plot holding the single step created by OnAddOrderButton and labels the file
    /// "New Plot" until it is saved under a name.
    /// </summary>
    protected void NewPlot()
    {
        plotCfgDictionary.Clear();
        plotCfgList.Clear();
        OnAddOrderButton(null);
        InitOrderPopupList();
        _FileNameLabel.text = "New Plot";
    }

    /// <summary>
    /// data is null when nothing is selected. UpdateView runs before SetOrderData so that a
    /// DynamicText step has its sub-editor created by the time SetOrderData tries to fill it.
    /// </summary>
    private void OnOrderListChange()
    {
        if (mOrderList.data != null)
        {
            PlotCfg plotCfg = plotCfgDictionary[(int)mOrderList.data];
            curSelectItemCellActionType = (int)plotCfg.actionType;
            UpdateView();
            SetOrderData(plotCfg);
        }
    }

    /// <summary>
    /// Only for BattleOrder steps: shows just the battleOrderList widgets registered for the
    /// selected battle order and hides the rest. It then re-enables and re-lays out the table and
    /// resets the battle-result popup to Win.
    /// </summary>
    private void OnBattleOrderListChange()
    {
        eActionType actionType = (eActionType)curSelectItemCellActionType;
        if (actionType != eActionType.BattleOrder)
        {
            return;
        }
        // The popup's data is the int key added in OnAwake, cast back to eBattleOrder to find its
        // widget list.
        eBattleOrder batteOrderType = (eBattleOrder)(int)mBattleOrderList.data;
        List<ePlotItem> plotItemList = battleOrderItemList[batteOrderType];
        if (plotItemList == null)
        {
            return;
        }
        foreach (KeyValuePair<ePlotItem, GameObject> item in battleOrderList)
        {
            if (plotItemList.Contains(item.Key))
            {
                item.Value.SetActive(true);
            }
            else
            {
                item.Value.SetActive(false);
            }
        }
        table.enabled = true;
        table.repositionNow = true;
        battleResultList.value = battleResultMap[(int)eBattleResult.Win];
    }

    /// <summary>
    /// Rebuilds the step popup from plotCfgList in index order and selects the last step. Callers
    /// that want a different step, such as OnInsertOrderButton, set mOrderList.value again
    /// afterwards.
    /// </summary>
    protected void InitOrderPopupList()
    {
        mOrderList.Clear();
        foreach (PlotCfg item in plotCfgList)
        {
            mOrderList.AddItem(item.stepId.ToString(), item.stepId);
        }
        if (mOrderList.items.Count > 0)
        {
            mOrderList.value = mOrderList.items[mOrderList.items.Count - 1];
        }
    }


    /// <summary>
    /// Writes the config under stepId in the dictionary, replacing any entry already there, and
    /// then places it in the list through AddPlotCfgList. Callers must set value.stepId to the same
    /// stepId so both structures agree.
    /// </summary>
    protected void AddPlotCfg(int stepId ,PlotCfg value)
    {
        if (plotCfgDictionary.ContainsKey(stepId))
        {
            plotCfgDictionary[stepId] = value;
        }
        else
        {
            plotCfgDictionary.Add(stepId, value);
        }
        AddPlotCfgList(value);
    }

    /// <summary>
    /// Appends when stepId is exactly one past the end and overwrites index stepId - 1 when that
    /// slot exists. Any other stepId, such as 0 or a gap like 5 in a list of 3, is silently not
    /// added to the list.
    /// </summary>
    protected void AddPlotCfgList(PlotCfg value)
    {
        if (value.stepId == plotCfgList.Count + 1)
        {
            plotCfgList.Add(value);
        }
        else if (value.stepId <= plotCfgList.Count)
        {
            plotCfgList[value.stepId - 1] = value;
        }
        
    }

    /// <summary>
    /// Returns the last step. An empty list makes the index -1 and throws
    /// ArgumentOutOfRangeException.
    /// </summary>
    protected PlotCfg GetMaxOrderPlotCfg()
    {
        return plotCfgList[plotCfgList.Count - 1];
    }

    /// <summary>
    /// Copies the form into curPlotCfg and does nothing when no step has been loaded. The order id,
    /// delay and all type-specific fields are read for every type. BattleSay, PlaySound and
    /// AssistEnter save only their own fields and return. All other types save the general field
    /// set below.
    /// </summary>
    private void SaveOrderData()
    {
        if (curPlotCfg == null)
        {
            return;
        }
        // int.Parse throws FormatException on empty or non-numeric text. This applies here and to
        // the guide, say time, effect time and angle fields below, so those inputs must hold
        // integers before saving.
        curPlotCfg.stepId = int.Parse(_OrderIDLabel.text);
        curPlotCfg.delayTime = int.Parse(_DelayTimeLabel.value);
        curPlotCfg.isStopLastFrame = _IsStopLastFrame.value;
        curPlotCfg.actionType = (eActionType)curSelectItemCellActionType;
        curPlotCfg.isInstant = isInstantAction.value;
        if (curPlotCfg.actionType == eActionType.BattleSay)
        {
            curPlotCfg.fontStyle = fontStyleInput.value;
            // BattleSay numeric fields use TryParse, so empty or invalid text is saved as 0
            // instead of throwing.
            int fontSize = 0;
            int.TryParse(fontSizeInput.value, out fontSize);
            curPlotCfg.fontSize = fontSize;
            curPlotCfg.fontColor = fontColorInput.value;
            int showCharCount = 0;
            int.TryParse(showCharCountInput.value, out showCharCount);
            curPlotCfg.showCharCount = showCharCount;

            int fontPaddingY = 0;
            int.TryParse(paddingInput.value, out fontPaddingY);
            curPlotCfg.fontPaddingY = fontPaddingY;

            int showTime = 0;
            int.TryParse(showTimeInput.value, out showTime);
            curPlotCfg.showTime = showTime;
            curPlotCfg.isBossMode = isBossModelToggle.value;
            int leftModelId = 0;
            int.TryParse(leftModelIdInput.value, out leftModelId);
            curPlotCfg.leftModelId = leftModelId;
            curPlotCfg.leftModelType = (BattleCommon.ePlayerType)(int)leftModelType.data;
            curPlotCfg.leftSayText = leftSayTextInput.value;
            int rightModelId = 0;
            int.TryParse(rightModelIdInput.value, out rightModelId);
            curPlotCfg.rightModelId = rightModelId;
            curPlotCfg.rightModelType = (BattleCommon.ePlayerType)(int)rightModelType.data;
            curPlotCfg.rightSayText = rightSayTextInput.value;
            return;
        }
        else if (curPlotCfg.actionType == eActionType.PlaySound)
        {
            curPlotCfg.soundType = (eSoundType)(int)soundTypeList.data;
            curPlotCfg.playType = (BattleCommon.ePlayerType)(int)mModelTypeList.data;
            curPlotCfg.soundManPath = soundManInput.value;
            curPlotCfg.soundWomanPath = soundWomanInput.value;
            return;
        }
        else if (curPlotCfg.actionType == eActionType.AssistEnter)
        {
            curPlotCfg.continueTime = _ContinueTimeLabel.value;
            curPlotCfg.assistHeadPic = assistHeadPicInput.value;
            curPlotCfg.assistNamePic = assistNamePicInput.value;
            return;
        }
        // Every non-special type saves this whole set, including fields its widgets may hide, so
        // hidden fields keep whatever text the form last held.
        curPlotCfg.guideId = int.Parse(_GuideIdLabel.value);
        curPlotCfg.modelId = _ModelIDLabel.value;
        curPlotCfg.modelMark = _ModelMarkLabel.value;
        curPlotCfg.modelName = _ModelNameLabel.value;
        curPlotCfg.modelDictionary = (eDirection)(int)mModelDictionaryList.data;
        curPlotCfg.posId = _PosIDLabel.value;
        curPlotCfg.sayText = _SayTextLabel.value;
        curPlotCfg.sayDelayTime = int.Parse(_SayTimeLabel.value);
        curPlotCfg.soundName = _SoundNameLabel.value;
        curPlotCfg.actionName = _ActionNameLabel.value;
        curPlotCfg.effectName = _EffectNameLabel.value;
        curPlotCfg.effectBind = _EffectBindLabel.value;
        curPlotCfg.effectPostion = _EffectPostionLabel.value;
        curPlotCfg.effectDelayTime = int.Parse(_EeffectDisappearTimeLabel.value);
        curPlotCfg.movedesPosId = _MovedesPosIdLabel.value;
        curPlotCfg.playAngle = int.Parse(_PlayAngleLabel.value);
        curPlotCfg.cameraPX = _CameraPXLabel.value;
        curPlotCfg.cameraPY = _CameraPYLabel.value;
        curPlotCfg.cameraPZ = _CameraPZLabel.value;
        curPlotCfg.cameraRX = _CameraRXLabel.value;
        curPlotCfg.cameraRY = _CameraRYLabel.value;
        curPlotCfg.cameraRZ = _CameraRZLabel.value;
        curPlotCfg.cameraTweenTime = _CameraTweenTimeLabel.value;
        curPlotCfg.playType = (BattleCommon.ePlayerType)(int)mModelTypeList.data;
        curPlotCfg.sayDictionary = (eSayDirection)(int)mSayDictionaryList.data;
        curPlotCfg.blankScreenTime = _ShowChangeTimeLabel.value;
        curPlotCfg.continueTime = _ContinueTimeLabel.value;
        curPlotCfg.hideChangeTime = _HideChangeTimeLabel.value;
        curPlotCfg.modelCamp = (ePlayerCamp)(int)mModelCampList.data;
        curPlotCfg.battleOrder = (eBattleOrder)(int)mBattleOrderList.data;
        curPlotCfg.skillName = _SkillNameLabel.value;
        curPlotCfg.isShowSkip = _IsShowSkipToggle.value ? 1 : 0;
        curPlotCfg.cameraAnimationName = _CameraAnimationLabel.value;
        curPlotCfg.cameraAnimationTime = _CameraAnimationTimeLabel.value;
        curPlotCfg.use3DMode = use3DMode.value;
        curPlotCfg.roleModelIsInBattle = roleModelIsInBattle.value;
        curPlotCfg.cameraSize = cameraSize.value;
        // float.Parse uses the current culture, so the accepted decimal separator depends on the
        // machine's locale.
        curPlotCfg.emptyTime = float.Parse(_EmptyTimeLabel.value);
        curPlotCfg.animationFile = _AnimationLabel.value;
        curPlotCfg.isStopLastFrame = _IsStopLastFrame.value;
        curPlotCfg.result = (eBattleResult)(int)battleResultList.data;
        // The dynamic text config is read from the sub-editor only for DynamicText steps, and only
        // if the sub-editor was created and has its view component.
        if (curSelectItemCellActionType == (int)eActionType.DynamicText)
        {
            if (partDynamicText != null)
            {
                DynamicTextView dynamicTextView = partDynamicText.GetComponent<DynamicTextView>();
                if (dynamicTextView != null)
                {
                    curPlotCfg.dynamicTextCfg = dynamicTextView.GetDynamicTextCfg();
                }
            }
        }
        curPlotCfg.sModelId = sModelIDLabel.value;
        curPlotCfg.sModelName = sModelNameLabel.value;
        curPlotCfg.sModelMark = sModelMarkLabel.value;
        curPlotCfg.sModelType = (BattleCommon.ePlayerType)(int)sModelTypeList.data;
        curPlotCfg.sSayDictionary = (eSayDirection)(int)sSayDictionaryList.data;
        curPlotCfg.sUse3DMode = sUse3DMode.value;
        curPlotCfg.sCameraSize = sCameraSize.value;
        curPlotCfg.canNotSkip = canNotSkip.value;
        curPlotCfg.sActionName = sActionNameLabel.value;
        curPlotCfg.noneStopGame = noneStopGame.value;
        curPlotCfg.soundManPath = soundManInput.value;
        curPlotCfg.soundWomanPath = soundWomanInput.value;
    }

    /// <summary>
    /// Makes plotCfg the current config and fills every form field from it, whatever its type, so
    /// switching type later still shows the stored values. Enum fields are shown by looking up
    /// their label in the OnAwake maps, which throws for a value with no entry.
    /// </summary>
    private void SetOrderData(PlotCfg plotCfg)
    {
        if (plotCfg == null)
        {
            return;
        }
        curPlotCfg = plotCfg;
        _OrderIDLabel.text = plotCfg.stepId.ToString();
        _DelayTimeLabel.value = plotCfg.delayTime.ToString();
        _GuideIdLabel.value = plotCfg.guideId.ToString();
        _ModelIDLabel.value = plotCfg.modelId.ToString();
        _ModelMarkLabel.value = plotCfg.modelMark;
        _ModelNameLabel.value = plotCfg.modelName;
        mModelDictionaryList.value = modelDictionarys[(int)plotCfg.modelDictionary];
        _PosIDLabel.value = plotCfg.posId;
        _SayTextLabel.value = plotCfg.sayText;
        _SayTimeLabel.value = plotCfg.sayDelayTime.ToString();
        _SoundNameLabel.value = plotCfg.soundName;
        _ActionNameLabel.value = plotCfg.actionName;
        _EffectNameLabel.value = plotCfg.effectName;
        _EffectBindLabel.value = plotCfg.effectBind;
        _EeffectDisappearTimeLabel.value = plotCfg.effectDelayTime.ToString();
        _EffectPostionLabel.value = plotCfg.effectPostion;
        _MovedesPosIdLabel.value = plotCfg.movedesPosId;
        _PlayAngleLabel.value = plotCfg.playAngle.ToString();
        _CameraPXLabel.value = plotCfg.cameraPX;
        _CameraPYLabel.value = plotCfg.cameraPY;
        _CameraPZLabel.value = plotCfg.cameraPZ;
        _CameraRXLabel.value = plotCfg.cameraRX;
        _CameraRYLabel.value = plotCfg.cameraRY;
        _CameraRZLabel.value = plotCfg.cameraRZ;
        _CameraTweenTimeLabel.value = plotCfg.cameraTweenTime;
        // Sets the type and its label but does not call UpdateView; OnOrderListChange calls
        // UpdateView before this method.
        curSelectItemCellActionType = (int)plotCfg.actionType;
        OrderTypeName.text = orderTypes[curSelectItemCellActionType];
        mModelTypeList.value = modelTypes[(int)plotCfg.playType];
        mSayDictionaryList.value = sayDictionarys[(int)plotCfg.sayDictionary];
        _ShowChangeTimeLabel.value = plotCfg.blankScreenTime.ToString();
        _ContinueTimeLabel.value = plotCfg.continueTime.ToString();
        _HideChangeTimeLabel.value = plotCfg.hideChangeTime.ToString();
        mModelCampList.value = modelCamps[(int)plotCfg.modelCamp];
        mBattleOrderList.value = battleOrders[(int)plotCfg.battleOrder];
        // Reads the battle order back from the popup's data after setting its label, so the config
        // holds exactly the key the popup selected.
        curPlotCfg.battleOrder = (eBattleOrder)(int)mBattleOrderList.data;
        _SkillNameLabel.value = curPlotCfg.skillName;
        _IsShowSkipToggle.value = (curPlotCfg.isShowSkip == 1) ? true : false;
        _CameraAnimationLabel.value = curPlotCfg.cameraAnimationName;
        _CameraAnimationTimeLabel.value = curPlotCfg.cameraAnimationTime;
        use3DMode.value = curPlotCfg.use3DMode;
        isInstantAction.value = curPlotCfg.isInstant;
        roleModelIsInBattle.value = curPlotCfg.roleModelIsInBattle;
        cameraSize.value = curPlotCfg.cameraSize;
        _EmptyTimeLabel.value = curPlotCfg.emptyTime.ToString();
        _AnimationLabel.value = curPlotCfg.animationFile;
        _IsStopLastFrame.value = curPlotCfg.isStopLastFrame;
        // The sub-editor is filled only when the config has dynamic text data and the sub-editor
        // already exists. Otherwise it keeps its previous contents.
        if (curPlotCfg.dynamicTextCfg != null)
        {
            if (partDynamicText != null)
            {
                DynamicTextView dynamicTextView = partDynamicText.GetComponent<DynamicTextView>();
                if (dynamicTextView != null)
                {
                    dynamicTextView.InitView(curPlotCfg.dynamicTextCfg);
                }
            }
        }
        sModelIDLabel.value = plotCfg.sModelId;
        sModelNameLabel.value = plotCfg.sModelName;
        sModelMarkLabel.value = plotCfg.sModelMark;
        sModelTypeList.value = modelTypes[(int)plotCfg.sModelType];
        sSayDictionaryList.value = sayDictionarys[(int)plotCfg.sSayDictionary];
        sUse3DMode.value = plotCfg.sUse3DMode;
        sCameraSize.value = plotCfg.sCameraSize;
        sActionNameLabel.value = plotCfg.sActionName;
        canNotSkip.value = plotCfg.canNotSkip;
        noneStopGame.value = plotCfg.noneStopGame;
        battleResultList.value = battleResultMap[(int)plotCfg.result];
        fontStyleInput.value = plotCfg.fontStyle;
        fontSizeInput.value = plotCfg.fontSize.ToString();
        fontColorInput.value = plotCfg.fontColor.ToString();
        showCharCountInput.value = plotCfg.showCharCount.ToString();
        paddingInput.value = plotCfg.fontPaddingY.ToString();
        showTimeInput.value = plotCfg.showTime.ToString();
        isBossModelToggle.value = plotCfg.isBossMode;
        leftModelIdInput.value = plotCfg.leftModelId.ToString();
        leftModelType.value = modelTypes[(int)plotCfg.leftModelType];
        leftSayTextInput.value = plotCfg.leftSayText;
        rightModelIdInput.value = plotCfg.rightModelId.ToString();
        rightModelType.value = modelTypes[(int)plotCfg.rightModelType];
        rightSayTextInput.value = plotCfg.rightSayText;
        assistHeadPicInput.value = plotCfg.assistHeadPic;
        assistNamePicInput.value = plotCfg.assistNamePic;
        soundTypeList.value = soundTypeMap[(int)plotCfg.soundType];
        soundManInput.value = plotCfg.soundManPath;
        soundWomanInput.value = plotCfg.soundWomanPath;
    }
}
