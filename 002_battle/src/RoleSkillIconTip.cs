/*
 * Shows at most one skill tip at a time through a single shared static instance. Show loads the
 * tip prefab under a parent, and Init binds its three labels and adds a UIAnchor tied to the
 * container. SetTips then fills the text and sums the height of the visible rows into tipHeight,
 * and the side setter uses that height to offset the anchor. Show does nothing while a tip is
 * open, so Hide must run before another tip can appear.
 */
using UnityEngine;

public class RoleSkillIconTip
{

    /// <summary>
    /// Set by Show and cleared by Hide; a non-null gameObject marks the tip as open.
    /// </summary>
    private Transform transform{ get; set;}
    private GameObject gameObject{ get; set;}
    private UILabel desc;
    private UILabel desc3;
    private UILabel desc2;
    /// <summary>
    /// SetTips builds this up and the side setter reads it, so SetTips must run first.
    /// </summary>
    private float tipHeight = 0f;
    private UIAnchor anchor;
    private bool isSimpleDetail = false;

    public RoleSkillIconTip()
    {
        
    }

    static RoleSkillIconTip tip = new RoleSkillIconTip();
    // 显示
    public static void Show(SkillItem data, GameObject parent, GameObject container, UIAnchor.Side side, bool isSimpleDetail = false)
    {
        // Unity's object truth test, so a destroyed object also counts as closed.
        if (tip.gameObject)
            return;
        if (parent == null)
            return;
        GameObject prefab = (GameObject)AssetManager.Instance.LoadRes("Assets/UIPrefab/MainCity/RoleInfo/Role/Base/UI_SkillIconTip.prefab", typeof(GameObject), false);
        tip.isSimpleDetail = isSimpleDetail;
        tip.gameObject = GameFramework.UIUtility.AddChildToTarget(parent, prefab, false, ViewID.Invaild);
        tip.transform = tip.gameObject.transform;
        // The order matters: SetTips needs the labels bound by Init, and side needs both the
        // anchor from Init and tipHeight from SetTips.
        tip.Init(container);
        tip.SetTips(data);
        tip.side = side;
    }

    // 隐藏
    public static void Hide()
    {
        if (tip.gameObject)
        {
            GameObject.Destroy(tip.gameObject);
            // Clearing the references lets the next Show pass its open-tip check.
            tip.gameObject = null;
            tip.transform = null;
        }
    }

    // 初始化
    private void Init(GameObject container)
    {
        desc = transform.Find("text1").GetComponent<UILabel>();
        desc2 = transform.Find("text2").GetComponent<UILabel>();
        desc3 = transform.Find("text3").GetComponent<UILabel>();

        anchor = gameObject.AddComponent<UIAnchor>() as UIAnchor;
        anchor.container = container;

        // The anchor places the tip once; the side setter turns it back on.
        anchor.runOnlyOnce = true;
    }

    // 设置描述
    private void SetTips(SkillItem data)
    {
        var cfg = SkillCfgHelper.instance.GetCfg(data.SkillId);

        tipHeight = 0;
        // A gap of 10 is added after each visible row.
        float cachaHeight = 10;
        // Bottom anchor of the background sprite; the offsets set below decide how far below its
        // target it ends.
        UIRect.AnchorPoint absolutePoints = transform.Find("Sprite").GetComponent<UISprite>().bottomAnchor;

        desc.text = cfg.desc;
        if (isSimpleDetail)
        {
            // In the simple case only the first row counts, so a desc height of 40 gives a
            // tipHeight of 40.
            tipHeight += desc.height;

            desc2.gameObject.SetActive(false);
            desc3.gameObject.SetActive(false);

            absolutePoints.target = desc.transform;
            absolutePoints.absolute = -15;
            return;
        }
        else
        {
            tipHeight += desc.height + cachaHeight;
        }

        // A skill with no level gets a text built from two text entries around the role's quality
        // name, instead of its stat text.
        if (data.Level <= 0)
            desc2.text = CodeChineseHelper.instance.GetCfg("860").Text +
         RoleCfgHelper.instance.getNameBuyQuality(cfg.roleQuality) +
        CodeChineseHelper.instance.GetCfg("861").Text;
        else
            desc2.text = cfg.attrDesc;

        // The second row adds height only when it has text and is active.
        if (desc2.text != string.Empty && desc2.gameObject.activeSelf)
        {
            tipHeight+= desc2.height + cachaHeight;
        }

        // The third row shows only for a leveled skill with a property id above 0. For rows of 40,
        // 30 and 20 the total is 40+10+30+10+20+10 = 120.
        if (data.Level > 0 && cfg.property > 0 && desc3.gameObject.activeSelf)
        {
            MagicPropertyCfg property = ItemCfgHelper.instance.GetMagicPropertyCfg(cfg.property);
            transform.Find("text3/Sprite").GetComponent<UISprite>().spriteName = property.propertyIcon;
            transform.Find("text3/Sprite/text").GetComponent<UILabel>().text = property.name;
            tipHeight += desc3.height + cachaHeight;
            // The extra third row needs a larger bottom offset, -50 rather than -15.
            absolutePoints.absolute = -50;
        }
        else
        {
            desc3.gameObject.SetActive(false);
            absolutePoints.absolute = -15;
        }

    }

    /// <summary>
    /// 提示方位
    /// </summary>
    public UIAnchor.Side side
    {
        set
        {
            anchor.side = value;
            anchor.enabled = true;

            Vector3 pos = tip.transform.localPosition;
            // For a tipHeight of 120, Left gives an offset of (-290, 60). Center shows the same
            // arrow as Left but uses Right's x offset. Any other side leaves the arrows and the
            // offset unchanged.
            switch (value)
            {
                case UIAnchor.Side.Left:
                    transform.Find("Sprite/02").gameObject.SetActive(true);
                    transform.Find("Sprite/01").gameObject.SetActive(false);
                    anchor.pixelOffset = new Vector2(-290, tipHeight / 2);
                    break;
                case UIAnchor.Side.Top:
                    transform.Find("Sprite/02").gameObject.SetActive(false);
                    transform.Find("Sprite/01").gameObject.SetActive(false);
                    anchor.pixelOffset = new Vector2(0, tipHeight);
                    break;
                case UIAnchor.Side.Right:
                    transform.Find("Sprite/02").gameObject.SetActive(false);
                    transform.Find("Sprite/01").gameObject.SetActive(true);
                    anchor.pixelOffset = new Vector2(20, tipHeight / 2);
                    break;
                case UIAnchor.Side.Center:
                    transform.Find("Sprite/02").gameObject.SetActive(true);
                    transform.Find("Sprite/01").gameObject.SetActive(false);
                    anchor.pixelOffset = new Vector2(20, tipHeight / 2);
                    break;
            }
        }
    }
}
