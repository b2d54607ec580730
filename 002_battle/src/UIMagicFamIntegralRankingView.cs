/*
 * Ranking popup that lists players by score, with the viewer's own rank shown below. show opens it
 * without data and hands the view to the callback; UpdateView then takes a
 * UIMagicFamIntegralRankingViewData and redraws the list before the own-rank label.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using GameFramework;
using magicSecret;


public class UIMagicFamIntegralRankingView : UIBaseView
{
    private Transform me;
    private UILabel myRanking;
    private UILabel rankDes;
    private GameObject table;
    private GameObject closeObject;
    static string path = "Assets/UIPrefab/MainCity/MagicFam/Part_RankItems.prefab";


    public UIMagicFamIntegralRankingView()
    {
    }

    public static UIMagicFamIntegralRankingView show(Action<UIMagicFamIntegralRankingView> viewOpenEvent)
    {
        UIMagicFamIntegralRankingView view = UIManager.Instance.ShowView<UIMagicFamIntegralRankingView>(ViewID.UI_MagicRank, null, null);
        viewOpenEvent(view);
        return view;
    }

    protected override void InitViewProperty()
    {
        base.InitViewProperty();

        SetPopupViewProperty();
    }

    public void SetHideEvent(Action<UIMagicFamIntegralRankingView> action)
    {
        UIEventListener.Get(closeObject).onClick = delegate (GameObject a)
        {
            action(this);
        };
    }


    protected override void OnBindViewElements()
    {
        base.OnBindViewElements();

        me = this.transform.Find("offset");
        closeObject = me.Find("CloseBtn").gameObject;
        myRanking = me.Find("MyRank").GetComponent<UILabel>();
        table = me.Find("Scroll View/Table").gameObject;
    }


    public void UpdateView(UIMagicFamIntegralRankingViewData data)
    {
        updateList(data.rankInfos);
        updatemyRanking(data.myRanking);
    }

    private void updateList(List<magicSecret.MSScoreRankItem> data)
    {
        // childCount is read before any new rows are added, so the hiding loops only reach rows
        // that existed at the start.
        int childCount = table.transform.childCount;
        if (data != null)
        {
            for (int i = 0; i < data.Count; i++)
            {
                // Rows are keyed by the name Part_RankItems_i; existing ones are reused, and new
                // ones come from the UI pool and are renamed so the next call finds them.
                string name = "Part_RankItems_" + i;
                GameObject s = table.FindCom(name);
                if (null == s)
                {
                    s = UIPoolManager.Instance.GetUIPrefab(path, ViewID.UI_MagicRank);
                    UIUtility.AddChildToTarget(table, s);
                }
                s.name = name;
                s.SetActive(true);
                UIMagicFamIntegralRankingItem gift = s.GetComponent<UIMagicFamIntegralRankingItem>();
                if (null == gift)
                {
                    gift = s.AddComponent<UIMagicFamIntegralRankingItem>();
                }
                gift.bindElement();
                // Ranks are one-based: list index 0 is shown as rank 1.
                gift.showItem(i + 1, data[i]);
            }
            // Indices from data.Count upward are hidden, and names with no matching child are
            // skipped by the null check. With 4 entries and 6 children, rows 4 and 5 are hidden.
            for (int i = data.Count; i <= childCount; i++)
            {
                string name = "Part_RankItems_" + i;
                GameObject s = table.FindCom(name);
                if (null != s)
                {
                    s.SetActive(false);
                }
            }
        }
        else
        {
            // A null list hides every row instead of leaving the previous ranking on screen.
            for (int i = 0; i <= childCount; i++)
            {
                string name = "Part_RankItems_" + i;
                GameObject s = table.FindCom(name);
                if (null != s)
                {
                    s.SetActive(false);
                }
            }
        }

        table.GetComponent<UITable>().repositionNow = true;
    }

    void updatemyRanking(int Ranking)
    {
        // A rank of 0 or below shows text 295 instead of a number after the 1020 prefix.
        myRanking.text = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("1020").Text + (Ranking > 0 ? Ranking.ToString() : ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("295").Text);
    }
}
