/*
 * One row of the exchange list. Awake binds the row's labels and icons and makes the whole row
 * open the detail popup for the entry it last showed. ShowItem stores the entry and the currency
 * id, builds or reuses a nested reward item for the goods, and fills in the price. For soul-stone
 * goods it also shows the grade texture of the related role at one star.
 */
using GameFramework;
using teamBattle;
using UnityEngine;
using Table;

public class TeamBattlePartExchangeItem : MonoBehaviour
{
    private TeamStoreCfg curData;

    private UITexture costIcon;        //积分图标
    private UILabel costCount;         //价格
    private int costId;                //兑换的代币ID


    private UILabel m_Name;              //名称
    private UITexture m_Grade;           //品级

    private void Awake()
    {
        GameObject offset = gameObject;
        costIcon = offset.FindThenScript<UITexture>("GoldSign");
        costCount = offset.FindThenScript<UILabel>("num");

        m_Name = offset.FindThenScript<UILabel>("Name");
        m_Grade = offset.FindThenScript<UITexture>("Grade");

        // The row's click always uses the entry and currency id from the latest ShowItem call.
        UIEventListener.Get(offset).onClick = (GameObject a) =>
        {
            OnClickItem();
        };
    }

    private void OnClickItem()
    {
        TeamBattleExchangeItemLogic.Show(curData, costId);
    }

    public void ShowItem(TeamStoreCfg data,int costid)
    {
        curData = data;
        costId = costid;

        string path = "Part_Item";
        var go = transform.Find("item").gameObject;  //root 节点
        // The nested item is found by name under the item node and created from the pooled prefab
        // only if missing, so redraws reuse it.
        var obj = go.FindCom(path);

        if (null == obj)
        {
            GameObject itemPrefab = UIPoolManager.Instance.GetUIPrefab(PartRewardItem.GetPartItemPrefab(), ViewID.UI_TeamBattleExchangeView); //PartItemPath
            obj = GameUtil.AddChild(go, itemPrefab);
            obj.name = path;
        }
        // The nested item's collider, when present, is turned off. Taps are handled by the row
        // listener set in Awake.
        BoxCollider collider = obj.GetComponent<BoxCollider>();
        if (null != collider)
        {
            collider.enabled = false;
        }

        obj.FindThenScript<UILabel>("Name").width = 200;

        PartRewardItem item;
        item = obj.GetComponent<PartRewardItem>();
        if (null == item)
        {
            item = obj.AddComponent<PartRewardItem>();
        }

        item.SetData(this.curData.GoodsId, this.curData.GoodsNumber, false, false, false, true);
        var Name = item.transform.Find("Name").GetComponent<UILabel>().text;
        // An NGUI color tag is put before the name that the reward item wrote.
        Name = "[25AD00]" + Name;
        item.transform.Find("Name").GetComponent<UILabel>().text = Name;
        GameUtil.LoadItemIcon(costIcon, costId, ViewID.Invaild);
        costIcon.MakePixelPerfect();
        costCount.text = curData.Score.ToString();


        // The cast gives null for goods whose config is not a SoulStoneCfg. Those goods go to the
        // plain branch with the grade hidden.
        SoulStoneCfg cfgName = ItemCfgHelper.instance.GetConfig(curData.GoodsId) as SoulStoneCfg;

        if (cfgName == null)
        {
            BaseItemCfg cfg = ItemCfgHelper.instance.GetConfig(curData.GoodsId);
            if (cfg != null)
            {
                m_Name.text = cfg.name;
            }
            else
            {
                m_Name.text = "找不到";
            }
            m_Grade.gameObject.SetActive(false);
        }
        else
        {
            m_Grade.gameObject.SetActive(true);
            m_Name.text = cfgName.name;
            // The grade comes from the role that the soul stone's composeTargetId maps to at one
            // star. If there is no such role, the texture is left as it was.
            var cfgRole = RoleCfgHelper.instance.GetByModelIdAndStar(cfgName.composeTargetId, 1);
            if (cfgRole != null)
            {
                HeroRatingData attrAddRatingData = HeroRatingLogic.GetHeroRatingData(cfgRole.modelId, 1);
                m_Grade.mainTexture = attrAddRatingData.ratingTex;
            }
        }
        m_Name.gameObject.SetActive(false);


    }
}
