/*
 * Shows the upgrade panel for one magic item under a given root. On first show it finds and caches
 * the child widgets and wires the button clicks. Each show then reloads the item by ID and fills
 * in the name, model, stats, attribute rows, active skill and cost grid. The item config's
 * magicType chooses the layout. The piece layout is built at level 1 from the config named by
 * composeItemID and shows the compose and get buttons. Any other type uses its own config at the
 * current level and shows the fight and strengthen buttons. Click handlers check conditions
 * locally, send a network request, and in the reply ask MagicMainLogic to refresh. DestroyView
 * releases the spawned model and clears the cached model ID so the next show spawns it again.
 */
using System.Collections.Generic;
using UnityEngine;

public class MagicUpgradeView : MagicBaseView
{
    /// <summary>
    /// Passed to m_SuccessAction once the strengthen effect finishes.
    /// </summary>
    private const string m_SuccessSpriteName = "MagicUpdateSucc";
    private GameObject m_Root;
    /// <summary>
    /// Reloaded from m_CurMagicID on every ShowView, and the click handlers read it, so they act on
    /// the item shown most recently.
    /// </summary>
    private tagItemData m_CurMagic;

    private GameObject m_PreBtn;
    private GameObject m_ComposeBtn;
    private GameObject m_FightBtn;
    private GameObject m_StrengthenBtn;
    private GameObject m_GetBtn;

    private UILabel m_MagicName;
    private UILabel m_PieceName;
    private UITexture m_MagicIcon;
    private UILabel m_MagicLevel;
    private UILabel m_MagicAptitude;
    private UILabel m_MagicFightValue;
    private UISprite m_MagicGrade;

    private UILabel m_SkillName;
    private UILabel m_SkillDes;
    private UITexture m_SkillIcon;
    private GameObject m_GridObject;
    private UIGrid m_GridComponent;

    private GameObject m_ComposeCost;
    private UILabel m_ComposeCostCount;
    private UITexture m_ComposeCostIcon;

    /// <summary>
    /// Holds the three attribute rows found in BindElement, filled in index order by
    /// ShowPropertyView.
    /// </summary>
    private List<GameObject> m_ProperttyList = new List<GameObject>();

    private string m_CurMagicID;
    private System.Action<string> m_SuccessAction;
    private GameObject m_SuccessEffect;

    private UIWidget m_ModelShowWidget;
    /// <summary>
    /// ID of the model now spawned; the show routines respawn only when the config's modleId
    /// differs from this value.
    /// </summary>
    private int m_MagicModelID = 0;
    private GameObject m_MagicModel = null;

    public void HideView()
    {
        m_Root.SetActive(false);
        DestroyView();
    }

    public void DestroyView()
    {
        // The ID is reset together with the model so the next show's ID comparison does not skip
        // spawning a fresh model.
        if (null != m_MagicModel)
            GameObject.Destroy(m_MagicModel);
        m_MagicModel = null;
        m_MagicModelID = 0;
    }

    //升级
    public void ShowSelectMagicView(GameObject root, string magicID, System.Action<string> action)
    {
        this.m_CurMagicID = magicID;
        this.m_SuccessAction = action;
        // Lookup and binding run once per instance; later calls reuse the first root's widgets
        // even if a different root is passed.
        if (null == m_Root)
        {
            m_Root = root.FindCom("Upgrade");
            BindElement();
        }
        m_Root.SetActive(true);
        ShowView();
    }

    public void SetInheritSelectMagic(object par)
    {
    }

