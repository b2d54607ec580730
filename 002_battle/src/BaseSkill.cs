/*
 * Each PartSkillCell shows one skill row. It fills in the name, level text and upgrade cost from
 * the skill and fee configs. It greys out the upgrade button unless there is a next level, the
 * level cap allows it, the skill feature is open, the coin is enough and a skill point remains.
 * Clicking the button sends the skill's order through GradeClick, and holding it repeats that call
 * every 0.3 s. While enabled, the cell subscribes to user-data updates and re-checks the cost
 * colour and button state. PartSkillIcon loads the icon, greys it for unlearned skills and shows a
 * tip while pressed.
 */
using UnityEngine;
using NSGameData;
using System;

public class PartSkillCell : MonoBehaviour
{
    /// <summary>
    /// Also serves as Init's guard: the children are wired only while this is still null, so
    /// repeated SetData calls don't add more icons or handlers.
    /// </summary>
    UnityEngine.Transform m_Item = null;
    UILabel m_Cost = null;
    UISprite m_CostIcon;
    UILabel m_Level = null;
    UIButton m_AddBtn = null;
    UILabel m_Name = null;
    UISprite m_bg = null;
    PartSkillIcon m_Icon = null;
    GameObject m_Effect;
    public int Order = 0;
    /// <summary>
    /// Holds the handle returned by the last AsynUITask.Run for the hold-to-repeat chain; every
    /// press event and every repeat passes it through DoOnceNull before storing a new one, so only
    /// one chain is pending at a time.
    /// </summary>
    System.Action taskCancelBack;

    public SkillItem skill = null;
    /// <summary>
    /// Receives skill.Order, not this cell's own Order field.
    /// </summary>
    public AddOnClick GradeClick;

    /// <summary>
    /// Cached result of the last CheckIsGray; SetEffectActive reads it without recomputing.
    /// </summary>
    private bool isGray = true;
    /// <summary>
    /// Used only by even-order rows; odd orders get an empty sprite name, so order 2 shows this
    /// frame and order 3 does not.
    /// </summary>
    private string spriteName = "bg_Kuang_05";
    /// <summary>
    /// Cost label colour when the remaining coin covers the cost; otherwise CheckSkillCostEnough
    /// uses red.
    /// </summary>
    private Color CostColor = new Color(1, 0.73f, 0, 1);
    private Vector3 IconPos = new Vector3(30, 0, 0);
    /// <summary>
    /// Handle from the OnEnable subscription, consumed in OnDisable.
    /// </summary>
    private System.Action moneyChangeAction = null;
    /// <summary>
    /// A value of -1 turns off the level-cap test in CheckIsGray.
    /// </summary>
    private int roleLevel = 0;

    public static string IconPrefab
    {
        get
        {
            return "Assets/UIPrefab/MainCity/RoleInfo/Role/Base/PART_SkillCell.prefab";
        }
    }

    public PartSkillIcon Icon
    {
        get
        {
            return m_Icon;
        }
    }

    void Init()
    {
        if (m_Item == null)
        {
            m_Item = transform;
            m_bg = m_Item.GetComponent<UISprite>();

            m_Cost = m_Item.Find("Label").GetComponent<UILabel>();

            m_Level = m_Item.Find("skillLevel").GetComponent<UILabel>();
            m_AddBtn = m_Item.FindChild("upgradeHeroBtn").GetComponent<UIButton>();
            m_Name = m_Item.Find("skillName").GetComponent<UILabel>();
            GameObject skillIcon = m_Item.Find("skillIcon").gameObject;

            GameUtil.DeleteAllChild(skillIcon.transform);
            // Places a pooled icon prefab under skillIcon and attaches a PartSkillIcon, which
            // wires its own children in Init.
            m_Icon = GameFramework.UIUtility.AddChildToTarget(skillIcon, GameFramework.UIPoolManager.Instance.GetUIPrefab(PartSkillIcon.GetIconPrefab(), ViewID.Role)).AddComponent<PartSkillIcon>();
            m_Icon.transform.localPosition = IconPos;
            m_CostIcon = m_Item.Find("Label/coinIcon").GetComponent<UISprite>();
            m_Effect = base.transform.Find("upgradeHeroBtn/fx_ui_anniu").gameObject;
            EventDelegate.Add(m_AddBtn.onClick, () =>
            {
                if (GradeClick != null)
                    GradeClick(skill.Order);
            });
            // Any press change first consumes the pending repeat task, so releasing stops the
            // chain. A new press waits 0.3 s and then starts func, so a 1 s hold fires GradeClick
            // at about 0.3, 0.6 and 0.9 s.
            GoEventHelper.GetEvtListener(m_AddBtn.gameObject).onPress = (obj, press) =>
            {
                taskCancelBack.DoOnceNull();
                if (!press)
                {
                    return;
                }
                taskCancelBack = MultiTasks.AsynUITask.Run(0.3f, delegate()
                {
                    func(delegate() {
                        if (GradeClick != null)
                            GradeClick(skill.Order);
                    });
                }, null);
            };

        }
    }

