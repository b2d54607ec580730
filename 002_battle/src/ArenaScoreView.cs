/*
 * Lists every arena score threshold from CONFIG_arena with its rewards, shows the current score
 * and rules, and offers a one-key claim. OnBindViewElements clones one ArenaScoreItem per config
 * entry and names each by its key. UpdateView later reads those names back as ids, compares each
 * threshold with the score and the claimed ids, and scrolls toward the first claimable row. The
 * haveFinish flag, set by UpdateView, decides both the one-key button colour and whether clicking
 * it sends a request.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Task;
using Arena;
using GameFramework;
using UnityEngine;
using UnityEngine.Events;
using MultiTasks;

public class ArenaScoreView : UIBaseView
{
    static public ArenaScoreView Show(ViewData viewData = null)
    {
        UIManager.Instance.ShowView<ArenaScoreView>(ViewID.ArenaScoreView, viewData);
        return uiManager.GetView(ViewID.ArenaScoreView) as ArenaScoreView;
    }

    protected override void OnHideView(Action callbackAction)
    {
        base.OnHideView(callbackAction);
    }

    private UILabel labelTip;
    private UILabel labelScore;
    private UILabel labelRule;
    private UIButton closeBtn;
    private UIGrid grid;
    private List<ArenaScoreItem> items = new List<ArenaScoreItem>();
    private UIScrollView scrollView;
    private UISlider slider;
    private UIButton btnFastGet;

    protected override void OnBindViewElements()
    {
        base.OnBindViewElements();
        labelTip = gameObject.FindThenScript<UILabel>("offset/LabelTip");
        labelScore = gameObject.FindThenScript<UILabel>("offset/Jifen/Jifen");
        labelRule = gameObject.FindThenScript<UILabel>("offset/LabelRule");
        grid = gameObject.FindThenScript<UIGrid>("offset/Scroll View/Grid");
        scrollView = gameObject.FindThenScript<UIScrollView>("offset/Scroll View");
        slider = scrollView.GetComponent<UISlider>();
        closeBtn = gameObject.FindThenScript<UIButton>("offset/BtnClose");
        UIUtility.SetButtonEventDelegate(closeBtn, () => { uiManager.CloseView(ID); }, true);
        GameObject gridTrans = gameObject.FindCom("offset/Scroll View/Grid");
        GameObject itemGameObject = gameObject.FindCom("offset/Scroll View/Item");
        var first = false;
        var count = 0;
        // Rows are created in config enumeration order, and UpdateView's index and slider offset
        // refer to that order; only the first created row gets first = true.
        foreach (CONFIG_arena.arenaScore item in CONFIG_arena.arenaScore.Values())
        {
            GameObject itemGo;
            ArenaScoreItem ArenaScoreItem;
            first = false;
            
            // Each row clones the template item object, is parented to the grid and is activated
            // further down.
            itemGo = UIUtility.AddChildToTarget(gridTrans, UnityEngine.Object.Instantiate(itemGameObject));
            ArenaScoreItem = itemGo.AddComponent<ArenaScoreItem>();
            if (count == 0)
            {
                first = true;
            }
            count++;
            if (ArenaScoreItem == null)
            {
                continue;
            }
            itemGo.SetActive(true);
            ArenaScoreItem.SetData(item, first);
            // Setting the component's name renames its GameObject; UpdateView runs int.Parse on
            // this name, so config keys must be integer strings.
            ArenaScoreItem.name = item.key.ToString();
            items.Add(ArenaScoreItem);
        }

        CONFIG_arena.arenaInfo arenaLaw = CONFIG_arena.arenaInfo.GetByKey("1");
        if (arenaLaw != null)
        {
            // The rule template's first placeholder takes winScore and its second takes failScore.
            labelRule.text = string.Format(ChineseCfgHelper.instance.GetString("ArenaScoreRule_Tip"), arenaLaw.winScore,arenaLaw.failScore);
        }
        labelTip.text = ChineseCfgHelper.instance.GetString("ArenaScore_Tip");

        btnFastGet = gameObject.FindCom("offset/BtnFastGet").GetComponent<UIButton>();
        EventDelegate.Add(btnFastGet.onClick, ClickFastGetEvent);
    }

    /// <summary>
    /// True when at least one row is claimable; it starts true, so the button sends a request
    /// before the first UpdateView.
    /// </summary>
    bool haveFinish = true;

    /// <summary>
    /// With claimable rows, sends the one-key arena claim and, in its callback, requests the arena
    /// score again; otherwise it only shows a tip text.
    /// </summary>
    void ClickFastGetEvent()
    {
        GameDebug.Log(ICfgHelper<CodeChineseHelper,CodeChineseCfg>.instance.GetCfg("332").Text);
        if (haveFinish)
        {
            NetMsg_OneKeyReward.SendOneKeyRewardMsg(OneKeyRewardType.Arena, () =>
            {
                NetMsg_Arena.SendArenaScore();
            });
        }
        else
        {
            UIMsgTips.Show(ICfgHelper<CodeChineseHelper,CodeChineseCfg>.instance.GetCfg("333").Text);
        }
    }

    protected override void InitViewProperty()
    {
        base.InitViewProperty();

        SetPopupViewProperty();
        ColliderEvent = null;
    }

    /// <summary>
    /// Hides the one-key button below the level from GetPublicDataValueById(23); otherwise it tints
    /// the default, pressed and hover colours white when something is claimable and magenta when
    /// not.
    /// </summary>
    void CheckOneKeyOpen()
    {
        int arenaOpenLv =
            ICfgHelper<PublicDataCfgHelper, PublicDataCfg>.instance.GetPublicDataValueById(23);
        if (NSGameData.GameData.MainRole.Level < arenaOpenLv)
        {
            btnFastGet.gameObject.SetActive(false);
        }
        else
        {
            btnFastGet.gameObject.SetActive(true);
            if (haveFinish)
            {
                btnFastGet.defaultColor = Color.white;
                btnFastGet.pressed = Color.white;
                btnFastGet.hover = Color.white;
            }
            else
            {
                btnFastGet.defaultColor = Color.magenta;
                btnFastGet.pressed = Color.magenta;
                btnFastGet.hover = Color.magenta;
            }
        }
    }

    /// <summary>
    /// rewards holds the ids already claimed. A row is reached when its threshold is at most score,
    /// and it is claimable when reached and not yet claimed. Example: keys 1 to 3 with thresholds
    /// 100, 200, 300, score 250 and claimed {1}: row 1 is claimed, row 2 claimable and row 3 not
    /// reached.
    /// </summary>
    public void UpdateView(int score, List<int> rewards)
    {
        haveFinish = false;
        labelScore.text = score.ToString();

        ArenaScoreItem item;
        CONFIG_arena.arenaScore data;
        int id;
        int index = -1;
        for (int i = 0, max = items.Count; i < max; i++)
        {
            var arenaFinish = false;
            item = items[i];
            if (item == null)
            {
                continue;
            }
            item.Reset();
            id = int.Parse(item.name);
            data = item.GetData();
            if (data == null)
            {
                continue;
            }
            // index keeps the first claimable row in list order.
            if (index == -1 && data.score <= score && !rewards.Contains(id))
            {
                index = i;
            }
            if (data != null && data.score <= score)
            {
                if (!rewards.Contains(id))
                {
                    arenaFinish = true;
                }
                item.UpdateItem(id, arenaFinish);
                if (arenaFinish)
                {
                    haveFinish = true;
                }
            }
        }

        grid.repositionNow = true;
        scrollView.ResetPosition();
        // The scroll fraction divides by the row count minus 3: with 10 rows and index 4, offset =
        // 4 / 7, about 0.57. Requiring more than 3 rows keeps the divisor positive.
        if (index != -1 && slider != null && items.Count > 3)
        {
            float offset = (float)index / (items.Count-3);
            // The slider value is assigned through AsynUITask.Run rather than directly, after the
            // grid has been flagged for reposition and the scroll reset.
            AsynUITask.Run(()=>
            {
                slider.value = offset;
            });
        }
        CheckOneKeyOpen();
    }
}