    private void BindElement()
    {
        this.m_PreBtn = m_Root.FindCom("CenterPanel/BtnWatch");
        this.m_ComposeBtn = m_Root.FindCom("RightPanel/Goods/BtnCompose");
        this.m_FightBtn = m_Root.FindCom("CenterPanel/BtnBattle");
        this.m_GetBtn = m_Root.FindCom("CenterPanel/BtnGet");
        this.m_StrengthenBtn = m_Root.FindCom("RightPanel/Goods/BtnStrong");

        this.m_MagicName = m_Root.FindThenScript<UILabel>("CenterPanel/Magic/Name");
        // The piece label is a child of the name label; it stays hidden until the piece layout
        // turns it on.
        this.m_PieceName = m_MagicName.gameObject.FindThenScript<UILabel>("piece");//碎片
        this.m_PieceName.gameObject.SetActive(false);
        this.m_MagicIcon = m_Root.FindThenScript<UITexture>("CenterPanel/Magic/Pic");
        this.m_MagicLevel = m_Root.FindThenScript<UILabel>("RightPanel/MagicInfo/Level");
        this.m_MagicAptitude = m_Root.FindThenScript<UILabel>("RightPanel/MagicInfo/aptitude");
        this.m_MagicFightValue = m_Root.FindThenScript<UILabel>("RightPanel/MagicInfo/Fighting");
        this.m_MagicGrade = m_Root.FindThenScript<UISprite>("CenterPanel/Magic/Grade");

        this.m_SkillName = m_Root.FindThenScript<UILabel>("RightPanel/Skill/SkillName");
        this.m_SkillDes = m_Root.FindThenScript<UILabel>("RightPanel/Skill/SkillContent");
        this.m_SkillIcon = m_Root.FindThenScript<UITexture>("RightPanel/Skill/SkillHead/Icon");
        this.m_ComposeCost = m_Root.FindCom("RightPanel/Goods/Speed");
        this.m_ComposeCostCount = m_Root.FindThenScript<UILabel>("RightPanel/Goods/Speed/number");
        this.m_ComposeCostIcon = m_Root.FindThenScript<UITexture>("RightPanel/Goods/Speed/icon");

        // This background widget is passed to MagicUtil.AddMagicModel along with the icon
        // transform whenever a model is spawned.
        this.m_ModelShowWidget = m_Root.FindThenScript<UISprite>("CenterPanel/Magic/Bg");
        this.m_SuccessEffect = m_Root.FindCom("CenterPanel/fx_qianghua_01");
        this.m_SuccessEffect.SetActive(false);

        // Cleared first so the list holds exactly the three rows below, in display order.
        this.m_ProperttyList.Clear();
        this.m_ProperttyList.Add(m_Root.FindCom("RightPanel/Attribute/Item1"));
        this.m_ProperttyList.Add(m_Root.FindCom("RightPanel/Attribute/Item2"));
        this.m_ProperttyList.Add(m_Root.FindCom("RightPanel/Attribute/Item3"));

        this.m_GridObject = m_Root.FindCom("RightPanel/Goods/Scroll View/Grid");
        this.m_GridComponent = m_GridObject.GetComponent<UIGrid>();

        // Each lambda ignores the clicked object; the handlers work from the current fields.
        UIEventListener.Get(m_PreBtn).onClick = (GameObject a) => { ClickPreBtnEvent(); };
        UIEventListener.Get(m_ComposeBtn).onClick = (GameObject a) => { ClickComposeBtnEvent(); };
        UIEventListener.Get(m_FightBtn).onClick = (GameObject a) => { ClickFightBtnEvent(); };
        UIEventListener.Get(m_StrengthenBtn).onClick = (GameObject a) => { ClickStrengthenBtnEvent(); };
        UIEventListener.Get(m_GetBtn).onClick = (GameObject a) => { ClickGetBtnEvent(); };
    }

    private void ShowView()
    {
        // The config of the item's modelId is what ShowBtnState uses to choose the layout.
        m_CurMagic = MagicUtil.GetMagicByID(m_CurMagicID);
        MagicCfg cfg = ItemCfgHelper.instance.GetConfig(m_CurMagic.modelId) as MagicCfg;
        ShowBtnState(cfg);
    }

