/*
 * Detail view for a single hero role. OnBindViewElements finds the child widgets once and builds
 * four pooled skill icons. RefreshView then fills the widgets from a RoleCfg: name, model, career
 * icon, growth stats, stars, skills, soul-stone progress and rating logo. Stat bars fill over time
 * in OnUpdate, and pressing the name shows a career tip at the pointer. Prev/next navigation is
 * left to whoever sets WhichBtnOnClick.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using CONFIG_role;
using FP;
using GameFramework;

public class HeroPreview : UIBaseView
{
    #region UIElement
    //定义按钮的类型
    public enum WhichBtnEvent
    {
        Left,
        Right
    }

    UIGrid stars;
    UILabel nameTxt;
	RoleModel roleModel;
    UISprite careerIcon;
    GameObject sliders;
    UIGrid growups;
    UIGrid skills;
    GameObject preBtn;
    GameObject nextBtn;

    UITexture texHeroRating;

    GameObject getStoneBtn;

    UISlider m_SoulBar;
    UILabel m_SoulNum;
    #endregion

    public RoleCfg roleCfg;
    /// <summary>
    /// NGUI colour markup: the value is shown in orange and `[-]` ends the colour.
    /// </summary>
    const string GROW_UP_DESC = "{0}: [fe7200]{1}[-] ";

    /// <summary>
    /// 生涯面板
    /// </summary>
    List<PartSkillIcon> skillicons;

    /// <summary>
    /// 职业提示面板
    /// </summary>
    string careerTipPrefab = "Assets/UIPrefab/MainCity/UI_Tips.prefab";

    GameObject careerTip;

    string qualityId;
    float[] statInfo;
    bool playStatAction;

    public static HeroPreview Show(UIActiveEvent actiEvent)
    {
        return UIManager.Instance.ShowView<HeroPreview>(ViewID.HeroPreview, actiEvent);
    }

    #region 对外负责体
    /// <summary>
    /// Write-only. Setting it replaces both buttons' click handlers with one callback that receives
    /// Left or Right.
    /// </summary>
    public Action<WhichBtnEvent> WhichBtnOnClick
    {
        set
        {
            preBtn.GetEvtListener().onClick = (GameObject o) => { value(WhichBtnEvent.Left); };
            nextBtn.GetEvtListener().onClick = (GameObject o) => { value(WhichBtnEvent.Right); };
        }
    }
    /// <param name="isSingle">单个显示</param>
    public void RefreshView(RoleCfg cfg, bool isSingle = false)
    {
        nameTxt.text = cfg.name;
        // Clicking the background opens the story view for this hero's model id; the handler is
        // replaced on every refresh.
        roleModel.CreateModel(cfg.modelId);
        // 剧情播放
        transform.Find("offset/BeiJing").gameObject.GetEvtListener().onClick = (GameObject go) =>
        {
            HeroStoryView.Show(cfg.modelId);
        };
        // 获取碎片按钮
        getStoneBtn.SetOnClick((GameObject go) =>
        {
            ItemGainLogic.Show(cfg.soulStoneId, 0);
        });

        qualityId = cfg.qualityId;
        careerIcon.spriteName = SpriteUtil.GetCareerIcon(qualityId);
        ShowGrowUpDesc(cfg.growUp);
        SetStar(cfg.starLevel);
        SetSkills(cfg.roleId);
        SetStatInfo(cfg.statInfo);
        // In single mode the prev/next arrows are hidden.
        preBtn.gameObject.FastVisible( !isSingle);
        nextBtn.gameObject.FastVisible( !isSingle);

        // 根据配置显示Logo
        HeroRatingData ratingData = HeroRatingLogic.GetHeroRatingData(cfg.modelId, cfg.starLevel);
        texHeroRating.gameObject.SetActive(ratingData.IsShow);
        if (ratingData.IsShow)
        {
            texHeroRating.mainTexture = ratingData.ratingTex;
        }

        // 碎片进度条
        int currentStoneNum = NSGameData.GameData.Instance.GetItemCountByModelId(cfg.soulStoneId);
        // The cast avoids integer division: 30 of 50 gives 0.6 rather than 0.
        m_SoulBar.value = (float)currentStoneNum / cfg.summonNumber;
        // Shows "have/need" until the bar reads exactly 1, then shows config text 771 instead.
        m_SoulNum.text = m_SoulBar.value != 1 ? currentStoneNum + "/" + cfg.summonNumber : ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("771").Text;
    }
    #endregion
    #region OVERRIDE
    protected override void OnBindViewElements()
    {
        base.OnBindViewElements();
        stars = transform.Find("offset/MingZi/Stars").GetComponent<UIGrid>();
        nameTxt = transform.Find("offset/MingZi/MercName/Label").GetComponent<UILabel>();
        sliders = transform.Find("offset/Tongji/Grid").gameObject;
        growups = transform.Find("offset/ShuXing/Grid").GetComponent<UIGrid>();
        skills = transform.Find("offset/JiNeng/Grid").GetComponent<UIGrid>();
        preBtn = transform.Find("offset/Zuo").gameObject;
        nextBtn = transform.Find("offset/You").gameObject;

        roleModel = new RoleModel(EModelSetting.Role, transform.Find("offset/RoleModel").gameObject);
        careerIcon = transform.Find("offset/MingZi/MercName/ProfessionIcon").GetComponent<UISprite>();
	
        texHeroRating = GameObjectExtension.FindCom(gameObject, "offset/HeroRating").GetComponent<UITexture>();
        getStoneBtn = transform.Find("offset/Fragment/BtnObtain").gameObject;
        m_SoulBar = transform.Find("offset/Fragment/Progress").GetComponent<UISlider>();
        m_SoulNum = transform.Find("offset/Fragment/Progress/Num").GetComponent<UILabel>();

        //生阶面板。
        skillicons = new List<PartSkillIcon>();
        // Builds exactly four skill icons; SetSkills later reads one skill id for each, so a role
        // needs at least four.
        for (int i = 0; i < 4; i++)
        {
            GameObject skillitem = UIPoolManager.Instance.GetUIPrefab(PartSkillIcon.GetIconPrefab(), ViewID.HeroPreview);
            UIUtility.AddChildToTarget(skills.gameObject, skillitem, false, ViewID.Invaild);
            PartSkillIcon skillicon = skillitem.AddComponent<PartSkillIcon>();
            skillicon.order = i;
            skillicon.circularIcon();
            skillicons.Add(skillicon);
        }
        
        transform.Find("offset/CloseBtn").gameObject.GetEvtListener().onClick = (o) => { uiManager.CloseView(ID); };

        //出现职业提示面板。
        transform.Find("offset/MingZi/MercName").gameObject.GetEvtListener().onPress = setCareerTip;
    }

    protected override void InitUIView()
    {
        base.InitUIView();
		// Puts the role model into the view's 3D background.
		Add3DModelToBackGround(roleModel.GetModelRoot());
    }
    void SetStar(int star)
    {
        // Shows `star` filled stars out of seven.
        PartStar.UpdateStarShow(stars, 7, star, EStarSizeType.STAR_LARGE);
    }
    void SetSkills(string roleId)
    {
        GameObject bg = gameObject;
        List<string> skillid = ICfgHelper<RoleCfgHelper, RoleCfg>.instance.GetSkill(roleId);
        for (int i = 0; i < skillicons.Count; i++)
        {
            PartSkillIcon skillicon = skillicons[i];
            SkillItem item = new SkillItem(null, null, skillid[i], 1, i, 0, 0, 0, null);
            skillicon.tipSide = UIAnchor.Side.Left;
            skillicon.SetData(item, bg.FindCom("offset/JiNeng/Bg"), bg.FindCom("offset/JiNeng"), true, true);
            skillicon.Active = true;
        }
    }
    void SetStatInfo(string statInfo)
    {
        // With an empty string the sliders and targets from the previous refresh are left alone.
        if (statInfo.Equals(string.Empty)) return;
        // Expected form is "label;v1;v2;v3": the first part is text for good0, and the rest are
        // slider targets for good1 to good3, each reset to 0 so they animate again.
        string[] stats = statInfo.Split(';');
        transform.Find("offset/Tongji/good0/Label").GetComponent<UILabel>().text = stats[0];
        this.statInfo = new float[3];
        for ( int i = 1; i < stats.Length; i++)
        {
            this.statInfo[i-1]  = float.Parse(stats[i]);
            sliders.FindCom("good" + i + "/Tiao").GetComponent<UISlider>().value = 0;
        }
        playStatAction = true;
    }
    protected override void OnUpdate()
    {
        base.OnUpdate();
        if ( playStatAction )
        {
            // Despite its name, this flag is true while any slider is still below its target, and
            // it keeps the animation running.
            bool allFinish = false;
            for(int i = 0; i < statInfo.Length; i++)
            {
                UISlider slider = sliders.FindCom("good" + (i+1) + "/Tiao").GetComponent<UISlider>();
                if (slider.value < statInfo[i])
                {
                    // Bars grow at 1.4 per second and may overshoot the target by up to one
                    // frame's step.
                    slider.value += Time.deltaTime*1.4f;
                    allFinish = true;
                }
            }
            playStatAction = allFinish;
        }
    }
    #endregion
    #region 职业提示面板
    /// <summary>
    /// 加载设置职业面板的内容
    /// </summary>
    private void setCareerTip(GameObject go, bool state)
    {

        // Press creates the tip from the pool under the pressed object; release destroys the last
        // one created.
        if (state)
        {
            string careerName = SpriteUtil.GetCareerName(qualityId);
            careerTip = UIPoolManager.Instance.GetUIPrefab(careerTipPrefab, ViewID.HeroPreview);
            UIUtility.AddChildToTarget(go, careerTip, false, ViewID.Invaild);
            careerTip.transform.Find("text").GetComponent<UILabel>().text = careerName;
            Vector3 mousePos = Input.mousePosition;
            // A touch position, when present, replaces the mouse position.
            if (Input.touchCount > 0)
            {
                mousePos = Input.GetTouch(0).position;
            }
            // The screen point goes through the UI camera, is moved up 70 units, and is then
            // assigned as a local position.
            mousePos = (UICamera.currentCamera.ScreenToWorldPoint(mousePos));
            mousePos += new Vector3(0, 70);
            careerTip.transform.localPosition = mousePos;
        }
        else if (careerTip)
        {
            UnityEngine.Object.Destroy(careerTip);
        }

    }
    #endregion
    /// <summary>
    /// (物攻:5%)
    /// </summary>
    void ShowGrowUpDesc( string growUp )
    {
        /// 排序
        FP.Tuple<string, string>[] tempArr = growUp.SplitToTupleArr(';', '_');
        // `growUp` is a list of attribute_value pairs separated by ';'; p1 is the attribute's
        // Chinese name and p2 an integer value.
        int length = tempArr.Length;
        CONFIG_AttributeLanguage.AttributeLanguageCfg cfg;
        {
            // 冒泡排序
            for (int i = 0, to = length - 1; i < to; i++)
            {
                FP.Tuple<string, string> kv = tempArr[i];
                cfg = CONFIG_AttributeLanguage.AttributeLanguageCfg.GetCfgByChineseName(kv.p1);
                int j = cfg.sort;
                for (int k = i + 1; k < length; k++)
                {
                    FP.Tuple<string, string> k_kv = tempArr[k];
                    int k_sortId = CONFIG_AttributeLanguage.AttributeLanguageCfg.GetCfgByChineseName(k_kv.p1).sort;
                    if (j > k_sortId)
                    {
                        tempArr[i] = k_kv;
                        tempArr[k] = kv;
                        kv = k_kv;
                        j = k_sortId;
                    }
                }
            }
        }

        Transform growUpGridTF = growups.transform;
        int childCount = growUpGridTF.childCount;
        int haveShowCount = 0;
        GameObject lable = null;
        // Existing grid labels are reused in order, and labels beyond the pair count are hidden.
        for (int i = 0; i < childCount; i++)
        {
            lable = growUpGridTF.GetChild(i).gameObject;
            if (i >= length)
            {
                lable.SetActive(false);
                continue;
            }
            else
            {
                lable.SetActive(true);
            }
            FP.Tuple<string, string> temp = tempArr[i];
            cfg = CONFIG_AttributeLanguage.AttributeLanguageCfg.GetCfgByChineseName(tempArr[i].p1);

            int result = 0;
            int.TryParse(temp.p2, out result);
            // Values are stored times 100: "550" becomes 5.5.
            double stringValue = System.Math.Round(result / 100.0, 2);
            lable.GetComponent<UILabel>().text = string.Format(GROW_UP_DESC, cfg.english, stringValue);
            haveShowCount++;
        }
        // If there are more pairs than labels, the last label is cloned for each extra pair. An
        // empty grid leaves `lable` null, so nothing is shown.
        if (haveShowCount < length && lable != null)
        {
            for (int i = haveShowCount; i < length; i++)
            {
                FP.Tuple<string, string> temp = tempArr[i];
                cfg = CONFIG_AttributeLanguage.AttributeLanguageCfg.GetCfgByChineseName(tempArr[i].p1);
                int result = 0;
                int.TryParse(temp.p2, out result);
                double stringValue = System.Math.Round(result / 100.0, 2);
                GameObject newObj = NGUITools.AddChild(growUpGridTF.gameObject, lable);
                newObj.SetActive(true);
                newObj.GetComponent<UILabel>().text = string.Format(GROW_UP_DESC, cfg.english, stringValue);
            }
        }
        // Makes the grid lay out its shown and new labels again.
        growups.GetComponent<UIGrid>().repositionNow = true;
    }
}
