/*
 * Drives the refining panel for one magic item. It shows the item's name, model, grade, aptitude
 * and fight value, its passive skill values and the items a refine costs. After a refine it adds
 * up or down arrows that give the size of each change. ShowSelectMagicView binds the widgets once
 * and records the current aptitude and fight value as the "before" values; ShowView then reads the
 * item again as the "after" values, so every change marker is hidden on opening. The refine button
 * checks owned counts, stores new before values and sends the request. Its callback plays a timed
 * effect chain over the cost items, redraws through ShowView and passes a success or fail sprite
 * name to the caller's action.
 */
using UnityEngine;
using System.Collections.Generic;
using NSGameData;

public class MagicSmeltView : MagicBaseView {
    private const string CostItem_Path = "Assets/UIPrefab/MainCity/RoleInfo/Player/Magic/MagicNew/Part_MagicSpeedItem.prefab";
    private const string m_SuccessSpriteName = "MagicMeltingSucc";
    private const string m_FailSpriteName = "MagicMeltingFail";
    private GameObject m_Root;
    private tagItemData m_CurMagic;
    /// <summary>
    /// Three fixed attribute slots filled by BindElement; skills beyond three are not shown.
    /// </summary>
    private List<GameObject> m_ProperttyList = new List<GameObject>();
    /// <summary>
    /// Format for cost item child names, giving item_0, item_1 and so on; ShowCostItems finds,
    /// creates and hides children by these names.
    /// </summary>
    private string m_CostItemName = "item_{0}";
    private GameObject m_SmeltBtn;
    private UILabel m_MagicName;
    private UITexture m_MagicIcon;
    private UILabel m_MagicAptitude;
    private UILabel m_MagicFightValue;
    private UISprite m_MagicGrade;
    private UILabel m_MagicLevel;
    private GameObject m_FightChange;
    private GameObject m_AptitudeChange;
    private GameObject m_GridObject;
    private UIGrid m_GridComponent;
    /// <summary>
    /// Before values come from ClearChangeData or the refine click, and after values come from
    /// ShowView. Every change marker compares the pair and hides itself when they are equal.
    /// </summary>
    private int m_BeforeAptitude;
    private int m_AfterAptitude;
    private int m_BeforeFight;
    private int m_AfterFight;
    private GameObject m_MaxAptitudeDes;
    private string m_CurMagicID;
    private System.Action<string> m_SuccessAction;
    private UIWidget m_ModelShowWidget;
    private GameObject m_SuccessEffect;
    /// <summary>
    /// Model id currently built in the view; 0 means none, so the next ShowPreMagicView builds one.
    /// </summary>
    private int m_MagicModelID = 0;
    private GameObject m_MagicModel;

    public MagicSmeltView() {
    }

    /// <summary>
    /// Deactivates the panel and frees the model; the bound widgets and m_Root are kept for the
    /// next ShowSelectMagicView.
    /// </summary>
    public void HideView() {
        m_Root.SetActive(false);
        DestroyView();
    }

    public void DestroyView() {
        if (null != m_MagicModel) {
            GameObject.Destroy(m_MagicModel);
        }

        // Resetting the id as well forces ShowPreMagicView to rebuild the model even if the same
        // item is shown again.
        m_MagicModel = null;
        m_MagicModelID = 0;
    }

    public void ShowSelectMagicView(GameObject root, string magicID, System.Action<string> action) {
        m_CurMagicID = magicID;
        m_SuccessAction = action;

        // Widgets are looked up under the first root passed. Later calls reuse them and ignore the
        // root argument, so the click handler is also set only once.
        if (null == m_Root) {
            m_Root = root.FindCom("Melting");
            BindElement();
        }

        m_Root.SetActive(true);
        // Order matters: the before values must be read before ShowView fills the after values
        // from the same data, which makes the two equal on opening.
        ClearChangeData();
        ShowView();
    }

    public void SetInheritSelectMagic(object par) {
    }

    /// <summary>
    /// 记录下精炼前的属性
    /// </summary>
    private void ClearChangeData() {
        tagItemData magic = MagicUtil.GetMagicByID(m_CurMagicID);
        MagicCfg cfg = ItemCfgHelper.instance.GetConfig(magic.modelId) as MagicCfg;
        int aptitude = magic.GetAptitude();
        m_BeforeAptitude = aptitude;

        // Fight value is derived from level, aptitude and the config's uplevel, the same call
        // ShowView makes, so equal aptitude at the same level gives an equal fight value.
        m_BeforeFight = MagicUtil.GetMagicFightValue(magic.GetLevel(), aptitude, cfg.uplevel);
    }