    /// <summary>
    /// Here cfg and baseCfg come from the same lookup of the item's modelId. The labels show the
    /// item's real level and aptitude, and a fight value derived from them.
    /// </summary>
    private void ShowFinishMagicView(MagicCfg cfg)
    {
        MagicCfg baseCfg = ItemCfgHelper.instance.GetConfig(m_CurMagic.modelId) as MagicCfg;
        // The model is kept when the same model ID is shown again and destroyed and respawned only
        // when it changes.
        if (m_MagicModelID != cfg.modleId)
        {
            m_MagicModelID = cfg.modleId;
            GameObject.Destroy(m_MagicModel);
            m_MagicModel = null;
            m_MagicModel = MagicUtil.AddMagicModel(m_ModelShowWidget, cfg.modleId, m_MagicIcon.transform, false, RenderGroupID.RGUI_MAGIC);
        }
        if (null != m_MagicModel)
        {
            // Deferred one frame; the lambda reads m_MagicModel when it runs, so it plays "stand"
            // on whatever model is current at that time.
            GameFramework.TimerManager.Instance.CallAtNextFrame(() =>
            {
                Animator animator = m_MagicModel.GetComponent<Animator>();
                if (null != animator)
                    animator.Play("stand");
                else
                {
                    // Logs text 814 followed by the model ID when the spawned model has no
                    // Animator.
                    GameDebug.Log($"{ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("814").Text}{baseCfg.modleId} ,没有animator组件。。。");
                }

            });
        }

        m_MagicLevel.text = $"{ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("202").Text}{m_CurMagic.GetLevel()}";
        int aptitude = m_CurMagic.GetAptitude();
        m_MagicAptitude.text = $"{ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("820").Text}{aptitude}";
        // The fight value is computed from the current level, the aptitude and the config's
        // uplevel.
        m_MagicFightValue.text = $"{ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("832").Text}{MagicUtil.GetMagicFightValue(m_CurMagic.GetLevel(), aptitude, baseCfg.uplevel)}";
        m_MagicGrade.spriteName = cfg.qualityName;
    }

    /// <summary>
    /// cfg is the config of the item the piece composes into, so the values are projections: label
    /// 833 replaces the level, the aptitude is firstAptitude, and the fight value is computed as if
    /// at level 1.
    /// </summary>
    private void ShowMagicPieceView(MagicCfg cfg)
    {
        if (m_MagicModelID != cfg.modleId)
        {
            m_MagicModelID = cfg.modleId;
            GameObject.Destroy(m_MagicModel);
            m_MagicModel = null;
            m_MagicModel = MagicUtil.AddMagicModel(m_ModelShowWidget, cfg.modleId, m_MagicIcon.transform, false, RenderGroupID.RGUI_MAGIC);
        }
        if (null != m_MagicModel)
        {
            GameFramework.TimerManager.Instance.CallAtNextFrame(() =>
            {
                Animator animator = m_MagicModel.GetComponent<Animator>();
                if (null != animator)
                    animator.Play("stand");
            });
        }

        m_MagicLevel.text = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("833").Text;
        int aptitude = cfg.firstAptitude;
        m_MagicAptitude.text = $"{ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("820").Text}{aptitude}";
        m_MagicFightValue.text = $"{ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("832").Text}{MagicUtil.GetMagicFightValue(1, aptitude, cfg.uplevel)}";
        m_MagicGrade.spriteName = cfg.qualityName;
    }

    private void ShowMagicName(string magicName)
    {
        m_MagicName.text = magicName;
    }

