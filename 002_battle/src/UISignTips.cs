/*
 * Shows the tip popup for a sign-in reward. UISignTipsLogic.ShowView is the entry point. Each of
 * its static methods first lets a Lua function with the same name replace it. Otherwise, an empty
 * sign id opens this view as instructions, and any other id is checked against the sign config and
 * sent to the common tips view instead. When the view shows, RefreshView reads the type and sign
 * id back through the static getters and builds the content for that type. The reward count shown
 * in the text is the third '_'-separated part of the sign id.
 */
using System;
using GameFramework;
using UnityEngine;
using NSGameData;

public class UISignTips : UIBaseView
{

    GameObject m_SignDiamondTips;
    GameObject m_SignTipsBG;
    GameObject m_Instruction;
    /// <summary>
    /// The "BG" child acts as the close button: a tap anywhere on it closes the view.
    /// </summary>
    GameObject m_BtnClose;
    /// <summary>
    /// Prefab for each reward cell, taken from the UI pool under the instruction view id.
    /// </summary>
    string m_SignTipsItem = "Assets/UIPrefab/MainCity/Sign/PART_SignTipsItem.prefab";
    /// <summary>
    /// 显示签到TIPS界面 
    /// </summary>
    /// <param name="viewId">UI标识ID</param>
    /// <param name="activeEvent">界面显示成功代理，默认为NULL</param>
    public static UISignTips Show(ViewID viewId, UIActiveEvent activeEvent = null)
    {
        return UIManager.Instance.ShowView<UISignTips>(viewId, activeEvent);
    }
    protected override void OnBindViewElements()
    {
        m_Instruction = this.gameObject;
        m_BtnClose = m_Instruction.transform.Find("BG").gameObject;
        m_BtnClose.GetEvtListener().onClick = (GameObject go) =>
            {
                uiManager.CloseView(ID);
            };
    }

    protected override void InitViewProperty()
    {
        base.InitViewProperty();
        SetTipsProperty();
    }

    protected override void OnShowView()
    {
        base.OnShowView();

        // Rebuilds on every show, so the content follows whatever type and id the static getters
        // return at that moment.
        RefreshView();
    }

    public void RefreshView()
    {
        int typeTemptips = UISignTipsLogic.GetSignTipsType();
        // The instruction type rebuilds nothing and leaves the view's fixed layout as it is.
        if (typeTemptips == UISignTipsLogic.TYPE_INSTRUCTION)//说明
        {


        }
        else
        {
            //------------------------类型，国服只需要显示两种类型的TIPS,物品和英雄
            string signId = UISignTipsLogic.GetSignId();
            CONFIG_sign.sign sign = CONFIG_sign.sign.GetByKey(signId);
            // Clears the cells from any earlier show before new ones are added, so cells don't
            // pile up.
            NGUITools.DestroyChildren(transform.Find("Table").transform);
            string[] signIdSplit = signId.Split('_');
            // The sign id needs at least three '_' parts, and the third must parse as an int.
            // Example: an id of the form x_y_5 gives count 5. A shorter id or a non-numeric third
            // part throws here.
            int count = int.Parse(signIdSplit[2]);
            // Currency shows no cell, only the fixed intro text and the count sentence built from
            // texts 919 and 920.
            if (typeTemptips == UISignTipsLogic.TYPE_CURRENCY)//货币
            {
                m_SignDiamondTips = this.gameObject;

                m_SignDiamondTips.transform.Find("S_ItemIntro").GetComponent<UILabel>().text = CodeChineseHelper.instance.GetCfg("918").Text;
                m_SignDiamondTips.transform.Find("Z_SignIntro").GetComponent<UILabel>().text = CodeChineseHelper.instance.GetCfg("919").Text + count + CodeChineseHelper.instance.GetCfg("920").Text;
            }
            if (typeTemptips == UISignTipsLogic.TYPE_ITEM)//物品
            {
                m_SignTipsBG = this.gameObject;
                int itemID = int.Parse(sign.itemID);
                ItemBag.EItemTypeDef itemTypeId = ItemCfgHelper.GetItemTypeById(int.Parse(sign.itemID));
                GameObject itemCell = UIPoolManager.Instance.GetUIPrefab(m_SignTipsItem, ViewID.UISignTips_Instruction);
                UIUtility.AddChildToTarget(m_SignTipsBG.transform.Find("Table").gameObject, itemCell);
                // The owned amount is turned into text for the cell's count labels.
                string ownCount = GameData.Instance.GetItemCountByModelId(itemID).ToString();
                //碎片不管显不显示都需要走同个组件，导致最名称问题，所以这里需要根据类型分开，单独隔离处理
                if (itemTypeId == ItemBag.EItemTypeDef.SoulStone)
                {
                    setSoulStone(itemCell, m_SignTipsBG, ownCount, itemID, count);
                }
                else
                {
                    setItem(itemCell, m_SignTipsBG, ownCount, itemID, count);
                }
                // Sets the table to re-lay out so the newly added cell is positioned.
                m_SignTipsBG.transform.Find("Table").GetComponent<UITable>().repositionNow = true;
            }
            if (typeTemptips == UISignTipsLogic.TYPE_HERO)//英雄
            {
                m_SignTipsBG = this.gameObject;
                // For heroes, setHero creates its own cell, after the hero config is confirmed to
                // exist.
                setHero(sign, m_SignTipsBG, count);
            }
        }
    }

