/*
 * Shows another player's profile: name, level, head, VIP, fashion and team heroes. For the
 * selected role or hero it also shows the model, stars, rating badge, skills, equipment and magic.
 * Show opens the view and hands the data to ShowInfo, which fills the player panel and the four
 * hero slots, selects the head toggle and calls OnToggleChange. OnToggleChange reads the toggles,
 * updates their highlight and calls ShowHeroInfo. heroList index 0 is the main role, and hero slot
 * n (1 to 4) holds heroList[n].
 */
using UnityEngine;
using System.Collections.Generic;
using GameFramework;



public class UIOtherRoleInfoView : UIBaseView
{
    GameObject ui;
    RankService.RankInfo rankInfo;
    /// <summary>
    /// Equipment icons made by ShowHeroInfo; they are destroyed at the start of its next call so
    /// icons don't pile up across selections.
    /// </summary>
    List<GameObject> tempItemList = new List<GameObject>();
    RankService.BaseRankInfo baseRankInfo;
    UIRankingTeam rankingTeam;
    bool repositionNow = false;
    int lastFrame = 0;
    /// <summary>
    /// Created in OnBindViewElements and reused for every selection; ShowHeroInfo rebuilds its
    /// model each time.
    /// </summary>
    RoleModel m_roleModel;
    eRankingType rankType;
    UITexture texHeroRating;
    UILabel labelVip;
    UISprite spriteFashion;
    UITable tableInfo;
    UILabel playerNameLabel;

    /// <summary>
    /// Last data passed to ShowInfo; ShowHeroInfo does nothing while it is null.
    /// </summary>
    OtherRoleAttr.OtherRoleAttr roleInfo;
    public static void Show(OtherRoleAttr.OtherRoleAttr info)
    {
        var other = UIManager.Instance.ShowView<UIOtherRoleInfoView>(ViewID.UIOtherRoleInfo, null);
        // ShowInfo uses ui and the labels set in OnBindViewElements, so that binding must have run
        // before this call.
        other.ShowInfo(info);
    }
    /// <summary>
    /// Binds the close button, wraps the 3D model node in a RoleModel shown in the background, and
    /// caches the widgets that ShowInfo and ShowHeroInfo fill.
    /// </summary>
    protected override void OnBindViewElements()
    {
        ui = gameObject;
        UIEventListener.Get(ui.transform.Find("CloseBtn").gameObject).onClick = (GameObject go) =>
        {
            UIManager.Instance.CloseView(ViewID.UIOtherRoleInfo);
        };

        var modelgo = transform.Find("HeroModel/3D_RoleModel").gameObject;
        m_roleModel = new RoleModel(EModelSetting.OtherRole, modelgo);
        Add3DModelToBackGround(m_roleModel.GetModelRoot());

        // 配置角色身上的特殊标签(主如霸主)
        texHeroRating = gameObject.FindCom("HeroModel/HeroRating").GetComponent<UITexture>();
        labelVip = gameObject.FindCom("BGBox/PlayerInfo/table/vip/VipLevel").GetComponent<UILabel>();
        spriteFashion = gameObject.FindCom("BGBox/PlayerInfo/table/fashion/sign").GetComponent<UISprite>();
        tableInfo = gameObject.FindCom("BGBox/PlayerInfo/table").GetComponent<UITable>();
        playerNameLabel = gameObject.FindCom("BGBox/PlayerInfo/table/PlayerName").GetComponent<UILabel>();
    }

    protected override void InitViewProperty()
    {
        base.InitViewProperty();
        Mix3DUIMode = true;
        SetNormalViewProperty();
    }

