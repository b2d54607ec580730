/*
 * Cell for an exp-granting consumable: GetExpItem loads a prefab, adds this component, binds child
 * widgets and fills them from an item id. SetData treats id 0 or below as an empty slot with
 * greyed visuals and a text from the string table; otherwise it reads the owned count and item
 * config. RefreshCount recomputes the shown count, optionally minus a pending amount, and switches
 * the plus marker, label and greying. The click and press setters pass the id on only when a
 * config is loaded.
 */
using System;
using UnityEngine;

/// <summary>
/// 秒升 强化石物品
/// </summary>
public class FastUpgradeExpItem : MonoBehaviour {

    private const string prefabPath = "Assets/UIPrefab/MainCity/RoleInfo/Role/Base/Part_FastUpgradeExpItem.prefab";

    private UITexture iconObj;
    private UISprite qualitySp;
    private GameObject addObj;
    private UILabel expTxt;
    private UILabel countTxt;

    public int id { get; private set; }
    public int count { get; private set; }
    BaseItemCfg itemCfg;

    public static FastUpgradeExpItem GetExpItem(int id)
    {
        GameObject prefab = (GameObject)AssetManager.Instance.LoadRes(prefabPath, typeof(GameObject));
        if (prefab == null)
            return null;
        // AddComponent is called on the object LoadRes returns, and Init must run before SetData
        // because SetData writes to the widgets Init finds.
        FastUpgradeExpItem item = prefab.AddComponent<FastUpgradeExpItem>();
        item.Init();
        item.SetData(id);
        return item;
    }


    private void Init()
    {
        iconObj = transform.Find("baoshi").GetComponent<UITexture>();
        qualitySp = transform.Find("kuang").GetComponent<UISprite>();
        addObj = transform.Find("Jiahao").gameObject;
        expTxt = transform.Find("EXP/shuzi").GetComponent<UILabel>();
        countTxt = transform.Find("shuliang").GetComponent<UILabel>();
    }

    public Action<int> ItemOnClick
    {
        set
        {
            // Replaces the bg click handler; clicks on an empty slot or an id with no config are
            // ignored.
            transform.Find("bg").gameObject.SetOnClick(delegate
            {
                if (itemCfg == null)
                    return;
                value(id);
            });
        }
    }

    public Action<bool,int> ItemOnPress
    {
        set
        {
            transform.Find("bg").gameObject.GetEvtListener().onPress = delegate(GameObject obj, bool state)
            {
                if (itemCfg == null)
                    return;
                value(state,id);
            }; 
        }
    }
    

    public void SetData(int id)
    {
        this.id = id;
        if (id <= 0)
        {
            itemCfg = null;
        }
        else
        {
            count = NSGameData.GameData.Instance.GetItemCountByModelId(id);
            itemCfg = ItemCfgHelper.instance.GetConfig(id);
        }
        

        if (itemCfg != null)
        {
            GameUtil.GrayTexture(iconObj, false);
            GameUtil.LoadHeadIcon(iconObj, itemCfg.icon);
            qualitySp.spriteName =SpriteUtil.GetGoodsQuality(itemCfg.quality);
            // The config must be a ConsumeCfg; any other type makes the cast null and reading
            // value throws.
            expTxt.text = "+" + (itemCfg as ConsumeCfg).value;
            RefreshCount();
        }
        else
        {
            GameUtil.GrayTexture(iconObj, true);
            GameUtil.GraySprite(qualitySp.gameObject, true);
            addObj.SetActive(false);
            expTxt.text = string.Empty;
            countTxt.text = string.Empty;
            // For an empty slot the EXP label shows a text from the string table in place of the
            // exp figure.
            transform.Find("EXP").GetComponent<UILabel>().text = CodeChineseHelper.instance.GetCfg("895").Text;
        }
    }

    public void RefreshCount(int cutValue = 0)
    {
        // Owned 5 with cutValue 2 gives 3, shown normally; owned 2 with cutValue 2 gives 0, so the
        // count label hides, the plus shows and the icon and frame turn grey. A negative result is
        // treated the same as zero.
        count = NSGameData.GameData.Instance.GetItemCountByModelId(id) - cutValue;
        countTxt.text = count.ToString();
        countTxt.gameObject.SetActive(count > 0);
        addObj.SetActive(count <= 0);
        GameUtil.GrayTexture(iconObj, count <= 0);
        GameUtil.GraySprite(qualitySp.gameObject, count <= 0);
    }
}