    /// <summary>
    /// Row layout example with three rows: for 1 current skill, 1 next skill and 1 unlock skill,
    /// row 0 shows the before/after values, row 1 is a locked row and row 2 is hidden by the final
    /// loop.
    /// </summary>
    private void ShowPropertyView(MagicCfg cfg, int magicLevel)
    {
        List<SkillCfg> curSkills = MagicUtil.GetPassiveSkills(cfg, magicLevel);
        List<SkillCfg> nextSkills = MagicUtil.GetPassiveSkills(cfg, magicLevel + 1);
        // Current-level and next-level passive skills are paired by index, so only the first
        // min(cur, next) rows are filled.
        for (int i = 0; i < curSkills.Count && i < m_ProperttyList.Count && i < nextSkills.Count; i++)
        {
            GameObject item = m_ProperttyList[i];
            item.SetActive(true);
            item.FindCom("Lock").SetActive(false);
            item.FindCom("UnLock").SetActive(true);
            item.FindThenScript<UILabel>("Arr").text = "[2F2F2F]" + curSkills[i].desc;
            int aptitude = m_CurMagic.GetAptitude();
            // Before uses m_CurMagic's level and After uses that level plus one, both with the
            // same aptitude.
            item.FindThenScript<UILabel>("UnLock/Num/Before").text = MagicUtil.GetPlusAttrValue(curSkills[i], aptitude, m_CurMagic.GetLevel()).ToString();
            item.FindThenScript<UILabel>("UnLock/Num/After").text = MagicUtil.GetPlusAttrValue(nextSkills[i], aptitude, m_CurMagic.GetLevel() + 1).ToString();
        }
        // Rows where only one of the two skill lists has an entry are hidden.
        for (int i = Mathf.Min(curSkills.Count, nextSkills.Count); i < Mathf.Max(curSkills.Count, nextSkills.Count) && i < m_ProperttyList.Count; i++)
        {
            m_ProperttyList[i].SetActive(false);
        }

        List<MagicAdvanceData> unLockSkills = MagicUtil.GetUnLockSkills(cfg);
        for (int i = 0; i < unLockSkills.Count; i++)
        {
            // Locked rows start right after the larger of the two skill counts. For example, with
            // counts 2 and 3 the first locked row is index 3.
            int nextShowIndex = i + (curSkills.Count <= nextSkills.Count ? nextSkills.Count : curSkills.Count);
            // Returning here also skips the final hide loop. That is harmless, because no rows
            // exist past this index.
            if (nextShowIndex >= m_ProperttyList.Count)
                return;
            GameObject item = m_ProperttyList[nextShowIndex];
            item.SetActive(true);
            item.FindCom("Lock").SetActive(true);
            item.FindCom("UnLock").SetActive(false);
            item.FindThenScript<UILabel>("Arr").text = "[FFFFFF]" + unLockSkills[i].skillName;
            // Format text 831 is filled with the name of the magic that unlocks the skill.
            item.FindThenScript<UILabel>("Lock/Advance/Label").text = string.Format(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("831").Text, unLockSkills[i].magicName);
        }

        // Hiding starts after the last locked row, which follows the larger of the two skill counts.
        for (int i = Mathf.Max(curSkills.Count, nextSkills.Count) + unLockSkills.Count; i < m_ProperttyList.Count; i++)
        {
            m_ProperttyList[i].SetActive(false);
        }
    }

    private void ShowSkillView(MagicCfg cfg, int magicLevel)
    {
        // The piece layout passes level 1; the other layout passes the item's current level.
        SkillCfg skillCfg = MagicUtil.GetActiveSkill(cfg, magicLevel);
        m_SkillName.text = $"{ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("834").Text}{skillCfg.name}";
        m_SkillDes.text = skillCfg.desc;
        GameUtil.LoadHeadIcon(m_SkillIcon, skillCfg.icon);
    }

    private void ShowCostView(MagicCfg cfg)
    {
        // Piece fills the compose cost and FIGHTTING fills the strengthen cost; any other type
        // leaves the grid as it was.
        if (cfg.magicType == (int)MagicType.Piece)
        {
            ShowComposeCost(cfg);
        }
        else if (cfg.magicType == (int)MagicType.FIGHTTING)
        {
            ShowStrengthCost(cfg);
        }
    }

