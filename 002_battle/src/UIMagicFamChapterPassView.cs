/*
 * Shows the chapter-cleared window in two stages. UpdateView fills the tip text and reward grid,
 * hides the description, tip, reward list and confirm button, and starts the title animation.
 * After a 1.5 second coroutine delay the background scale tween plays, and its finish callback
 * reveals the hidden nodes again. The confirm button is also the close button, so the window can
 * only be closed after the tween ends.
 */
using System.Collections;
using System.Collections.Generic;
using GameFramework;
using UnityEngine;

public class UIMagicFamChapterPassView : UIBaseView
{
    #region key

    private const string path = "Assets/UIPrefab/MainCity/Common/Part_RewardItem.prefab";

    #endregion

    #region Element

    private Transform me;

    private GameObject m_table;
    private UIGrid table;

    private GameObject closeObject;
    private UILabel tipLabel;

    #endregion

    #region animatior

    private Animator PassAnimator;

    private GameObject labelDes;
    private GameObject labelTip;
    private GameObject rewardsScroll;
    private GameObject sureBtn;

    private bool IsPlayAnimator = false;
    
    #endregion

    #region TweenScale

    private TweenScale bgTween;

    #endregion

    private List<PartRewardItem> items = new List<PartRewardItem>();

    #region outer method

    public static UIMagicFamChapterPassView show(System.Action<UIMagicFamChapterPassView> recoverEvent)
    {
        UIMagicFamChapterPassView chapterView =
            UIManager.Instance.ShowView<UIMagicFamChapterPassView>(ViewID.UI_MagicPassChapter);
        recoverEvent(chapterView);
       
        return chapterView;
    }

    #endregion



    #region base

    protected override void InitViewProperty()
    {
        base.InitViewProperty();
        SetNormalViewProperty();
        ShowMode = UIViewShowMode.ExtenalStandalone;
    }


    public void SetHideEvent(System.Action<UIMagicFamChapterPassView> action)
    {
        UIEventListener.Get(closeObject).onClick = (GameObject a) => { action(this); };
    }

    protected override void InitData(ViewData viewData)
    {
        base.InitData(viewData);
    }


    protected override void OnBindViewElements()
    {
        //UI元素绑定
        base.OnBindViewElements();

        //动画
        PassAnimator = transform.Find("ZiTi").GetComponent<Animator>();
        // Kept off until UpdateView so the title animation does not play before the data is set.
        PassAnimator.enabled = false;

        me = transform.Find("offset");

        labelDes = me.Find("Label_1").gameObject;
        labelTip = me.Find("Label_2").gameObject;
        rewardsScroll = me.Find("ScrollView").gameObject;
        sureBtn = me.Find("BtnReward").gameObject;

        // Same node as labelDes, so the text set here is hidden and shown together with it.
        tipLabel = me.Find("Label_1").GetComponent<UILabel>();
        // Same node as sureBtn, so the click handler from SetHideEvent can only fire once
        // PlayTweenFinish reactivates it.
        closeObject = me.Find("BtnReward").gameObject;
        m_table = me.Find("ScrollView/Grid").gameObject;
        table = m_table.GetComponent<UIGrid>();

        bgTween = me.Find("BG").GetComponent<TweenScale>();
        // Disabled so the tween does not run on its own; PlayTweenScale enables and restarts it.
        bgTween.enabled = false;
    }
    #endregion



    public void UpdateView(string chapterName, List<TagItemInfo> data)

    {
        // The tip is built from config text 1004, the chapter name, config text 1005, the name
        // again and a fixed literal suffix.
        tipLabel.text = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("1004").Text + chapterName
                + ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("1005").Text + chapterName + "了哦";

        if (null != data)
        {
            for (int i = 0; i < data.Count; ++i)
            {
                //生成奖励列表
                GameObject item = m_table.FindCom("Part_RewardItem_" + i);
                // Existing children are reused by name, so pooled prefabs are only fetched when
                // the grid has fewer items than rewards.
                if (null == item)
                {
                    item = UIPoolManager.Instance.GetUIPrefab(path, ViewID.UI_MainViewNew);
                    UIUtility.AddChildToTarget(m_table, item);
                }
                item.name = "Part_RewardItem_" + i;
                item.SetActive(true);
                PartRewardItem rewardItem = item.GetComponent<PartRewardItem>();
                if (null == rewardItem)
                {
                    rewardItem = item.AddComponent<PartRewardItem>();
                }
                rewardItem.SetData(data[i].itemID, data[i].itemNum, false, true, false, true);

            }
            
            //隐藏多余的
            for (int i = data.Count, count = m_table.transform.childCount; i < count; ++i)
            {
                GameObject item = m_table.FindCom("Part_RewardItem_" + i);
                if (null != item)
                {
                    item.SetActive(false);
                }
            }
            table.repositionNow = true;
        }
        labelDes.SetActive(false);
        labelTip.SetActive(false);
        rewardsScroll.SetActive(false);
        sureBtn.SetActive(false);
        //播放动画
        PassAnimator.enabled = true;
        PassAnimator.Play("biaoti");

        // The string overload of StartCoroutine finds PlayTween by name, so renaming that method
        // breaks the delayed tween without a compile error.
        StartCoroutine("PlayTween");
    }

    //IEnumerator 迭代器
    IEnumerator PlayTween()
    {
        yield return new WaitForSeconds(1.5f);
        PlayTweenScale();
    }

    private void PlayTweenScale()
    {
        bgTween.enabled = true;
        bgTween.ResetToBeginning();
        bgTween.PlayForward();
        // The finish callback is set on every play, and PlayTweenFinish is what brings the hidden
        // nodes back.
        bgTween.SetOnFinished(PlayTweenFinish);
    }

    private void PlayTweenFinish()
    {
        //底部遮罩 结束后 相关隐藏节点
        labelDes.SetActive(true);
        labelTip.SetActive(true);
        rewardsScroll.SetActive(true);
        sureBtn.SetActive(true);

    }

}
