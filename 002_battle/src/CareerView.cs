/*
 * Drives a career-selection screen: it finds its widgets once, then RefreshView fills them from a
 * CareerData (skill slots, a 3D role model, description, up to three "good" labels and stat
 * sliders) and starts a once-per-second countdown. OnUpdate animates the sliders up to their
 * target percentages after each refresh. User input is forwarded through public delegates that
 * BindEvents wires to the buttons and toggles. The screen hides the battle world while shown and
 * restores it on hide, also stopping the countdown.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using GameFramework;

public class CareerView : UIBaseView
{
    List<UILabel> goodTxt = new List<UILabel>();
    UILabel tickTxt;
    UISprite careerIcon;
    GameObject changeObj;
    GameObject sexSelectObj;
    UIButton closeBtn;
    UILabel changeFireLabel;

    /// <summary>
    /// Filled in OnBindViewElements; BindEvents, SexToggle and CareerToggle index these, so they
    /// must run after binding.
    /// </summary>
    Dictionary<eCareerType, UIToggle> careerToggle = new Dictionary<eCareerType, UIToggle>();
    Dictionary<eCareerType, UIToggle> headToggle = new Dictionary<eCareerType, UIToggle>();
    Dictionary<eSex, UIToggle> sexToggle = new Dictionary<eSex, UIToggle>();

    /// <summary>
    /// Index order is ShangHai, ShengMing, SuDu and matches the index order of data.percent in
    /// OnUpdate.
    /// </summary>
    List<UISlider> slider = new List<UISlider>();

    /// <summary>
    /// Set by RefreshView and cleared by OnUpdate once no slider still needs to grow.
    /// </summary>
    bool bPercent = false;

    List<CareerSkillPart> skillicons = new List<CareerSkillPart>();
    CareerData data;
    RoleModel model;

    TimeSpan tick;
    int needCost;
    /// <summary>
    /// Must stay equal to the updateTick method name, since Unity's InvokeRepeating and
    /// CancelInvoke look the method up by this string.
    /// </summary>
    string repeatingFun = "updateTick";

    public EventDelegate.Callback closeBtnOnClick;
    public EventDelegate.Callback sureOnClick;
    public Action<eSex, bool> SexToggleOnChange;
    public Action<eCareerType, bool> CareerToggleOnChange;

    public static CareerView ShowView()
    {
        return UIManager.Instance.ShowView<CareerView>(ViewID.Career, null, null);
    }

    protected override void OnShowView()
    {
        base.OnShowView();
        battle.UIBattleMgr.instance.HideBattleWorld();
    }

    protected override void OnHideView(Action callbackAction = null)
    {
        base.OnHideView(callbackAction);
        CancelRepeatingTick();

        battle.UIBattleMgr.instance.ShowBattleWorld();
    }

    protected override void OnBindViewElements()
    {
        base.OnBindViewElements();

        sexToggle.Add(eSex.men, transform.Find("offset/right/Tiao/boy").GetComponent<UIToggle>());
        sexToggle.Add(eSex.women, transform.Find("offset/right/Tiao/girl").GetComponent<UIToggle>());

        careerToggle.Add(eCareerType.Warrior, transform.Find("offset/right/TankBtn").GetComponent<UIToggle>());
        careerToggle.Add(eCareerType.SwordsMan, transform.Find("offset/right/SwordBtn").GetComponent<UIToggle>());
        careerToggle.Add(eCareerType.Magican, transform.Find("offset/right/MagicBtn").GetComponent<UIToggle>());
        careerToggle.Add(eCareerType.Priest, transform.Find("offset/right/AssitBtn").GetComponent<UIToggle>());

        headToggle.Add(eCareerType.Warrior, transform.Find("offset/right/TankBtn/Head").GetComponent<UIToggle>());
        headToggle.Add(eCareerType.SwordsMan, transform.Find("offset/right/SwordBtn/Head").GetComponent<UIToggle>());
        headToggle.Add(eCareerType.Magican, transform.Find("offset/right/MagicBtn/Head").GetComponent<UIToggle>());
        headToggle.Add(eCareerType.Priest, transform.Find("offset/right/AssitBtn/Head").GetComponent<UIToggle>());

        // Three labels are created hidden; RefreshView shows only as many as data.goods has
        // entries.
        for (int i = 0; i < 3; ++i)
        {
            goodTxt.Add(transform.Find("offset/right/ZhiYe/good" + i).GetComponent<UILabel>());

            goodTxt[i].gameObject.SetActive(false);
        }

        slider.Add(transform.Find("offset/right/ZhiYe/FenXi/ShangHai/Tiao").GetComponent<UISlider>());
        slider.Add(transform.Find("offset/right/ZhiYe/FenXi/ShengMing/Tiao").GetComponent<UISlider>());
        slider.Add(transform.Find("offset/right/ZhiYe/FenXi/SuDu/Tiao").GetComponent<UISlider>());

        careerIcon = transform.Find("offset/right/icon").GetComponent<UISprite>();
        tickTxt = transform.Find("offset/shijian").GetComponent<UILabel>();
        model = new RoleModel(EModelSetting.Career, transform.Find("offset/modelEvent").gameObject, false);

        changeObj = transform.Find("offset/right/BianGeng").gameObject;
        sexSelectObj = transform.Find("offset/right/Tiao").gameObject;
        closeBtn = transform.Find("offset/CloseBtn").GetComponent<UIButton>();
        changeFireLabel = transform.Find("offset/CreateBtn/Label").GetComponent<UILabel>();
    }

    protected override void InitUIView()
    {
        base.InitUIView();

        UIGrid malaGrid = transform.Find("offset/right/skill/grid").GetComponent<UIGrid>();
        // Five skill slots get order 0 to 4; RefreshView fills a slot only if data.skills has a
        // skill whose Order equals that slot's order.
        for (int i = 0; i < 5; i++)
        {
            GameObject go = UIPoolManager.Instance.GetUIPrefab(CareerSkillPart.GetIconPrefab(), ViewID.UIHeroExpConsume);
            UIUtility.AddChildToTarget(malaGrid.gameObject, go, false, ViewID.Invaild);
            CareerSkillPart skillPart = go.AddComponent<CareerSkillPart>();

            skillPart.order = i;
            skillPart.circularIcon();
            skillicons.Add(skillPart);
        }
        malaGrid.repositionNow = true;

        Add3DModelToBackGround(model.GetModelRoot());
    }

    protected override void OnViewFirstStartFinish()
    {
        base.OnViewFirstStartFinish();

        // Applies data stored by an earlier RefreshView call; with none stored, RefreshView
        // returns without doing anything.
        RefreshView(data);
    }

    /// <summary>
    /// The button callbacks are passed by value, so closeBtnOnClick and sureOnClick must be
    /// assigned before this is called. The toggle lambdas read SexToggleOnChange and
    /// CareerToggleOnChange only when a toggle changes.
    /// </summary>
    public void BindEvents()
    {
        EventDelegate.Set(transform.Find("offset/CloseBtn").GetComponent<UIButton>().onClick, closeBtnOnClick);
        EventDelegate.Set(transform.Find("offset/CreateBtn").GetComponent<UIButton>().onClick, sureOnClick);

        EventDelegate.Set(sexToggle[eSex.men].onChange, () => { SexToggleOnChange(eSex.men, sexToggle[eSex.men].value); });
        EventDelegate.Set(sexToggle[eSex.women].onChange, () => { SexToggleOnChange(eSex.women, sexToggle[eSex.women].value); });

        EventDelegate.Set(careerToggle[eCareerType.Warrior].onChange, () => { CareerToggleOnChange(eCareerType.Warrior, careerToggle[eCareerType.Warrior].value); });
        EventDelegate.Set(careerToggle[eCareerType.SwordsMan].onChange, () => { CareerToggleOnChange(eCareerType.SwordsMan, careerToggle[eCareerType.SwordsMan].value); });
        EventDelegate.Set(careerToggle[eCareerType.Magican].onChange, () => { CareerToggleOnChange(eCareerType.Magican, careerToggle[eCareerType.Magican].value); });
        EventDelegate.Set(careerToggle[eCareerType.Priest].onChange, () => { CareerToggleOnChange(eCareerType.Priest, careerToggle[eCareerType.Priest].value); });
    }

    public void RefreshView(CareerData data)
    {
        if (data == null)
            return;

        this.data = data;

        // Sliders restart from zero so OnUpdate can animate them again toward the new percentages.
        for (int i = 0; i < slider.Count; ++i)
        {
            slider[i].value = 0f;
        }
        bPercent = true;

        for (int i = 0; i < skillicons.Count; ++i)
        {
            CareerSkillPart pt = skillicons[i];
            SkillItem si = data.skills.Find(s => s.Order == pt.order);
            if (si != null)
            {
                pt.tipSide = UIAnchor.Side.Top;
                pt.SetData(si, transform.Find("offset/right/skill").gameObject, true, false);
                pt.Active = true;
            }
            else
            {
                pt.Active = false;
            }
        }

        tagMagicData magData = NSGameData.GameData.MainRole.GetMagic();
        model.CreateModel(data.modelId, data.sex, true, magData.modelId, true, true);
        model.PlayAction(data.sex, true, true);

        needCost = data.needCost;
        // data.tick is in seconds. A zero or negative value makes CancelRepeatingTick show the
        // finished text and return true, so no countdown is started.
        tick = new TimeSpan(0, 0, data.tick);
        if (!CancelRepeatingTick())
        {
            RepeatingTick();
        }

        // Without cfg, the icon, description and good labels keep whatever an earlier refresh set,
        // but skills, model and timer are still updated.
        if (data.cfg == null)
            return;

        careerIcon.spriteName = data.cfg.icon;
        transform.Find("offset/right/ZhiYe/desc").GetComponent<UILabel>().text = data.cfg.desc;
        for (int i = 0; i < goodTxt.Count; ++i)
        {
            if (data.goods.Length > i)
            {
                FP.Tuple<string, string> t = data.goods[i];
                GameObjectExtension.FastVisible(goodTxt[i].gameObject, true);
                UnityEngine.Debug.LogError(t.p1);

                goodTxt[i].text = t.p1;
         
                // p2 is optional; when it is empty, the label's Bg sprite keeps its previous
                // sprite.
                if (!string.IsNullOrEmpty(t.p2))
                {
                    UISprite icon = goodTxt[i].gameObject.FindThenScript<UISprite>("Bg");
                    icon.spriteName = t.p2;
                }
            }
            else
            {
                goodTxt[i].gameObject.SetActive(false);
            }
        }
    }

    public void sexOnChange(eSex sex)
    {
        foreach (var item in headToggle)
        {
            // Every head toggle gets the same value: true for men, false for any other sex.
            item.Value.value = sex == eSex.men;
        }
    }

    public void setCurCareer(eCareerType career)
    {
        foreach (var item in careerToggle)
        {
            // Clears the DangQian marker on every career button, then shows it only on the button
            // for the given career.
            item.Value.transform.Find("DangQian").gameObject.SetActive(false);

            if (career == item.Key)
                item.Value.transform.Find("DangQian").gameObject.SetActive(true);
        }
    }

    public bool sureBtnEnable
    {
        set
        {
            GameUtil.DisableButton(gameObject.FindThenScript<UIButton>("offset/CreateBtn"), value);
            // The timer label appears only while the button is disabled and the role already has a
            // career.
            tickTxt.gameObject.SetActive(!value && NSGameData.GameData.MainRole.Career != eCareerType.None);
        }
    }

    public void InitViewBtnState()
    {
        // A role with career None is making a first choice, so the change, sex, close and timer
        // widgets are hidden and the button label uses text 133 instead of 773.
        bool bChageCareer = NSGameData.GameData.MainRole.Career != eCareerType.None;
        
        changeObj.SetActive(bChageCareer);
        sexSelectObj.SetActive(bChageCareer);
        closeBtn.gameObject.SetActive(bChageCareer);
        tickTxt.gameObject.SetActive(bChageCareer);

        changeFireLabel.text = !bChageCareer
            ? ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("133").Text
            : ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("773").Text;
    }

    protected override void OnUpdate()
    {
        base.OnUpdate();
        if (data == null)
            return;

        // finished is true whenever some slider grew this frame. Each slider grows 1.4 per second,
        // so a target of 0.7 takes about 0.5 s. A frame's step can carry a slider slightly past
        // its target.
        if (bPercent)
        {
            bool finished = false;
            for (int i = 0; i < slider.Count; ++i)
            {
                // Sliders that have no matching entry in data.percent stay at zero.
                if (i >= data.percent.Count)
                    break;

                if (slider[i].value < data.percent[i])
                {
                    slider[i].value += UnityEngine.Time.deltaTime * 1.4f;

                    finished = true;
                }
            }
            bPercent = finished;
        }
    }

    void updateTick()
    {
        // Each call removes one second. When the countdown reaches zero, CancelRepeatingTick stops
        // the repetition and shows the finished text.
        tick = tick.Subtract(new TimeSpan(0, 0, 1));
        if (tick.TotalSeconds <= 0)
        {
            CancelRepeatingTick();
        }
        else
        {
            // Hours use TotalHours, so days are folded into hours. For example, 90061 seconds
            // shows as 25:01:01 after the needCost prefix and two spaces.
            tickTxt.text =
                data.needCost + "  " +
                ((int)tick.TotalHours).ToString("00") + ":" +
                tick.Minutes.ToString("00") + ":" +
                tick.Seconds.ToString("00") +
                ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("774").Text;
        }
    }

    void RepeatingTick()
    {
        // Cancelling first keeps repeated refreshes from stacking several invocations. The zero
        // delay runs updateTick at once, so a tick of 60 first displays 00:00:59.
        CancelInvoke(repeatingFun);
        InvokeRepeating(repeatingFun, 0, 1);
    }

    bool CancelRepeatingTick()
    {
        // Acts only once the countdown is at or below zero. The return value tells RefreshView
        // whether a countdown still needs to start.
        if (tick.TotalSeconds <= 0)
        {
            tickTxt.text = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("291").Text;
            CancelInvoke(repeatingFun);
            return true;
        }
        return false;
    }

    public void SexToggle(eSex eSex)
    {
        // Setting a UIToggle value to true raises onChange when the value changes, which reaches
        // SexToggleOnChange through BindEvents.
        sexToggle[eSex].value = true;
    }

    public void CareerToggle(eCareerType career)
    {
        // Works the same way as SexToggle: a change reaches CareerToggleOnChange through the
        // handler set in BindEvents.
        careerToggle[career].value = true;
    }
}
