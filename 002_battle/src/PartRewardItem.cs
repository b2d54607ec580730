/*
 * Displays a reward item or a hero in a prefab cell. Awake caches the child widgets by name, and
 * the Set...Show and Set... helpers toggle or fill them. SetData looks up the item config and
 * fills the icon, quality frame, colored name and count. It then hides the magic and select extras
 * and picks a corner flag or magic details by item type. ShowHero does the same from a role config
 * chosen by model id and star. Click and press helpers attach handlers to the root, the TagId
 * child and the Reduce child.
 */
using System;
using CONFIG_role;
using ItemBag;
using UnityEngine;

public class PartRewardItem : MonoBehaviour
{
    /// <summary>
    /// Corner flag sprite names: the soul stone mark is for hero soul items, and the piece mark is
    /// for summon scrolls and for magic items other than magicType 2.
    /// </summary>
    private const string ITEM_MARK_SOULSTON = "JiaoBiao_LingHunShi";
    private const string ITEM_MARK_PIECE = "JiaoBiao_SuiPian";

    private static GameObject PART_ITEM;

    private BoxCollider boxCollider;

    private UILabel ds_Name;
    private UITexture ds_Icon;
    private UISprite ds_Quality;

    private UISprite dh_Flag;
    private UISprite dh_MagicType;//魔法类型
    private UILabel ds_Count;
    private UILabel dh_MagicLevel;//魔法等级

    private GameObject dh_Select;
    private UISprite dh_SelectGou;
    private UISprite dh_SelectBox;
    private GameObject ds_Reduce;
    private GameObject ds_Hot;
    private GameObject dh_Effect;
    private GameObject lv_Effect;
    private GameObject dh_StateLable;
    private GameObject tagGo;
    private tagItemData itemDataCache;

    public static string GetPartItemPrefab()
    {
        return "Assets/UIPrefab/MainCity/Common/Part_RewardItem.prefab";
    }

    /// <summary>
    /// Children are found by name here, so the setters below assume Awake has run and the prefab
    /// contains each named child.
    /// </summary>
    void Awake()
    {
        boxCollider = this.gameObject.GetComponent<BoxCollider>();

        ds_Name = gameObject.FindThenScript<UILabel>("Name");
        ds_Icon = gameObject.FindThenScript<UITexture>("Icon");
        ds_Quality = gameObject.FindThenScript<UISprite>("Quality");

        dh_Flag = gameObject.FindThenScript<UISprite>("Flag");
        dh_MagicType = gameObject.FindThenScript<UISprite>("MagicType");
        ds_Count = gameObject.FindThenScript<UILabel>("Count");
        dh_MagicLevel = gameObject.FindThenScript<UILabel>("MagicLevel");
        dh_Select = gameObject.FindCom("Select");
        dh_SelectGou = gameObject.FindThenScript<UISprite>("symbolGou");
        dh_SelectBox = gameObject.FindThenScript<UISprite>("symbolBox");
        ds_Reduce = gameObject.FindCom("Reduce");
        ds_Hot = gameObject.FindCom("Hot");
        dh_StateLable = gameObject.FindCom("state");
        dh_Effect = gameObject.FindCom("fx_ui_saoguang");
        lv_Effect = gameObject.FindCom("fx_Hero_ExpItem_LevelUp");

        tagGo = gameObject.FindCom("TagId");
    }

    public void SetStateShow(bool show)
    {
        dh_StateLable.SetActive(show);
    }

    public bool isStateLableVisible()
    {
        return dh_StateLable.activeSelf;
    }

    public void SetSeletBoxShow(bool show)
    {
        dh_SelectBox.gameObject.SetActive(show);
    }

    public void SetSeletGouShow(bool show)
    {
        dh_SelectGou.gameObject.SetActive(show);
    }

	public void SetQualityIcon(string icon)
    {
        ds_Quality.spriteName = icon;
    }

    public void SetItemName(string name)
    {
        ds_Name.text = name;
    }

    public void SetFlagShow(bool show)
    {
        dh_Flag.gameObject.SetActive(show);
    }

    public void SetFlag(string flagIcon)
    {
        dh_Flag.spriteName = flagIcon;
    }

    public void SetMagicTypeIconShow(bool show)
    {
        dh_MagicType.gameObject.SetActive(show);
    }

    public void SetMagicTypeIcon(UIAtlas atlas, string magicTypeIcon)
    {
        // A null atlas keeps the sprite's current atlas and only changes the sprite name.
        if (atlas != null)
        {
            dh_MagicType.atlas = atlas;
        }
        dh_MagicType.spriteName = magicTypeIcon;
    }

    public void SetItemCount(string itemCount)
    {
        ds_Count.text = itemCount;
    }

    public void SetMagicLevelShow(bool show)
    {
        dh_MagicLevel.gameObject.SetActive(show);
    }

