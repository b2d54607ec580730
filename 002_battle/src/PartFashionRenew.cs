/*
 * Renders one renewal option cell. Awake caches the widgets and routes the bg button click to the
 * callback set through SetCallback. UpdateWithCfg fills day text, price, currency sprite and
 * quality frame from a pay config and the item, and SetSelect toggles the selection marker.
 */
using CONFIG_fashion;
using System;
using UnityEngine;

public class PartFashionRenew : MonoBehaviour 
{
    private static string path = "Assets/UIPrefab/MainCity/RoleInfo/Player/Fashion/Part_FashionRnew.prefab";

    public static string Prefab
    {
        get 
        {
            return path;
        }
    }

    void Awake()
    {
        GameObject go = gameObject;
        currencySprite = go.FindThenScript<UISprite>("Diamond/Sprite");
        qualitySprite = go.FindThenScript<UISprite>("bg/Outline");
        iconTex = go.FindThenScript<UITexture>("bg/Texture");
        dayLabel = go.FindThenScript<UILabel>("Label");
        priceLabel = go.FindThenScript<UILabel>("Diamond/Label");
        selectIcon = go.FindCom("bg/SelectIcon");
        // OutLine and qualitySprite resolve the same bg/Outline path.
        OutLine = go.FindThenScript<UISprite>("bg/Outline");
        UIButton button = go.FindThenScript<UIButton>("bg");
        button.SetClickEvent(() =>
        {
            if (callback != null)
            {
                callback();
            }
        });
    }
    
    public void UpdateWithCfg(FashionService.PayCfg cfg, FashionItem item,CONFIG_fashion.FashionCommonCfg commomCfg)
    {
        // When FASHION_PAY_STR has a {0} slot, it receives cfg.day, e.g. 7 for a seven-day option;
        // a null or empty format is assigned unchanged. item.cfg must be non-null here.
        string  dayFormat = ChineseCfgHelper.instance.GetString("FASHION_PAY_STR");
        string iconPath = item.cfg.GetMainRoleFashionIcon();
        GameUtil.LoadHeadIcon(iconTex, iconPath);
        if (!string.IsNullOrEmpty(dayFormat))
        {
            dayFormat = string.Format(dayFormat, cfg.day);
        }
        dayLabel.text = dayFormat;
        priceLabel.text = cfg.payment.ToString();
        currencySprite.spriteName = SpriteUtil.GetSpecialItemImagePath(cfg.coinType);
        if (commomCfg != null)
        {
            OutLine.spriteName = SpriteUtil.GetGoodsQuality(commomCfg.rank);
        }
    }

    /// <summary>
    /// A null argument is ignored, so the previously set callback stays in place.
    /// </summary>
    public void SetCallback(Action cb)
    {
        if(cb != null)
        {
            this.callback = cb;
        }
    }

    public void SetSelect(bool state)
    {
        selectIcon.FastVisible(state);
    }

    UILabel dayLabel;
    UILabel priceLabel;
    GameObject selectIcon;
    UISprite currencySprite;
    UISprite qualitySprite;
    UITexture iconTex;
    UISprite OutLine;
    Action callback;
}
