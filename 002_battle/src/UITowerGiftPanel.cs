/*
 * Shows a reward popup from a compact goods string. InitData passes the string to reFreshView,
 * which parses it into template-id totals; showItem then moves the two currency ids into dedicated
 * labels and clones a template cell for every other reward. Hero rewards are drawn from role
 * config and also open the hero-gain scene; other rewards are drawn from item config with their
 * count.
 */
using UnityEngine;
using System.Collections.Generic;


using GameFramework;

public class UITowerGiftPanel : UIBaseView
{
    private GameObject item;

    private GameObject closeBtn;

    private UILabel titleLabel;

    private UIGrid grid;

    /// <summary>
    /// Collects hero template ids once per parsed entry, so a hero listed twice appears twice here.
    /// </summary>
    private List<string> heroModerList = new List<string>();

    private GameObject coinContent;
    private UILabel glodLabel;
    private UILabel towerCoinLabel;

    public static UITowerGiftPanel Show(string goodList)
    {
        ViewData viewData = new ViewData();
        viewData.data = new object[1] { goodList};
        return UIManager.Instance.ShowView<UITowerGiftPanel>(ViewID.UITowerGiftPanel, viewData);
    }

    protected override void OnBindViewElements()
    {
        base.OnBindViewElements();

        GameObject obj = this.gameObject;
        grid = transform.Find("Scroll View/Grid").GetComponent<UIGrid>();
        // The template cell lives inside the grid and is cloned for each reward, then hidden once
        // cloning is done.
        item = grid.transform.Find("PART_GoodsItem").gameObject;

        closeBtn = transform.Find("Confirm").gameObject;

        GameObject scroll = transform.Find("Scroll View").gameObject;

        titleLabel = transform.Find("TitleBG").GetComponent<UILabel>();

        coinContent = grid.transform.Find("coinContent").gameObject;
        glodLabel = coinContent.transform.Find("goldLabel").GetComponent<UILabel>();
        towerCoinLabel = coinContent.transform.Find("towerCoin").GetComponent<UILabel>();

        UIEventListener.Get(closeBtn).onClick = closeHandle;
    }

    protected override void InitViewProperty()
    {
        base.InitViewProperty();
        SetTipsProperty();
    }

    protected override void InitData(ViewData viewData)
    {
        base.InitData(viewData);

        object[] objs = viewData.data as object[];

        string goodList = objs[0] as string;
        reFreshView(goodList);
    }

    /// <summary>
    /// The string is comma-separated "templateId_count" pairs; duplicate ids are summed, e.g.
    /// "1_500,6_20,1_100" gives {1: 600, 6: 20}. A null or empty string yields no rewards, and an
    /// entry without '_' or with non-numeric parts makes the indexing or int.Parse throw.
    /// </summary>
    private void reFreshView(string goodList)
    {
        Dictionary<int, int> itemList = new Dictionary<int, int>();
        if (!string.IsNullOrEmpty(goodList))
        {
            string[] contents = goodList.Split(',');
            foreach (var l in contents)
            {
                string[] item = l.Split('_');
                int templateId = int.Parse(item[0]);
                int num = int.Parse(item[1]);
                if (itemList.ContainsKey(templateId))
                {
                    itemList[templateId] += num;
                }
                else
                {
                    itemList.Add(templateId, num);
                }

                if (ItemCfgHelper.GetItemTypeById(templateId) == ItemBag.EItemTypeDef.Hero)
                {
                    heroModerList.Add(templateId.ToString());
                }
            }
        }
        showItem(itemList);
    }

    private void showItem( Dictionary<int, int> templateDic)
    {
        // Ids 1 and 6 feed the gold and tower-coin labels and are removed so they are not also
        // cloned as cells; an absent id leaves its label as the prefab has it.
        if (templateDic.ContainsKey(1))
        {
            setGoldNum(templateDic[1]);
            templateDic.Remove(1);
        }
        if (templateDic.ContainsKey(6))
        {
            setTowerCoinNum(templateDic[6]);
            templateDic.Remove(6);
        }

        foreach (var l in templateDic)
        {
            GameObject newItem = GameObject.Instantiate(item);
            UIUtility.AddChildToTarget(grid.gameObject, newItem);
            if (ItemCfgHelper.GetItemTypeById(l.Key) == ItemBag.EItemTypeDef.Hero)
            {
                setHeroItem(newItem, l.Key.ToString());
            }
            else
            {
                BaseItemCfg cfg = ItemCfgHelper.instance.GetConfig(l.Key);
                setItem(newItem, cfg, l.Value);
            }
        }
        // The coin row is parented to the grid again after the cloned cells, and repositionNow
        // makes the grid lay everything out on its next update.
        coinContent.transform.parent = grid.transform;
        this.item.gameObject.SetActive(false);
        grid.repositionNow = true;
    }


    /// <summary>
    /// Only a positive amount is written; zero or less hides the label.
    /// </summary>
    private void setGoldNum(int num)
    {
        if (num > 0)
        {
            glodLabel.text = string.Empty + num;
        }
        else glodLabel.gameObject.SetActive(false);
    }
    private void setTowerCoinNum(int num)
    {
        if (num > 0)
        {
            towerCoinLabel.text = string.Empty + num;

            // A positive tower-coin reward also refreshes the tower coin display elsewhere in the
            // tower views.
            TowerViewLogic.refreshTowerCoin();
        }
        else
        {
            towerCoinLabel.gameObject.SetActive(false);
        }
    }
    private void closeHandle(GameObject obj)
    {
        uiManager.CloseView(ID);
    }

    /// <summary>
    /// Fills a cell with the quality frame, icon and "name" + "x" + count, e.g. a count of 3 ends
    /// the label in "x3".
    /// </summary>
    private void setItem(GameObject obj, BaseItemCfg cfg, int num)
    {
        UILabel numValue = obj.transform.Find("showLabel").GetComponent<UILabel>();
        string sName = SpriteUtil.GetGoodsQuality(cfg.quality);
        obj.transform.Find("GeZi").gameObject.GetComponent<UISprite>().spriteName = sName;
        obj.transform.Find("icon").gameObject.GetComponent<UISprite>().spriteName = cfg.icon;
        obj.transform.Find("showLabel").GetComponent<UILabel>().text = cfg.name + "x" + num;
    }

    /// <summary>
    /// Hero cells show no count. Each hero found in role config also opens the hero-gain scene for
    /// its role id, once per hero cell; an unknown model id only logs and leaves the cloned cell as
    /// the template shows it.
    /// </summary>
    private void setHeroItem(GameObject obj,string heroModerId)
    {
        CONFIG_role.RoleCfg heroCfg = RoleCfgHelper.instance.GetByModelId(heroModerId);
        if (heroCfg != null)
        {
            UIGainHeroScene.Show(heroCfg.roleId);
            obj.transform.Find("showLabel").GetComponent<UILabel>().text = heroCfg.name;
            obj.transform.Find("icon").GetComponent<UISprite>().spriteName = heroCfg.battleIcon;
            obj.transform.Find("GeZi").GetComponent<UISprite>().spriteName = SpriteUtil.GetHeroQuality(heroCfg.qualityId);
        }
        else
            Debug.Log("爬塔返回佣兵奖励数据出错： "+ heroModerId);
    }
}