    public void SetMagicLevel(string level)
    {
        dh_MagicLevel.text = level;
    }
    
    public void SetEffectShow(bool show)
    {
        dh_Effect.SetActive(show);
    }

  
    public void SetLvEffect(bool show)
    {
        lv_Effect.SetActive(show);
    }

    public void SetItemClickHandler(Action action)
    {
        // Both the root and the TagId child invoke the same action, and each call replaces the
        // previous onClick on both.
        UIEventListener.Get(this.gameObject).onClick = (go) => { action.DoOnceNull(); };
        tagGo.GetEvtListener().onClick = (go) => { action.DoOnceNull(); };
    }


    public void SetReduceShow(bool show)
    {
        ds_Reduce.SetActive(show);
    }

     public void SetHotShow(bool show)
     {
         ds_Hot.SetActive(show);
     }

    public void SetReduceClickHandler(Action action)
    {
        UIEventListener.Get(ds_Reduce).onClick = (a) => { action.DoOnceNull(); };
    }

    public void SetReducePressHandler(Action<bool> action)
    {
        // The null check runs at event time, so a null action makes press events do nothing.
        UIEventListener.Get(ds_Reduce).onPress = (obj, isPressed) =>
        {
            if (action!=null)
            {
                action(isPressed);
            }
        };
    }

    public void SetItemPressHandler(Action<bool> action)
    {
        UIEventListener.Get(this.gameObject).onPress = (obj, isPressed) =>
            {
                if (action != null)
                {
                    action(isPressed);
                }
            };
    }
    public void SetNameShow(bool nameShow)
    {
        ds_Name.gameObject.SetActive(nameShow);
    }

    public void ChangeNameColor(string color)
    {
        // Wraps the current text in a color tag: text "Sword" with color "ff0000" becomes
        // "[ff0000]Sword[-]". Calling it after SetData, or twice, nests the new tag around the
        // existing ones.
        ds_Name.text = "[" + color + "]" + ds_Name.text + "[-]";
    }

    public void SetCountShow(bool countShow)
    {
        ds_Count.gameObject.SetActive(countShow);
    }

    public void SetData(int templateId,
        int count, 
        bool showEffect = false,
        bool showTip = false,
        bool showName = false,bool showCount=true )
    {
        tagItemData data = new tagItemData();
        // init fills the record from the template id before the count is set, and then the
        // tagItemData overload does the drawing.
        data.init(templateId);
        data.count = count;
        SetData(data, showEffect, showTip, showName,showCount);
    }

    public void SetHeroData(int modelId,int count,int star)
    {
        tagItemData data = new tagItemData();
        data.modelId = modelId;
        data.count = count;
        data.star = star;
        // Passes effect, tip and name as true and count as false.
        ShowHero(data, true, true, true,false);
    }

    public tagItemData ItemCache
    {
        get
        {
            return itemDataCache;
        }
    }

