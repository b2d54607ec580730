/*
 * Fills a panel about one item: its icon, colored name, description, owned count and, for
 * equipment, the required level and attributes. It also sets up a single action button whose
 * label, effect and enabled state follow btnType. RefreshView stores the role level and the
 * equipment's required level, then calls RefreshEquipBtn, which the btnType setter relies on when
 * deciding whether to show the button effect. RefreshEquipBtn remembers the id, so OnShowView can
 * recount owned items when the panel is shown again. AddComponent attaches one pooled side panel
 * (gain info or compose), shifts the content left and widens the frame; ResetViewPosition narrows
 * it again. Callers attach the close, action and on-show handlers through setters.
 */
using System;
using System.Collections.Generic;
using GameFramework;
using UnityEngine;


public partial class EquipInfoView : UIBaseView
{
    /// <summary>
    /// Created from a pooled prefab in OnBindViewElements; RefreshView feeds it the item id and
    /// attach level.
    /// </summary>
    private PartEquipItem equipIcon;
    private UILabel levelTxt;
    private UILabel equipBtnTxt;
    /// <summary>
    /// The level label's prefab color, captured once at bind time.
    /// </summary>
    private Color levelColor;
    /// <summary>
    /// Id last passed to RefreshEquipBtn; 0 means nothing has been shown yet, so OnShowView skips
    /// the recount.
    /// </summary>
    private int currentId;
    /// <summary>
    /// Invoked at the end of every OnShowView, after the owned count is refreshed.
    /// </summary>
    private System.Action<EquipInfoView> OnShowViewAction;

    private GameObject closeBtn;
    private GameObject btnEffect;
    private UILabel titleLabel;
    private UISprite titleBg;
    private UISprite viewBg;
    private GameObject rightBg;

    private static System.Action gbs;

    //组件集合卸载时全部都卸载
    public Dictionary<EquipInfoLogic.ComponentType, GameObject> components = new Dictionary<EquipInfoLogic.ComponentType, GameObject>();

    /// <summary>
    /// ShowWideView applies the *Wide values while a side panel is attached and ShowNorrowView
    /// applies the *Norrow values, e.g. the frame background changes from 390 to 766 wide and the
    /// close button moves from x 160 to x 540.
    /// </summary>
    private Vector3 btnWidePos = new Vector3(540f, 257, 0);
    private Vector3 btnNorrowPos = new Vector3(160f, 257, 0);

    private Vector3 titleWidePos = new Vector3(377, 0, 0);
    private Vector3 titleNorrowPos = new Vector3(185, 0, 0);

    private int titlebgWideWidth = 760;
    private int titlebgNorrowWidth = 385;

    private int bgWideWidth = 766;
    private int bgNorrowWidth = 390;

    private UILabel labelEquipName;
    private UILabel labelIntro;
    private UILabel labelAttribute;
    private UILabel labelEquipNum;

    /// <summary>
    /// Written only when the item is an equip, so for other item types it keeps the value from the
    /// previous RefreshView.
    /// </summary>
    int equipNeedLevel;
    private int curRoleLevel;


    /// <summary>
    /// Clicks on the background collider are passed to EquipInfoLogic.BlankAreaClicked.
    /// </summary>
    protected override void InitViewProperty()
    {
        base.InitViewProperty();
        this.ShowMode = UIViewShowMode.NeedBackgroundView;
        this.ColliderMode = UIViewColliderMode.WithBg;

        ColliderEvent = () =>
        {
            EquipInfoLogic.BlankAreaClicked();
        };
    }