    public void ShowInfo(OtherRoleAttr.OtherRoleAttr info)
    {
        roleInfo = info;
        UILabel playerLevel = ui.transform.FindChild("BGBox/PlayerInfo/Head/PlayerLevel").GetComponent<UILabel>();
        UIGrid pzGrid = ui.transform.FindChild("BGBox/PlayerInfo/team1/heros").GetComponent<UIGrid>();
        GameObject pzpanel = ui.transform.Find("BGBox/PlayerInfo/team1/heros").gameObject;

        GameObject head = ui.FindCom("BGBox/PlayerInfo/Head");
        // Turning the head toggle on here makes the closing OnToggleChange call show the main role
        // first.
        head.GetComponent<UIToggle>().value = true;
        head.GetEvtListener().onClick = OnToggleChange;
        playerNameLabel.text = info.userName;

        playerLevel.text = info.level.ToString();
        // heroList needs at least one entry, since index 0 is read unconditionally.
        OtherRoleAttr.OtherHero roleHero = info.heroList[0];


        var playerHeadTex = ui.transform.FindChild("BGBox/PlayerInfo/Head").GetComponent<UITexture>();
        playerHeadTex.mainTexture = SpriteUtil.GetHeadImageTexture(info.headImage);

        UISprite frame = ui.transform.FindChild("BGBox/PlayerInfo/Head/DiBan").GetComponent<UISprite>();
        SpriteUtil.SetHeadFrameImage(frame, info.headbox);

        // The count includes the main role, so with 3 entries slots 1 and 2 show heroList[1] and
        // [2] while slots 3 and 4 are hidden.
        int heroCount = info.heroList.ToArray().Length;

        for (var i = 1; i < 5; i++)
        {
            GameObject pzHead = ui.transform.Find("BGBox/PlayerInfo/team1/heros/hero" + i.ToString()).gameObject;
            OtherRoleAttr.OtherHero pzHero = null;

            // heros里面0是主人公,故而 +1
            if (i < heroCount)
            {
                pzHero = info.heroList[i];
            }

            if (pzHero != null)
            {
                // The role config supplies the battle icon and title sprite; level, quality and
                // stars come from the hero data.
                var pzdata = ICfgHelper<RoleCfgHelper, CONFIG_role.RoleCfg>.instance.GetCfg(pzHero.heroId);
                pzHead.GetEvtListener().onClick = OnToggleChange;
                pzHead.SetActive(true);
                GameUtil.LoadHeadIcon(pzHead.FindCom("head"), pzdata.battleIcon); ;
                pzHead.transform.FindChild("level").GetComponent<UILabel>().text = pzHero.level + "";
                pzHead.transform.FindChild("PZ").GetComponent<UISprite>().spriteName = pzdata.titleIcon;
                pzHead.transform.FindChild("quality").GetComponent<UISprite>().spriteName = SpriteUtil.GetHeroQuality(pzHero.qualityId + "");
                var upGrid = pzHead.transform.Find("stars").gameObject.GetComponent<UIGrid>();
                PartStar.UpdateStarShow(upGrid, pzHero.starLevel, pzHero.starLevel, EStarSizeType.STAR_SMALL);
            }
            else
            {
                pzHead.SetActive(false);
            }
        }
        SetVipInfo(info.vip);
        SetFashinoInfo(info.fashionUsage, info.sex);
        // Asks the table to re-lay out, since the VIP row may have been hidden.
        tableInfo.repositionNow = true;
        OnToggleChange(null);
    }

    void SetVipInfo(int vip)
    {
        labelVip.text = vip.ToString();
        // Hides the whole VIP row (the label's parent) when the level is 0.
        labelVip.transform.parent.gameObject.SetActive(vip != 0);
    }

    void SetFashinoInfo(FashionService.FashionUsed fashionInfo, int sex)
    {
        FashionHelperExt.SetUserFashionIcon(spriteFashion.gameObject,fashionInfo, (eSex)sex);
    }