    /// <summary>
    /// Fires the callback and schedules itself again 0.3 s later. The chain runs until the next
    /// press event consumes taskCancelBack; a null callback stops it at once.
    /// </summary>
    void func(System.Action callback)
    {
        taskCancelBack.DoOnceNull();
        if(callback == null)
        {
            return;
        }
        callback();
        taskCancelBack = MultiTasks.AsynUITask.Run(0.3f, delegate()
        {
            func(callback);
        }, null);
    }
   
    public void SetData(SkillItem data, GameObject tipParent,int rolelevel)
    {
        // Init must run first so every widget field exists before it is written.
        Init();
        skill = data;
        roleLevel = rolelevel;
        SkillCfg cfg = ICfgHelper<SkillCfgHelper, SkillCfg>.instance.GetCfg(data.SkillId);
        if (cfg == null)
        {
            // When the skill config is missing, the method returns with the previous row contents
            // still shown.
            GameUtil.ConfigErrorLog("Skill表没有id为" + data.SkillId.ToString() + "的数据");
            return;
        }
        int needCoin = 0;
        // The fee is looked up by the skill's order and current level; a missing fee row counts as
        // cost 0.
        CONFIG_skillCfg.SkillFeeCfg skillCoinCfg = ICfgHelper<SkillFeeCfgHelper, CONFIG_skillCfg.SkillFeeCfg>.instance.GetSkillFeeCfg(0, data.Order, data.Level);
        if (skillCoinCfg!=null)
        {
            needCoin = skillCoinCfg.coin;
        }
        if (data.Level< 0)
        {
            // A negative level hides the whole cell, and the method returns before any label is
            // touched.
            m_Item.gameObject.SetActive(false);
            return;
        }

        m_bg.spriteName = data.Order%2!=0? string.Empty : spriteName;

        m_Icon.SetData(data, tipParent, false);
        m_Icon.tipSide = UIAnchor.Side.Left;
        bool isLearned = (data.Level > 0 ? true : false);

        m_Name.text = cfg.name;
        // Level 0 counts as unlearned and shows config text "870". A learned skill at level 3
        // shows config text "869" followed by "3".
        m_Level.text = isLearned ? ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("869").Text + data.Level : ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("870").Text; 
        m_Cost.text = needCoin.ToString();
        CheckSkillCostEnough(needCoin);
        // The cost label appears only for learned skills.
        m_Cost.gameObject.SetActive(isLearned);

        isGray = CheckIsGray();
        GameUtil.GrayBtn(m_AddBtn, isGray);
        if (isGray)
        {
            SetEffectFalse();
        }
        else
            SetEffectTrue();
        m_AddBtn.gameObject.SetActive(skill.Level > 0);
        // A press anywhere on the row is forwarded to the icon so its tip opens.
        UIEventListener.Get(m_Item.gameObject).onPress = OnPressTip;
    }

    public bool CheckIsGray()
    {
        // Unassigned or unlearned skills are always grey, so the config lookups below never run
        // for them.
        if (skill == null || skill.Level <= 0)
        {
            return true;
        }

        int needCoin = 0;
        CONFIG_skillCfg.SkillFeeCfg skillCoinCfg = ICfgHelper<SkillFeeCfgHelper, CONFIG_skillCfg.SkillFeeCfg>.instance.GetSkillFeeCfg(0, skill.Order, skill.Level);
        if (skillCoinCfg != null)
        {
            needCoin = skillCoinCfg.coin;
        }

        SkillCfg cfg = ICfgHelper<SkillCfgHelper, SkillCfg>.instance.GetCfg(skill.SkillId);
        bool hasSpPoint = false;
        if (RoleLogic.SkillHeadInfo != null)
        {
            // If SkillHeadInfo is null, this counts as having no skill points, which makes the
            // button grey.
            hasSpPoint = RoleLogic.SkillHeadInfo.RemainSkillPoint > 0 ? true : false;
        }
        bool enoughCoin = UpgradeSkillBufferData.instance.GetRestCoin() >= needCoin;
        bool isSkillOpenLevel = OpenLevelLimitHelper.instance.CheckOpenIsTips(eOpenLevelType.SKILL_OPEN, false);
        // The button is grey if any one test fails. For example, roleLevel 10 with skill level 10
        // is capped, and roleLevel -1 skips the cap test. An empty nextSillId means there is no
        // higher level.
        bool _isGray = (roleLevel != -1 && roleLevel <= skill.Level) || (!isSkillOpenLevel || string.IsNullOrEmpty(cfg.nextSillId) || !enoughCoin) || !hasSpPoint;
        return _isGray;
    }