    //1代表碎片。2代表具体法宝。
    private void ShowComposeCost(MagicCfg cfg)
    {
        // The cost count turns red when fewer are owned than required and gold otherwise; only the
        // required number is shown.
        TagItemInfo tagCompose = MagicUtil.GetCompseCost(cfg.id);
        long curCount = MagicUtil.GetCostCountOwner(tagCompose.itemID);
        if (curCount < tagCompose.itemNum)
            m_ComposeCostCount.text = $"[FF0000]{tagCompose.itemNum}";
        else
            m_ComposeCostCount.text = $"[FFBB00]{tagCompose.itemNum.ToString()}";
        GameUtil.LoadItemIcon(m_ComposeCostIcon, tagCompose.itemID);
        GameObject costItem = m_Root.FindCom("RightPanel/Goods/Scroll View/Grid/GoodsHead_0");
        string spriteName = SpriteUtil.GetGoodsQuality(cfg.quality);
        costItem.FindThenScript<UISprite>("Frame").spriteName = spriteName;
        // Row 0 doubles as the piece itself, showing owned pieces over composeNeedNum, for example
        // 3/10.
        costItem.FindThenScript<UILabel>("Label").text = $"{m_CurMagic.count}/{cfg.composeNeedNum}";
        GameUtil.LoadHeadIcon(costItem.FindThenScript<UITexture>("Icon"), cfg.icon);
        costItem.ReuseOrAdd<MagicCostItem>().ShowItem(cfg.id);
        costItem.FindCom("SuiPian").SetActive(true);
        int gridCount = m_GridObject.transform.childCount;
        // The loop starts at 1 because GoodsHead_0 is the piece row; every other row is hidden.
        for (int i = 1; i < gridCount; i++)
        {
            string itemName = $"GoodsHead_{i}";
            GameObject item = m_GridObject.FindCom(itemName);
            if (null != item)
                item.SetActive(false);
        }
        // Asks the grid to lay out again after rows were shown or hidden.
        m_GridComponent.repositionNow = true;
    }

    //法宝强化的话。应该显示的是强化石头。。法宝属于没有合成消耗的一种了。。
    private void ShowStrengthCost(MagicCfg cfg)
    {
        // Costs depend only on the item's level. Row i is found by the name GoodsHead_i or cloned
        // from row 0, and surplus rows are hidden. For example, with 2 costs and 4 children, rows
        // 0 and 1 are shown and rows 2 and 3 are hidden.
        List<TagItemInfo> costList = MagicUtil.GetUpgradeCost(m_CurMagic.GetLevel());
        GameObject initItem = m_Root.FindCom("RightPanel/Goods/Scroll View/Grid/GoodsHead_0");
        for (int i = 0; i < costList.Count; i++)
        {
            string itemName = $"GoodsHead_{i}";
            GameObject item = m_GridObject.FindCom(itemName);
            if (null == item)
            {
                // The clone is renamed so that later calls find and reuse it by name instead of
                // cloning again.
                item = initItem.CloneGO(m_GridObject, true);
                item.name = itemName;
            }
            item.SetActive(true);
            TagItemInfo tagCost = costList[i];
            BaseItemCfg itemCfg = ItemCfgHelper.instance.GetConfig(tagCost.itemID);
            string spriteName = SpriteUtil.GetGoodsQuality(itemCfg.quality);
            item.FindThenScript<UISprite>("Frame").spriteName = spriteName;
            long ownCount = MagicUtil.GetCostCountOwner(tagCost.itemID);
            item.FindThenScript<UILabel>("Label").text = $"{ownCount}/{tagCost.itemNum}";
            GameUtil.LoadItemIcon(item.FindThenScript<UITexture>("Icon"), tagCost.itemID);
            item.ReuseOrAdd<MagicCostItem>().ShowItem(tagCost.itemID);
            item.FindCom("SuiPian").SetActive(false);
        }

        // childCount is read after cloning, so newly added rows are counted.
        int gridCount = m_GridObject.transform.childCount;
        for (int i = costList.Count; i < gridCount; i++)
        {
            string itemName = $"GoodsHead_{i}";
            GameObject item = m_GridObject.FindCom(itemName);
            if (null != item)
                item.SetActive(false);
        }
        m_GridComponent.repositionNow = true;
    }

