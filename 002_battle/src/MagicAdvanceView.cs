/*
 * Drives the magic advancement panel. ShowSelectMagicView stores the chosen magic ID and success
 * callback, binds widgets under the root's "Evolution" child on the first call, and then ShowView
 * reads the magic's config. When the config names no next-stage magic, only the top panel is
 * filled; otherwise the before and after panels and the cost strip are filled. The advance button
 * checks costs locally and sends the request, and the reply starts a timed effect chain that ends
 * by invoking the success callback and asking MagicMainLogic to refresh. Preview models are cached
 * by model ID between shows, and DestroyView releases them and resets those IDs.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using GameFramework;
using NSGameData;
using UIEventSystem;
/// <summary>
/// Holds no state of its own beyond the fields below; each field is filled either once in
/// BindElement or on every ShowView.
/// </summary>
public class MagicAdvanceView : MagicBaseView
{
    /// <summary>
    /// Pooled prefab that supplies each material slot in the bottom grid when no slot with the
    /// expected name exists yet.
    /// </summary>
    const string CostItem_Path = "Assets/UIPrefab/MainCity/RoleInfo/Player/Magic/MagicNew/Part_MagicSpeedItem.prefab";

    /// <summary>
    /// Passed to the success callback when the effect chain finishes.
    /// </summary>
    const string m_SuccessSpriteName = "MagicEvolutionSucc";

    /// <summary>
    /// Assigned only on the first ShowSelectMagicView call; every other method reads it, so that
    /// call must come first.
    /// </summary>
    GameObject m_Root;
    /// <summary>
    /// Re-read from MagicUtil on every ShowView, so the panel always reflects the magic's current
    /// level and aptitude.
    /// </summary>
    tagItemData m_CurMagicData;
    
    // 当前法宝的ID
    string m_CurMagicID;
    // 进阶成功的回调
    Action<string> m_SuccessAction;

    // 进阶按钮
    GameObject m_AdvanceBtn;

    UILabel m_PreMagicName;
    UITexture m_PreMagicIcon;
    UILabel m_PreMagicAptitude;
    UILabel m_PreMagicFightValue;
    UISprite m_PreMagicGrade;

    UILabel m_NextMagicName;
    UITexture m_NextMagicIcon;
    UILabel m_NextMagicAptitude;
    UILabel m_NextMagicFightValue;
    UISprite m_NextMagicGrade;


    #region 进阶底部消耗道具显示

    // 进阶消耗
    string m_CostItemName = "item_{0}";
    /// <summary>
    /// Rebuilt on each ShowCostItems call with only the visible material slots; ShowEffect toggles
    /// their "fx_jinhua" child.
    /// </summary>
    List<GameObject> m_CostItems = new List<GameObject>();

    GameObject m_GridObject;
    UIGrid m_GridComponent;


    UITexture m_CostIcon;
    UILabel m_CostCount;

    #endregion

    #region  进阶特效

    // 进阶特效
    // 进阶前模型下的展示
    UIWidget m_PreModelShowWidget;
    /// <summary>
    /// Parent widget for the after-advancement model, mirroring m_PreModelShowWidget for the before
    /// side.
    /// </summary>
    UIWidget m_NextModelShowWidget;
    // 进阶前法宝特效
    GameObject m_PreEffect;
    // 进阶后特效
    GameObject m_NextEffect;
    // 拖尾特效
    GameObject m_TrailRender;
    /// <summary>
    /// Moves the trail effect from the before side toward the after side; its finish callback
    /// drives the later steps of ShowEffect.
    /// </summary>
    TweenPosition m_TrailTweenPos;

    #endregion

    #region 进阶前法宝大模型显示

    // 展示进阶前所需的对象：大模型等
    int m_PreMagicModelID = 0;
    /// <summary>
    /// Model ID currently built for each side; zero means none, so the next show always builds a
    /// new model.
    /// </summary>
    int m_NextMagicModelID = 0;
    GameObject m_PreMagicModel;
    GameObject m_NextMagicModel;

    #endregion


    #region 顶级显示

    GameObject m_AdvanceTop;
    UILabel m_TopMagicName;
    UITexture m_TopMagicIcon;
    UILabel m_TopMagicAptitude;
    UILabel m_TopMagicFightValue;
    UISprite m_TopMagicGrade;
    /// <summary>
    /// Parent widget for the single model shown when the magic cannot advance further.
    /// </summary>
    UIWidget m_TopShowWidget;

    #endregion

    /// <summary>
    /// 隐藏view
    /// </summary>
    public void HideView()
    {
        // Deactivating the root first hides the panel before DestroyView tears down the preview
        // models.
        m_Root.SetActive(false);

        DestroyView();
    }

    //销毁
    public void DestroyView()
    {
        //模型的隐藏替换
        if (null != m_PreMagicModel)
            GameObject.Destroy(m_PreMagicModel);
        // Both models are destroyed and their IDs reset to zero, so the next ShowPreMagicView and
        // ShowNestMagicView see a changed ID and rebuild.
        if (null != m_NextMagicModel)
            GameObject.Destroy(m_NextMagicModel);
        m_PreMagicModel = null;
        m_NextMagicModel = null;
        m_PreMagicModelID = 0;
        m_NextMagicModelID = 0;
    }

    /// <summary>
    /// 外界直接调动该方法修改界面
    /// </summary>
    /// <param name="root"></param>
    /// <param name="magicID"></param>
    /// <param name="action"></param>
    public void ShowSelectMagicView(GameObject root, string magicID, Action<string> action)
    {
        // The ID and callback are replaced on every call, even when the widgets were already
        // bound.
        m_CurMagicID = magicID;
        m_SuccessAction = action;

        // Widgets are bound only once; on later calls the root argument is ignored and the first
        // root's "Evolution" child is reused.
        if (null == m_Root)
        {
            m_Root = root.FindCom("Evolution");
            BindElement();
        }

        m_Root.SetActive(true);
        ShowView();
    }

    /// <summary>
    /// 选中法宝之后的回调，父类接口
    /// </summary>
    /// <param name="par"></param>
    public void SetInheritSelectMagic(object par) { }




    /// <summary>
    /// Caches every widget path the view needs and wires the advance button; it runs once, so the
    /// paths must exist under "Evolution" at that time.
    /// </summary>
    void BindElement()
    {
        m_AdvanceBtn = m_Root.FindCom("BottemPanel/Speed/Btn_Strengthen");

        // 前段图标显示
        m_PreMagicName = m_Root.FindThenScript<UILabel>("Before/Name");
        m_PreMagicIcon = m_Root.FindThenScript<UITexture>("Before/Pic");

        m_PreMagicAptitude = m_Root.FindThenScript<UILabel>("Before/Credentials");
        m_PreMagicFightValue = m_Root.FindThenScript<UILabel>("Before/Fighting/Num");
        m_PreMagicGrade = m_Root.FindThenScript<UISprite>("Before/Grade");

        m_PreEffect = m_Root.FindCom("Before/fx_qianghua_01");
        // Both effect objects start hidden, and ShowEffect switches them on in sequence.
        m_PreEffect.SetActive(false);
        m_TrailRender = m_Root.FindCom("Before/fx_tuowei");
        // The tween is fetched before the trail object is deactivated, so ShowEffect can later
        // reset and replay it.
        m_TrailTweenPos = m_TrailRender.GetComponent<TweenPosition>();
        m_TrailRender.SetActive(false);

        m_NextMagicName = m_Root.FindThenScript<UILabel>("After/Name");
        m_NextMagicIcon = m_Root.FindThenScript<UITexture>("After/Pic");

        m_NextMagicAptitude = m_Root.FindThenScript<UILabel>("After/Credentials");
        m_NextMagicFightValue = m_Root.FindThenScript<UILabel>("After/Fighting/Num");
        m_NextMagicGrade = m_Root.FindThenScript<UISprite>("After/Grade");

        m_NextEffect = m_Root.FindCom("After/fx_UI_jinghui_01");
        m_NextEffect.SetActive(false);

        m_GridObject = m_Root.FindCom("BottemPanel/Table");
        m_GridComponent = m_GridObject.GetComponent<UIGrid>();
        m_CostIcon = m_Root.FindThenScript<UITexture>("BottemPanel/Speed/icon");
        m_CostCount = m_Root.FindThenScript<UILabel>("BottemPanel/Speed/number");

        m_PreModelShowWidget = m_Root.FindThenScript<UISprite>("Before/Bg");
        m_NextModelShowWidget = m_Root.FindThenScript<UISprite>("After/Bg");


        m_AdvanceTop = m_Root.FindCom("TopLevel");
        m_TopMagicName = m_AdvanceTop.FindThenScript<UILabel>("TopLevelMagic/Name");
        m_TopMagicIcon = m_AdvanceTop.FindThenScript<UITexture>("TopLevelMagic/Pic");

        m_TopMagicAptitude = m_AdvanceTop.FindThenScript<UILabel>("TopLevelMagic/Credentials");
        m_TopMagicFightValue = m_AdvanceTop.FindThenScript<UILabel>("TopLevelMagic/Fighting/Num");
        m_TopMagicGrade = m_AdvanceTop.FindThenScript<UISprite>("TopLevelMagic/Grade");

        m_TopShowWidget = m_AdvanceTop.FindThenScript<UIWidget>("TopLevelMagic/Bg");

        // Assigning onClick replaces any earlier handler on the button, and BindElement runs once,
        // so exactly one click handler is attached.
        UIEventListener.Get(m_AdvanceBtn).onClick = (GameObject a) =>
        {
            ClickAdvanceBtnEvent();
        };


    }


    void ShowView()
    {
        m_CurMagicData = MagicUtil.GetMagicByID(m_CurMagicID);
        // The cast leaves curMagicCfg null if the config is not a MagicCfg, and the next line then
        // dereferences it.
        MagicCfg curMagicCfg = ItemCfgHelper.instance.GetConfig(m_CurMagicData.modelId) as MagicCfg;

        // An empty or "0" upMagic means no next stage, so the top panel is shown alone; the same
        // test appears in ShowNestMagicView.
        if (string.IsNullOrEmpty(curMagicCfg.upMagic) || curMagicCfg.upMagic == "0")
        {
            m_AdvanceTop.SetActive(true);
            m_Root.FindCom("Before").SetActive(false);
            m_Root.FindCom("After").SetActive(false);
            m_Root.FindCom("BottemPanel").SetActive(false);
            m_Root.FindCom("Arrow").SetActive(false);

            ShowTopMagciView();
        }
        else
        {
            m_AdvanceTop.SetActive(false);
            m_Root.FindCom("Before").SetActive(true);
            m_Root.FindCom("After").SetActive(true);
            m_Root.FindCom("BottemPanel").SetActive(true);
            m_Root.FindCom("Arrow").SetActive(true);

            ShowPreMagicView();
            // The cost strip is filled only in the advanceable branch, because the top branch
            // hides BottemPanel.
            ShowCostItems();
        }
    }

    void ShowTopMagciView()
    {
        MagicCfg curCfg = ItemCfgHelper.instance.GetConfig(m_CurMagicData.modelId) as MagicCfg;

        m_TopMagicName.text = curCfg.name;
        // The top model is added on every ShowView with no ID cache and is not tracked for
        // DestroyView, unlike the before and after models.
        MagicUtil.AddMagicModel(m_TopShowWidget, curCfg.modleId, m_TopMagicIcon.transform);

        int aptitude = m_CurMagicData.GetAptitude();
        m_TopMagicAptitude.text = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("826").Text + aptitude;
        m_TopMagicGrade.spriteName = curCfg.qualityName;
        // The fight value comes from the current level and aptitude combined with this config's
        // uplevel.
        m_TopMagicFightValue.text = MagicUtil.GetMagicFightValue(m_CurMagicData.GetLevel(), aptitude, curCfg.uplevel).ToString();
    }


    void ShowPreMagicView()
    {
        MagicCfg baseCfg = ItemCfgHelper.instance.GetConfig(m_CurMagicData.modelId) as MagicCfg;

        m_PreMagicName.text = baseCfg.name;
        // The model is rebuilt only when the model ID changes, so repeated shows of the same magic
        // keep the existing instance.
        if (m_PreMagicModelID != baseCfg.modleId)
        {
            m_PreMagicModelID = baseCfg.modleId;
            GameObject.Destroy(m_PreMagicModel);
            m_PreMagicModel = null;
            m_PreMagicModel = MagicUtil.AddMagicModel(m_PreModelShowWidget, baseCfg.modleId, m_PreMagicIcon.transform);
        }


        if (null != m_PreMagicModel)
        {
            // The lambda reads m_PreMagicModel when it runs one frame later, so it acts on
            // whichever model the field holds at that point.
            TimerManager.Instance.CallAtNextFrame(() =>
            {
                Animator tempAnim = m_PreMagicModel.GetComponent<Animator>();
                if (null != tempAnim)
                {
                    tempAnim.Play("stand");
                }
                else
                {
                    GameDebug.Log(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("814").Text + baseCfg.modleId + " ,没有animator组件。。。");
                }
            }, null);
        }


        int aptitude = m_CurMagicData.GetAptitude();
        m_PreMagicAptitude.text = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("826").Text + aptitude;
        m_PreMagicGrade.spriteName = baseCfg.qualityName;
        m_PreMagicFightValue.text = MagicUtil.GetMagicFightValue(m_CurMagicData.GetLevel(), aptitude, baseCfg.uplevel).ToString();


        // The after panel is filled from the same base config, following its upMagic link to the
        // next stage.
        ShowNestMagicView(baseCfg);
    }

    void ShowNestMagicView(MagicCfg cfg)
    {
        if (string.IsNullOrEmpty(cfg.upMagic) || cfg.upMagic == "0")
        {
            GameDebug.LogError("没有进阶法宝或没有课进阶法宝配置");
            return;
        }
        // upMagic holds the next stage's config ID as text; it is parsed here only after the guard
        // has ruled out empty and "0".
        MagicCfg baseCfg = ItemCfgHelper.instance.GetConfig(int.Parse(cfg.upMagic)) as MagicCfg;

        m_NextMagicName.text = baseCfg.name;
        if (m_NextMagicModelID != baseCfg.modleId)
        {
            m_NextMagicModelID = baseCfg.modleId;
            GameObject.Destroy(m_NextMagicModel);
            m_NextMagicModel = null;
            m_NextMagicModel = MagicUtil.AddMagicModel(m_NextModelShowWidget, baseCfg.modleId, m_NextMagicIcon.transform);
        }

        if (null != m_NextMagicModel)
        {
            TimerManager.Instance.CallAtNextFrame(() =>
            {
                Animator tempAnim = m_NextMagicModel.GetComponent<Animator>();
                if (null != tempAnim)
                {
                    tempAnim.Play("stand");
                }
                else
                {
                    GameDebug.Log(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("814").Text + baseCfg.modleId + " ,没有animator组件。。。");
                }
            }, null);
        }

        int aptitude = m_CurMagicData.GetAptitude();
        m_NextMagicAptitude.text = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("826").Text + aptitude;
        m_NextMagicGrade.spriteName = baseCfg.qualityName;
        // The preview reuses the current magic's level and aptitude with the next config's
        // uplevel, so only the uplevel term differs from the before panel.
        m_NextMagicFightValue.text = MagicUtil.GetMagicFightValue(m_CurMagicData.GetLevel(), aptitude, baseCfg.uplevel).ToString();
    }


    /// <summary>
    /// Every cost entry except the last is a material slot in the grid, and the last entry goes to
    /// the Speed icon and count. For example, with 3 entries, slots item_0 and item_1 are shown and
    /// the third fills m_CostIcon.
    /// </summary>
    void ShowCostItems()
    {
        m_CostItems.Clear();
        List<TagItemInfo> costItemIDs = MagicUtil.GetAdvanceCost(m_CurMagicData.modelId);
        for (int i = 0; i < costItemIDs.Count - 1; i++)
        {
            string goName = string.Format(m_CostItemName, i);
            // Slots are looked up by name first and created from the pool only when missing, so
            // earlier slots are reused between shows.
            GameObject addObj = m_GridObject.FindCom(goName);
            if (null == addObj)
            {
                addObj = GameFramework.UIPoolManager.Instance.GetUIPrefab(CostItem_Path, ViewID.UI_MagicNew);
                UIUtility.AddChildToTarget(m_GridObject, addObj);
                addObj.name = goName;
            }

            addObj.SetActive(true);

            TagItemInfo cost = costItemIDs[i];
            BaseItemCfg cfg = ItemCfgHelper.instance.GetConfig(cost.itemID);
            string quality = SpriteUtil.GetGoodsQuality(cfg.quality);
            addObj.FindThenScript<UISprite>("Frame").spriteName = quality;

            long count = GameData.Instance.GetItemCountByModelId(cost.itemID);
            // When the material is the same model as the magic being advanced and that magic is
            // not the main role's current one, one copy is subtracted. For example, if the player
            // owns 3, the slot shows 2 and not 3.
            if (cost.itemID == m_CurMagicData.modelId && GameData.MainRole.GetMagic().id != m_CurMagicData.id)
            {
                count -= 1;
            }
            addObj.FindThenScript<UILabel>("Num").text = count + "/" + cost.itemNum;
            GameUtil.LoadItemIcon(addObj.FindThenScript<UITexture>("Icon"), cost.itemID);
            addObj.ReuseOrAdd<MagicCostItem>().ShowItem(cost.itemID);

            m_CostItems.Add(addObj);
        }

        int count1 = m_GridObject.transform.childCount;
        // Slots at indices from the material count up to the grid's child count are hidden.
        // Math.Max keeps the start index at zero or above.
        for (int i = Math.Max(costItemIDs.Count - 1, 0); i < count1; i++)
        {
            string goName = string.Format(m_CostItemName, i);
            GameObject addObj = m_GridObject.FindCom(goName);
            if(null != addObj)
            {
                addObj.SetActive(false);
            }
            
        }
        // repositionNow asks the UIGrid to lay out the visible slots again after slots were shown
        // or hidden.
        m_GridComponent.repositionNow = true;

        TagItemInfo cost2 = costItemIDs[costItemIDs.Count - 1];
        long count2 = MagicUtil.GetCostCountOwner(cost2.itemID);
        // The number is wrapped in NGUI colour markup: red when the owned amount from
        // GetCostCountOwner is below the required amount, and another colour otherwise.
        if (count2 < cost2.itemNum)
            m_CostCount.text = "[FF0000]" + cost2.itemNum;
        else
            m_CostCount.text = "[FFBB00]" + cost2.itemNum;

        GameUtil.LoadItemIcon(m_CostIcon, cost2.itemID);
    }

    void ClickAdvanceBtnEvent()
    {
        // The cost list is fetched again rather than reused from ShowCostItems, so the check uses
        // current data.
        List<TagItemInfo> costItemIDs = MagicUtil.GetAdvanceCost(m_CurMagicData.modelId);

        TagItemInfo cost1 = costItemIDs[costItemIDs.Count - 1];
        // Execution stops here when checkEnoughByType returns true for the last cost entry.
        if (GameUtil.checkEnoughByType((eSpecialItemId)cost1.itemID, cost1.itemNum))
        {
            return;
        }
        for (int i = 0; i < costItemIDs.Count - 1; i++)
        {
            TagItemInfo cost = costItemIDs[i];
            long count = MagicUtil.GetCostCountOwner(cost.itemID);
            // The same one-copy subtraction as in ShowCostItems applies, so the check agrees with
            // the numbers on screen.
            if (cost.itemID == m_CurMagicData.modelId && GameData.MainRole.GetMagic().id != m_CurMagicData.id)
            {
                count -= 1;
            }
            // The first material that falls short shows the tip and stops the request, so later
            // materials are not checked.
            if (count < cost.itemNum)
            {
                UIMsgTips.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("828").Text);
                return;
            }            
        }

        MagicCfg oldMagicCfg = ItemCfgHelper.instance.GetConfig(m_CurMagicData.modelId) as MagicCfg;
        MagicCfg newMagicCfg = ItemCfgHelper.instance.GetConfig(int.Parse(oldMagicCfg.upMagic)) as MagicCfg;
        // A missing next-stage config shows a tip instead of sending the request.
        if (newMagicCfg == null)
        {
            UIMsgTips.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("823").Text);
            return;
        }
        // Everything after this point runs only in the reply callback: the change event, the view
        // mask and the effect chain.
        NetMsg_MagicModify.SendMsgMagicAdanced(
            m_CurMagicData.id,
            ()=> 
        {
            UIEventMgr.Raise(MagicViewEvent.NORMAL_CHANGE_MAGIC.ToString(), null);
            MagicMainLogic.Instance().ShowViewMask();
            ShowEffect();
        }
        );
    }

    void ShowEffect()
    {
        // The loop runs one step past the last slot; steps below Count switch on each material's
        // effect at once.
        for (int i = 0; i <= m_CostItems.Count; i++)
        {
            if (i < m_CostItems.Count)
                m_CostItems[i].FindCom("fx_jinhua").SetActive(true);

            // The timer chain starts only once, after the last slot, so it is not started once for
            // each material.
            if (i == m_CostItems.Count)
            {
                // The chain is spaced by 1-second delays: the before effect and sound start, then
                // the trail tweens, and the after effect starts when the tween finishes.
                TimerManager.Instance.CallDelay(1.0f, () =>
                {
                    m_PreEffect.SetActive(true);
                    SoundManager.Instance.PlayEffectSound("Assets/Sounds/UI/UI_MagicUpGrade.mp3", true);
                    TimerManager.Instance.CallDelay(1.0f, () =>
                    {
                        m_TrailTweenPos.ResetToBeginning();
                        m_TrailRender.SetActive(true);
                        m_TrailTweenPos.PlayForward();
                        // The finish handler is set on every advancement, after PlayForward has
                        // already started the tween.
                        m_TrailTweenPos.SetOnFinished(new EventDelegate.Callback(() =>
                        { 
                            m_NextEffect.SetActive(true);
                            TimerManager.Instance.CallDelay(1.0f, () =>
                            {
                                // The final step hides all three effects, fires the success
                                // callback with m_SuccessSpriteName, refreshes the main view and
                                // clears the material effects. The callback must be non-null at
                                // that point.
                                m_PreEffect.SetActive(false);
                                m_TrailRender.SetActive(false);
                                m_NextEffect.SetActive(false);
                                m_SuccessAction.Invoke(m_SuccessSpriteName);
                                MagicMainLogic.Instance().UpdateView();
                                for (int j = 0; j < m_CostItems.Count; j++)
                                {
                                    m_CostItems[j].FindCom("fx_jinhua").SetActive(false);
                                }
                            }, null);
                        }));
                    }, null);
                }, null);
                
            }
        }
    }



}
