/*
 * Shows a damage summary with up to five slots per side. Each slot holds a head icon, level,
 * quality frame, stars, a damage number and a bar scaled against the largest damage. Both
 * Update*View methods call SetBaseInfo first, which hides all ten slots and raises the shared
 * maximum. They then split entries by camp, sort each side and fill slots in order. Every filled
 * slot adds a HurtSlider holding its target fraction. Once m_bSetValueDone is set, OnUpdate
 * applies those fractions to the bars each frame. In PVE, enemy entries that share a monster model
 * id are merged into one row.
 */
using battle;
using CONFIG_role;
using NSGameData;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Pairs a progress bar with its target fill, which is the entry's damage divided by
/// m_MaxHurtValue.
/// </summary>
class HurtSlider
{
    public GameObject hurtRole;
    public UISlider slider;
    public float value;
}
public class HurtInfoView : GameFramework.UIBaseView
{
    UIButton m_CloseBtn;
    List<HurtSlider> m_UISliderList = new List<HurtSlider>();
    public HurtInfoView() { }
    /// <summary>
    /// Opens the view through UIManager, then fetches it by ViewID. The as-cast returns null if the
    /// registered view is of another type.
    /// </summary>
    public static HurtInfoView Show()
    {
        GameFramework.UIManager.Instance.ShowView<HurtInfoView>(ViewID.HurtInfoView, null, null);
        HurtInfoView hurtInfoView = GameFramework.UIBaseView.uiManager.GetView(ViewID.HurtInfoView) as HurtInfoView;
        return hurtInfoView;
    }

    protected override void OnBindViewElements()
    {
        base.OnBindViewElements();
        m_CloseBtn = transform.Find("offset/CloseBtn").GetComponent<UIButton>();
    }

    protected override void InitViewProperty()
    {
        base.InitViewProperty();
        SetTipsProperty();
    }

    /// <summary>
    /// Worked example: enemies of model 7 dealing 100 and 50, plus one of model 9 dealing 30, give
    /// a model 7 row of 150 and a model 9 row of 30. After the rows are built, the first model 7
    /// entry goes back to 100.
    /// </summary>
    public void UpdatePVEView(IEnumerable<HurtValue> hurtValueList)
    {
        SetBaseInfo(hurtValueList);
        List<HurtValue> rightMonsterTeams = new List<HurtValue>();
        List<HurtValue> leftTeam = new List<HurtValue>();
        Dictionary<int, HurtValue> rightMonsterDics = new Dictionary<int, HurtValue>();
        Dictionary<int, float> rightMonsterOrigins = new Dictionary<int, float>();
        foreach(var hurtValue in hurtValueList)
        {
            if (hurtValue.m_Camp == BattleCommon.ePlayerCamp.LEFTCAMP)
                leftTeam.Add(hurtValue);
            else
            {
                Monster monster = MonsterCfgMgr.Instance.GetById(hurtValue.roleId);
                if (rightMonsterDics.ContainsKey(monster.modeId))
                {
                    // This changes the first HurtValue in place; its own value is put back once
                    // the rows are set.
                    rightMonsterDics[monster.modeId].value += hurtValue.value;
                }
                else
                {
                    // The first entry's own value is kept so it can be put back after the rows
                    // are shown.
                    rightMonsterDics[monster.modeId] = hurtValue;
                    // HurtValue must be a reference type, because the merge above mutates the
                    // stored entry through the dictionary. That mutation reaches the caller's
                    // list, which is why the original value is recorded here.
                    rightMonsterOrigins[monster.modeId] = hurtValue.value;
                }
            }
        }
        leftTeam.Sort(SortHero);
        foreach (var pair in rightMonsterDics)
        {
            rightMonsterTeams.Add(pair.Value);
            // Merged sums can exceed every single entry, so the maximum is raised again. For
            // example, a merged 150 against a single best of 100 makes the maximum 150, which
            // keeps that bar at 1 rather than 1.5.
            if (m_MaxHurtValue < pair.Value.value)
                m_MaxHurtValue = pair.Value.value;
        }
        rightMonsterTeams.Sort(SortMonster);
        SetLeftTeam(leftTeam);
        SetRightMonsterTeam(rightMonsterTeams);
        // Undoes the in-place merge so the caller's list, such as the clearing data, reads as it
        // did before.
        foreach (var pair in rightMonsterOrigins)
            rightMonsterDics[pair.Key].value = pair.Value;
        m_bSetValueDone = true;
    }

