/*
 * Shows a popup that compares a role's previous and current quality: a head icon, career icon and
 * career name for each side, a grid of before/after attribute rows with a combat-power row, and an
 * optional skill panel. InitData reads an ArrayList from the view data and fills both sides
 * through RefreshView, which uses the widgets that OnBindViewElements looked up. When the view
 * shows, the "offset" content is hidden and PlayAction reveals it after 1.3 s; only then does a
 * background tap close the view, and the title animator is switched off shortly after. Outside
 * code calls RefreshAttri, RefreshSkill and ResetHeight. ResetHeight must run after InitData,
 * because it compares the career names that RefreshView writes and sizes the window from the
 * sections that are visible. Hiding the view fires the popup-sequence ToShow event.
 */
using GameFramework;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RoleAdvanceSucceedView : UIBaseView {

    private UILabel           beforeCareerName;
    private UISprite          beforeCareerIcon;
    private PartRoleHeadIcon  beforeHead;     //英雄头像显示
    private UILabel           afterCareerName;
    private UISprite          afterCareerIcon;
    private PartRoleHeadIcon  afterHead;      //英雄头像显示
    private UIGrid            grid;
    private GameObject        attrItemPre;
    /// <summary>
    /// Set by outside code; RefreshAttri binds it to the close button, so it must be assigned
    /// before RefreshAttri runs.
    /// </summary>
    public EventDelegate.Callback CloseOnClick;
    private UISprite windowBg;
    private UISprite titleSp;

    public static RoleAdvanceSucceedView Show(ViewData data) {
        return UIManager.Instance.ShowView<RoleAdvanceSucceedView>(ViewID.RoleAdvance, data);
    }

    protected override void OnShowView() {
        base.OnShowView();
        // The title animation plays while the content is hidden; PlayAction disables the Animator
        // again once the content is shown.
        titleSp.gameObject.GetComponent<Animator>().enabled = true;
        transform.Find("offset").gameObject.SetActive(false);
        StartCoroutine(PlayAction());
    }

    protected override void OnHideView(System.Action callbackAction) {
        base.OnHideView(callbackAction);
        GameFramework.UIManager.Instance.ExecutePopupEvent(UISeqPopupExecuteEvent.ToShow);
    }

    IEnumerator PlayAction()
    {
        yield return new WaitForSeconds(1.3f);
        transform.Find("offset").gameObject.SetActive(true);
        // Tap-to-close is armed only here, after the reveal, because InitViewProperty cleared it;
        // taps during the 1.3 s intro do nothing.
        ColliderEvent = ()=>
        {
            viewManager.CloseView(ID);
        };
        yield return new WaitForSeconds(0.02f);
        // Turning the Animator off stops it driving the title sprite after the reveal.
        titleSp.gameObject.GetComponent<Animator>().enabled = false;
    }


    protected override void InitViewProperty()
    {
        base.InitViewProperty();
        SetTipsProperty();

        // Cleared after SetTipsProperty so that no tap-to-close handler exists until PlayAction
        // assigns one.
        ColliderEvent = null;
    }

    protected override void InitData(ViewData viewData) {
        base.InitData(viewData);
        // Expected layout: [0] current info, [1] previous info, [2] a boxed int for the title
        // enum. The `as` casts give null for an item of another type, and the (int) unboxing
        // throws if item 2 is not a boxed int.
        RoleAdvanceBaseInfo curInfo = (viewData.data as ArrayList)[0] as RoleAdvanceBaseInfo;
        RoleAdvanceBaseInfo preInfo = (viewData.data as ArrayList)[1] as RoleAdvanceBaseInfo;
        title = (RoleAdvanceSucceedLogic.Ttile)(int)(viewData.data as ArrayList)[2];
        RefreshView(curInfo, preInfo);
    }

    protected override void OnBindViewElements() {
        base.OnBindViewElements();

        titleSp = transform.Find("biaoti").GetComponent<UISprite>();
        windowBg = transform.Find("offset/windows").GetComponent<UISprite>();
        beforeCareerIcon = transform.Find("offset/table/careerPanel/BeforePostion").GetComponent<UISprite>();
        beforeCareerName = transform.Find("offset/table/careerPanel/BeforePostion/positionName").GetComponent<UILabel>();
        afterCareerIcon = transform.Find("offset/table/careerPanel/AfterPosition").GetComponent<UISprite>();
        afterCareerName = transform.Find("offset/table/careerPanel/AfterPosition/positionName").GetComponent<UILabel>();
        grid = transform.Find("offset/table/Grid").GetComponent<UIGrid>();
        // Loaded once here and handed to grid.UpdateContainer as the template for every attribute
        // row.
        attrItemPre = AssetManager.Instance.LoadRes("Assets/UIPrefab/MainCity/RoleInfo/Role/Equip/Part_UpgradeQualityItem.prefab", typeof(GameObject)) as GameObject;

        GameObject before = transform.Find("offset/table/head/BeforeHead").gameObject;
        // Each head is built from the shared head-icon prefab, given a PartRoleHeadIcon component
        // and parented under its placeholder node.
        beforeHead = (AssetManager.Instance.LoadRes(PartRoleHeadIcon.GetIconPrefab(), typeof(GameObject)) as GameObject).AddComponent<PartRoleHeadIcon>();
        UIUtility.AddChildToTarget(before, beforeHead.gameObject, false, ViewID.Invaild);

        GameObject after = transform.Find("offset/table/head/AfterHead").gameObject;
        afterHead = (AssetManager.Instance.LoadRes(PartRoleHeadIcon.GetIconPrefab(), typeof(GameObject)) as GameObject).AddComponent<PartRoleHeadIcon>();
        UIUtility.AddChildToTarget(after, afterHead.gameObject, false, ViewID.Invaild);
    }

    void RefreshView(RoleAdvanceBaseInfo curInfo, RoleAdvanceBaseInfo preInfo) {

        //before
        beforeHead.SetData(preInfo.roleId, preInfo.qualityId, preInfo.level, preInfo.bPlayer, EStarSizeType.STAR_MIDDLE, ViewID.Invaild);
        // The head's own career display is turned off; career icon and name come from the career
        // panel instead.
        beforeHead.CareerActive = false;

        // If the quality id has no config, the before career icon and name keep whatever they
        // showed before.
        RoleQualityCfg befCfg = ICfgHelper<RoleQualityCfgHelper, RoleQualityCfg>.instance.GetCfg(preInfo.qualityId);
        if (befCfg != null) {
            beforeCareerIcon.spriteName = befCfg.careerIcon;
            beforeCareerName.text = befCfg.careerName;
        }

        //after
        afterHead.SetData(curInfo.roleId, curInfo.qualityId, curInfo.level, curInfo.bPlayer, EStarSizeType.STAR_MIDDLE, ViewID.Invaild);
        afterHead.CareerActive = false;

        RoleQualityCfg afterCfg = ICfgHelper<RoleQualityCfgHelper, RoleQualityCfg>.instance.GetCfg(curInfo.qualityId);
        if (afterCfg != null) {
            afterCareerIcon.spriteName = afterCfg.careerIcon;
            afterCareerName.text = afterCfg.careerName;
        }
    }

    RoleAdvanceSucceedLogic.Ttile title {
        set {
            // Advance selects one title sprite key; any other enum value selects the other one.
            string strKey = (value == RoleAdvanceSucceedLogic.Ttile.Advance) ? "ZT_Jinjiechenggong" : "ZT_ZhuanZhiChengGong";
            titleSp.spriteName = strKey;
        }
    }


    /// <summary>
    /// Appends a combat-power row, named by text entry "885", to the caller's list, so the caller's
    /// list grows by one. For example, two attribute entries become three rows, and the last row
    /// holds beforeFighting → fighting. A row whose name GetAttrName can't resolve is labeled with
    /// the combat-power text. A full-width colon is added to every label.
    /// </summary>
    public void RefreshAttri(List<RoleAdvanceSucceedLogic.QualityAttri> attrList, int beforeFighting, int fighting) {
        UIButton closeBtn = GameObjectExtension.FindThenScript<UIButton>(gameObject, "offset/CloseBtn");
        UIUtility.SetButtonEventDelegate(closeBtn, CloseOnClick, true);
        RoleAdvanceSucceedLogic.QualityAttri attr = new RoleAdvanceSucceedLogic.QualityAttri();
        attr.beforeValue = beforeFighting;
        attr.afterValue = fighting;

        attr.name = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("885").Text;
        attrList.Add(attr);
        grid.UpdateContainer(attrList, attrList.Count, attrItemPre, (RoleAdvanceSucceedLogic.QualityAttri item, PartRoleAdvanceAttrItem part) => {
            part.Attr = item;
            string strName = GameUtil.GetAttrName(item.name);
            if (string.IsNullOrEmpty(strName)) {
                strName = attr.name;
            }
            strName += "：";
            part.Name = strName;
        }, true);
        // Only flags the grid to lay out its rows on its next update.
        grid.repositionNow = true;
    }

    public void RefreshSkill(string skillId)
    {
        // The panel is activated first and hidden again when there is no skill id. With an id but
        // no SkillCfg, the panel stays visible with its previous text.
        GameObject obj = transform.Find("offset/table/SkillMessage").gameObject;
        obj.SetActive(true);

        if (string.IsNullOrEmpty(skillId))
        {
            obj.SetActive(false);
            return;
        }

        SkillCfg skillCfg = ICfgHelper<SkillCfgHelper, SkillCfg>.instance.GetCfg(skillId);
        if (skillCfg != null)
        {
            transform.Find("offset/table/SkillMessage/SkillName").GetComponent<UILabel>().text = skillCfg.name;
            transform.Find("offset/table/SkillMessage/SkillDesc").GetComponent<UILabel>().text = skillCfg.desc;
            GameUtil.LoadHeadIcon(transform.Find("offset/table/SkillMessage/skill/icon").gameObject, skillCfg.icon, ViewID.Invaild);
        }
    }

    public void ResetHeight() {

        // career
        transform.Find("offset/table/careerPanel").gameObject.SetActive(!afterCareerName.text.Equals(beforeCareerName.text));

        // table
        GameObject table = gameObject.FindCom("offset/table");
        UITable uiTable = table.FindThenScript<UITable>(string.Empty);
        // Only flags a relayout; the height below is built from widget sizes and the row count,
        // not from positions.
        uiTable.repositionNow = true;
        float height = GetHeadHeight();
        height += GetCareerPanelHeight();
        height += GetAttrGridHeight();
        height += GetSkillHeight();

        //padding
        UIAnchor anchor = table.GetComponent<UIAnchor>();
        // The anchor's vertical pixel offset counts as padding above and below, which is why it is
        // doubled on the next line.
        int padding = (anchor != null) ? (int)Mathf.Abs(anchor.pixelOffset.y) : 0;
        // Example: head 120 + career 80 + 3 rows × 50 + skill 100 = 450, plus 2 × 20 padding =
        // 490. On a 720-high screen the cap is 580, so the height is 490.
        windowBg.height = Mathf.Min(DeviceInfo.DisplayScreenHeight - 140, (int)height + 2 * padding);
    }

    float GetHeadHeight() {
        if (beforeHead == null) {
            return 0;
        }

        // The before head's height stands in for the whole head row.
        return beforeHead.Height;
    }

    float GetCareerPanelHeight() {

        GameObject go = gameObject.FindCom("offset/table/careerPanel");
        if ((go == null) || !go.activeSelf) {
            return 0f;
        }

        // The career section's height is taken from its "bg" widget; without one, the section adds
        // 0.
        UIWidget widget = go.FindThenScript<UIWidget>("bg");
        return (widget != null) ? widget.localSize.y : 0f;
    }

    float GetAttrGridHeight() {
        if (grid == null) {
            return 0f;
        }

        int count = grid.gameObject.transform.childCount;
        // Row count times the fixed cell height. For example, 4 children with cellHeight 50 give
        // 200.
        return count * grid.cellHeight;
    }

    float GetSkillHeight() {
        GameObject go = transform.Find("offset/table/SkillMessage").gameObject;
        if ((go == null) || !go.activeSelf) {
            return 0;
        }

        UISprite sprite = go.FindThenScript<UISprite>(string.Empty);
        return (sprite != null) ? sprite.localSize.y : 0;
    }
}
