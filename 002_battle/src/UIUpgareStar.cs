/*
 * Star-upgrade result popup that compares a hero's current and next star stage. Show packs the
 * hero into the view data. InitData fetches a role config with GetBeforeConfig, sets both quality
 * frames, and calls RefreshView, which loads the next config via nextRoleId, draws both star rows
 * and head icons, and fills numbered attribute rows from both configs' growth strings. On show the
 * content stays hidden for 1.5 seconds. Closing also calls the guide mask, and hiding fires the
 * popup queue's ToShow event.
 */
using System.Collections;
using System.Collections.Generic;
using GameFramework;
using UnityEngine;
using CONFIG_role;

/// <summary>
/// 英雄升星界面
/// </summary>
public class UIUpgareStar : UIBaseView
{
    int roleLevel;
    UIGrid befordGrid;
    UIGrid afterGrid;

    public static UIUpgareStar Show(tagRoleData hero)
    {
        GameFramework.ViewData viewData = new GameFramework.ViewData();
        // Only index 0 is read back in InitData; the second slot is left null.
        viewData.data = new object[] { hero, null };
        return UIManager.Instance.ShowView<UIUpgareStar>(ViewID.UIUpgareStar, viewData);
    }

    protected override void InitViewProperty()
    {
        base.InitViewProperty();
        SetTipsProperty();
    }

    protected void Hide()
    {
        uiManager.CloseView(ID);
        GuideView.GuidanceView.ShowAsMask(-1f);
    }

    protected override void OnShowView()
    {
        base.OnShowView();
        // Content starts hidden and the PlayAction coroutine reveals it after 1.5 seconds; Unity
        // stops the coroutine if the object is deactivated first.
        transform.Find("offset").gameObject.SetActive(false);
        StartCoroutine(PlayAction());
    }

    protected override void OnHideView(System.Action callbackAction)
    {
        base.OnHideView(callbackAction);
        UIManager.Instance.ExecutePopupEvent(GameFramework.UISeqPopupExecuteEvent.ToShow);
    }

    IEnumerator PlayAction()
    {
        yield return new WaitForSeconds(1.5f);
        transform.Find("offset").gameObject.SetActive(true);
    }


    protected override void OnBindViewElements()
    {
        base.OnBindViewElements();
        befordGrid = gameObject.FindThenScript<UIGrid>("offset/Upgrade/BeforeHead/Stars");
        afterGrid = gameObject.FindThenScript<UIGrid>("offset/Upgrade/AfterHead/Stars");

        UIEventListener.Get(transform.Find("offset/Upgrade/CloseBtn").gameObject).onClick = (go) =>
        {
           Hide();
        };

    }

    protected override void InitData(GameFramework.ViewData viewData)
    {
        base.InitData(viewData);
        object[] obj = viewData.data as object[];
        tagRoleData roleData = obj[0] as tagRoleData;
        RoleCfg curRoleCfg = RoleCfgHelper.instance.GetBeforeConfig(roleData.TemplateId);

        updateHeadQuality(roleData);
        RefreshView(curRoleCfg, roleData.Level);
    }

    private void RefreshView(RoleCfg heroCfg, int roleLevel)
    {
        // roleLevel is stored before the null checks, so SetAttrItem and any later use see the
        // level even when the refresh stops early.
        this.roleLevel = roleLevel;

        if (heroCfg == null)
        {
            GameDebug.Log("RoleCfg为空！");
            return;
        }

        RoleCfg nextHeroCfg = RoleCfgHelper.instance.GetCfg(heroCfg.nextRoleId);
        if (nextHeroCfg == null)
        {
            GameDebug.Log("RoleCfg不存在id=" + heroCfg.nextRoleId);
            return;
        }

        SetStar(befordGrid, heroCfg.starLevel);
        SetStar(afterGrid, nextHeroCfg.starLevel);

        SetHeadIcon(heroCfg, nextHeroCfg);

        GameObject root = gameObject.FindCom("offset/Upgrade");
        Dictionary<string, int> attrsBefore = transformAttrStr(heroCfg.growUp);
        Dictionary<string, int> attrsAfter = transformAttrStr(nextHeroCfg.growUp);
        // Rows are child objects named "0", "1" and so on, paired with keys in the order
        // attrsBefore's Keys enumerates; a key missing from the next config hides its row.
        List<string> keyList = new List<string>(attrsBefore.Keys);
        for (int i = 0; i < keyList.Count; i++)
        {
            string key = keyList[i];
            if (!(attrsBefore.ContainsKey(key) && attrsAfter.ContainsKey(key)))
            {
                root.FindCom(i.ToString()).SetActive(false);
                continue;
            }
            GameObject go = root.FindCom(i.ToString());
            go.SetActive(true);
            SetAttrItem(go, attrsBefore[key], attrsAfter[key], ChangeKey(key));
        }
    }


