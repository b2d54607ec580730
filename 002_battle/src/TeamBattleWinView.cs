/*
 * Victory screen for a team battle. show opens the view and passes it to the caller. UpdateView
 * adds one row per army under a hidden grid, then starts the effect sequence: decoration on, a
 * 3-second wait, the background scaled to one over 0.2 seconds, then the rows shown and, 0.5
 * seconds later, the rewards and next button. UpdateFriendState redraws existing rows by index.
 */
using GameFramework;
using System;
using System.Collections.Generic;
using UnityEngine;
using Table;

public class TeamBattleWinView : UIBaseView
{
    private GameObject nextBtn;

    private GameObject itemRoot;

    private GameObject heroGridObject;

    private UIGrid heroGridComponent;

    private GameObject winEffectNoStar;

    private GameObject winBg;

    private string path = "Assets/UIPrefab/MainCity/Team/Part_TeamWin.prefab";

    List<TeamBattleWinPartItem> items = new List<TeamBattleWinPartItem>();

    /// <summary>
    /// viewEvent can run twice, once from the open callback and once with the returned view, and
    /// the returned view may be null. Callers must accept a null view and repeated calls.
    /// </summary>
    public static void show(Action<TeamBattleWinView> viewEvent)
    {
        TeamBattleWinView view = UIManager.Instance.ShowView<TeamBattleWinView>(ViewID.UI_TeamBattleWinView, delegate(View baseView)
        {
            viewEvent(baseView as TeamBattleWinView);
        });
        viewEvent(view);
    }

    protected override void InitViewProperty()
    {
        base.InitViewProperty();
        this.ViewType = UIViewType.Normal;
        this.ShowMode = UIViewShowMode.ExtenalStandalone;
        this.ColliderMode = UIViewColliderMode.WithBg;
        this.ColliderEvent = null;
    }

    /// <summary>
    /// Needs nextBtn, which OnBindViewElements binds. Assigning onClick replaces any earlier
    /// handler.
    /// </summary>
    public void SetViewHideEvent(Action<TeamBattleWinView> action) //tolua_export
    {
        UIEventListener.Get(nextBtn).onClick = delegate(GameObject a)
        {
            action(this);
        };
    }

    protected override void OnBindViewElements()
    {
        base.OnBindViewElements();
        this.nextBtn = base.gameObject.FindCom("Win/ToIndex");
        // The next button and the decoration stay hidden until the effect sequence turns them on.
        nextBtn.SetActive(false);
        this.itemRoot = base.gameObject.FindCom("Win/ScrollViewCenter/ItemListCenter");
        heroGridObject = base.gameObject.FindCom("Win/HeroList");
        heroGridComponent = heroGridObject.GetComponent<UIGrid>();
        winBg = base.gameObject.FindCom("Win/bg_Hero");
        winEffectNoStar = base.gameObject.FindCom("Win/ZhuangShi");
        winEffectNoStar.SetActive(false);
    }

    /// <summary>
    /// Rows keep the order of OwnerArmy, so UpdateFriendState can match them by index. The grid
    /// stays hidden until ShowFriend, and each call appends more rows to items.
    /// </summary>
    void AddHeroToView(TeamBattleWinViewData data)
    {
        for (int i = 0; i < data.OwnerArmy.Count; i++)
        {
            string itemName = "Part_TeamWin_" + i;
            GameObject obj = UIPoolManager.Instance.GetUIPrefab(path, ViewID.UI_TeamBattleWinView);
            UIUtility.AddChildToTarget(heroGridObject, obj, false, ViewID.Invaild);
            obj.name = itemName;
            TeamBattleWinPartItem newItem = obj.AddComponent<TeamBattleWinPartItem>();
            newItem.ShowItem(data.OwnerArmy[i]);
            items.Add(newItem);
        }
        heroGridComponent.repositionNow = true;
        heroGridObject.SetActive(false);
    }
    public void UpdateView(TeamBattleWinViewData data)
    {
        AddHeroToView(data);
        PlayEffect();
    }

    private void ShowReward()
    {
        List<TagItemInfo> rewardInfo = new List<TagItemInfo>();
        TeamBattleModulesData data = TeamBattleModulesData.Instance().GetCurData();
        // The config key is MonsterID and CurWave joined by '_'. For example, monster 1001 on wave
        // 3 gives "1001_3".
        string index = data.MonsterID + "_" + data.CurWave;
        TBMonsterCombinationCfg cfg = ICfgHelper<TBMonsterCombinationCfgHelper, TBMonsterCombinationCfg>.instance.GetCfg(index);
        int curTBScore = 0;
        if (null != cfg)
        {
            curTBScore = cfg.ScoreGain;
            if (!string.IsNullOrEmpty(cfg.Reward))
            {
                // A reward string such as "101_5;102_2" gives item 101 x5 and item 102 x2. Pieces
                // without exactly two parts are skipped, and int.Parse throws on a non-number.
                string[] rewardStr = cfg.Reward.Split(';');
                foreach (string individualReward in rewardStr)
                {
                    string[] curMod = individualReward.Split('_');
                    if (curMod.Length == 2)
                    {
                        int itemIndex = int.Parse(curMod[0]);
                        int itemNum = int.Parse(curMod[1]);
                        TagItemInfo curReward = new TagItemInfo();
                        curReward.itemID = itemIndex;
                        curReward.itemNum = itemNum;
                        rewardInfo.Add(curReward);
                    }
                }
            }
        }

        // Item 14 carrying the score is always added, with a count of 0 when no config was found.
        TagItemInfo info = new TagItemInfo();
        info.itemID = 14;
        info.itemNum = curTBScore;
        rewardInfo.Add(info);
        for (int i = 0; i < rewardInfo.Count; i++)
        {
            PartItemIcon icon = PartItemIcon.GetItemIcon(itemRoot.transform, true, true);
            icon.bPressShowTip = true;
            icon.SetData(rewardInfo[i].itemID, rewardInfo[i].itemNum, false);
            icon.gameObject.SetActive(true);
            icon.ShowLightEffect();
        }

        UIGrid grid = itemRoot.GetComponent<UIGrid>();
        grid.enabled = true;
        grid.repositionNow = true;

        nextBtn.SetActive(true);
    }

    public void PlayEffect()
    {
        StartCoroutine(ControlEffect());
    }

    /// <summary>
    /// Sequence: decoration on, a 3-second wait, then the background scale. When the scale
    /// finishes, the rows are shown and ShowReward runs 0.5 seconds later by name through Invoke.
    /// </summary>
    IEnumerator<YieldInstruction> ControlEffect()
    {
        winEffectNoStar.SetActive(true);

        yield return new WaitForSeconds(3.0f);

        TweenScale scale = winBg.ReuseOrAdd<TweenScale>();
        scale.to = Vector3.one;
        scale.duration = 0.2f;
        scale.SetOnFinished(() =>
        {
            ShowFriend();
            Invoke("ShowReward", 0.5f);
        });
    }

    void ShowFriend()
    {
        heroGridObject.SetActive(true);
    }

    /// <summary>
    /// Bounded by the shorter of the two lists, so extra rows or data are left as they are.
    /// </summary>
    public void UpdateFriendState(List<TeamBattleArmyWinDetail> ownerArmy)
    {
        for (int i = 0; i < ownerArmy.Count && i < items.Count; i++)
        {
            items[i].ShowItem(ownerArmy[i]);
        }
    }
}