    public void SetEffectActive()
    {
        // Re-finds the effect so this works even if Init hasn't run.
        if (m_Effect == null)
            m_Effect = base.transform.Find("upgradeHeroBtn/fx_ui_anniu").gameObject;
        if (RoleLogic.SkillHeadInfo.RemainSkillPoint > 0 && !isGray)
            SetEffectTrue();
        else
            SetEffectFalse();
    }

    private void SetEffectTrue()
    {
        m_Effect.SetActive(true);
    }

    private void SetEffectFalse()
    {
        m_Effect.SetActive(false);
    }

    public void RefreshSkillCellStatus()
    {
        // Returns early when the data-update subscription fires before SetData has assigned a
        // skill.
        if (skill == null)
        {
            return;
        }

        // Repeats the cost and button part of SetData, leaving the name and level labels as they
        // are.
        int needCoin = 0;
        CONFIG_skillCfg.SkillFeeCfg skillCoinCfg = ICfgHelper<SkillFeeCfgHelper, CONFIG_skillCfg.SkillFeeCfg>.instance.GetSkillFeeCfg(0, skill.Order, skill.Level);
        if (skillCoinCfg != null)
        {
            needCoin = skillCoinCfg.coin;
        }

        CheckSkillCostEnough(needCoin);

        isGray = CheckIsGray();
        GameUtil.GrayBtn(m_AddBtn, isGray);
        if (isGray)
        {
            SetEffectFalse();
        }
        else
            SetEffectTrue();
        m_AddBtn.gameObject.SetActive(skill.Level > 0);
    }

    public void CheckSkillCostEnough(int cost)
    {
        long restCoin = UpgradeSkillBufferData.instance.GetRestCoin() ;
        // For example, 500 remaining against a cost of 800 turns the label red.
        if (restCoin < cost)
        {
            m_Cost.color = Color.red;
        }
        else
        {
            m_Cost.color = CostColor;
        }
    }

    protected void OnPressTip(GameObject go, bool state)
    {
        m_Icon.ItemOnPress(go, state);
    }

    public void PlayEffect()
    {
        m_Icon.PlayEffect();
    }
    /// <summary>
    /// 对比之前的技能等级属性，显示差值
    /// </summary>
    public void ShowAttValue(string curSkillId,Transform parent = null)
    {
        // Expects an id made of two parts joined by "_". For example, "1001_3" is compared with
        // "1001_2". The second part must parse as an int.
        string[] strs = curSkillId.Split('_');
        if (strs.Length != 2)
        {
            Debug.LogWarning("SkillId:" + curSkillId + " is wrong!");
            return;
        }
        string curPskillId = strs[0] + "_" + (int.Parse(strs[1]) - 1).ToString();


		SkillCfg lastLevelCfg = ICfgHelper<SkillCfgHelper, SkillCfg>.instance.GetCfg(curPskillId);
		SkillCfg curLevelCfg = ICfgHelper<SkillCfgHelper, SkillCfg>.instance.GetCfg(curSkillId);
        // If either level's config is missing, a warning is logged and no tip is shown.
        if (lastLevelCfg == null || curLevelCfg == null)
        {
            Debug.LogWarning("has not skillId:" + curPskillId +",or " + curSkillId);
            return;
        }

        // A non-empty floatTip replaces the computed difference, and each comma-separated piece
        // becomes its own green floating tip.
        if (!string.IsNullOrEmpty(curLevelCfg.floatTip))
        {
            var tips = curLevelCfg.floatTip.Split(',');
            foreach(var tip in tips)
            {
                UIFloatTips.Show(tip, 0.5f, Color.green, ViewID.Role,parent);
            }
            
            return;
        }


        // Each attribute key/value pair from the comparison is shown as the attribute name
        // followed by " +" and the value.
        var value = RoleMgr.GetDiffernetial(curLevelCfg, lastLevelCfg);
        foreach (var dic in value)
        {
            var tip = GameUtil.GetAttrName(dic.Key) + " +" + dic.Value;
            UIFloatTips.Show(tip, 0.5f, Color.green, ViewID.Role, parent);
        }
    }

    public bool Active
    {
        set
        {
            gameObject.SetActive(value);
        }
    }

