/*
 * Popup that shows the fetter pairing the main role's hero with one magic item. Show passes the
 * item's model id through ViewData. InitData casts it back and calls UpdateView, which picks the
 * matching fetter config and fills the hero and item panels plus the first fetter's name and
 * bonus. UpdateView writes to the label, texture and sprite fields bound in OnBindViewElements
 * under the "offset" child.
 */
using GameFramework;
using UnityEngine;
using System;
using System.Collections.Generic;
using NSGameData;

public class MagicHandbookFetterView : UIBaseView
{
    #region property                               
    private UILabel m_FetterName;
    private UILabel m_FetterLevel;
    private UITexture m_HeroIcon;
    private UISprite m_HeroBorder;
    private UILabel m_HeroName;
    private UITexture m_MagicIcon;
    private UISprite m_MagicBorder;
    private UILabel m_MagicName;
    private UILabel m_Fetter1Name;
    private UILabel m_Fetter1Des;
    private UILabel m_Fetter2Name;
    private UILabel m_Fetter2Des;
    #endregion

    public static void Show(int modelId)
    {
        ViewData viewData = new ViewData();
        viewData.data = modelId;
        UIManager.Instance.ShowView<MagicHandbookFetterView>(ViewID.UI_MagicFetter, viewData, null);
    }
    protected override void InitViewProperty()
    {
        base.InitViewProperty();
        SetPopupViewProperty();
        // Asks for a background view behind the popup, in addition to the popup settings applied
        // on the line above.
        ShowMode = UIViewShowMode.NeedBackgroundView;
        ColliderMode = UIViewColliderMode.Normal;
    }

    protected override void OnBindViewElements()
    {
        base.OnBindViewElements();
        GameObject m_View = gameObject.FindCom("offset");
        m_FetterName = m_View.FindThenScript<UILabel>("Hero/FetterName");
        m_FetterLevel = m_View.FindThenScript<UILabel>("Magic/MagicLevel");
        m_HeroIcon = m_View.FindThenScript<UITexture>("Hero/Icon");
        m_HeroBorder = m_View.FindThenScript<UISprite>("Hero/Frame");
        m_HeroName = m_View.FindThenScript<UILabel>("Hero/Vocation");
        m_MagicIcon = m_View.FindThenScript<UITexture>("Magic/Icon");
        m_MagicBorder = m_View.FindThenScript<UISprite>("Magic/Frame");
        m_MagicName = m_View.FindThenScript<UILabel>("Magic/Vocation");
        m_Fetter1Name = m_View.FindThenScript<UILabel>("Fetter1");
        m_Fetter1Des = m_View.FindThenScript<UILabel>("Fetter1/Att");
        m_Fetter2Name = m_View.FindThenScript<UILabel>("Fetter2");
        m_Fetter2Des = m_View.FindThenScript<UILabel>("Fetter2/Att");
    }

    protected override void InitData(ViewData viewData)
    {
        base.InitData(viewData);
        // viewData.data must hold a boxed int; any other type makes this cast throw
        // InvalidCastException.
        UpdateView((int)viewData.data);
    }

    #region UpdateView相关

    private void UpdateView(int modelId)
    {
        FetterMagicEquipConditionCfg fetterCfg = null;

        List<FetterMagicEquipConditionCfg> cfgList = FetterMagicEquipConditionCfgHelper.instance.GetAllCfg();
        // A config matches when its ItemModelId list contains the id as a string and its
        // HeroModelID equals the main role's model. The break leaves only the inner foreach, so
        // the outer loop keeps scanning and the last matching config wins.
        for (int i = 0; i < cfgList.Count; i++)
        {
            foreach (string id in cfgList[i].ItemModelId)
            {
                if (id == modelId.ToString())
                {
                    if (cfgList[i].HeroModelID == GameData.MainRole.ModelID)
                    {
                        fetterCfg = cfgList[i];
                        break;
                    }
                }
            }
        }

        if (fetterCfg == null)
        {
            GameDebug.LogError("改法宝的羁绊配置有问题：" + modelId);
            GameDebug.LogError(CodeChineseHelper.instance.GetCfg("815").Text + fetterCfg);
            return;
        }

        m_FetterName.text = fetterCfg.FettersName;
        m_FetterLevel.text = "Lv." + fetterCfg.ConditionLevel;

        #region 羁绊内容
        BaseItemCfg itemCfg = ItemCfgHelper.instance.GetConfig(modelId);
        // Role rows are keyed as the hero model id plus "_1", e.g. 1001 reads "1001_1".
        CONFIG_role.RoleCfg roleCfg = RoleCfgHelper.instance.GetCfg(fetterCfg.HeroModelID + "_1");
        m_HeroName.text = roleCfg.name;
        GameUtil.LoadHeadIcon(m_HeroIcon, roleCfg.battleIcon, ViewID.Invaild);

        string quality = SpriteUtil.GetHeroQuality(roleCfg.qualityId);
        m_HeroBorder.spriteName = quality;

        m_MagicName.text = itemCfg.name;
        GameUtil.LoadItemIcon(m_MagicIcon, itemCfg.id, ViewID.Invaild);

        quality = SpriteUtil.GetGoodsQuality(itemCfg.quality);
        m_MagicBorder.spriteName = quality;

        // The first fetter is always drawn as active here.
        m_Fetter1Name.text = GetFetterName(fetterCfg, true);
        m_Fetter1Des.text = GetFetterDes(fetterCfg, true);
        #endregion
    }

    private string GetFetterName(FetterMagicEquipConditionCfg baseCfg, bool active)
    {
        // Splits on the full-width colon '：' and keeps the text before it; with no colon the whole
        // string is the name. The prefix is an NGUI color tag, green when active and grey
        // otherwise.
        string[] desc = baseCfg.FettersAttrDesc.Split('：');
        string name = desc[0];
        if (active)
            name = "[00FF02]" + name;
        else
            name = "[B1B1B1]" + name;
        return name;
    }

    private string GetFetterDes(FetterMagicEquipConditionCfg baseCfg, bool active)
    {
        // Expects "name_value" with the value in hundredths of a percent: "Attack_1500" becomes
        // "Attack +15.0%". Without exactly two parts only "name +" remains, and a non-integer
        // value makes int.Parse throw. Inactive text is greyed and followed by config text 818.
        string[] desc = baseCfg.FettersPrecentAttrData.Split('_');
        string s = desc[0] + " +";
        if (desc.Length == 2)
        {
            float r = int.Parse(desc[1]);
            s += (r / 100).ToString("f1") + "%";
        }
        if (active)
            s = "[25AE00]" + s;
        else
            s = "[B1B1B1]" + s + CodeChineseHelper.instance.GetCfg("818").Text;
        return s;
    }
    #endregion
}
