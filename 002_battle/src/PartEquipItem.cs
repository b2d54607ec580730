/*
 * Drives one equipment slot: icon, quality frame, a "+N" star text, a state text, a plus icon and
 * a few one-shot effects. Init caches child references once, guarded by m_Base, and is called from
 * both Awake and SetData, so SetData also works on an object whose Awake has not run. SetData
 * fills the icon and quality from item config and the star text from the attach config. ItemState
 * then picks the state text and plus sprite. Clicks on the root object go to the ItemClick
 * delegate with isRealClick set to true.
 */
using GameFramework;
using UnityEngine;

public class PartEquipItem : MonoBehaviour
{
    /// <summary>
    /// The only click path in this class passes true for isRealClick.
    /// </summary>
    public delegate void ItemHandler(GameObject obj, bool isRealClick);

    private Transform m_Base;
    private UIGrid attachStars;
    private GameObject icon;
    private UISprite qualitySp;
    private UILabel txtState;
    private UILabel attachLevelTxt;
    private UISprite addIcon;
    private GameObject lockIcon;

    /// <summary>
    /// Kept from config so that clearing IconGray can restore the quality frame sprite.
    /// </summary>
    private int quality;
    public int nId { get; private set; }

    private EquipItemState itemState;

    public ItemHandler ItemClick;

    /// <summary>
    /// Prefab path that callers pass to the UI pool.
    /// </summary>
    public static string GetIconPrefab()
    {
        return "Assets/UIPrefab/MainCity/RoleInfo/Role/Equip/Part_EquipItem.prefab";
    }

    public GameObject Icon
    {
        get
        {
            return icon;
        }
    }

    private void Awake()
    {
        Init();
    }

    /// <summary>
    /// A non-null m_Base means the references are already cached, so repeated calls return at once.
    /// </summary>
    private void Init()
    {
        if (m_Base != null)
            return;
        m_Base = transform;

        icon = m_Base.Find("icon").gameObject;
        attachStars = m_Base.Find("Stars").GetComponent<UIGrid>();
        qualitySp = m_Base.Find("GeZi").GetComponent<UISprite>();
        txtState = m_Base.Find("text").GetComponent<UILabel>();
        addIcon = m_Base.Find("add").GetComponent<UISprite>();
        lockIcon = m_Base.Find("Suo").gameObject;
        attachLevelTxt = transform.Find("Lv").GetComponent<UILabel>();
        attachLevelTxt.text = string.Empty;
        // Registers the root's click listener once, during the first Init.
        GoEventHelper.GetEvtListener(m_Base.gameObject).onClick = (GameObject go) =>
        {
            ItemOnClick(go, true);
        };
    }


    /// <summary>
    /// Renames the object to "equip_" plus the id, e.g. id 1001 gives "equip_1001". Without an item
    /// config, the icon and quality keep their previous values. A missing attach config or star
    /// level 0 clears the star text; star level 3 shows "+3". The method ends with the plus icon
    /// hidden and greying cleared.
    /// </summary>
    public void SetData(int equipId, int attachLevel = 0)
    {
        Init();
        m_Base.name = "equip_" + equipId;
        nId = equipId;
        BaseItemCfg equipCfg = ItemCfgHelper.instance.GetConfig(nId);
        if (equipCfg != null)
        {
            GameUtil.LoadHeadIcon(icon, equipCfg.icon, ViewID.Invaild);
            quality = equipCfg.quality;
            qualitySp.spriteName = SpriteUtil.GetGoodsQuality(equipCfg.quality);
        }
        var attachCfg = ICfgHelper<RoleEquipAttachCfgHelper, RoleEquipAttachCfg>.instance.GetConfig(attachLevel);
        var starLevel = attachCfg != null ? attachCfg.starLevel : 0;
        attachLevelTxt.text = starLevel <= 0 ? string.Empty : "+" + starLevel;
        AddActive = false;
        IconGray = false;
    }

    public void SetData(EquipItem data)
    {
        this.data = data;
        // A null item clears only the star text; the icon and quality stay as they were.
        if (data == null)
        {
            attachLevelTxt.text = string.Empty;
            return;
        }
        SetData(data.ModelId, data.Level);

    }

    /// <summary>
    /// True greys the icon, halves its alpha and uses the quality-0 frame. False restores alpha 1
    /// and the stored quality frame.
    /// </summary>
    public bool IconGray
    {
        set
        {
            GameUtil.GrayTexOrSprite(icon, value);
            icon.GetComponent<UITexture>().alpha = !value ? 1.0f : 0.5f;
            int q = value ? 0 : this.quality;
            this.qualitySp.spriteName = SpriteUtil.GetGoodsQuality(q);
        }
    }

    /// <summary>
    /// Icon and frame follow the value, but the state text, stars and plus icon are hidden for
    /// either value.
    /// </summary>
    public bool IsEmpty
    {
        set
        {
            this.icon.gameObject.SetActive(!value);
            this.qualitySp.gameObject.SetActive(!value);
            this.txtState.gameObject.SetActive(false);
            this.attachStars.gameObject.SetActive(false);
            this.addIcon.gameObject.SetActive(false);
        }
    }