    public void SetData(tagItemData itemData, 
        bool showEffect = false,
        bool showTip = false,
        bool showName = false, bool showCount = true)
    {
        // The record is cached first, so ItemCache reflects it even when the config lookup below
        // fails.
        itemDataCache = itemData;
        var modelId = itemData.modelId;
        var count1 = itemData.count;
        if (tagGo != null)
        {
            // Names the TagId object from the model id and count, writing counts of 0 or less as
            // 1: model 1001 with count 0 gives "1001_1".
            tagGo.name = string.Format("{0}_{1}",modelId,count1>0?count1:1);
        }

         BaseItemCfg cfg = ItemCfgHelper.instance.GetConfig(modelId);
         // A missing item config returns here, leaving the icon, name, count and flags from any
         // earlier call unchanged.
         if (cfg == null)
             return;
         if (ds_Icon)
         {
             GameUtil.LoadHeadIcon(ds_Icon, cfg.icon, ViewID.Invaild);
             GameUtil.MakeTexture2PrefectScale(80, ds_Icon);
         }

         var colorCfgId = cfg.quality;
         var icon = SpriteUtil.GetGoodsQuality(colorCfgId);
         SetQualityIcon(icon);

         // The item's quality value serves both as the frame sprite key and as the color config id
         // for the name color.
         var colorInfo = BaseQualityInfo.Instance(cfg.quality, QualityInfoType.COMMON);
         var itemName = string.Format("{0}{1}[-]", colorInfo.GetColor(), cfg.name);
         SetNameShow(showName);
         SetItemName(itemName);
         
         SetCountShow(showCount);
         SetItemCount(count1 <= 0 ? string.Empty : count1.ToString());

         // Magic, state and select extras are hidden first, and only the magicType 2 branch turns
         // some of them back on.
         SetMagicLevelShow(false);
         SetMagicTypeIconShow(false);
         SetStateShow(false);
         
         SetSeletBoxShow(false);
         SetSeletGouShow(false);
         
         var itemType = ItemCfgHelper.GetItemTypeById(modelId);
         if (itemType == EItemTypeDef.eItemTypeHeroSoul)
         {
             SetFlagShow(true);
             SetFlag(ITEM_MARK_SOULSTON);
         }
         else if (itemType == EItemTypeDef.eItemTypeMagic)
         {
             var magicCfg = cfg as MagicCfg;
             // magicType 2 replaces the corner flag with the attack type icon, the level and the
             // state label, and it hides the count even when showCount is true.
             if (magicCfg.magicType == 2)
             {
                 SetFlagShow(false);

                 var magicTypeIcon = SpriteUtil.GetMagicAttackType(magicCfg.attackType);
                 SetMagicTypeIconShow(true);
                 SetMagicTypeIcon(null, magicTypeIcon);


                 int level = 1;
                 // TryParse writes 0 when the attribute fails to parse, so a missing or
                 // non-numeric level ends as 0 and is shown as 1; a value of "3" is shown as 3.
                 int.TryParse(itemData.getExtendAttr(EItemAttributeType.Magic_Level), out level);
                 SetMagicLevelShow(true);
                 level = level == 0 ? 1 : level;
                 SetMagicLevel(level.ToString());
                 
                 int state = 0;
                 //在上阵队列才有
                 int.TryParse(itemData.getExtendAttr(EItemAttributeType.Magic_State), out state);
                 // Only a state value of exactly 1 shows the state label; a parse failure gives 0.
                 if (state == 1)
                 {
                     SetStateShow(true);
                 }
                 else
                 {
                     SetStateShow(false);
                 }
                 SetCountShow(false);
             }
             else
             {
                 SetFlagShow(true);
                 SetFlag(ITEM_MARK_PIECE);
             }
         }
         else if (itemType == EItemTypeDef.eItemTypeSummonScroll)
         {
             SetFlagShow(true);

             SetFlag(ITEM_MARK_PIECE);
         }
         else
         {
             SetFlagShow(false);
         }

         SetEffectShow(showEffect);
         //长按Item显示的tip
         if (showTip)
         {
             // The tip is keyed by the model id as text and is added each time SetData runs with
             // showTip.
             UIItemTipsMgr.instance.AddItemTip(this.gameObject, new ItemTipsData(modelId.ToString()));
         }
    }

    public void ShowHero(tagItemData itemData,
         bool showEffect = false,
         bool showTip = false,
         bool showName = false, bool showCount = true)
    {
       
        // The role template is picked by model id and star, with the star cast to ushort.
        var template =
            ICfgHelper<RoleCfgHelper, CONFIG_role.RoleCfg>.instance.GetByModelIdAndStar(itemData.modelId, (ushort)itemData.star);
       
        if (ds_Icon)
        {
            GameUtil.LoadHeadIcon(ds_Icon, template.battleIcon, ViewID.Invaild);
            GameUtil.MakeTexture2PrefectScale(80, ds_Icon);
        }

        // The frame comes from the role's qualityId, while the name color uses the quality stored
        // in that RoleQualityCfg entry, or 0 when the entry is missing.
        var colorCfgId = template.qualityId;
        var icon = SpriteUtil.GetHeroQuality(colorCfgId);
        SetQualityIcon(icon);

        var qualityCfg = ICfgHelper<RoleQualityCfgHelper, RoleQualityCfg>.instance.GetCfg(colorCfgId);
        var quality = qualityCfg != null ? qualityCfg.quality : 0;
        var colorInfo = BaseQualityInfo.Instance(quality, QualityInfoType.COMMON);

        var itemName = string.Format("{0}{1}[-]", colorInfo.GetColor(), template.name);
        SetNameShow(showName);
        SetItemName(itemName);

        SetCountShow(showCount);
        SetItemCount(itemData.count <= 0 ? string.Empty : itemData.count.ToString());
        
        // ShowHero leaves ItemCache, the TagId name, the corner flag and the effect object as
        // earlier calls set them.
        SetMagicLevelShow(false);
        SetMagicTypeIconShow(false);
        SetStateShow(false);

        SetSeletBoxShow(false);
        SetSeletGouShow(false);

        //长按Item显示的tip
        if (showTip)
        {
            UIItemTipsMgr.instance.AddItemTip(this.gameObject, new ItemTipsData(itemData.modelId.ToString()));
        }
    }

    public void SetBoxColliderSize(Vector3 size)
    {
        boxCollider.size = size;
    }

    public void GrayItem(bool isGray)
    {
        // Grays the icon, quality frame and magic type icon together; the name, count and flag are
        // not affected.
        GameUtil.GrayTexture(ds_Icon, isGray);
        GameUtil.GraySprite(ds_Quality, isGray);
        GameUtil.GraySprite(dh_MagicType, isGray);
    }
}