    /// <summary>
    /// Finds child widgets by fixed paths under "offset". The icon is a pooled prefab parented
    /// under offset/EquipItem, and a new PartEquipItem component is added to it.
    /// </summary>
    protected override void OnBindViewElements()
    {
        this.levelTxt = transform.Find("offset/Level").GetComponent<UILabel>();
        this.equipBtnTxt = transform.Find("offset/EquipBtn/Label").GetComponent<UILabel>();
        GameObject equipItemRoot = transform.Find("offset/EquipItem").gameObject;
        GameObject equipItemGo = UIPoolManager.Instance.GetUIPrefab(PartEquipItem.GetIconPrefab(), ViewID.EquipInfo);
        UIUtility.AddChildToTarget(equipItemRoot, equipItemGo.gameObject, false, ViewID.Invaild);
        // Adding the component runs its Awake, which caches the slot's child references before
        // RefreshView calls SetData.
        this.equipIcon = equipItemGo.AddComponent<PartEquipItem>();
        levelColor = this.levelTxt.color;
        this.closeBtn = transform.FindCom("offset/EquipCloseBtn");
        this.btnEffect = transform.FindCom("offset/EquipBtn/fx_ui_anniu_lan");
        this.titleLabel = transform.Find("offset/Biaoti/EquipNumDesc").GetComponent<UILabel>();
        this.titleBg = transform.Find("offset/Biaoti").GetComponent<UISprite>();
        this.viewBg = transform.Find("offset/BG_Box").GetComponent<UISprite>();
        this.rightBg = transform.Find("offset/Sprite1").gameObject;

        labelEquipName = transform.Find("offset/EquipName").GetComponent<UILabel>();
        labelIntro = transform.Find("offset/IntroduceLabel").GetComponent<UILabel>();
        labelAttribute = transform.Find("offset/AttributeLabel").GetComponent<UILabel>();
        labelEquipNum = transform.Find("offset/EquipNumDesc").GetComponent<UILabel>();

    }

    /// <summary>
    /// Assigns the close button's onClick rather than adding to it, so only the most recent action
    /// stays hooked; the action receives this view.
    /// </summary>
    public void SetHideViewEvent(Action<EquipInfoView> action)
    {
        UIEventListener.Get(this.closeBtn).onClick = (GameObject a) =>
        {
            action(this);
        };


    }
    public void SetOnShowViewEvent(Action<EquipInfoView> action)
    {
        this.OnShowViewAction = action;
    }

    /// <summary>
    /// Recounts the remembered item before invoking the show callback, so the count reflects
    /// changes made while the panel was hidden.
    /// </summary>
    protected override void OnShowView()
    {
        base.OnShowView();
        if (currentId > 0)
        {
            RefreshEquipBtn(currentId);
        }
        if (this.OnShowViewAction != null)
        {
            this.OnShowViewAction(this);
        }


    }


    /// <summary>
    /// Write-only property; each assignment replaces the action button's click handler with one
    /// that ignores the clicked object.
    /// </summary>
    public Action EquipOnClick
    {
        set
        {
            this.gameObject.GetEvtListener("offset/EquipBtn").onClick = (GameObject obj) =>
            {
                value();
            };

        }
    }


    /// <summary>
    /// 刷新界面显示
    /// </summary>
    /// <param name="equipItem"></param>
    public void RefreshView(int roleLevel, EquipIconData equipItem)
    {
        // Stored so the btnType setter can compare it with equipNeedLevel.
        curRoleLevel = roleLevel;
        //判断界面位置
        if (EquipInfoLogic.showGain == false)
        {
            // With gain info off the content is recentred; otherwise it stays where AddComponent
            // moved it.
            transform.Find("offset").localPosition = Vector3.zero;
        }
        this.equipIcon.SetData(equipItem.id, equipItem.attachLevel);
        // The None state hides the slot's state text and plus icon and clears greying.
        this.equipIcon.ItemState = EquipItemState.None;
        //获取品阶

        ItemBag.EItemTypeDef type = ItemCfgHelper.GetItemTypeById(equipItem.id);

        BaseItemCfg cfg = ItemCfgHelper.instance.GetConfig(equipItem.id);

        // The trailing [-] is the NGUI tag that closes the color tag placed before the name.
        labelEquipName.text = string.Format("{0}{1}[-]", BaseQualityInfo.Instance(cfg.quality, QualityInfoType.COMMON).GetColor(), cfg.name);
        this.labelIntro.text = cfg.description;
        // Level, attributes and level color are set only for equipment; for other types these
        // labels keep their previous contents.
        if (type == ItemBag.EItemTypeDef.Equip)
        {
            HeroEquipCfg equipCfg = ItemCfgHelper.instance.getHeroEquipCfg(equipItem.id);

            levelTxt.text = CodeChineseHelper.instance.GetCfg("875").Text + equipCfg.level;
            equipNeedLevel = (int)equipCfg.level;
            RoleEquipAttachCfg attachCfg = null;
            // An attach level of 0 skips the lookup and passes 0 percent.
            if (equipItem.attachLevel != 0)
            {
                attachCfg = ICfgHelper<RoleEquipAttachCfgHelper, RoleEquipAttachCfg>.instance.GetConfig(equipItem.attachLevel);
            }
            var attriP = attachCfg != null ? attachCfg.attriPercent : 0;
            labelAttribute.text = ItemCfgHelper.instance.GetEquipAttriById(equipItem.id, attriP, "[25ae00]", "[25ae00]");
            // Green when the requirement is met, red otherwise, e.g. required 30 with role 25 is
            // red and role 30 is green.
            levelTxt.color = equipCfg.level <= roleLevel ? StandardColor.vGreen : StandardColor.vRed;
        }

        // Runs last, so a switch to Wear sees the equipNeedLevel and curRoleLevel set above.
        this.RefreshEquipBtn(equipItem.id);
    }