    private void BindElement() {
        m_SmeltBtn = m_Root.FindCom("BottemPanel/BtnMelting");
        m_MaxAptitudeDes = m_Root.FindCom("BottemPanel/MaxDes");
        m_MagicName = m_Root.FindThenScript<UILabel>("Before/Name");
        m_MagicIcon = m_Root.FindThenScript<UITexture>("Before/Pic");
        m_MagicAptitude = m_Root.FindThenScript<UILabel>("Before/Credentials");
        m_MagicFightValue = m_Root.FindThenScript<UILabel>("Before/Fighting/Num");
        m_MagicGrade = m_Root.FindThenScript<UISprite>("Before/Grade");
        m_MagicLevel = m_Root.FindThenScript<UILabel>("Before/level/Num");
        m_FightChange = m_Root.FindCom("Before/Fighting/change");
        m_AptitudeChange = m_Root.FindCom("Before/Credentials/change");
        m_GridObject = m_Root.FindCom("BottemPanel/Table");
        m_GridComponent = m_GridObject.GetComponent<UIGrid>();
        // This background sprite is passed to MagicUtil.AddMagicModel, together with the icon's
        // transform, when the model is built.
        m_ModelShowWidget = m_Root.FindThenScript<UISprite>("Before/Bg");
        m_ProperttyList.Clear();
        m_ProperttyList.Add(m_Root.FindCom("Attribute/Item1"));
        m_ProperttyList.Add(m_Root.FindCom("Attribute/Item2"));
        m_ProperttyList.Add(m_Root.FindCom("Attribute/Item3"));
        m_SuccessEffect = m_Root.FindCom("Before/fx_UI_jinghui_01");
        // The success effect starts hidden; ShowEffect turns it on only for one delay near the end
        // of a refine.
        m_SuccessEffect.SetActive(false);
        UIEventListener.Get(m_SmeltBtn).onClick = (a)=>{ClickSmeltBtnEvent();};
    }

    private void ShowView() {
        // m_CurMagic is fetched again on each call, so after a refine these values reflect the
        // item's new data while the before values stay as the click stored them.
        m_CurMagic = MagicUtil.GetMagicByID(m_CurMagicID);
        MagicCfg cfg = ItemCfgHelper.instance.GetConfig(m_CurMagic.modelId) as MagicCfg;
        int aptitude = m_CurMagic.GetAptitude();
        m_AfterAptitude = aptitude;
        m_AfterFight = MagicUtil.GetMagicFightValue(m_CurMagic.GetLevel(), m_AfterAptitude, cfg.uplevel);
        ShowPreMagicView();
        ShowCostItems();
        ShowPropertyView();
        ShowChangeFight();
        ShowAptitudeChange();
    }