    /// <summary>
    /// Four growth names are matched explicitly; every other key, unknown ones included, gets the
    /// last label.
    /// </summary>
    public string ChangeKey(string _key)
    {
        string returnStr = string.Empty;
        if (_key == "生命成长")
        {
            returnStr = "HP Growth";
        }
        else if (_key == "物攻成长")
        {
            returnStr = "PATK Growth";
        }
        else if (_key == "法攻成长")
        {
            returnStr = "MATK Growth";
        }
        else if (_key == "物防成长")
        {
            returnStr = "PDEF Growth";
        }
        else
        {
            returnStr = "MDEF Growth";
        }
        return returnStr;
    }
    private Dictionary<string, int> transformAttrStr(string str)
    {
        Dictionary<string, int> attrs = new Dictionary<string, int>();
        // Growth strings look like "A_150;B_200", giving {A:150, B:200}. An empty segment from a
        // trailing ';' throws on attr[1], a non-integer value throws FormatException, and a
        // repeated name throws on Add.
        string[] values = str.Split(';');
        foreach (string info in values)
        {
            string[] attr = info.Split('_');
            attrs.Add(attr[0], int.Parse(attr[1]));
        }
        return attrs;
    }

    private void SetHeadIcon(RoleCfg beforeCfg, RoleCfg afterCfg)
    {
        GameUtil.LoadHeadIcon(gameObject.FindCom("offset/Upgrade/BeforeHead/MercPic"), beforeCfg.battleIcon);
        GameUtil.LoadHeadIcon(gameObject.FindCom("offset/Upgrade/AfterHead/MercPic"), afterCfg.battleIcon);
    }

    private void updateHeadQuality(tagRoleData roleData)
    {
        // Both frames take the hero's current quality; only stars, icons and growth values differ
        // between the two heads.
        transform.Find("offset/Upgrade/BeforeHead/Box").GetComponent<UISprite>().spriteName =SpriteUtil.GetHeroQuality(roleData.QualityId);
        transform.Find("offset/Upgrade/AfterHead/Box").GetComponent<UISprite>().spriteName =SpriteUtil.GetHeroQuality(roleData.QualityId);
    }

    private void SetStar(UIGrid grid, int star)
    {
        PartStar.UpdateStarShow(grid, star, star, EStarSizeType.STAR_MIDDLE);
    }

    private void repositionNow()
    {
        transform.Find("offset/Upgrade/BeforeHead/Stars").GetComponent<UITable>().repositionNow = true;
        transform.Find("offset/Upgrade/AfterHead/Stars").GetComponent<UITable>().repositionNow = true;
    }

    private void SetAttrItem(GameObject go, int before, int after, string name)
    {
        go.FindThenScript<UILabel>("ZT").text = name;
        // Growth values are stored in hundredths: 150 shows as 1.5.
        go.FindThenScript<UILabel>("before").text = (before * 0.01).ToString();
        go.FindThenScript<UILabel>("after").text = (after * 0.01).ToString();
        // The gain scales by level: before 150, after 200 at level 10 gives 50 × 0.01 × 10 = 5,
        // shown as "(name+5)".
        go.FindThenScript<UILabel>("add").text = "(" + name + "+" + ((after - before) * 0.01 * roleLevel) + ")";
    }
}
