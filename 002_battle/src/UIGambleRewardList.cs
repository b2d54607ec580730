/*
 * Builds and runs the result screen of a gamble draw, showing rewards ten to a grid page. Create
 * builds the object, which reads the cost data and binds the buttons, and returns a one-shot
 * action. Running that action calls ShowRewards. It spawns animated clone cells one at a time
 * through a delay tween, plays the draw effect, and hides the action panels behind a mask until
 * the last cell lands. For an advanced ten-draw, AutoPage then steps through the later pages every
 * half second, and the privilege arrows let the player flip pages by hand. For every other draw
 * the panels come back as soon as the reveal ends. ClearState removes all clones before a rebuy or
 * a close.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using GameFramework;

public class UIGambleRewardList
{
    /// <summary>
    /// Seconds per cell reveal. The delay handed to DelayTween.StartDelay is dropFreq * (count +
    /// 1), so ten rewards give 0.1 + 0.1 * 10 = 1.1 seconds.
    /// </summary>
    public const float dropFreq = 0.1f;  //首次创建掉落的频率控制 


    /// <summary>
    /// Root of the reward panel: grid cells, buttons, money label and page dots are all found by
    /// path under it.
    /// </summary>
    private GameObject rewardGo;

    /// <summary>
    /// Full reward list from the server response; each page is a ten-item window into it.
    /// </summary>
    private List<GambleService.GambleRewardData> rewardList;
    /// <summary>
    /// Slice of rewardList for the current page, rebuilt on every page change.
    /// </summary>
    private List<GambleService.GambleRewardData> _showList;

    private GambleService.EGambleType gambleType;
    private GambleService.ELotteryType lotteryType;
    private UIGambleDataVo dataVo;
    private GameObject itemTemplate;
    /// <summary>
    /// Host whose gameObject the delay tween runs on.
    /// </summary>
    private MonoBehaviour gambleRewardView;
    
    /// <summary>
    /// Page index starting at 1; page p covers rewardList indices (p-1)*10 through p*10-1.
    /// </summary>
    private int _page = 1;

    /// <summary>
    /// Reached only through Create. InitData runs last because it reads rewardGo, gambleType and
    /// lotteryType, which must already be assigned.
    /// </summary>
    private UIGambleRewardList( MonoBehaviour gambleRewardView, GameObject go, List<GambleService.GambleRewardData> mRewardList, GambleService.EGambleType mGambleType,
      GambleService.ELotteryType mLotteryType, GameObject pItemTemplate)
        
     {
        itemTemplate = pItemTemplate;
        rewardGo = go;
        rewardList = mRewardList;
        gambleType = mGambleType;
        lotteryType = mLotteryType;
        this.gambleRewardView = gambleRewardView;
        _showList = new List<GambleService.GambleRewardData>();

        InitData();

    }


    /// <summary>
    /// Returns a closure instead of the view so the reveal can start later. The closure shows the
    /// rewards once and drops its reference, so a second call only logs an error.
    /// </summary>
    public static Action Create(MonoBehaviour gambleRewardView, GameObject go, List<GambleService.GambleRewardData> mRewardList, GambleService.EGambleType mGambleType,
      GambleService.ELotteryType mLotteryType, GameObject pItemTemplate)
    {
        var view = new UIGambleRewardList(gambleRewardView, go, mRewardList, mGambleType, mLotteryType, pItemTemplate);
        return ()=>
        {
            if (view != null)
            {
                view.ShowRewards();
                view = null;
            }
            else
            {
                GameDebug.LogWithFormat(GameDebug.Color.red, "gamble rewardlist view == null");
            }
        };
    }

    /// <summary>
    /// Reveals page one. It fills _showList and builds one spawn action per reward whose grid cell
    /// exists. It turns on the draw effect and hands the actions to the delay tween. When the tween
    /// ends, a 1.5 second task restores the panels, hides the effect and the mask, and starts auto
    /// paging.
    /// </summary>
    private void ShowRewards()
    {
        // Always restarts at page one; with 23 rewards that takes indices 0 to 9.
        _page = 1;
        _showList.Clear();
        for(int i = (_page - 1) * 10; i < _page * 10; i++)
        {
            if(i < rewardList.Count)
            {
                _showList.Add(rewardList[i]);
            }
        }
        // Rewards on this page, from 0 to 10. The same count sizes the action array and the tween
        // delay.
        int inden = _showList.Count;
        var actions = new Action[inden];
        for (int i = 0; i < inden; i++)
        {
            // Placeholder cells are named Cell1 to Cell10. If one is missing, its entry in actions
            // stays null.
            GameObject itemGo = rewardGo.FindCom("Grid/Cell" + (i + 1));
            if (itemGo == null) continue;

            GambleService.GambleRewardData rewardData = _showList[i];
            // Copy of i so each closure keeps its own slot number rather than the loop variable's
            // final value.
            int curIndex = i;
            actions[i] = () =>
            {
                //先移除old go
                string itemName = "CellClone" + (curIndex + 1);
                // Removes any clone left in this slot by an earlier draw, so each slot holds at
                // most one CellClone.
                GameObject oldClone = itemGo.parent().FindCom(itemName);
                if (oldClone != null)
                {
                    GameObject.DestroyImmediate(oldClone);
                }

                // The template clone is parented beside the placeholder; its last TweenPosition's
                // end point decides where it lands.
                GameObject go = itemTemplate.CloneGO(itemGo.parent(), true);                  
                TweenPosition[] components = go.GetComponents<TweenPosition>();
                // Shifts every tween so the last one ends on the placeholder's local position. For
                // example, a placeholder at (200,0) and a last tween ending at (0,0) give an
                // offset of (200,0), which is added to each from and to.
                Vector3 offset = itemGo.transform.localPosition - components[components.Length - 1].to;
                foreach (TweenPosition tp in components)
                {
                    tp.from += offset;
                    tp.to += offset;
                }
                go.transform.position += offset;
                // The placeholder is emptied and hidden, and the captured itemGo now refers to the
                // clone.
                itemGo.GetAllChild().ForEachDo(ch => GameObject.DestroyImmediate(ch));
                itemGo.SetVisible(false);
                itemGo = go;
                //重命名
                go.name = itemName;

                itemGo.SetVisible(true);
                GameFramework.SoundManager.Instance.PlayEffectSound("Assets/Sounds/UI/UI_GambleGetItem.mp3",true);
                UIGambleRewardItem.ShowRewardItem(itemGo, rewardData, gambleType);

            };
        }
        GameObject parent = rewardGo.parent();
        GameObject effect1Item = null;
        // ONE and SIX have their own effects; every other lottery type, TEN included, uses the
        // ten-draw effect.
        switch (lotteryType)
        {
            case GambleService.ELotteryType.ONE:
                effect1Item = parent.FindCom("fx_1chou");
                break;
            case GambleService.ELotteryType.SIX:
                effect1Item = parent.FindCom("fx_6chou");
                break;
            default:
                effect1Item = parent.FindCom("fx_10chou");
                break;
        }
        if (effect1Item != null)
        {
            effect1Item.SetVisible(true);
        }

        // Passed to StartDelay as the finish callback, then waits 1.5 seconds more before it
        // tidies up.
        Action finishedCallback = ()=>
        {
            MultiTasks.AsynUITask.Run(1.5f, () =>
            {
                // For an advanced ten-draw the panels stay hidden here; AutoPage shows them once
                // no further page is left.
                if (gambleType != GambleService.EGambleType.ADVANCED || lotteryType!= GambleService.ELotteryType.TEN)
                {
                    SetPanels(true);
                }
                effect1Item.SetVisible(false);
                GameDebug.LogWithFormat(GameDebug.LogLevel.NONE, "finished showing gamble reward list");
                // After the mask lifts, AutoPage runs, and it does nothing unless this is an
                // advanced ten-draw.
                UIGambleMask.HideView();

                //最后一个 动画效果完后
                AutoPage();
         
            });
        };
        // Buttons are hidden and the mask is shown while the cells drop.
        SetPanels(false);
        UIGambleMask.Show(0f);
        MultiTasks.DelayTween.StartDelay(gambleRewardView.gameObject, dropFreq + dropFreq * inden, finishedCallback, actions);
        InitPage();
    }
    /// <summary>
    /// Shows or hides the rebuy button, cost label and confirm button together; does nothing
    /// without rewardGo.
    /// </summary>
    private void SetPanels(bool isVisble)
    {
        if(rewardGo == null)
        {
            return;
        }

        rewardGo.transform.Find("AgainBuy").gameObject.SetVisible(isVisble);
        rewardGo.transform.Find("MoneyValue").gameObject.SetVisible(isVisble);
        rewardGo.transform.Find("ConfirmBtn").gameObject.SetVisible(isVisble);
    }
    /// <summary>
    /// Loads the price data for this gamble and lottery type, fills in the cost label and icon, and
    /// binds rebuy and confirm. Page arrows are bound only for the advanced ten-draw.
    /// </summary>
    private void InitData()
    {
        dataVo = UIGambleDataMgr.instance.GetGambleData(gambleType, lotteryType);
        rewardGo.transform.Find("MoneyValue").GetComponent<UILabel>().text = dataVo.moneyValueLabel;
        rewardGo.transform.Find("MoneyValue/MoneyIcon").GetComponent<UISprite>().spriteName = dataVo.moneyIcon;
        UIEventListener.Get(rewardGo.transform.Find("AgainBuy").gameObject).onClick = OnAgainBuyClick;
        UIEventListener.Get(rewardGo.transform.Find("ConfirmBtn").gameObject).onClick = OnConfirmBtnClick;

        if (gambleType == GambleService.EGambleType.ADVANCED && lotteryType == GambleService.ELotteryType.TEN)
        {
            UIEventListener.Get(rewardGo.transform.Find("Privilege/left/Btn").gameObject).onClick = ShowLastPage;
            UIEventListener.Get(rewardGo.transform.Find("Privilege/right/Btn").gameObject).onClick = ShowNextPage;
        }
    }

    /// <summary>
    /// Removes the clones of all ten grid slots, whatever the count of the current page.
    /// </summary>
    private void DestroyItems()
    {
        if(_showList ==null)
        {
            return;
        }
        for(int i = 0; i < 10; i++)
        {
            GameObject itemGo = rewardGo.FindDeepChild("CellClone" + (i + 1));
            if(itemGo != null)
            {
                GameObject.DestroyImmediate(itemGo);
            }
        }
    }
    /// <summary>
    /// Hides the panels and removes all clones. It is passed to BuyGamble as the clear callback and
    /// also runs on confirm.
    /// </summary>
    private void ClearState()
    {
        SetPanels(false);
        DestroyItems();
    }

    private void OnAgainBuyClick(GameObject go)
    {
        if (!dataVo.isCanFree)
        {
            //第一次免费，免费是留待合适时机第一个解锁   
            if (GameUtil.checkEnoughByType(dataVo.gambleCfg.moneyType, dataVo.moneyValue))
            {
                return;
            }
        }
        // A single draw plays the small fishing animation; six and ten draws play the large one.
        eGambleAction gambleAction;
        gambleAction = lotteryType == GambleService.ELotteryType.ONE ? eGambleAction.FishingSmall : eGambleAction.FishingLarge;

        // ClearState is handed over so it runs with the reward view's hide once the server
        // answers.
        UIGambleUtils.BuyGamble(gambleType, lotteryType, ClearState, gambleAction);
    }

    /// <summary>
    /// Clears clones and panels, hides the reward view and goes back to the cards.
    /// </summary>
    private void OnConfirmBtnClick(GameObject go)
    {
        ClearState();
        UIGambleReward.Hide();
        UIGamble.ShowCards();
    }
    #region 翻牌翻页
    /// <summary>
    /// Ignores pages below 1 and pages that would start past the end of the list. With 23 rewards,
    /// pages 1 to 3 are valid, because page 4 would start at (4-1)*10 = 30 &gt;= 23. It then
    /// refills the existing clones and updates the dots.
    /// </summary>
    private void SetPage(int page)
    {
        if((page-1) * 10 >= rewardList.Count || page < 1)
        {
            return;
        }
        _page = page;
        ChangePage();
        InitPage();
    }
    private void ShowLastPage(GameObject go)
    {
        SetPage(_page - 1);
    }

    private void ShowNextPage(GameObject go)
    {
        SetPage(_page + 1);
    }
    /// <summary>
    /// Acts only on ten-draws. The advanced type shows the privilege arrows and six dot pairs,
    /// lighting the pair that matches _page. Other ten-draws hide both, and one or six draws leave
    /// them untouched.
    /// </summary>
    private void InitPage()
    {
        if (lotteryType == GambleService.ELotteryType.TEN)
        {
           if (gambleType == GambleService.EGambleType.ADVANCED)
            {
                rewardGo.transform.Find("Privilege").gameObject.SetActive(true);
                rewardGo.transform.Find("Points").gameObject.SetActive(true);
                // Dots run from 1 to 6, so a page above six lights none.
                for(int i = 1; i < 7; i++)
                {
                    bool isVisible = i == _page;
                    rewardGo.transform.Find("Points/light" + i).gameObject.SetActive(isVisible);
                    rewardGo.transform.Find("Points/point" + i).gameObject.SetActive(!isVisible);
                }
            }
           else
            {
                rewardGo.transform.Find("Privilege").gameObject.SetActive(false);
                rewardGo.transform.Find("Points").gameObject.SetActive(false);
            }
        }
    }
    /// <summary>
    /// Reuses the existing CellClone objects instead of spawning new ones. It fills the first
    /// _showList.Count slots and hides the rest; page 3 of 23 rewards fills clones 1 to 3 and hides
    /// clones 4 to 10. Slots without a clone are skipped.
    /// </summary>
    private void ChangePage()
    {
        _showList.Clear();
        for (int i = (_page - 1) * 10; i < _page * 10; i++)
        {
            if (i < rewardList.Count)
            {
                _showList.Add(rewardList[i]);
            }
        }
        for (int i = 0; i < _showList.Count; i++)
        {
            string path = "Grid/CellClone" + (i + 1);
            GameObject itemGo = rewardGo.FindCom(path);
            if (itemGo == null) continue;

            GambleService.GambleRewardData rewardData = _showList[i];
            itemGo.SetVisible(true);
            UIGambleRewardItem.ShowRewardItem(itemGo, rewardData, gambleType);
        }
        for (int i = _showList.Count; i < 10; i++)
        {
            GameObject extraGo = rewardGo.FindCom("Grid/CellClone" + (i + 1));
            if (extraGo != null)
            {
                extraGo.SetVisible(false);
            }
        }
    }

    /// <summary>
    /// For an advanced ten-draw, shows the next page if one exists and calls itself again after 0.5
    /// seconds; otherwise it brings the panels back. With 23 rewards: page 2 at once, page 3 half a
    /// second later, then the panels.
    /// </summary>
    private void AutoPage()
    {
       if(gambleType == GambleService.EGambleType.ADVANCED&&lotteryType == GambleService.ELotteryType.TEN)
        {
            int page = _page + 1;
            if ((page - 1) * 10 >= rewardList.Count || page < 1)
            {
                SetPanels(true);
            }
            else
            {
                SetPage(page);
                GameFramework.TimerManager.Instance.CallDelay(0.5f, AutoPage, null);
            }
        }
        
    }
    /// <summary>
    /// Same page check as SetPage, then rebuilds the drop-in clones the way ShowRewards does. It
    /// neither hides panels nor starts a draw effect, and on finish it hides the mask and calls
    /// AutoPage.
    /// </summary>
    private void AutoPageTween(int page)
    {
        if ((page - 1) * 10 >= rewardList.Count || page < 1)
        {
            return;
        }
        _page = page;
        _showList.Clear();
        for (int i = (_page - 1) * 10; i < _page * 10; i++)
        {
            if (i < rewardList.Count)
            {
                _showList.Add(rewardList[i]);
            }
        }
        int inden = _showList.Count;
        var actions = new Action[inden];
        for (int i = 0; i < inden; i++)
        {
            GameObject itemGo = rewardGo.FindCom("Grid/Cell" + (i + 1));
            if (itemGo == null) continue;

            GambleService.GambleRewardData rewardData = _showList[i];
            int curIndex = i;
            actions[i] = () =>
            {
                //先移除old go
                string itemName = "CellClone" + (curIndex + 1);
                GameObject oldClone = itemGo.parent().FindCom(itemName);
                if (oldClone != null)
                {
                    GameObject.DestroyImmediate(oldClone);
                }

                GameObject go = itemTemplate.CloneGO(itemGo.parent(), true);
                TweenPosition[] components = go.GetComponents<TweenPosition>();
                // Same offset alignment as in ShowRewards.
                Vector3 offset = itemGo.transform.localPosition - components[components.Length - 1].to;

                foreach (TweenPosition tp in components)
                {
                    tp.from += offset;
                    tp.to += offset;
                }
                go.transform.position += offset;
                itemGo.GetAllChild().ForEachDo(ch => GameObject.DestroyImmediate(ch));
                itemGo.SetVisible(false);
                itemGo = go;
                //重命名
                go.name = itemName;

                itemGo.SetVisible(true);
                GameFramework.SoundManager.Instance.PlayEffectSound("Assets/Sounds/UI/UI_GambleGetItem.mp3", true);
               UIGambleRewardItem.ShowRewardItem(itemGo, rewardData, gambleType);
            };
        }
        Action finishedCallback = () =>
        {
            MultiTasks.AsynUITask.Run(1.5f, () =>
            {
                GameDebug.LogWithFormat(GameDebug.LogLevel.NONE, "finished showing gamble reward list");
                UIGambleMask.HideView();
                AutoPage();
            });
        };
        UIGambleMask.Show(0f);
        MultiTasks.DelayTween.StartDelay(gambleRewardView.gameObject, dropFreq + dropFreq * inden, finishedCallback, actions);
        InitPage();
    }
    #endregion
}