    /// <summary>
    /// 刷新穿戴按钮
    /// </summary>
    public void RefreshEquipBtn(int id)
    {
        // The count label is the count placed between two text entries: orange when at least one
        // is owned, red at zero. The type becomes Wear only when the owned count is above 0 and
        // the current type is not GetPath. At zero it keeps whatever type was set before.
        currentId = id;
        int ownCount = NSGameData.GameData.Instance.GetItemCountByModelId(id);
        this.labelEquipNum.text = CodeChineseHelper.instance.GetCfg("876").Text + ownCount +
             CodeChineseHelper.instance.GetCfg("877").Text;
        labelEquipNum.color = ownCount > 0 ? StandardColor.vOrange : StandardColor.vRed;
        if (btnType != EquipInfoLogic.EquipBtnType.GetPath && ownCount > 0)
        {
            btnType = EquipInfoLogic.EquipBtnType.Wear;
        }
    }

    /// <summary>
    /// Backing field; only the setter below touches the UI.
    /// </summary>
    private EquipInfoLogic.EquipBtnType _btnType;
    public EquipInfoLogic.EquipBtnType btnType
    {
        set
        {
            // The button is re-enabled first; Gray_Wear and Compose disable it again. Assigning
            // the same value again reapplies the label and effect.
            this._btnType = value;
            this.EquipBtnEnable = true;
            switch (value)
            {
                case EquipInfoLogic.EquipBtnType.GetPath:
                    this.equipBtnTxt.text = CodeChineseHelper.instance.GetCfg("878").Text;
                    btnEffect.SetActive(false);
                    break;
                case EquipInfoLogic.EquipBtnType.OK:
                    this.equipBtnTxt.text = CodeChineseHelper.instance.GetCfg("133").Text;
                    btnEffect.SetActive(false);
                    break;
                case EquipInfoLogic.EquipBtnType.Wear:
                    this.equipBtnTxt.text = CodeChineseHelper.instance.GetCfg("384").Text;
                    // The effect appears only when the role level reaches the requirement, e.g. 30
                    // against 30 shows it and 29 does not.
                    if (this.curRoleLevel >= this.equipNeedLevel)
                    {
                        btnEffect.SetActive(true);
                    }
                    else
                    {
                        btnEffect.SetActive(false);
                    }
                    break;
                case EquipInfoLogic.EquipBtnType.Gray_Wear:
                    this.equipBtnTxt.text = CodeChineseHelper.instance.GetCfg("384").Text;
                    btnEffect.SetActive(false);
                    EquipBtnEnable = false;
                    break;
                case EquipInfoLogic.EquipBtnType.Compose:
                    this.equipBtnTxt.text = CodeChineseHelper.instance.GetCfg("879").Text;
                    btnEffect.SetActive(false);
                    EquipBtnEnable = false;
                    break;
            }
        }
        get
        {
            return this._btnType;
        }
    }