    //获得按钮  1.合成按钮 2.合成消耗 3.gift按钮(其它方式获得)
    //战斗按钮 1.强化按钮 2.强化消耗
    private void ShowBtnState(MagicCfg cfg)
    {
        // Name, model, stats and skills come from the composed item's config, while the cost view
        // still receives the piece config.
        if (cfg.magicType == (int)MagicType.Piece)
        {
            m_GetBtn.SetActive(true);
            m_FightBtn.SetActive(false);
            m_StrengthenBtn.SetActive(false);
            m_ComposeBtn.SetActive(true);
            m_ComposeCost.SetActive(true);
            MagicCfg baseCfg = ItemCfgHelper.instance.GetConfig(cfg.composeItemID) as MagicCfg;
            ShowMagicName(baseCfg.name);
            ShowMagicPieceView(baseCfg);
            ShowPropertyView(baseCfg, 1);
            ShowSkillView(baseCfg, 1);
            ShowCostView(cfg);
            // 隐藏部分
            this.m_PieceName.gameObject.SetActive(true);
            m_PieceName.ResetAndUpdateAnchors();  //强制立刻更新Label,防止延时一帧,导致后又更新一次
        }
        else
        {

            // Every non-piece type takes this branch; ShowCostView fills costs only for FIGHTTING.
            m_GetBtn.SetActive(false);
            m_FightBtn.SetActive(true);
            m_StrengthenBtn.SetActive(true);
            m_ComposeBtn.SetActive(false);
            m_ComposeCost.SetActive(false);
            ShowMagicName(cfg.name);
            ShowFinishMagicView(cfg);
            ShowPropertyView(cfg, m_CurMagic.GetLevel());
            ShowSkillView(cfg, m_CurMagic.GetLevel());
            ShowCostView(cfg);
            // 隐藏部分
            this.m_PieceName.gameObject.SetActive(false);
        }
    }

    private void ClickPreBtnEvent()
    {
        // For a piece, the preview shows the item it composes into rather than the piece.
        MagicCfg cfg = ItemCfgHelper.instance.GetConfig(m_CurMagic.modelId) as MagicCfg;
        if (cfg.magicType == (int)MagicType.Piece)//碎片
            MagicMainLogic.Instance().OnClickBtnWatch(cfg.composeItemID);
        else//法宝
            MagicMainLogic.Instance().OnClickBtnWatch(m_CurMagic.modelId);
    }

