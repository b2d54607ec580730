/*
 * Plays a result popup for a role advance. Before and after heads show a career icon, a quality
 * frame, a battle icon and stars, and an attribute table with an optional skill panel is revealed
 * in timed steps. InitData reads an ArrayList, sets the title, fills both heads, then calls
 * BindEvents, which builds the attribute rows and the skill panel and places the table by whether
 * there is a skill. The rows depend on the title enum: Advance gives one life row, and Career
 * gives a row for each listed growth attribute whose value changed. RefreshAttri then appends
 * combat power. OnShowView hides the content and locks the UI; PlayAction reveals the content in
 * one-second steps and unlocks the UI one frame after the table appears.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using GameFramework;

public class RoleAdvanceView : UIBaseView {

    private UISprite beforeQuality;
    private UISprite beforeCareeIcon;
    private GameObject beforeIcon;
    private GameObject before;

    private UISprite afterCareeIcon;
    private GameObject afterIcon;
    private UISprite afterQuality;
    private GameObject after;
    
    private UIButton closeBtn;
    private UIGrid grid;
    public EventDelegate.Callback CloseOnClick;
    private UISprite windowBg;
    private UISprite titleSp;

    private UITable table;

    private GameObject mLabel;
	private string attrItemPre = "Assets/UIPrefab/MainCity/RoleInfo/Role/Equip/Part_UpgradeQualityItem.prefab";

    private GameObject beforeStarGrid;   //星级显示
    private GameObject afterStarGrid;   //星级显示

    //技能
    private GameObject skillObj;
    private UILabel skillNameLabel;
    private UILabel skillDescLabel;
    private GameObject skillIcon;

    /// <summary>
    /// Attribute names passed to attrData.GetByName for a Career change; their order here is the
    /// row order in the table.
    /// </summary>
    private string[] showAttr = {"LifeGrowUp", "PhysicqueDefGrouUp", "SpiritDefGrowUP", "AttackGrowUp"};

    public static RoleAdvanceView Show(ViewData data) {
        return UIManager.Instance.ShowView<RoleAdvanceView>(ViewID.UI_AdvancedSuccess, data);
    }

    protected override void InitData(ViewData viewData) {
        base.InitData(viewData);
        ArrayList list = viewData.data as ArrayList;
        RoleAdvanceBaseInfo pershow = list[1] as RoleAdvanceBaseInfo;
        RoleAdvanceBaseInfo curShow = list[0] as RoleAdvanceBaseInfo;
        // The (int) unboxing throws if item 2 is not a boxed int. Item 3 becomes null if it is not
        // a string, and null is treated the same as no skill.
        RoleAdvanceLogic.Ttile advanceType = (RoleAdvanceLogic.Ttile)((int)list[2]);
        string activeSkillId = list[3] as string;
        title = advanceType;
        RefreshView (curShow,pershow);
        // Runs after RefreshView; it assigns CloseOnClick before RefreshAttri binds that delegate
        // to the close button.
        BindEvents(pershow, curShow, advanceType, activeSkillId);
        // 没有技能
        if(string.IsNullOrEmpty(activeSkillId)){
            table.transform.localPosition = new Vector3(0, -100f, 0);
        }else{
            table.transform.localPosition = new Vector3(0, -50f, 0);
        }
        
    }

    protected override void OnShowView() {
        base.OnShowView();
        transform.Find("offset").gameObject.SetActive(false);
        after.SetActive(false);
        table.gameObject.SetActive(false);
        closeBtn.gameObject.SetActive(false);
        // The matching UnlockUI call is made only from the next-frame callback that PlayAction
        // schedules after the table is shown.
        UIManager.Instance.LockUI();
        // The coroutine is started on viewManager, so it runs on that component rather than on
        // this view.
        viewManager.StartCoroutine(PlayAction());
    }

    protected override void OnHideView(System.Action callbackAction) {
        base.OnHideView(callbackAction);
        GameFramework.UIManager.Instance.ExecutePopupEvent(UISeqPopupExecuteEvent.ToShow);
    }

    IEnumerator PlayAction()
    {
        transform.Find("offset").gameObject.SetActive(true);
        // Unlike the delayed reveal, tap-to-close is armed straight away, at the same moment the
        // content is shown.
        ColliderEvent = ()=>
        {
            UIManager.Instance.CloseView(this);
        };

        // Timeline: at 0 s the content and the before head are visible, at 1 s the after head, at
        // 2 s the table and the close button.
        yield return new WaitForSeconds(1.0f);
        after.SetActive(true);
        yield return new WaitForSeconds(1.0f);
        table.gameObject.SetActive(true);
		
        // table  下一帧格子才排好
        timerManager.CallAtNextFrame(() => 
        {
            // Unity's implicit bool check skips the relayout if the table was destroyed within
            // that frame, but the UI is still unlocked.
            if (table){
                table.Reposition();
            }
            UIManager.Instance.UnlockUI();
        });
        // The close button appears in the same frame as the table, before the deferred relayout.
        closeBtn.gameObject.SetActive(true);
    }


	protected override void InitViewProperty()
    {
        base.InitViewProperty();
        SetTipsProperty();

        // Cleared so that nothing closes the view until PlayAction assigns its handler.
        ColliderEvent = null;
    }

    protected override void OnBindViewElements() {
        base.OnBindViewElements();
        titleSp = transform.Find("offset/biaoti/ZiTi").GetComponent<UISprite>();
        windowBg = transform.Find("offset/windows").GetComponent<UISprite>();
        grid = transform.Find("offset/table/Grid").GetComponent<UIGrid>();
        before = transform.Find("offset/head/BeforeHead").gameObject;
        after = transform.Find("offset/head/AfterHead").gameObject;
        beforeCareeIcon = transform.Find("offset/head/BeforeHead/CareerIcon").GetComponent<UISprite>();
        beforeQuality = transform.Find("offset/head/BeforeHead/Quality").GetComponent<UISprite>();
        beforeIcon = transform.Find("offset/head/BeforeHead/Icon").gameObject;
        afterCareeIcon = transform.Find("offset/head/AfterHead/CareerIcon").GetComponent<UISprite>();
        afterQuality = transform.Find("offset/head/AfterHead/Quality").GetComponent<UISprite>();
        afterIcon = transform.Find("offset/head/AfterHead/Icon").gameObject;
        table = transform.Find("offset/table").GetComponent<UITable>();

        beforeStarGrid = gameObject.FindCom("offset/head/BeforeHead/starGrid");
        afterStarGrid = gameObject.FindCom("offset/head/AfterHead/starGrid");

        //技能
        skillObj = transform.Find("offset/table/SkillMessage").gameObject;
        skillNameLabel = transform.Find("offset/table/SkillMessage/SkillName").GetComponent<UILabel>();
        skillDescLabel = transform.Find("offset/table/SkillMessage/SkillDesc").GetComponent<UILabel>();
        skillIcon = transform.Find("offset/table/SkillMessage/skill/icon").gameObject;

        closeBtn = GameObjectExtension.FindThenScript<UIButton>(gameObject , "offset/CloseBtn");


    }
	void RefreshView(RoleAdvanceBaseInfo curInfo, RoleAdvanceBaseInfo preInfo){
        // Only the career icons are null-checked; the quality, icon and star widgets are used as
        // bound.
        if (beforeCareeIcon != null)
        {
            beforeCareeIcon.spriteName = SpriteUtil.GetCareerIcon(preInfo.qualityId);
        }

        beforeQuality.spriteName = SpriteUtil.GetHeroQuality(preInfo.qualityId);
        CONFIG_role.RoleCfg roleCfg =ICfgHelper<RoleCfgHelper, CONFIG_role.RoleCfg>.instance.GetCfg (preInfo.roleId);
		GameUtil.LoadHeadIcon(beforeIcon, roleCfg.battleIcon, ViewID.Invaild);
        //星级
        PartStar.UpdateStarShow(beforeStarGrid.GetComponent<UIGrid>(), preInfo.star, preInfo.star, EStarSizeType.STAR_MIDDLE);

		if (afterCareeIcon!=null){
	        afterCareeIcon.spriteName = SpriteUtil.GetCareerIcon(curInfo.qualityId);
		}
        afterQuality.spriteName = SpriteUtil.GetHeroQuality(curInfo.qualityId);
        CONFIG_role.RoleCfg roleCfg1 =ICfgHelper<RoleCfgHelper, CONFIG_role.RoleCfg>.instance.GetCfg (curInfo.roleId);
		GameUtil.LoadHeadIcon(afterIcon, roleCfg1.battleIcon, ViewID.Invaild);

        PartStar.UpdateStarShow(afterStarGrid.GetComponent<UIGrid>(), curInfo.star, curInfo.star, EStarSizeType.STAR_MIDDLE);

	}

	RoleAdvanceLogic.Ttile title{
		set{
			string strKey = value == RoleAdvanceLogic.Ttile.Advance ? "ZT_JinJieChengGong" : "ZT_JinJieChengGong";
			titleSp.spriteName = strKey;
		}
	}

	/// <summary>
	/// Binds CloseOnClick to the close button, so BindEvents must set it first. It appends a
	/// combat-power row, named by text entry "885", to the caller's list. The row template comes
	/// from the UI pool for this view id. A row whose name GetAttrName can't resolve is labeled
	/// with the combat-power text. Reposition lays the rows out immediately.
	/// </summary>
	public void RefreshAttri(List<RoleAdvanceLogic.QualityAttri> attrList, int beforeFighting, int fighting){
        UIUtility.SetButtonEventDelegate(closeBtn, CloseOnClick, true);
        RoleAdvanceLogic.QualityAttri attr = new RoleAdvanceLogic.QualityAttri();
        attr.beforeValue = beforeFighting;
        attr.afterValue = fighting;
        attr.name = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("885").Text;
        attrList.Add(attr);

        grid.UpdateContainer(attrList, attrList.Count, UIPoolManager.Instance.GetUIPrefab(attrItemPre, ViewID.UI_AdvancedSuccess), (RoleAdvanceLogic.QualityAttri item, PartRoleAdvanceAttrItem part) =>
            {
                part.Attrs = item;
                string strName = GameUtil.GetAttrName(item.name);
                if (string.IsNullOrEmpty(strName))
                {
                    strName = attr.name;
                }
                strName += "：";
                part.Name = strName;
            }, true);
        grid.Reposition();
    }

	private PartRoleAdvanceAttrItem AddItem(RoleAdvanceLogic.QualityAttri attr)
    {
        GameObject item = UIPoolManager.Instance.GetUIPrefab(attrItemPre, ViewID.UI_AdvancedSuccess);
        PartRoleAdvanceAttrItem part = item.AddComponent<PartRoleAdvanceAttrItem>();
        UIUtility.AddChildToTarget(grid.gameObject, part.gameObject, false, ViewID.Invaild);
        part.Attrs = attr;

        return part;
    }


    public void RefreshSkill(string skillId)
    {
        // A missing id or a missing SkillCfg both hide the panel; only a found config shows it and
        // fills the name, description and icon.
        if (string.IsNullOrEmpty(skillId))
        {
            skillObj.SetActive(false);
            return;
        }

        SkillCfg skillCfg = ICfgHelper<SkillCfgHelper, SkillCfg>.instance.GetCfg(skillId);
        if (skillCfg != null)
        {
            skillObj.SetActive(true);
            skillNameLabel.text = skillCfg.name;
            skillDescLabel.text = skillCfg.desc;
            GameUtil.LoadHeadIcon(skillIcon, skillCfg.icon, ViewID.Invaild);
        }
        else
        {
            skillObj.SetActive(false);
        }
    }

    /// <summary>
    /// Builds the attribute list for the given title enum, then fills the grid and the skill panel
    /// in that order.
    /// </summary>
    private void BindEvents(RoleAdvanceBaseInfo preRole, RoleAdvanceBaseInfo curRole, RoleAdvanceLogic.Ttile title, string activeSkillId) {
        CloseOnClick = () =>
        {
            UIManager.Instance.CloseView(this);
        };
       

        List<RoleAdvanceLogic.QualityAttri> attr = new List<RoleAdvanceLogic.QualityAttri>();
        RoleAdvanceLogic.QualityAttri advanceAttri;
        // Any other enum value leaves the list empty, so only the combat-power row is shown.
        switch (title) {
            case RoleAdvanceLogic.Ttile.Advance:
                //进阶仅仅生命发生变动
                advanceAttri = new RoleAdvanceLogic.QualityAttri();
                // Example: life 1000 before and 1200 after gives a single "life" row showing 1000
                // → 1200.
                advanceAttri.afterValue = curRole.attrData.Life;
                advanceAttri.name = "life";
                advanceAttri.beforeValue = preRole.attrData.Life;
                attr.Add(advanceAttri);
                break;
            case RoleAdvanceLogic.Ttile.Career:
                attr = GetQualityAttr(preRole, curRole);
                break;
        }

        RefreshAttri(attr, preRole.fighting, curRole.fighting);
        RefreshSkill(activeSkillId);
    }

    /// <summary>
    /// Compares each showAttr entry between the two roles with exact float inequality and keeps
    /// only those that changed. Example: if LifeGrowUp is equal on both sides and AttackGrowUp goes
    /// 1.5 → 1.8, only the attack row is returned. If nothing changed, the list is empty.
    /// </summary>
    private List<RoleAdvanceLogic.QualityAttri> GetQualityAttr(RoleAdvanceBaseInfo prerole, RoleAdvanceBaseInfo currole) {
        List<RoleAdvanceLogic.QualityAttri> attrList = new List<RoleAdvanceLogic.QualityAttri>();
        for (int i = 0; i < showAttr.Length; i++) {
            RoleAdvanceLogic.QualityAttri attr = new RoleAdvanceLogic.QualityAttri();
            attr.name = showAttr[i];

            float beforev = prerole.attrData.GetByName(attr.name);
            float afterv = currole.attrData.GetByName(attr.name);
            if (beforev != afterv) {
                attr.afterValue = currole.attrData.GetByName(attr.name);
                attr.beforeValue = prerole.attrData.GetByName(attr.name);
                attrList.Add(attr);
            }
        }
        return attrList;
    }
}