    /// <summary>
    /// Puts the boss model first and treats all other pairs as equal. List.Sort is unstable, so
    /// equal rows may not keep their input order.
    /// </summary>
    int SortMonster(HurtValue arg1, HurtValue arg2)
    {
        Monster monster1 = MonsterCfgMgr.Instance.GetById(arg1.roleId);
        bool bIsBoss1 = monster1.modeId == getBossModelId();

        Monster monster2 = MonsterCfgMgr.Instance.GetById(arg2.roleId);
        bool bIsBoss2 = monster2.modeId == getBossModelId();

        if (bIsBoss1 && !bIsBoss2)
            return -1;
        else if (!bIsBoss1 && bIsBoss2)
            return 1;
        else
            return 0;
        
    }
    /// <summary>
    /// Orders entries of hero type ahead of every other player type. It does not compare anything
    /// else.
    /// </summary>
    int SortHero(HurtValue arg1, HurtValue arg2)
    {
        if (arg1.m_PlayerType == BattleCommon.ePlayerType.E_TYPE_HERO && arg2.m_PlayerType != BattleCommon.ePlayerType.E_TYPE_HERO)
            return -1;
        else if (arg1.m_PlayerType != BattleCommon.ePlayerType.E_TYPE_HERO && arg2.m_PlayerType == BattleCommon.ePlayerType.E_TYPE_HERO)
            return 1;
        return 0;
        
    }