    /// <summary>
    /// Looks the UIButton up on every set and passes the inverted flag to DisableButton.
    /// </summary>
    private bool EquipBtnEnable
    {
        set
        {
            UIButton btn = this.gameObject.FindThenScript<UIButton>("offset/EquipBtn");
            GameUtil.DisableButton(btn, !value);
        }
    }

    /// <summary>
    /// 添加界面组件
    /// </summary>
    public void AddComponent(EquipInfoLogic.ComponentType type, int id)
    {
        // Any earlier side panel is destroyed first, so at most one is attached after this call.
        RemoveAllComponents();
        // The content and the new side panel are both placed at this local position, the panel
        // under the view root instead of under offset.
        Vector3 pos = new Vector3(-190.0f, -40.0f);
        GameObject goOffset = transform.Find("offset").gameObject;
        goOffset.transform.localPosition = pos;

        GameObject go = null;
        switch (type)
        {
            case EquipInfoLogic.ComponentType.ItemGain:
                go = UIPoolManager.Instance.GetUIPrefab(PartEquipGainInfo.Prefab, ViewID.EquipInfo);
                UIUtility.AddChildToTarget(this.gameObject, go, true, ViewID.EquipInfo);
                go.transform.localPosition = pos;
                PartEquipGainInfo.Component(id, go);
                components.Add(EquipInfoLogic.ComponentType.ItemGain, go);
                // OnHide only destroys the attached panels; the frame width and content position
                // are restored by ResetViewPosition.
                go.GetComponent<PartEquipGainInfo>().OnHide += () =>
                {
                    RemoveAllComponents();
                };
                break;
            case EquipInfoLogic.ComponentType.Compose:
                go = UIPoolManager.Instance.GetUIPrefab(EquipComposeLogic.Prefab, ViewID.EquipInfo);
                UIUtility.AddChildToTarget(this.gameObject, go, true, ViewID.EquipInfo);
                go.transform.localPosition = pos;
                EquipComposeLogic.Component(this, go);
                components.Add(EquipInfoLogic.ComponentType.ItemGain, go);
                break;
        }


        EquipInfoLogic.tweenEnable = false;
        // Widens the frame after the panel is attached.
        ShowWideView();


    }

    /// <summary>
    /// Reverses AddComponent: destroys side panels, moves the content to (0, -40) and narrows the
    /// frame.
    /// </summary>
    public void ResetViewPosition()
    {
        RemoveAllComponents();
        this.transform.Find("offset").localPosition = new Vector3(0.0f, -40.0f);
        ShowNorrowView();
    }

    /// <summary>
    /// 显示窄界面
    /// </summary>
    private void ShowNorrowView()
    {
        this.closeBtn.transform.localPosition = btnNorrowPos;
        this.titleLabel.transform.localPosition = titleNorrowPos;
        this.titleBg.width = titlebgNorrowWidth;
        this.viewBg.width = bgNorrowWidth;
        this.rightBg.SetActive(false);
    }

    /// <summary>
    /// 显示宽界面
    /// </summary>
    private void ShowWideView()
    {
        this.closeBtn.transform.localPosition = btnWidePos;
        this.titleLabel.transform.localPosition = titleWidePos;
        this.titleBg.width = titlebgWideWidth;
        this.viewBg.width = bgWideWidth;
        this.rightBg.SetActive(true);
    }

    /// <summary>
    /// Destroys every stored panel object and empties the map. It also destroys any TweenPosition
    /// on offset, so a tween left on it stops moving the content.
    /// </summary>
    public void RemoveAllComponents()
    {
        foreach (GameObject go in components.Values)
        {
            UnityEngine.Object.Destroy(go);
        }
        components.Clear();

        TweenPosition tween = this.transform.Find("offset").GetComponent<TweenPosition>();
        if (tween != null)
        {
            UnityEngine.Object.Destroy(tween);
        }
    }

    protected override void OnHideView(Action callbackAction = null)
    {
        base.OnHideView(callbackAction);
    }
}
