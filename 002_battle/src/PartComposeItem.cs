/*
 * Wraps one instantiated compose icon prefab, either a breadcrumb path icon or a material icon,
 * and routes clicks on it to the OnClick delegate with itself as argument. SetPathItemData and
 * SetMateData each store the item id and fill the icon, quality frame and fragment marker through
 * setIcon. The material variant also shows owned and required counts and clones a small icon once
 * per required unit.
 */
using UnityEngine;
using UIEventSystem;

public class PartComposeItem
{
    private static GameObject _PathIcon;
    public static string PathIcon
    {
        get { return "Assets/UIPrefab/MainCity/RoleInfo/Role/Equip/Compose/Part_PathItem.prefab"; }
    }


    private static GameObject _MateIcon;
    public static string MateIcon
    {
        get { return "Assets/UIPrefab/MainCity/RoleInfo/Role/Equip/Compose/Part_MateItem.prefab"; }
    }

    public Transform transform { get; private set;}
    public GameObject ActionIcon { get; private set;}
    public int id { get; private set;}

    private GameObject selectedObj;

    private GameObject next;

    public delegate void ItemOnClick(PartComposeItem go);

    public ItemOnClick OnClick;

    public PartComposeItem(GameObject gameObject)
    {
        transform = gameObject.transform;
        // The effect child is optional; ShowComposeEffect does nothing without it.
        if (null != transform.Find("fx_hecheng_begin"))
        {
            effect = transform.Find("fx_hecheng_begin").gameObject;
        }
        // OnClick is read at click time, so the delegate can be assigned after construction.
        UIEventListener.Get(gameObject).onClick = obj =>
        {
            if (OnClick != null)
                OnClick(this);
        };
    }

    public void SetPathItemData(int id)
    {
        this.id = id;
        // Path icons start with both Selected and Next hidden; PathItemSelect shows Selected
        // later.
        selectedObj = transform.Find("Selected").gameObject;
        next = transform.Find("Next").gameObject;
        next.SetActive(false);
        selectedObj.SetActive(false);
        BaseItemCfg cfg = ItemCfgHelper.instance.GetConfig(id);
        if (cfg != null)
        {
            setIcon(transform.gameObject, cfg);
            selectedObj.SetActive(false);
        }
    }

    /// <summary>
    /// 材料个数
    /// </summary>
    public void SetMateData(int id, int count)
    {
        this.id = id;
        ActionIcon = transform.Find("actionIcon").gameObject;
        BaseItemCfg cfg = ItemCfgHelper.instance.GetConfig(id);
        if (cfg != null)
        {
            setIcon(transform.gameObject, cfg);
            int num = NSGameData.GameData.Instance.GetItemCountByModelId(id);
            // Red markup is added only when the owned count falls short, e.g. owning 2 of 5 gives
            // "[ff0000]2[-]/5".
            string s = num < count ? "[ff0000]" : string.Empty;
            transform.Find("Label").GetComponent<UILabel>().text = s + num + "[-]/" + count;
            GameObject iconGo = ActionIcon.FindCom("icon1").gameObject;
            setIcon(iconGo, cfg);
            iconGo.SetActive(false);

            // The hidden template plus count-1 clones gives one icon per required unit, e.g. count
            // 3 adds two clones.
            for (int i = 1; i < count; i++)
            {
                GameFramework.UIUtility.AddChildToTarget(ActionIcon, GameObject.Instantiate(iconGo));
            }
            
        }

        

    }

    /// <summary>
    /// 所有装备类型
    /// </summary>
    private void setIcon(GameObject obj, BaseItemCfg cfg)
    {
        GameUtil.LoadHeadIcon(obj.FindCom("icon"), cfg.icon);

        obj.FindCom("GeZi").GetComponent<UISprite>().spriteName = SpriteUtil.GetGoodsQuality(cfg.quality);

        obj.FindCom("FragIcon").gameObject.SetActive(PartItemIcon.IsShowDebris(cfg.id));
    }

    public bool PathItemSelect
    {
        set
        {
            // Material items never look up Selected, so for them this setter does nothing.
            if (selectedObj)
            {
                selectedObj.SetActive(value);
            }
                
        }
    }

    public void ShowComposeEffect() {
        if (null != effect)
        {
            // Turning the effect off before turning it on restarts it when it is already active.
            effect.SetActive(false);
            effect.SetActive(true);
        }
    }

    private GameObject effect;

}