    void OnDisable()
    {
        // Stores the DoOnceNull result so the handle is cleared and a hidden cell stops
        // refreshing.
        moneyChangeAction = moneyChangeAction.DoOnceNull();
    }

    void OnEnable()
    {
        // Paired with OnDisable, so enable/disable cycles keep exactly one subscription.
        moneyChangeAction = UserGameDataHolder.updatingData.NoCloseSubscribe((a) => { RefreshSkillCellStatus(); });
    }

    public delegate void AddOnClick(int order);
}

public class PartSkillIcon : MonoBehaviour
{
    /// <summary>
    /// Returned by GetIconPrefab and loaded by PartSkillCell through the UI pool.
    /// </summary>
    const string PATH = "Assets/UIPrefab/MainCity/RoleInfo/Role/Base/Part_SkillIcon.prefab";
    UnityEngine.Transform part = null;
    UITexture icon = null;
    GameObject effect = null;
  
    SkillItem skill = null;
    SkillCfg cfg = null;

    GameObject tipParent;
    GameObject mountGO;

    public int order;

    /// <summary>
    /// PartSkillCell sets this to Left; it decides which side the tip anchors to.
    /// </summary>
    public UIAnchor.Side tipSide = UIAnchor.Side.Center;
	bool IsSimpleDetail = false;


    public SkillItem Data
    {
        get
        {
            return skill;
        }
    }

    static private GameObject m_Prefab = null;
    public static string GetIconPrefab()
    {
        return PATH;
    }


    void Awake()
    {
        Init();
    }

    void Init()
    {
        // Guarded by part, so Awake, SetData and circularIcon can all call this safely in any
        // order.
        if (part != null)
        {
            return;
        }
        part = transform;
        icon = part.Find("icon/Icon").GetComponent<UITexture>();
        effect = (part.Find("Fx_SkillIcon").gameObject);
        GoEventHelper.GetEvtListener(part.gameObject).onPress = ItemOnPress;
    }

    
    public void ItemOnPress(GameObject go, bool state)
    {
        // Press shows the tip for the current skill, and release hides it. Before SetData, skill
        // is still null.
        if (state)
        {
            RoleSkillIconTip.Show(skill, tipParent, mountGO,tipSide,IsSimpleDetail);
        }
        else
        {
            RoleSkillIconTip.Hide();
        }
    }
    public void SetData(SkillItem skill, GameObject tipParent, bool isCir,  bool IsSimpleDetail = false)
    {
        SetData(skill, gameObject, gameObject, isCir, IsSimpleDetail);
    }

    public void SetData(SkillItem skill, GameObject mountGO, GameObject tipParent, bool isCir, bool IsSimpleDetail = false)
    {
		// The tip fields are stored before Init so they are set even on the first call.
		this.IsSimpleDetail = IsSimpleDetail;
        this.mountGO = mountGO;
        this.tipParent = tipParent;
        Init();
        
        transform.Find("bg").gameObject.SetActive(isCir);
        // Resets any effect left running by PlayEffect.
        effect.SetActive(false);
        this.skill = skill;
        cfg = ICfgHelper<SkillCfgHelper, SkillCfg>.instance.GetCfg(skill.SkillId);
        if (cfg == null)
        {
            // When the config is missing, the icon texture stays as it was.
            GameUtil.ShowError("Skill表没有id为" + skill.SkillId.ToString() + "的数据");
            return;
        }
        if (skill.Level < 0)
        {
            // A negative level hides the icon. Level 0 loads the icon and greys it. Level 1 or
            // higher loads it and sets the colour to white.
            part.gameObject.SetActive(false);
            return;
        }
        GameUtil.LoadHeadIcon(icon, cfg.icon, ViewID.Invaild);
        if (skill.Level < 1)
        {
            GameUtil.GrayTexture(icon);
            return;
        }
        icon.color = Color.white;
    }

    public void PlayEffect()
    {
        // Turning the effect off and on restarts it; it switches off again 0.2 s later.
        effect.SetActive(false);
        effect.SetActive(true);
        MultiTasks.AsynUITask.Run(0.2f, delegate() { effect.SetActive(false); }, null);
    }

    /// <summary>
    /// 将图标转化为技能界面中原形图标的效果（使用图标转化），临时做法，15:37 2015/6/29
    /// </summary>
    public void circularIcon()
    {
        // Moves the "icon" child under "bg/circular".
        Init();
        Transform circular = transform.Find("bg/circular");
        transform.Find("icon").parent = circular;
       
    }

    public bool Active
    {
        get
        {
            return gameObject.activeSelf;
        }
        set
        {
            gameObject.SetActive(value);
        }
    }
}
