/*
 * Displays one entry of the reward preview list: an item icon borrowed from a shared pool, plus a
 * name label tinted by item quality. Init is guarded so that Awake and SetData can both call it.
 * SetData fetches an icon itself when it runs before OnEnable has supplied one.
 */
using UnityEngine;
using NSGameData;
using CONFIG_store;

public class StoreWatchItem : MonoBehaviour {
    private Transform tItem;
    private UILabel lblItemName;
    private PartItemIcon goods;
    public static string GetItemPrefab()
    {
        return "Assets/UIPrefab/MainCity/Store/Part_StoreWatch.prefab";
    }

    private void Awake()
    {
        this.Init();
    }

    private void Init()
    {
        if (tItem != null)
            return;
        tItem = transform;
        lblItemName = tItem.Find("Name").GetComponent<UILabel>();
    }

    private void OnEnable()
    {
        // An icon is taken on enable unless one is already held, and returned to the shared pool on disable.
        if (goods != null)
            return;
        GameObject icon = tItem.Find("CurItem").gameObject;
        goods = PartItemIcon.GetItemIcon(icon.transform);
        goods.GetComponent<BoxCollider>().enabled = true;
    }

    private void OnDisable()
    {
        GameFramework.Pools.DeleteFromCommonPool(goods.gameObject);
        goods = null;
    }

    public void SetData(int goodId, int count)
    {
        this.Init();

        // An unknown id shows an error and returns, leaving whatever the icon and label showed
        // before.
        BaseItemCfg cfg = ItemCfgHelper.instance.GetConfig(goodId);
        if (cfg == null)
        {
            GameUtil.ShowError("item配置表错误：没有id为" + goodId + ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("942").Text);
            return;
        }

        if (goods == null)
            this.OnEnable();
        goods.bPressShowTip = true;


        goods.SetData(goodId, count, false);

        // The quality colour code opens the text and the trailing [-] ends that colour, so only
        // the name is tinted.
        lblItemName.text = string.Format("{0}{1}[-]", BaseQualityInfo.Instance(cfg.quality, QualityInfoType.COMMON).GetColor(),
            cfg.name);
    }
}
