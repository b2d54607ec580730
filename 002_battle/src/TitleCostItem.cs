/*
 * Shows one required upgrade item as an icon, a count text, a quality frame and a hover tip. Its
 * prefab is a fixed asset path rather than one resolved from a ViewID. UpdateDataAndUI casts the
 * required id and count to int and forwards them to SetData with tips enabled. SetData stores both
 * values, then fills the "Icon", "Num" and "Frame" children from the item config and the player's
 * owned stacks.
 */
using FightGrowth;

using UnityEngine;

public class TitleCostItem : FRP.FRPSimplePart<IUpgradeItemRequired>
{
    private const string prefabPath = "Assets/UIPrefab/MainCity/Main/Fight_Up/Part_TitleCostItem.prefab";

    int ModelID;
    int nCount;
    public static string GetPrefab()
    {
        return prefabPath;
    }
    protected override void OnAwake()
    {

    }
    public override void UpdateDataAndUI(IUpgradeItemRequired data, int index)
    {
        // Both values are narrowed to int before use.
        SetData((int)data.itemCfgId, (int)data.itemCount, true);
    }





    void SetData(int modelID, int count, bool showTips)
    {
        this.ModelID = modelID;
        this.nCount = count;
        BaseItemCfg itemConfig = ItemCfgHelper.instance.GetConfig(modelID);
        // If the id has no config, the item keeps its previous display and no tip is added.
        if (itemConfig != null)
        {
            //Icon
            string icon = itemConfig.icon;
            var Cfg = itemConfig as FashionSpecialItem;
            // The female icon is used only when the main role's Sex is 0 and the config is a
            // FashionSpecialItem. Otherwise the base icon is kept.
            if ( NSGameData.GameData.MainRole.Sex == 0)
            {
                icon = Cfg == null ? icon : Cfg.femaleIcon;
            }
            GameObject goIcon = transform.Find("Icon").gameObject;
            GameUtil.LoadHeadIcon(goIcon, icon);

            // 数量
            Transform numGo = transform.Find("Num");
            var itemType = ItemCfgHelper.GetItemTypeById(modelID);
            // Virtual items show just the required amount, for example "X5". Other items show the
            // owned total over the requirement: stacks of 3 and 4 against 5 give "7/5".
            if (itemType.Equals(ItemBag.EItemTypeDef.VIRTUAL))
            {
                numGo.GetComponent<UILabel>().text = "X" + nCount.ToString();
            }
            else
            {
                var itemDataLst = NSGameData.GameData.Instance.GetItemDataList(modelID);
                int Counts = 0;
                for (int i = 0; i < itemDataLst.Count; ++i)
                {
                    Counts += itemDataLst[i].count;
                }
                numGo.GetComponent<UILabel>().text = Counts.ToString() + "/" + nCount.ToString();
            }
            
            //Quality
            transform.Find("Frame").GetComponent<UISprite>().spriteName = SpriteUtil.GetGoodsQuality(itemConfig.quality);
            // A tip is added on every SetData call that has showTips set.
            if (showTips)
            {
                //Tips
                UIItemTipsMgr.instance.AddItemTip(gameObject, new ItemTipsData(modelID.ToString()));
            }

        }
      
    }
}