    void SetLeftTeam(List<HurtValue> leftTeam)
    {
        for (int i = 0; i < leftTeam.Count; i++)
        {
            // The prefab has only Hero_0 to Hero_4, so entries after the fifth are dropped.
            if(i >= 5)
            {
                return;
            }
            SetHeroInfo(leftTeam[i], "offset/Hero_", i);
        }
    }
    void SetRightHeroTeam(List<HurtValue> rightTeam)
    {
        for (int i = 0; i < rightTeam.Count; i++)
        {
            if (i >= 5)
            {
                return;
            }
            SetHeroInfo(rightTeam[i], "offset/Enimy_", i);
        }
    }
    void SetRightMonsterTeam(List<HurtValue> rightTeam)
    {
        for (int i = 0; i < rightTeam.Count; i++)
        {
            if (i >= 5)
            {
                return;
            }
            SetMonsterInfo(rightTeam[i], "offset/Enimy_", i);
        }
    }
    /// <summary>
    /// The configured bossIndex counts from 1, so bossIndex 3 selects enemys[2]. When there is no
    /// enemy config or the index is out of range, the method returns 0.
    /// </summary>
    int getBossModelId()
    {
        List<string> enemys = CopyCfgHelper.Instance.GetCopyEnemys(BattleInfo.Instance.CopyID);
        var enemyCfg = CopyCfgHelper.Instance.GetEnemyCfg(BattleInfo.Instance.CopyID);
        if(enemyCfg != null)
        {
            int bossIndex = enemyCfg.bossIndex - 1;
            if (bossIndex < enemys.Count && bossIndex >= 0)
            {
                Monster monster = MonsterCfgMgr.Instance.GetById(enemys[bossIndex]);
                return monster.modeId;
            }
                
        }

        return 0;
    }
    /// <summary>
    /// PVP keeps every entry as its own row, with no merging. Both sides are sorted heroes-first,
    /// and the right side uses hero-style slots.
    /// </summary>
    public void UpdatePVPView(IEnumerable<HurtValue> hurtValueList)
    {
        SetBaseInfo(hurtValueList);
        List<HurtValue> rightTeam = new List<HurtValue>();
        List<HurtValue> leftTeam = new List<HurtValue>();
        foreach (var hurtValue in hurtValueList)
        {
            if (hurtValue.m_Camp == BattleCommon.ePlayerCamp.LEFTCAMP)
                leftTeam.Add(hurtValue);
            else
                rightTeam.Add(hurtValue);
        }
        leftTeam.Sort(SortHero);
        rightTeam.Sort(SortHero);
        SetLeftTeam(leftTeam);
        SetRightHeroTeam(rightTeam);
        m_bSetValueDone = true;
    }
    /// <summary>
    /// Shared denominator for every bar. SetBaseInfo and the PVE merge step only ever raise it.
    /// </summary>
    float m_MaxHurtValue = 0;
    bool m_bSetValueDone = false;
    int m_SliderDoneCount = 0;
    protected override void OnUpdate()
    {
        
        // The flag is cleared inside the loop, on the pass where the counted sliders reach the
        // list size.
        if (m_bSetValueDone)
        {
            m_SliderDoneCount = 0;
            foreach(var item in m_UISliderList)
            {
                // The bar is set straight to its target, so the comparison below finds it done in
                // the same frame.
                item.slider.value = item.value;
                if(item.slider.value < item.value)
                {
                    item.slider.value += 0.001f;
                }
                else
                {
                    m_SliderDoneCount++;
                }
                if(m_SliderDoneCount >= m_UISliderList.Count)
                {
                    m_bSetValueDone = false;
                    m_SliderDoneCount = 0;
                }
            }
        }
    }
    void SetBaseInfo(IEnumerable<HurtValue> hurtValueList)
    {
        // Hides every slot first, so slots left over from earlier data stay hidden when there are
        // fewer entries.
        for (int i =0; i < 5; i++)
        {
            transform.Find("offset/Hero_" + i).gameObject.SetActive(false);
            transform.Find("offset/Enimy_" + i).gameObject.SetActive(false);
        }

        foreach (var item in hurtValueList)
        {
            if (m_MaxHurtValue < item.value)
                m_MaxHurtValue = item.value;
        }
        // If all damage is zero, a maximum of 1 avoids dividing by zero and leaves every bar at 0.
        if (m_MaxHurtValue == 0)
            m_MaxHurtValue = 1;
        m_bSetValueDone = false;
        m_SliderDoneCount = 0;
    }
    void SetHeroInfo(HurtValue hurtValue, string rootName, int index)
    {

        // Looks up the role config first by id, then by model id. If both lookups fail, the slot
        // stays hidden and no bar is added.
        RoleCfg roleConfig = RoleCfgHelper.instance.GetCfg(hurtValue.roleId);
        if(roleConfig == null)
        {
            roleConfig = RoleCfgHelper.instance.GetByModelId(hurtValue.roleId);
            if (roleConfig == null)
            {
                return;
            }
                
        }
        Transform heroTransform = transform.Find(rootName + index);
        GameObject hurtGameObject = GameObjectExtension.FindCom(gameObject, (rootName + index));
        heroTransform.gameObject.SetActive(true);
        if (hurtValue.m_Camp == BattleCommon.ePlayerCamp.LEFTCAMP)
        {
            tagRoleData heroData = GameData.Instance.GetHeroByTempId(hurtValue.roleId);
            // For the left camp, the level comes from the player's own hero data when that hero
            // exists. Otherwise it falls back to the level stored in the hurt entry.
            int level = heroData != null ? heroData.Level : hurtValue.level;
            heroTransform.Find("01/Level").GetComponent<UILabel>().text = level.ToString();
        }
        else
        {
            heroTransform.Find("01/Level").GetComponent<UILabel>().text = hurtValue.level.ToString();
        }
        GameUtil.LoadHeadIcon(heroTransform.Find("01/HeadIcon").gameObject, roleConfig.battleIcon, ViewID.Invaild);
        GameObjectExtension.FindThenScript<UISprite>(hurtGameObject, "01/Sprite").spriteName = SpriteUtil.GetHeroQuality(hurtValue.quality);
        heroTransform.Find("01/HeadIcon").gameObject.SetActive(true);
        heroTransform.Find("01/Sprite").gameObject.SetActive(true);

        // The int cast drops the fractional part, so 1234.9 shows as "1234".
        heroTransform.Find("HurtValue").GetComponent<UILabel>().text = ((int)hurtValue.value).ToString();
        UIGrid star = GameObjectExtension.FindThenScript<UIGrid>(heroTransform.gameObject, "01/Star");

        PartStar.UpdateStarShow(star, hurtValue.starlevel, hurtValue.starlevel,EStarSizeType.STAR_MIDDLE2);
    
        HurtSlider hurtSlider = new HurtSlider();
        hurtSlider.slider = heroTransform.Find("HurtProgress").GetComponent<UISlider>();
        hurtSlider.slider.value = 0;
        // For example, 150 damage against a maximum of 300 gives a target of 0.5.
        hurtSlider.value = hurtValue.value / m_MaxHurtValue;

        m_UISliderList.Add(hurtSlider);
        heroTransform.Find("01/HeadIcon").gameObject.SetActive(true);
    }