    /// <summary>
    /// Fills the cell for soul-stone items. It shows owned versus compose count, for example "( 3 /
    /// 10 )", and the piece overlay. The config must really be a SoulStoneCfg, because the cast
    /// below throws otherwise.
    /// </summary>
    void setSoulStone(GameObject itemCell, GameObject SignTipsBG, string ownCount, int itemID, int count)
    {
        BaseItemCfg item = ItemCfgHelper.instance.GetConfig(itemID);
        if (item == null)
        {
            // On a missing config the cell is already under the table but stays unfilled, and a
            // message box reports the id.
            UIMsgBox.Show("物品配置出错，出错ID为：" + itemID + ", 请确认出错位置", "!@#$%^&*()", eMsgBoxType.MB_OK, null);
            return;
        }
        SoulStoneCfg itemRe = (SoulStoneCfg)ItemCfgHelper.instance.GetConfig(itemID);
        itemCell.transform.Find("Num").gameObject.SetActive(true);
        itemCell.transform.Find("LevelLabel").gameObject.SetActive(true);
        itemCell.transform.Find("CoinNum").gameObject.SetActive(true);
        itemCell.transform.Find("Pic/Piece").gameObject.SetActive(true);
        itemCell.transform.Find("Box").GetComponent<UISprite>().spriteName = BaseQualityInfo.Instance(itemRe.quality, QualityInfoType.COMMON).GetColortBG();
        itemCell.transform.Find("ItemName").GetComponent<UILabel>().text = itemRe.name;
        itemCell.transform.Find("Num").GetComponent<UILabel>().text = "( " + ownCount + " / " + itemRe.composeCount + " )";
        itemCell.transform.Find("LevelLabel").GetComponent<UILabel>().text = CodeChineseHelper.instance.GetCfg("921").Text;
        itemCell.transform.Find("CoinNum").GetComponent<UILabel>().text = itemRe.sellPrice.ToString();
        SignTipsBG.transform.Find("S_ItemIntro").GetComponent<UILabel>().text = itemRe.description;
        SignTipsBG.transform.Find("Z_SignIntro").GetComponent<UILabel>().text = CodeChineseHelper.instance.GetCfg("919").Text + count + CodeChineseHelper.instance.GetCfg("920").Text;
        GameUtil.SetAtlas(itemCell.FindCom("Pic"), item.icon);
    }

    /// <summary>
    /// Fills the cell for other items: the quality frame comes from SpriteUtil, and the owned count
    /// sits between texts 922 and 923.
    /// </summary>
    void setItem(GameObject itemCell, GameObject SignTipsBG, string ownCount, int itemID, int count)
    {
        BaseItemCfg item = ItemCfgHelper.instance.GetConfig(itemID);
        if (item == null)
        {
            UIMsgBox.Show("物品配置出错，出错ID为：" + itemID + ", 请确认出错位置", "!@#$%^&*()", eMsgBoxType.MB_OK, null);
            return;
        }
        itemCell.transform.Find("LevelLabel").gameObject.SetActive(true);
        itemCell.transform.Find("CoinNum").gameObject.SetActive(true);
        itemCell.transform.Find("OwnNumLabel").gameObject.SetActive(true);
        itemCell.transform.Find("Box").GetComponent<UISprite>().spriteName = SpriteUtil.GetGoodsQuality(item.quality);
        itemCell.transform.Find("ItemName").GetComponent<UILabel>().text = item.name;
        itemCell.transform.Find("LevelLabel").GetComponent<UILabel>().text = CodeChineseHelper.instance.GetCfg("921").Text;
        itemCell.transform.Find("CoinNum").GetComponent<UILabel>().text = item.sellPrice.ToString();
        itemCell.transform.Find("OwnNumLabel").GetComponent<UILabel>().text = CodeChineseHelper.instance.GetCfg("922").Text + ownCount + CodeChineseHelper.instance.GetCfg("923").Text;
        SignTipsBG.transform.Find("S_ItemIntro").GetComponent<UILabel>().text = item.description;
        SignTipsBG.transform.Find("Z_SignIntro").GetComponent<UILabel>().text = CodeChineseHelper.instance.GetCfg("919").Text + count + CodeChineseHelper.instance.GetCfg("920").Text;
        GameUtil.SetAtlas(itemCell.FindCom("Pic"), item.icon);
    }