    private void ShowPropertyView() {
        MagicCfg cfg = ItemCfgHelper.instance.GetConfig(m_CurMagic.modelId) as MagicCfg;
        // Passive skills fill slots from the first. Each shows its value at the before aptitude,
        // or the after value with a delta when aptitude changed.
        List<SkillCfg> skills =	MagicUtil.GetPassiveSkills(cfg,m_CurMagic.GetLevel());
        for (int i = 0; i < skills.Count && i < m_ProperttyList.Count; i++) {
            GameObject currItem = m_ProperttyList[i];
            currItem.SetActive(true);
            currItem.FindCom("Lock").SetActive(false);
            currItem.FindCom("Arr").SetActive(true);
            currItem.FindCom("Light").SetActive(true);
            currItem.FindCom("Before").SetActive(true);
            currItem.FindThenScript<UILabel>("Arr").text = "[2F2F2F]" + skills[i].desc;
            int currValue = MagicUtil.GetPlusAttrValue(skills[i], m_BeforeAptitude, m_CurMagic.GetLevel());
            GameObject changeObj = currItem.FindCom("Before/change");
            // Example: before 30 and after 35, with skill values 120 and 150, give a label of 150
            // with an up arrow and 30. If the two skill values are equal, the marker is hidden
            // even though aptitude changed.
            if (m_BeforeAptitude == m_AfterAptitude) {
                changeObj.SetActive(false);
                currItem.FindThenScript<UILabel>("Before").text = currValue.ToString();
            } else {
                changeObj.SetActive(true);
                int afterValue = MagicUtil.GetPlusAttrValue(skills[i], m_AfterAptitude, m_CurMagic.GetLevel());
                currItem.FindThenScript<UILabel>("Before").text = afterValue.ToString();
                if (currValue < afterValue) {
                    changeObj.FindThenScript<UISprite>("arrow").spriteName = "ect_up";
                    changeObj.FindThenScript<UILabel>("Num").text = (afterValue - currValue).ToString();
                } else if (currValue > afterValue) {
                    changeObj.FindThenScript<UISprite>("arrow").spriteName = "ect_down";
                    changeObj.FindThenScript<UILabel>("Num").text = (currValue - afterValue).ToString();
                } else {
                    changeObj.SetActive(false);
                }
            }
        }

        // Locked skills take the slots after the passive skills, showing their name and the
        // advance text formatted with the magic name.
        List<MagicAdvanceData> unLockSkills = MagicUtil.GetUnLockSkills(cfg);
        for (int i = 0; i < unLockSkills.Count; i++) {
            int index = i + skills.Count;
            // Returning here skips the hide loop below, which has nothing to do anyway: reaching
            // this point means every slot is already in use.
            if (index >= m_ProperttyList.Count) {
                return;
            }

            GameObject currItem = m_ProperttyList[index];
            currItem.SetActive(true);
            currItem.FindCom("Lock").SetActive(true);
            currItem.FindCom("Arr").SetActive(false);
            currItem.FindCom("Light").SetActive(false);
            currItem.FindCom("Before").SetActive(false);
            currItem.FindThenScript<UILabel>("Lock/Arr").text = "[FFFFFF]" + unLockSkills[i].skillName;
            currItem.FindThenScript<UILabel>("Lock/Advance/Label").text = string.Format(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("831").Text, unLockSkills[i].magicName);
        }

        // Slots past the passive and locked skills are hidden; for example, one passive and one
        // locked skill leave slot three hidden.
        for (int i = skills.Count + unLockSkills.Count; i < m_ProperttyList.Count; i++) {
            m_ProperttyList[i].SetActive(false);
        }
    }

    private void ShowChangeFight() {
        // The marker shows the absolute difference, with the arrow giving its direction: before
        // 800 and after 950 give an up arrow and 150.
        if (m_BeforeFight == m_AfterFight) {
            m_FightChange.SetActive(false);
            return;
        } else {
            m_FightChange.SetActive(true);
            if (m_BeforeFight < m_AfterFight) {
                m_FightChange.FindThenScript<UISprite>("arrow").spriteName = "ect_up";
                m_FightChange.FindThenScript<UILabel>("Num").text = (m_AfterFight - m_BeforeFight).ToString();
            } else {
                m_FightChange.FindThenScript<UISprite>("arrow").spriteName = "ect_down";
                m_FightChange.FindThenScript<UILabel>("Num").text = (m_BeforeFight - m_AfterFight).ToString();
            }
        }
    }

    private void ShowAptitudeChange() {
        // Same rule as the fight marker, applied to aptitude: before 40 and after 36 give a down
        // arrow and 4.
        if (m_BeforeAptitude == m_AfterAptitude) {
            m_AptitudeChange.SetActive(false);
            return;
        } else {
            m_AptitudeChange.SetActive(true);
            if (m_BeforeAptitude < m_AfterAptitude) {
                m_AptitudeChange.FindThenScript<UISprite>("arrow").spriteName = "ect_up";
                m_AptitudeChange.FindThenScript<UILabel>("Num").text = (m_AfterAptitude - m_BeforeAptitude).ToString();
            } else {
                m_AptitudeChange.FindThenScript<UISprite>("arrow").spriteName = "ect_down";
                m_AptitudeChange.FindThenScript<UILabel>("Num").text = (m_BeforeAptitude - m_AfterAptitude).ToString();
            }
        }
    }

