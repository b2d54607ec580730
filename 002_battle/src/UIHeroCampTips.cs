/*
 * Tooltip view for one fetter config. It shows the bonus title and icons, the description prefixed
 * with the hero name, one line per attribute bonus, and a grid of linked hero heads, with owned
 * heroes sorted first and the others grayed. Show packs the config and name into ViewData;
 * InitData unpacks them, and the data setter rebuilds through initView, initLinkHero and
 * resPosition in that order. The background starts from its prefab height on each rebuild and
 * grows by addHeight, which collects the attribute label growth, a fixed gap and the grid rows;
 * the view is then moved to match the new height.
 */
using UnityEngine;
using NSfetter;
using System;
using System.Collections.Generic;
using GameFramework;
public class UIHeroCampTips : UIBaseView
{
    private string m_heroName = string.Empty;
    UILabel buffTitle;
    UILabel buffDes;
    HeroBuffItem buffIcon;
    HeroBuffItem showBuffIcon;
    UILabel heroDes;
    UILabel buffAttri;
    UIGrid heroGrid;
    public delegate GameObject AddPrebCallBack(string strPath);
    public AddPrebCallBack equipItemCallBack;
    private UISprite bg;
    private FetterCfg m_fetterCfg;
    /// <summary>
    /// Prefab height of the background, read once when elements are bound, so repeated rebuilds
    /// don't stack growth.
    /// </summary>
    private int initBgHeight;
    /// <summary>
    /// Model ids of owned heroes, refreshed on each rebuild and read by hasSort to order and gray
    /// the heads.
    /// </summary>
    private List<int> hasHeroModerList=new List<int>();
    private List<Transform> headList=new List<Transform>();
    private int addHeight;

    /// <summary>
    /// Last view returned by Show; HideView closes by ViewID and does not use it.
    /// </summary>
    static UIHeroCampTips view;
    public static UIHeroCampTips Show(FetterCfg campCfg, string name)
    {
        ViewData data = new ViewData();
        data.data = new object[2] { campCfg, name };
        view=UIManager.Instance.ShowView<UIHeroCampTips>(ViewID.UIHeroCampTips, data);
        return view;
    }
    protected override void InitViewProperty()
    {
        base.InitViewProperty();
        ShowMode = UIViewShowMode.DoNothing;
        ColliderMode = UIViewColliderMode.None;
    }
    protected override void OnBindViewElements()
    {
        base.OnBindViewElements();
        buffTitle = transform.Find("text/title").GetComponent<UILabel>();
        buffDes = transform.Find("text/des").GetComponent<UILabel>();
        var itemGo = transform.Find("text/UI_HeroBuffIcon");
        var itemGo2 = transform.Find("text2/UI_HeroBuffIcon");
        buffIcon = itemGo.gameObject.AddComponent<HeroBuffItem>();
        showBuffIcon = itemGo2.gameObject.AddComponent<HeroBuffItem>();
        bg = transform.Find("bg").GetComponent<UISprite>();
        initBgHeight = bg.height;

        heroDes = transform.Find("text3/heroDes").GetComponent<UILabel>();
        buffAttri = transform.Find("text3/buffAttri").GetComponent<UILabel>();
        heroGrid = transform.Find("text3/Table").GetComponent<UIGrid>();
    }
    protected override void InitData(ViewData viewData)
    {
        base.InitData(viewData);
        object[] arr = viewData.data as object[];
        FetterCfg data = arr[0] as FetterCfg;
        // Resets the growth before the data setter runs, since its rebuild adds to this value.
        addHeight = 0;
        m_heroName = arr[1] as string;
        this.data = data;
    }

    public FetterCfg data
    {
        set
        {
            if (value == null)
            {
                return;
            }
            // Rebuilds only for a new buffId; showing the same buff again keeps the previous
            // labels, heads and height.
            if (m_fetterCfg == null || m_fetterCfg.buffId != value.buffId)
            {
                m_fetterCfg = value;
                initView();
            }
        }
    }