    /// <summary>
    /// isRole picks heroList[0]; otherwise heroIndex is the 0-based hero slot and the data is
    /// heroList[heroIndex + 1].
    /// </summary>
    void ShowHeroInfo(bool isRole, int heroIndex)
    {
        if (roleInfo == null)
        {
            return;
        }
        foreach (GameObject i in tempItemList)
        {
            Destroy(i);
        }
        tempItemList.Clear();
        List<OtherRoleAttr.SkillInfo> skillList = null;
        List<EquipService.EquipData> equipList = null;
        int starCount = 0;
        GameObject starGrid = ui.transform.Find("HeroModel/stars").gameObject;
        // Scrolls the info panel back to its start before refilling it.
        ui.transform.Find("BGBox/InfoScroll").GetComponent<UIScrollView>().ResetPosition();
        int modelId = -1;
        if (isRole)
        {
            OtherRoleAttr.OtherHero zhujue = roleInfo.heroList[0];
            starGrid.SetActive(false);
            skillList = zhujue.skillInfo;
            equipList = zhujue.equipInfo;
            ui.transform.FindChild("HeroModel/BG/level/txt").GetComponent<UILabel>().text = "" + roleInfo.level;
            ui.transform.FindChild("HeroModel/BG/Zhanli/txt").GetComponent<UILabel>().text = "" + roleInfo.fighting;
            ui.transform.FindChild("HeroModel/nameTxt").GetComponent<UILabel>().text = "" + roleInfo.userName;
            // modeId is a string and int.Parse throws on a non-numeric value.
            modelId = int.Parse(zhujue.modeId);

            RoleModelCreationData modelData = new RoleModelCreationData();
            modelData.modelId = modelId;
            modelData.fashionUsed = roleInfo.fashionUsage;
            modelData.gender = (eSex)roleInfo.sex;
            modelData.magicId = roleInfo.magicId;
            modelData.viewId = ID;
            // The main role's model gets fashion, gender and magic, while a hero's model below is
            // built from its model id only.
            m_roleModel.CreateModel(modelData, roleInfo.job);
        }
        else
        {
            OtherRoleAttr.OtherHero pzHero = roleInfo.heroList[heroIndex + 1];
            skillList = pzHero.skillInfo;
            equipList = pzHero.equipInfo;
            ui.transform.FindChild("HeroModel/BG/level/txt").GetComponent<UILabel>().text = "" +pzHero.level;
            ui.transform.FindChild("HeroModel/BG/Zhanli/txt").GetComponent<UILabel>().text = "" + pzHero.fighting;
            ui.transform.FindChild("HeroModel/nameTxt").GetComponent<UILabel>().text = "" + pzHero.name;
            modelId = int.Parse(pzHero.modeId);
            starCount = pzHero.starLevel;
            starGrid.SetActive(true);

            m_roleModel.CreateModel(modelId, true);
        }
        // 刷新当前位置的霸主标识
        OtherRoleAttr.OtherHero ratingHero = roleInfo.heroList[isRole ? 0 : heroIndex + 1];
        HeroRatingData ratingData = HeroRatingLogic.GetHeroRatingData(int.Parse(ratingHero.modeId), ratingHero.starLevel);
        texHeroRating.gameObject.SetActive(ratingData.IsShow);
        if (ratingData.IsShow) texHeroRating.mainTexture = ratingData.ratingTex;

        GameObject skillGrid = ui.transform.Find("BGBox/InfoScroll/Info/SkillTable").gameObject;
        GameObject equipGrid = ui.transform.Find("BGBox/InfoScroll/Info/EquipTable/EquipGrid").gameObject;
        // Draws starCount filled stars out of 7; starCount stays 0 for the main role, whose star
        // grid is hidden.
        PartStar.UpdateStarShow(starGrid.GetComponent<UIGrid>(), 7, starCount, EStarSizeType.STAR_LARGE);
        //绘制技能

        if (skillList != null)
        {
            //排序
            skillList.Sort(new skillComparer());
            skillGrid.SetActive(true);
            int counts = skillList.ToArray().Length;
            // There are four labels; skills beyond four are not shown, and unused labels get empty
            // text.
            for (int i = 0; i < 4; i++)
            {
                UILabel nameLabel = skillGrid.transform.FindChild("Label" + (i + 1)).GetComponent<UILabel>();
                UILabel lvLabel = skillGrid.transform.FindChild("Label" + (i + 1) + "/LV").GetComponent<UILabel>();
                if (i < counts)
                {
                    OtherRoleAttr.SkillInfo skillInfo = skillList[i];
                    var skillcfg = ICfgHelper<SkillCfgHelper,SkillCfg>.instance.GetCfg(skillInfo.id); 
                    if (skillcfg != null)
                    {
                        nameLabel.text = "" + skillcfg.name;
                    }
                    // A level below 1 shows one fixed config text; otherwise a different config
                    // text is put in front of the level number.
                    if (skillInfo.level < 1)
                    {
                        lvLabel.text = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("767").Text;
                    }
                    else {
                        lvLabel.text = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("197").Text + skillInfo.level;
                    }
                }
                else
                {
                    nameLabel.text = "";
                    lvLabel.text = "";
                }
            }
        }
        else
        {
            skillGrid.SetActive(false);
        }
        tagItemData magic = null;

        //绘制装备
        if (equipList != null)
        {
            equipGrid.SetActive(true);

            //先隐藏所有的装备模型,再依次添加
            int counts = equipList.ToArray().Length;
            // All six slots are hidden first, and only filled ones are turned back on below.
            for (int i = 0; i < 6; i++)
            {
                GameObject obj = equipGrid.transform.Find("EquipItem" + (i + 1)).gameObject;
                obj.SetActive(false);
            }
            int equipCount = 0;

            // Only list entries 0 to 5 can take a slot, and an item with Solt 6 at any index
            // becomes the magic instead. Items fill slots in list order: with the magic at index
            // 2, indexes 0 and 1 go to EquipItem1 and 2, and index 3 goes to EquipItem3.
            for (int i = 0; i < counts; i++)
            {
                EquipService.EquipData equip = equipList[i];
                var equipdata = new tagItemData();
                equipdata.init(equip.Id);
                equipdata.modelId = equip.Id;
                equipdata.id = equip.Solt.ToString();
                // Copies each extended attribute onto the item data, which is how the magic level
                // reaches the magic panel below.
                foreach (EquipService.EquipAttrData ss in equip.ExtendAttr)
                {
                    Debug.Log( ss.AttrId+"===AttValue==="+ss.AttValue);
                    equipdata.SetExtendAttr((ItemBag.EItemAttributeType)ss.AttrId, ss.AttValue);
                }

                if (equip.Solt == 6)
                {
                    magic = equipdata;
                    equipdata = null;
                }
                if (i < 6 && equipdata != null)
                {
                    //添加到指定位置
                    var par = equipGrid.transform.Find("EquipItem" + (equipCount+1)).gameObject;
                    GameObject res = GameFramework.UIPoolManager.Instance.GetUIPrefab(PartEquipItem.GetIconPrefab(), ViewID.UIOtherRoleInfo);
                    // Each icon becomes a child of its slot, is tracked in tempItemList, and has
                    // its strengthen text cleared.
                    UIUtility.AddChildToTarget(par, res, false);

                    //去掉不用的装备加强文本
                    res.gameObject.transform.FindChild("text").GetComponent<UILabel>().text = "";//装备加强
                    tempItemList.Add(res);

                    if (i < counts)
                    {
                        equipCount += 1;
                        PartEquipItem partEquipItem = res.AddComponent<PartEquipItem>();
                        partEquipItem.SetData(equipdata.modelId,0);
                        par.SetActive(true);
                        // Filled slots are shown at 0.8 scale.
                        par.transform.localScale = new Vector3(0.8f,0.8f,0.8f);
                    }
                    else  {
                        par.SetActive(false);
                    }
                }
            }
        }
        else
        {
            equipGrid.SetActive(false);
        }

        //绘制魔法
        GameObject magicObj = ui.transform.Find("BGBox/InfoScroll/Info/Magic").gameObject;
        if (magic != null)
        {
            magicObj.SetActive(true);
            // The item config for the magic's model id is cast with as, which gives null when the
            // entry is not a MagicCfg.
            MagicCfg magiccfg = ItemCfgHelper.instance.GetConfig(magic.modelId) as MagicCfg;
            GameObject image = magicObj.FindCom("magic/icon");
            GameUtil.SetAtlas(image, magiccfg.icon);
            magicObj.transform.FindChild("magic/Level/Level").GetComponent<UILabel>().text = magic.getExtendAttr(ItemBag.EItemAttributeType.Magic_Level);
            magicObj.transform.FindChild("nameTxt").GetComponent<UILabel>().text = magiccfg.name;
            // The attack type is appended to "Gongji_0" to pick the sprite, e.g. type 2 gives
            // "Gongji_02".
            magicObj.transform.FindChild("LX/LX").GetComponent<UISprite>().spriteName = "Gongji_0" + magiccfg.attackType;
        }
        else
        {
            magicObj.SetActive(false);
        }
        // Re-lays out the info table because the skill, equipment and magic sections may have
        // changed visibility.
        ui.transform.Find("BGBox/InfoScroll/Info").gameObject.GetComponent<UITable>().repositionNow = true;
    }