    private void ShowPreMagicView() {
        MagicCfg baseCfg = ItemCfgHelper.instance.GetConfig(m_CurMagic.modelId) as MagicCfg;
        m_MagicName.text = baseCfg.name;

        // The model is rebuilt only when the config's model id differs from the one shown, so
        // redraws of the same item keep the existing model.
        if (m_MagicModelID != baseCfg.modleId) {
            m_MagicModelID = baseCfg.modleId;
            GameObject.Destroy(m_MagicModel);
            m_MagicModel = null;
            m_MagicModel = MagicUtil.AddMagicModel(m_ModelShowWidget, baseCfg.modleId, m_MagicIcon.transform, false, 1000);
        }

        if (null != m_MagicModel) {
            // The animation starts a frame later; the null check covers the model being destroyed
            // by HideView or a rebuild in between.
            GameFramework.TimerManager.Instance.CallAtNextFrame(()=> {
                if (m_MagicModel == null) {
                    return;
                }

                Animator ani = m_MagicModel.GetComponent<Animator>();
                if (null != ani) {
                    ani.Play("stand");
                } else {
                    GameDebug.Log(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("814").Text + baseCfg.modleId + " ,没有animator组件。。。");
                }
            }, null);
        }

        m_MagicAptitude.text = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("820").Text + m_AfterAptitude;
        m_MagicFightValue.text = m_AfterFight.ToString();
        m_MagicGrade.spriteName = baseCfg.qualityName;
    }

    /// <summary>
    /// Cost item objects shown by the last ShowCostItems, in cost order; ShowEffect drives their
    /// effects.
    /// </summary>
    private List<GameObject> m_CostItems = new List<GameObject>();

    private void ShowCostItems() {
        // At or above the highest aptitude there is nothing to refine: the max note is shown, the
        // button and cost grid are hidden, and m_CostItems is left as it was.
        if (m_AfterAptitude >= ICfgHelper<MagicAptitudeHelper,MagicAptitude>.instance.GetHighestAptitude()) {
            m_MaxAptitudeDes.SetActive(true);
            m_SmeltBtn.SetActive(false);
            m_GridObject.SetActive(false);
            return;
        }

        m_CostItems.Clear();
        m_MaxAptitudeDes.SetActive(false);
        m_SmeltBtn.SetActive(true);
        m_GridObject.SetActive(true);
        // Cost depends on the current aptitude, so it changes after each successful refine.
        List<TagItemInfo> costList = MagicUtil.GetSmeltCost(m_CurMagic.GetAptitude());
        for (int i = 0; i < costList.Count; i++) {
            string subName = string.Format(m_CostItemName, i);
            GameObject currObj = m_GridObject.FindCom(subName);
            // Missing children are taken from the UI pool and named so that later calls find and
            // reuse them.
            if (null == currObj) {
                currObj = GameFramework.UIPoolManager.Instance.GetUIPrefab(CostItem_Path, ViewID.UI_MagicNew) as GameObject;
                GameFramework.UIUtility.AddChildToTarget(m_GridObject, currObj,false, ViewID.Invaild);
                currObj.name = subName;
            }

            currObj.SetActive(true);
            TagItemInfo costInfo = costList[i];
            BaseItemCfg itemCfg = ItemCfgHelper.instance.GetConfig(costInfo.itemID);
            string frameSpriteName = SpriteUtil.GetGoodsQuality(itemCfg.quality);
            currObj.FindThenScript<UISprite>("Frame").spriteName = frameSpriteName;
            // The label reads owned over needed, e.g. 3/5.
            currObj.FindThenScript<UILabel>("Num").text = MagicUtil.GetCostCountOwner(costInfo.itemID) + "/" + costInfo.itemNum;
            GameUtil.LoadItemIcon(currObj.FindThenScript<UITexture>("Icon"), costInfo.itemID, ViewID.Invaild);
            currObj.ReuseOrAdd<MagicCostItem>().ShowItem(costInfo.itemID);
            m_CostItems.Add(currObj);
        }

        // Children beyond the cost count, left over from a longer earlier list, are hidden rather
        // than destroyed.
        int childCount = m_GridObject.transform.childCount;
        for (int i = costList.Count; i < childCount; i++) {
            string subName = string.Format(m_CostItemName, i);
            GameObject currObj = m_GridObject.FindCom(subName);
            if (null != currObj) {
                currObj.SetActive(false);
            }
        }

        // Asks the grid to lay out its children again, since the set of active items may have
        // changed.
        m_GridComponent.repositionNow = true;
    }