    void SetMonsterInfo(HurtValue hurtValue, string rootName, int index)
    {
        if(index >= 5)
        {
            return;
        }
        
        Monster config = MonsterCfgMgr.Instance.GetById(hurtValue.roleId);
        // When the monster config is missing, the method logs an error and leaves the slot hidden
        // without adding a bar.
        if(config == null)
        {
            Debug.LogError("HurtInfoView::SetMonsterInfo Can not get MonsterCfg: hurtValue.roleId =  " + hurtValue.roleId);
            return;
        }
        GameObject monsterHeadObj = transform.Find(rootName + index).gameObject;
        monsterHeadObj.SetActive(true);
        
        GameObjectExtension.FindCom(monsterHeadObj, "01/HeadIcon").SetActive(true);
        GameObjectExtension.FindCom(monsterHeadObj, "01/Sprite").SetActive(true);

        GameObjectExtension.FindThenScript<UILabel>(monsterHeadObj, "01/Level").text = hurtValue.level.ToString();
        GameObjectExtension.FindThenScript<UISprite>(monsterHeadObj, "01/Sprite").spriteName = SpriteUtil.GetMonsterQuality(hurtValue.quality);
        GameUtil.LoadHeadIcon(GameObjectExtension.FindCom(monsterHeadObj, "01/HeadIcon"), config.imageName, ViewID.Invaild);
        GameObjectExtension.FindThenScript<UILabel>(monsterHeadObj, "HurtValue").text = ((int)hurtValue.value).ToString();
        UIGrid star = GameObjectExtension.FindThenScript<UIGrid>(monsterHeadObj, "01/Star");

        PartStar.UpdateStarShow(star, hurtValue.starlevel, hurtValue.starlevel, EStarSizeType.STAR_MIDDLE2);

        HurtSlider hurtSlider = new HurtSlider();
        hurtSlider.slider = GameObjectExtension.FindThenScript<UISlider>(monsterHeadObj, "HurtProgress");
        hurtSlider.slider.value = 0;
        hurtSlider.value = hurtValue.value / m_MaxHurtValue;

        m_UISliderList.Add(hurtSlider);
    }

    public void SetCloseCallback(EventDelegate.Callback callback)
    {
        // m_CloseBtn is assigned in OnBindViewElements, so this relies on that binding having
        // already run.
        GameFramework.UIUtility.SetButtonEventDelegate(m_CloseBtn, callback, true);
    }

}