    /// <summary>
    /// 点击魔法,英雄,或者角色的回调方法
    /// </summary>
    void OnToggleChange(GameObject obj)
    {
        // The clicked object is ignored; the head toggle and the four hero toggles decide what is
        // shown. With the head on, the main role is shown even if a hero toggle is also on. With
        // nothing on, only the highlights change.
        bool show = false;
        bool isRole = true;
        int index = 0;
        if (ui.transform.FindChild("BGBox/PlayerInfo/Head").GetComponent<UIToggle>().value)
        {
            isRole = true;
            // A selected item is scaled to 1.1 and fully opaque; an unselected one goes back to
            // 1.0 scale and half alpha.
            ui.transform.FindChild("BGBox/PlayerInfo/Head").gameObject.transform.localScale = new Vector3(1.1f, 1.1f, 1.1f);
            ui.transform.Find("BGBox/PlayerInfo/Head").GetComponent<UITexture>().alpha = 1f;
            show = true;
        }
        else
        {
            isRole = false;
            ui.transform.FindChild("BGBox/PlayerInfo/Head").gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
            ui.transform.Find("BGBox/PlayerInfo/Head").GetComponent<UITexture>().alpha = 0.5f;
        }
        for (int i = 0; i < 4; i++)
        {
            GameObject hero = ui.transform.Find("BGBox/PlayerInfo/team1/heros/hero" + (i + 1)).gameObject;
            UIToggle heroToggle = ui.transform.Find("BGBox/PlayerInfo/team1/heros/hero" + (i + 1)).GetComponent<UIToggle>();
            if (heroToggle.value)
            {
                // If several hero toggles are on, the last one wins.
                index = i;
                hero.transform.localScale = new Vector3(1.1f, 1.1f, 1.1f);
                hero.gameObject.GetComponent<UISprite>().alpha = 1;
                show = true;
            }
            else
            {

                hero.transform.localScale = new Vector3(1f, 1f, 1f);
                hero.gameObject.GetComponent<UISprite>().alpha = 0.5f;
            }
        }
        if (!show)
        {
            return;
        }
        ShowHeroInfo(isRole, index);
    }
    //魔法战斗力计算
    double GetMagicFigthing(tagItemData magic)
    {
        // The fighting value is the magic level times the "magicLevel" weight, e.g. level 5 with
        // weight 3 gives 15. A missing weight or a non-integer level is logged and gives 0.
        var fw = CONFIG_fighting.FightingWeightCfg.GetByKey("magicLevel");
        if (fw == null)
        {
            GameDebug.LogWithFormat(GameDebug.Color.red, "Can not GetMagicFigthing:magicLevel");
            return 0;
        }
        else
        {
            int lv = 0;
            if (int.TryParse(magic.getExtendAttr(ItemBag.EItemAttributeType.Magic_Level), out lv))
            {
                var fighting = lv * fw.weight;
                return fighting;
            }
            else
            {
                GameDebug.LogWithFormat(GameDebug.Color.red, "magic.getExtendAttr(EItemAttributeType.Magic_Level):{0}", ItemBag.EItemAttributeType.Magic_Level);
            }
        }
        return 0;
    }

    /// <summary>
    /// Orders skills by level, highest first, and breaks ties with string.Compare on the id.
    /// </summary>
    public class skillComparer : IComparer<OtherRoleAttr.SkillInfo>
    {
        public int Compare(OtherRoleAttr.SkillInfo left, OtherRoleAttr.SkillInfo right)
        {
            if (left.level > right.level)
            {
                return -1;
            }
            else if (left.level < right.level)
            {
                return 1;
            }
            else
            {
                return string.Compare(left.id, right.id);
            }
        }
    }
}



/// <summary>
/// Read-only magic data of a saloon player; SaloonBox.Add passes ModelId to CreateMagicModel to
/// attach the magic model.
/// </summary>
public class SaloonMagic
{
    private int modelId;
    private int level;
    private int aptitude;


    public int ModelId
    {
        get { return this.modelId; }
    }

    public int Level
    {
        get { return this.level; }
    }

    public int Aptitude
    {
        get { return this.aptitude; }
    }


}