    private void ClickSmeltBtnEvent() {
        List<TagItemInfo> costList = MagicUtil.GetSmeltCost(m_CurMagic.GetAptitude());
        // Any cost item owned below its needed amount shows a tip and stops before anything is
        // sent.
        for (int i = 0; i < costList.Count; i++) {
            long currCount = MagicUtil.GetCostCountOwner(costList[i].itemID);
            if (currCount < costList[i].itemNum) {
                UIMsgTips.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("828").Text);
                return;
            }
        }

        MagicCfg cfg = ItemCfgHelper.instance.GetConfig(m_CurMagic.modelId) as MagicCfg;
        // Stores the currently shown values as the before values; m_AfterAptitude holds the
        // aptitude read by the last ShowView. The redraw after the effects compares against these.
        m_BeforeFight = MagicUtil.GetMagicFightValue(m_CurMagic.GetLevel(), m_AfterAptitude, cfg.uplevel);
        m_BeforeAptitude = m_CurMagic.GetAptitude();
        // Once the request is answered, the callback shows the view mask and starts the effect
        // chain.
        NetMsg_MagicModify.SendMsgMagicSmelt(m_CurMagic.id, ()=> {
            MagicMainLogic.Instance().ShowViewMask();
            ShowEffect(m_BeforeAptitude, m_CurMagic.id);
        });
    }

    /// <summary>
    /// Plays effects in stages. Each cost item's fx_jinhua turns on; after a delay of 1, each
    /// fx_tuowei tween restarts. When the last tween ends, the success effect shows for another
    /// delay of 1, then all effects are hidden, the view is redrawn and the action receives a
    /// sprite name.
    /// </summary>
    private void ShowEffect(int beforeAptitude, string beforeCurMagicID) {
        tagItemData beforeMagic = MagicUtil.GetMagicByID(beforeCurMagicID);

        for (int i = 0; i < m_CostItems.Count; i++) {
            m_CostItems[i].FindCom("fx_jinhua").SetActive(true);
            // Only the last item's pass sets up the timer, so the next stage starts once for all
            // items.
            if (i == m_CostItems.Count - 1) {
                GameFramework.TimerManager.Instance.CallDelay(1, ()=> {
                    for (int j = 0; j < m_CostItems.Count; j++) {
                        m_CostItems[j].FindCom("fx_tuowei").SetActive(true);
                        TweenPosition tween = m_CostItems[j].FindCom("fx_tuowei").GetComponent<TweenPosition>();
                        tween.ResetToBeginning();
                        tween.PlayForward();

                        // Only the last tween gets the finish callback, so the final stage runs
                        // once.
                        if (j == m_CostItems.Count - 1) {
                            tween.SetOnFinished(new EventDelegate.Callback(()=> {
                                m_SuccessEffect.SetActive(true);
                                GameFramework.TimerManager.Instance.CallDelay(1, ()=> {
                                    m_SuccessEffect.SetActive(false);
                                    for (int k = 0; k < m_CostItems.Count; k++) {
                                        m_CostItems[k].FindCom("fx_tuowei").SetActive(false);
                                        m_CostItems[k].FindCom("fx_jinhua").SetActive(false);
                                    }

                                    // ShowView reads the new data and compares it with the before
                                    // values set at the click, so the change markers appear.
                                    ShowView();
                                    MagicCfg cfg = ItemCfgHelper.instance.GetConfig(m_CurMagic.modelId) as MagicCfg;
                                    List<SkillCfg> skills =	MagicUtil.GetPassiveSkills(cfg, m_CurMagic.GetLevel());

                                    string sprite = m_SuccessSpriteName;
                                    // The fail sprite is chosen when the stored aptitude is not
                                    // below the aptitude read now from the item fetched at the
                                    // start of this method. For example, 30 then 30 gives fail,
                                    // and 30 then 34 gives success.
                                    if (beforeAptitude >= beforeMagic.GetAptitude()) {
                                        sprite = m_FailSpriteName;
                                    }

                                    m_SuccessAction(sprite);
                                });
                            }));
                        }
                    }
                }, null);
            }
        }

    }
}