    /// <summary>
    /// The hero config is keyed by the sign's itemID string. The cell is added only after that
    /// lookup succeeds, so a bad id leaves the table empty.
    /// </summary>
    void setHero(CONFIG_sign.sign signCfg, GameObject SignTipsBG, int count)
    {
        CONFIG_role.RoleCfg hero = RoleCfgHelper.instance.GetCfg(signCfg.itemID);
        if (hero == null)
        {
            UIMsgBox.Show("英雄配置出错，出错ID为：" + signCfg.itemID + ", 请确认出错位置", "!@#$%^&*()", eMsgBoxType.MB_OK, null);
            return;
        }
        GameObject itemCell = UIPoolManager.Instance.GetUIPrefab(m_SignTipsItem, ViewID.UISignTips_Instruction);
        UIUtility.AddChildToTarget(SignTipsBG.transform.Find("Table").gameObject, itemCell);
        itemCell.transform.Find("Box").GetComponent<UISprite>().spriteName = SpriteUtil.GetHeroQuality(hero.qualityId);
        GameUtil.SetAtlas(itemCell.FindCom("Pic"), hero.battleIcon);
        itemCell.transform.Find("ItemName").GetComponent<UILabel>().text = hero.name;

        //展示Lv1
        itemCell.transform.Find("LevelLabel").gameObject.SetActive(true);
        // Always shows level 1, whatever the hero's config.
        itemCell.transform.Find("LevelLabel").GetComponent<UILabel>().text = "LV 1";
        SignTipsBG.transform.Find("S_ItemIntro").GetComponent<UILabel>().text = hero.heroDesc;
        SignTipsBG.transform.Find("Z_SignIntro").GetComponent<UILabel>().text = CodeChineseHelper.instance.GetCfg("919").Text + count + CodeChineseHelper.instance.GetCfg("920").Text;
        SignTipsBG.transform.Find("Table").GetComponent<UITable>().repositionNow = true;
    }
    /// <summary>
    /// Closes on a vertical drag of more than 20 in either direction. Example: y of 25 or -25
    /// closes the view; 20 or 15 does not.
    /// </summary>
    public void CloseWin(GameObject obj, Vector2 vec)
    {
        if (vec.y > 20 || vec.y < -20)
        {
            uiManager.CloseView(ID);
        }
    }
}

public class UISignTipsLogic
{
    /// <summary>
    /// These values are what RefreshView compares the result of GetSignTipsType against.
    /// </summary>
    public const int TYPE_INSTRUCTION = 1;
    public const int TYPE_ITEM = 2;
    public const int TYPE_CURRENCY = 3;
    public const int TYPE_HERO = 4;

    UISignTips signTipsView;
    string signId;
    int signTipsType;
    string itemId;
    /// <summary>
    /// Static state shared between ShowView and the getters that the view calls while refreshing.
    /// </summary>
    private static UISignTipsLogic m_SignTipsLogic = new UISignTipsLogic();
    public static UISignTips ShowView(string signId)
    {
        // When a Lua version exists, it handles the whole call and this method returns null.
        if (CSharpFunctionToLua.Check("UISignTips", "ShowView"))
        {
            CSharpFunctionToLua.CallLuaFunction("UISignTips", "ShowView", signId);
            return null;
        }
        // Stores the type and id before calling Show, so the view reads the instruction type when
        // it refreshes. In this class, the type field is only ever set to TYPE_INSTRUCTION.
        if (string.IsNullOrEmpty(signId))
        {
            m_SignTipsLogic.signTipsType = UISignTipsLogic.TYPE_INSTRUCTION;
            m_SignTipsLogic.signId = signId;
            m_SignTipsLogic.signTipsView = UISignTips.Show(ViewID.UISignTips_Instruction);
            return m_SignTipsLogic.signTipsView;
        }
        // A non-empty id never opens UISignTips here: after validation it opens the common tips
        // view with the reward item and the count sentence, and returns null.
        CONFIG_sign.sign signCfg = CONFIG_sign.sign.GetByKey(signId);
        if (signCfg == null)
        {
            UIMsgBox.Show("签到配置出错，出错ID为：" + signId + ", 请确认出错位置", "!@#$%^&*()", eMsgBoxType.MB_OK, null);
            return null;
        }
        string[] signIdSplit = signId.Split('_');
        // Parses the count the same way as RefreshView, so the same id format is required.
        int count = int.Parse(signIdSplit[2]);
        CommonTipsLogic.ShowCommonTipsView(null, signCfg.itemID, false, CodeChineseHelper.instance.GetCfg("919").Text + count + CodeChineseHelper.instance.GetCfg("920").Text);

        return null;
    }

    public static int GetSignTipsType()
    {
        if (CSharpFunctionToLua.Check("UISignTips", "GetSignTipsType"))
        {
            object returnValue = CSharpFunctionToLua.CallLuaFunction("UISignTips", "GetSignTipsType");
            // The Lua result goes through ConvertReturnValue as "int" before the cast.
            int returnCSharpValue = (int)CSharpFunctionToLua.ConvertReturnValue(returnValue, "int");
            return returnCSharpValue;
        }
        return m_SignTipsLogic.signTipsType;
    }

    public static string GetSignId()
    {
        if (CSharpFunctionToLua.Check("UISignTips", "GetSignId"))
        {
            object returnValue = CSharpFunctionToLua.CallLuaFunction("UISignTips", "GetSignId");
            return (string)CSharpFunctionToLua.ConvertReturnValue(returnValue, "string");
        }
        // Returns the id stored by the last ShowView call that went through the empty-id path.
        return m_SignTipsLogic.signId;
    }
}