    void initView()
    {
        bg.height = initBgHeight;

        buffIcon.data = m_fetterCfg;
        showBuffIcon.data = m_fetterCfg;

        buffTitle.text = m_fetterCfg.name;
        buffDes.text = m_heroName + m_fetterCfg.describe;
        int buffAttriH = buffAttri.height;
        string buffAttriStr = string.Empty;
        heroDes.text = CodeChineseHelper.instance.GetCfg("867").Text + m_fetterCfg.requireNum + CodeChineseHelper.instance.GetCfg("868").Text;
        Dictionary<eAttrIdDef, float> showAttriList = BuffToAttri.instance.parseDataToAttri(m_fetterCfg.buffId,1);
        if (showAttriList != null)
        {
            foreach (KeyValuePair<eAttrIdDef, float> keyValue in showAttriList)
            {
                // Each bonus becomes one line such as "Name  +12\n", and the label's height change
                // is then added to addHeight.
                buffAttriStr += GameUtil.GetAttrName((int)keyValue.Key) + "  +" + keyValue.Value + "\n";
            }
        }
        buffAttri.text = buffAttriStr;
        addHeight +=buffAttri.height- buffAttriH;
        initLinkHero(m_fetterCfg.id.ToString());
    }
    void initLinkHero(string buffId)
    {
        // Clears heads from a previous rebuild; Unity's Destroy takes effect at the end of the
        // frame.
        for (int t = heroGrid.transform.childCount - 1; t >= 0; t--)
        {
            var child = heroGrid.transform.GetChild(t);

            GameObject.Destroy(child.gameObject);

        }
        headList.Clear();
        int cli = heroGrid.GetChildList().Count;
        List<string> modelIdlist = FetterRoleCfgHelper.instance.getBuffModers(buffId);
        // With no list of linked heroes, the hero description is blanked and resPosition is
        // skipped, so the background keeps its reset height.
        if (modelIdlist == null)
        {
            heroDes.text = string.Empty;
            return;
        }
        int modelIdCount = modelIdlist.Count;
        if (modelIdCount > 0)
        {
            hasHeroModerList = RoleMgr.UpdateBeforModeIdList().ToList();
            for (int i = 0; i < modelIdCount; i++)
            {
                PartRoleHeadIcon go = UIPoolManager.Instance.GetUIPrefab(PartRoleHeadIcon.GetIconPrefab(), ViewID.UIHeroCampTips).AddComponent<PartRoleHeadIcon>();

                UIUtility.AddChildToTarget(heroGrid.gameObject, go.gameObject);
                go.transform.localScale = Vector3.one * 0.6f;

                // The object name carries the model id string, which hasSort parses back to
                // compare heads.
                go.name = modelIdlist[i];
                int modelId = int.Parse(modelIdlist[i]);
                // Owned heroes show their real role data; the others are built from the model id
                // alone and drawn gray.
                if (hasHeroModerList.IndexOf(modelId) != -1) {
                    tagRoleData tagdata = NSGameData.GameData.Instance.GetRoleDataByModelId(modelId);
                    go.SetData(tagdata, ViewID.Invaild);
                }
                else{
                    go.SetDataByModerId(modelIdlist[i],ViewID.UIHeroCampTips);
                    go.isGray = true;
                }
                headList.Add(go.transform);
                go.StarActive = false;
            }
            heroGrid.onCustomSort = hasSort;
        }

        heroGrid.repositionNow = true;

        int tcli = heroGrid.GetChildList().Count;
        resPosition();
    }

    int hasSort(Transform x,Transform y)
    {
        PartRoleHeadIcon headIconX = x.GetComponent<PartRoleHeadIcon>();
        PartRoleHeadIcon headIconY = y.GetComponent<PartRoleHeadIcon>();
        // Returns 1 when either entry lacks a head icon or when only x is not owned, 0 when neither
        // is owned, and -1 when only y is not owned; two owned heroes fall to RoleMgr.CompareHas.
        if (headIconX == null || headIconY == null) return 1;
        // Parsing assumes the head's name is the numeric model id set in initLinkHero.
        int xmodelId = int.Parse(headIconX.name);
        int ymodelId = int.Parse(headIconY.name);
        if (hasHeroModerList.IndexOf(xmodelId) == -1) return hasHeroModerList.IndexOf(ymodelId) == -1 ? 0 : 1;
        if (hasHeroModerList.IndexOf(ymodelId) == -1) return -1;
        tagRoleData xtagdata = NSGameData.GameData.Instance.GetRoleDataByModelId(xmodelId);
        tagRoleData ytagdata = NSGameData.GameData.Instance.GetRoleDataByModelId(ymodelId);
        int result = RoleMgr.CompareHas(xtagdata,ytagdata);
        return result;
    }
    void resPosition() {
        int dto = 40;
        addHeight += dto;
        // Places heroDes below the attribute label with a 40-unit gap, and places the grid below
        // heroDes by its height plus half a cell.
        heroDes.transform.localPosition = buffAttri.transform.localPosition - (new Vector3(0, buffAttri.height + dto, 0));
        heroGrid.transform.localPosition = new Vector3(heroGrid.transform.localPosition.x, heroDes.transform.localPosition.y - heroGrid.cellHeight/2- heroDes.height, 0);

        int headNum = headList.Count;
        // Row count is 1 + (headNum - 1) / maxPerLine in integer division, e.g. 7 heads at 5 per
        // line give 2 rows and 5 heads give 1.
        var gd = heroGrid.cellHeight * (1 + (headNum-1) / heroGrid.maxPerLine);
        addHeight += (int)gd;
        bg.height += addHeight;
        reFreshScreenPosition();
    }
    void reFreshScreenPosition() {
        // Moves the tooltip to x -135, with y at half the background height, so its placement
        // follows the height computed above.
        Vector3 nowV3 = new Vector3(-135f, bg.height/2, 0);
        transform.localPosition = nowV3;
    }


    public static void HideView()
    {
        GameFramework.UIManager.Instance.CloseView(ViewID.UIHeroCampTips);
    }

}
