/*
 * Popup that shows an item tip. OnBindViewElements looks up the widgets by path, and UpdateView,
 * which relies on those bindings, fills the header from the tip's base info, then the attribute
 * table, the description and an optional extra line. Placement is left to the background sprite's
 * onChange callback, which calls ResetPosition with the target transform, while the info table is
 * asked to reposition in a separate UI task. ResetPosition sets the popup above the target's
 * widget bounds and shifts it to stay inside the screen horizontally and at the top.
 */
using GameFramework;
using System;
using System.Collections.Generic;
using UnityEngine;
internal class UICommonTipsView : UIBaseView
{
    /// <summary>
    /// Moved to a world point only so its localPosition gives that point in local coordinates for
    /// ResetPosition.
    /// </summary>
    private Transform switchPos;
    private Transform rootView;
    private UISprite bgSprite;
    private UITable infoTable;
    private GameObject itemBase;
    private GameObject iconBase;
    private UISprite magicType;
    private UISprite quality;
    private UITexture icon;
    private UISprite itemFlag;
    private UILabel name;
    private UILabel count;
    private UISprite monsterMark;
    private UILabel level;
    private GameObject sellInfo;
    private UISprite moneyType;
    private UILabel sellPrice;
    private GameObject attrItem;
    private UITable attrTable;
    private UILabel descLabel;
    private UILabel extraDescLabel;
    private GameObject fightValue;
    private UILabel fightValueLabel;
    private UIGrid starLevelGrid;
    private UITexture heroRate;
    protected override void InitViewProperty()
    {
        base.InitViewProperty();
        base.ViewType = UIViewType.PopUp;
        base.ShowMode = UIViewShowMode.ExtenalStandalone;
        base.ColliderMode = UIViewColliderMode.Normal;
    }
    protected override void OnBindViewElements()
    {
        this.attrItem = base.gameObject.FindCom("offset/AttrEg");
        this.switchPos = base.transform.Find("SwitchPos");
        this.rootView = base.transform.FindChild("offset");
        this.bgSprite = base.gameObject.FindThenScript<UISprite>("offset/Bg");
        this.infoTable = base.gameObject.FindThenScript<UITable>("offset/InfoTable");
        this.itemBase = base.gameObject.FindCom("offset/InfoTable/ItemBase");
        this.iconBase = this.itemBase.FindCom("Base");
        this.magicType = this.iconBase.FindThenScript<UISprite>("MagicType");
        this.quality = this.iconBase.FindThenScript<UISprite>("Quality");
        this.icon = this.iconBase.FindThenScript<UITexture>("Icon");
        this.itemFlag = this.iconBase.FindThenScript<UISprite>("Flag");
        this.name = this.itemBase.FindThenScript<UILabel>("Name");
        this.count = this.itemBase.FindThenScript<UILabel>("Count");
        this.monsterMark = this.itemBase.FindThenScript<UISprite>("MonsterMark");
        this.level = this.itemBase.FindThenScript<UILabel>("Level");
        this.sellInfo = this.itemBase.FindCom("SellInfo");
        this.moneyType = this.sellInfo.FindThenScript<UISprite>("MoneyType");
        // The price label is the component on SellInfo itself, not a child.
        this.sellPrice = this.sellInfo.GetComponent<UILabel>();
        this.attrTable = base.gameObject.FindThenScript<UITable>("offset/InfoTable/AttrTable");
        this.descLabel = base.gameObject.FindThenScript<UILabel>("offset/InfoTable/Describe");
        this.extraDescLabel = base.gameObject.FindThenScript<UILabel>("offset/InfoTable/ExtraDesc");
        this.fightValue = base.gameObject.FindCom("offset/InfoTable/ItemBase/Power");
        this.fightValueLabel = base.gameObject.FindThenScript<UILabel>("offset/InfoTable/ItemBase/Power/Label");
        this.starLevelGrid = base.gameObject.FindThenScript<UIGrid>("offset/InfoTable/ItemBase/Base/Grid");
        this.heroRate = base.gameObject.FindThenScript<UITexture>("offset/InfoTable/ItemBase/HeroRating");
    }
    /// <summary>
    /// Null tips change nothing; a null base info hides the header row while the other sections are
    /// still filled.
    /// </summary>
    public void UpdateView(ITipsContent tips, string extraDesc, Transform trans = null)
    {
        if (tips == null)
        {
            return;
        }
        IItemBaseInfo itemBaseInfo = tips.GetItemBaseInfo();
        if (itemBaseInfo == null)
        {
            this.itemBase.SetActive(false);
        }
        else
        {
            GameUtil.LoadHeadIcon(this.icon, itemBaseInfo.GetShowIcon(), this.ID);
            this.quality.spriteName = itemBaseInfo.GetShowQuality();
            this.magicType.spriteName = itemBaseInfo.GetMagicType();
            this.itemFlag.spriteName = itemBaseInfo.GetItemMark();
            this.name.text = itemBaseInfo.GetShowName();
            this.level.text = itemBaseInfo.GetLevelTips();
            // For monsters the count text carries a sprite name, so it goes to the mark sprite and
            // the count label is blanked.
            if (!itemBaseInfo.IsMonsterMark())
            {
                this.count.text = itemBaseInfo.GetCountTips();
                this.monsterMark.spriteName = string.Empty;
            }
            else
            {
                this.count.text = string.Empty;
                this.monsterMark.spriteName = itemBaseInfo.GetCountTips();
            }
            this.moneyType.spriteName = itemBaseInfo.GetMoneyIcon();
            this.sellPrice.text = itemBaseInfo.GetPrice();
            // Fight value and star grid are hidden when their value is zero; the star grid gets
            // the star level as both current and maximum.
            this.fightValue.SetActive(itemBaseInfo.GetFightValue() != 0);
            this.fightValueLabel.text = itemBaseInfo.GetFightValue().ToString();
            PartStar.UpdateStarShow(this.starLevelGrid, itemBaseInfo.GetStarLevel(), itemBaseInfo.GetStarLevel(), EStarSizeType.STAR_MIDDLE);
            this.starLevelGrid.gameObject.SetActive(itemBaseInfo.GetStarLevel() != 0);
            // Rating depends on model id and star level; the texture is set only when the rating
            // is shown.
            HeroRatingData heroRatingData = HeroRatingLogic.GetHeroRatingData(itemBaseInfo.GetModelId(), itemBaseInfo.GetStarLevel());
            this.heroRate.gameObject.SetActive(heroRatingData.IsShow);
            if (heroRatingData.IsShow)
            {
                this.heroRate.mainTexture = heroRatingData.ratingTex;
            }
            this.itemBase.SetActive(true);
        }
        List<string> attrDescList = tips.GetAttrDescList();
        // More than four lines use two columns of width 200, otherwise one column of width 390;
        // e.g. five lines give two columns.
        if (attrDescList != null && attrDescList.Count > 0)
        {
            int width = 200;
            if (attrDescList.Count > 4)
            {
                this.attrTable.columns = 2;
            }
            else
            {
                this.attrTable.columns = 1;
                width = 390;
            }
            // The callback captures width, so each filled label gets the width picked above.
            this.attrTable.UpdateContainer(attrDescList, attrDescList.Count, this.attrItem, delegate(string value, UILabel lab)
            {
                lab.width = width;
                lab.text = value;
                lab.gameObject.SetActive(true);
            }, false);
            this.attrTable.gameObject.SetActive(true);
        }
        else
        {
            this.attrTable.gameObject.SetActive(false);
        }
        string descTips = tips.GetDescTips();
        if (string.IsNullOrEmpty(descTips))
        {
            this.descLabel.gameObject.SetActive(false);
        }
        else
        {
            this.descLabel.text = descTips;
            this.descLabel.gameObject.SetActive(true);
        }
        if (string.IsNullOrEmpty(extraDesc))
        {
            this.extraDescLabel.gameObject.SetActive(false);
        }
        else
        {
            this.extraDescLabel.text = extraDesc;
            this.extraDescLabel.gameObject.SetActive(true);
        }
        // Assigning replaces any earlier handler, so only the latest trans is used when the
        // background changes.
        this.bgSprite.onChange = delegate
        {
            this.ResetPosition(trans);
        };
        // Repositioning is requested in a separate UI task rather than immediately.
        MultiTasks.AsynUITask.Run(delegate
        {
            this.infoTable.repositionNow = true;
        });
    }
    private void ResetPosition(Transform trans)
    {
        // Without a target, the popup goes to the world origin.
        if (!trans)
        {
            this.rootView.position = Vector3.zero;
            return;
        }
        this.rootView.position = trans.position;
        Vector3 localSize = this.bgSprite.localSize;
        Vector2 bgOffset = this.bgSprite.transform.localPosition;
        int bgWidth = (int)localSize.x;
        int bgHeight = (int)localSize.y;
        Bounds bounds = NGUIMath.CalculateAbsoluteWidgetBounds(trans);
        // The top-right of the target's widget bounds, read back through switchPos in local
        // coordinates, becomes the reference for the vertical position.
        this.switchPos.position = bounds.max;
        Vector2 widgetTopRight = this.switchPos.localPosition;
        Vector3 localPosition = this.rootView.localPosition;
        localPosition.x += bgOffset.x;
        // Sets y so that y plus bgOffset.y equals the target's top plus half the background
        // height.
        localPosition.y = widgetTopRight.y + (float)(bgHeight / 2) - bgOffset.y;
        int displayScreenWidth = DeviceInfo.DisplayScreenWidth;
        int displayScreenHeight = DeviceInfo.DisplayScreenHeight;
        // The left or right edge is pulled back within half the screen width; e.g. screen 1280,
        // bgWidth 400, x -500 puts the left edge at -700, so x moves 60 to -440. Integer halving
        // drops odd pixels.
        if (localPosition.x - (float)(bgWidth / 2) < (float)(-displayScreenWidth / 2))
        {
            localPosition.x += (float)(-displayScreenWidth / 2) - (localPosition.x - (float)(bgWidth / 2));
        }
        else if (localPosition.x + (float)(bgWidth / 2) > (float)(displayScreenWidth / 2))
        {
            localPosition.x += (float)(displayScreenWidth / 2) - (localPosition.x + (float)(bgWidth / 2));
        }
        // Only the top edge is checked vertically; e.g. screen height 720, bgHeight 300,
        // bgOffset.y 0 and y 300 put the top at 450, so y drops 90 to 210.
        if (localPosition.y + (float)(bgHeight / 2) + bgOffset.y > (float)(displayScreenHeight / 2))
        {
            localPosition.y += (float)(displayScreenHeight / 2) - (localPosition.y + (float)(bgHeight / 2) + bgOffset.y);
        }
        this.rootView.localPosition = localPosition;
    }
}
