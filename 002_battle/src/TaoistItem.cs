/*
 * Shows one Taoist magic entry in a list. Awake binds the icon, the highlight background and two
 * labels from child objects. UpdateWithInfo fills them from the config row keyed by the entry's
 * ID, SetSelect toggles the highlight, and ClickedCallback wires the click.
 */
using UnityEngine;

public class TaoistItem : MonoBehaviour
{
    private UITexture iconTex;
    private GameObject bgSprite;
    private UILabel nameLabel;
    private UILabel levLabel;

    public static string prefabPath = "Assets/UIPrefab/MainCity/Taoism/Part_TaoismItem.prefab";

    /// <summary>
    /// Write-only: each assignment registers a click handler on this object that calls the assigned
    /// delegate, and a null delegate leaves clicks doing nothing.
    /// </summary>
    public System.Action ClickedCallback
    {
        set
        {
            gameObject.SetOnClick((obj) =>
            {
                if (value != null)
                {
                    value();
                }
            });
        }
    }

    void Awake()
    {
        var go = gameObject;
        iconTex = go.FindThenScript<UITexture>("icon_taoism");
        bgSprite = go.FindCom("bg_isclick");
        levLabel = go.FindThenScript<UILabel>("rank");
        nameLabel = go.FindThenScript<UILabel>("details");
    }

    public void UpdateWithInfo(TaoistMagic.TaoistInfo info)
    {
        if (info == null)
        {
            return;
        }

        var cfg = CONFIG_TaoistMagic.TaoistMagicCfg.GetByKey(info.taoistID);
        // A missing config row is logged, and the item keeps whatever it showed before.
        if (cfg == null)
        {
            GameDebug.LogError(new object[] { "can not get TaoistMagicCfg by taoistID : " + info.taoistID });
            return;
        }

        GameUtil.LoadHeadIcon(iconTex, cfg.skillIcon, ViewID.Invaild);
        nameLabel.text = cfg.skillName;
        levLabel.text = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("197").Text + info.level;
    }

    public void SetSelect(bool isSelect)
    {
        bgSprite.SetActive(isSelect);
    }
}