    private bool AddActive
    {
        set
        {
            addIcon.gameObject.SetActive(value);
        }
    }
    public EquipItemState ItemState
    {
        get
        {
            return itemState;
        }
        set
        {
            // Each set first shows the plus icon and state text; the cases below then adjust them.
            itemState = value;
            AddActive = true;
            txtState.gameObject.SetActive(true);
            string sss, s;
            switch (value)
            {
                case EquipItemState.Green_CanCompose:
                    sss = CodeChineseHelper.instance.GetCfg("880").Text;
                    // The config text holds the two characters backslash and n, which are turned
                    // into real line breaks.
                    s = sss.Replace("\\n", "\n");
                    this.txtState.text = s;
                    addIcon.spriteName = "btn_JiaHao_02";
                    break;
                case EquipItemState.Gray_CanCompose:
                    txtState.text = CodeChineseHelper.instance.GetCfg("880").Text.Replace("\\n", "\n");
                    addIcon.spriteName = "btn_JiaHao";
                    break;
                case EquipItemState.Green_CanWear:
                    txtState.text = CodeChineseHelper.instance.GetCfg("881").Text.Replace("\\n", "\n");
                    addIcon.spriteName = "btn_JiaHao_02";
                    break;
                case EquipItemState.Gray_CanWear:
                    txtState.text = CodeChineseHelper.instance.GetCfg("882").Text.Replace("\\n", "\n");
                    addIcon.spriteName = "btn_JiaHao";
                    break;
                case EquipItemState.MateAvailable:
                    txtState.text = CodeChineseHelper.instance.GetCfg("883").Text.Replace("\\n", "\n");
                    addIcon.spriteName = "btn_JiaHao_04";
                    break;
                // Any state not listed shows the fallback text with the plus icon hidden. C#
                // matches case labels regardless of their order, so On and None still reach their
                // own case.
                default:
                    txtState.text = CodeChineseHelper.instance.GetCfg("884").Text.Replace("\\n", "\n");
                    AddActive = false;
                    break;
                case EquipItemState.On:
                case EquipItemState.None:
                    // On and None hide both the plus icon and the text and remove greying.
                    AddActive = false;
                    txtState.gameObject.SetActive(false);
                    IconGray = false;
                    break;
            }

        }
    }
    /// <summary>
    /// Item点击
    /// </summary>
    /// <param name="go"></param>
    private void ItemOnClick(GameObject go, bool isRealClick)
    {
        if (ItemClick != null)
        {
            ItemClick(go, isRealClick);
        }

    }

    /// <summary>
    /// Turning the effect off and on restarts it. ResetEffect, invoked by name 0.9 s later, hides
    /// all three effect objects, including any started by the other Show methods.
    /// </summary>
    public void ShowEffect1()
    {
        transform.Find("fx_xindaoju").gameObject.SetActive(false);
        transform.Find("fx_xindaoju").gameObject.SetActive(true);

        Invoke("ResetEffect", 0.9f);
    }

    public void ShowEffect2()
    {
        transform.Find("Fx_SkillIcon").gameObject.SetActive(false);
        transform.Find("Fx_SkillIcon").gameObject.SetActive(true);

        Invoke("ResetEffect", 0.9f);
    }

    private void ResetEffect()
    {
        transform.Find("fx_xindaoju").gameObject.SetActive(false);
        transform.Find("Fx_SkillIcon").gameObject.SetActive(false);
        transform.Find("fx_jinjie_begin").gameObject.SetActive(false);
    }
    public void ShowAdvanceEffect()
    {
        transform.Find("fx_jinjie_begin").gameObject.SetActive(false);
        transform.Find("fx_jinjie_begin").gameObject.SetActive(true);
        // This effect is given 1.0 s before ResetEffect hides it.
        Invoke("ResetEffect", 1.0f);
    }
    /// <summary>
    /// True scales the slot to 1.1 with full alpha; false returns to scale 1 and half alpha on the
    /// frame, icon and bg.
    /// </summary>
    public bool Selected
    {
        set
        {
            if (!value)
            {
                transform.localScale = Vector3.one;
                qualitySp.alpha = 0.5f;
                icon.GetComponent<UITexture>().alpha = 0.5f;
                transform.Find("bg").GetComponent<UISprite>().alpha = 0.5f;
            }
            else
            {
                transform.localScale = Vector3.one * 1.1f;
                qualitySp.alpha = 1f;
                icon.GetComponent<UITexture>().alpha = 1f;
                transform.Find("bg").GetComponent<UISprite>().alpha = 1f;
            }
        }
    }


    public int nIndex
    {
        get;
        set;
    }

    /// <summary>
    /// 装备相关数据
    /// </summary>
    public EquipItem data { get; private set; }
}