    private void ClickComposeBtnEvent()
    {
        // The piece count is checked first; if it is short, tip 835 is shown and nothing is sent.
        MagicCfg baseCfg = ItemCfgHelper.instance.GetConfig(m_CurMagic.modelId) as MagicCfg;
        if (m_CurMagic.count < baseCfg.composeNeedNum)
        {
            UIMsgTips.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("835").Text);
            return;
        }
        TagItemInfo tagCost = MagicUtil.GetCompseCost(m_CurMagic.modelId);
        bool status = GameUtil.checkEnoughByType((eSpecialItemId)tagCost.itemID, tagCost.itemNum);
        // When checkEnoughByType returns true, the handler returns here without sending the
        // compose request.
        if (status)
        {
            return;
        }
        // In the reply, the new item is looked up by composeItemID, selected, its type is set, it
        // is registered as newly composed and the left scroll reset is turned off before
        // UpdateView.
        NetMsg_MagicModify.SendMagicCompose(m_CurMagic.modelId, delegate ()
        {
            string uniqueMagicID = MagicUtil.GetNewMagic(baseCfg.composeItemID);
            MagicMainLogic.Instance().SetSelectMagic(uniqueMagicID);
            tagItemData tagMagic = MagicUtil.GetMagicByID(uniqueMagicID);
            MagicType type = MagicUtil.GetMagicTypeByModelID(tagMagic.modelId);
            MagicMainLogic.Instance().SetSelectMagicType(type);
            MagicMainLogic.Instance().AddNewComposeMagic(uniqueMagicID);
            MagicMainLogic.Instance().SetResetLeftScroll(false);
            List<tagItemData> magicList = MagicUtil.GetUserMagicByType(type);
            // The check-more state is set only when the list has more than 6 items and the new
            // item sits at index 5 or later. For example, with 8 items and the new one at index 6
            // it is set; at index 3 it is not.
            if (magicList.Count > 6)
            {
                for (int i = 0; i < magicList.Count; i++)
                {
                    if (magicList[i].id == uniqueMagicID && i >= 5)
                    {
                        MagicMainLogic.Instance().SetCheckMoreState(true);
                    }
                }
            }
            MagicMainLogic.Instance().UpdateView();
        }
        );
    }

    private void ClickFightBtnEvent()
    {
        MagicCfg baseCfg = ItemCfgHelper.instance.GetConfig(m_CurMagic.modelId) as MagicCfg;
        // If the item is already the main role's magic, tip 836 names it and nothing is sent.
        if (NSGameData.GameData.MainRole.GetMagic().id == m_CurMagic.id)
        {
            UIMsgTips.Show(string.Format(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("836").Text, baseCfg.name));
            return;
        }
        // On reply: tip 821, a view refresh, TackMagicEvent, then the NORMAL_CHANGE_MAGIC UI
        // event.
        NetMsg_MagicModify.SendMsgMagicTake(m_CurMagic.id, delegate ()
        {
            UIMsgTips.Show(string.Format(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("821").Text, baseCfg.name));
            MagicMainLogic.Instance().UpdateView();
            MagicMainLogic.Instance().TackMagicEvent();
            UIEventSystem.UIEventMgr.Raise(MagicViewEvent.NORMAL_CHANGE_MAGIC.ToString());
        }
        );
    }

    private void ClickStrengthenBtnEvent()
    {
        // The item's level must stay below the role's level. For example, at item level 10 and
        // role level 10, tip 837 is shown and nothing is sent.
        if (m_CurMagic.GetLevel() >= NSGameData.GameData.MainRole.Level)
        {
            UIMsgTips.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("837").Text);
            return;
        }
        List<TagItemInfo> costList = MagicUtil.GetUpgradeCost(m_CurMagic.GetLevel());
        // Every cost must be owned in full; the first shortfall shows tip 838 and stops.
        for (int i = 0; i < costList.Count; i++)
        {
            long curCount = MagicUtil.GetCostCountOwner(costList[i].itemID);
            if (curCount < costList[i].itemNum)
            {
                UIMsgTips.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("838").Text);
                return;
            }
        }
        NetMsg_MagicModify.SendMsgMagicUpgrade(m_CurMagic.id, delegate ()
        {
            // On success the view is masked and the effect and sound play. After 2 seconds the
            // effect is hidden, the view refreshes and the success action receives the sprite
            // name.
            MagicMainLogic.Instance().ShowViewMask();
            m_SuccessEffect.SetActive(true);

            GameFramework.SoundManager.Instance.PlayEffectSound("Assets/Sounds/UI/UI_MagicLevelUp.mp3", true, false);

            GameFramework.TimerManager.Instance.CallDelay(2.0f, () =>
            {
                m_SuccessEffect.SetActive(false);
                MagicMainLogic.Instance().UpdateView();
                // Uses the action from the most recent ShowSelectMagicView call.
                m_SuccessAction(m_SuccessSpriteName);
            });
        }
        );
    }

    private void ClickGetBtnEvent()
    {
        // In the piece layout this opens the gain view for the piece's own model ID.
        ItemGainLogic.Show(m_CurMagic.modelId);
    }
}
