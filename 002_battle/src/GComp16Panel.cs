/*
 * Drives the 16-team bracket panel. Init finds the child objects once, attaching a slot view to
 * each bracket box and collecting the light objects. UpdateView then repaints everything from one
 * GCompMainViewData. Each slot view is given a fixed bracket position, and both the slot views and
 * the lights look up their match by that number through GetMatchByPosition. Init must run before
 * UpdateView, because the update steps use the list, the dictionary and the champion references it
 * fills.
 */
using GameFramework;
using System.Collections.Generic;
using UnityEngine;

#region 组件定义

public class GComp16Panel : MonoBehaviour
{
    private UILabel labelChampion;

    private GameObject fxChampion;

    /// <summary>
    /// Slot views in bracket order. The index plus one becomes each view's Position, so the add
    /// order below decides which match each box shows.
    /// </summary>
    private List<IGCompTwoSide> twoSideList = new List<IGCompTwoSide>();

    /// <summary>
    /// Light objects keyed by the tag that GetMatchTag builds, such as "3_A" or "14".
    /// </summary>
    private Dictionary<string, GameObject> lightDict = new Dictionary<string, GameObject>();
    
    public void Init()
    {
        InitTwoSideList();
        InitLights();
        InitChampionInfo();

    }

    private void InitChampionInfo()
    {
        labelChampion = gameObject.FindCom("Champion/Name").GetComponent<UILabel>();
        fxChampion = gameObject.FindCom("Champion/fx_guanjun");
    }

    private void InitTwoSideList()
    {
        // Left groups take positions 1-4, right groups 5-8, the four state boxes 9-12 and the two
        // centre groups 13-14.
        for (int i = 1; i <= 4; i++)
        {
            GCompTwoSide twoSide = gameObject.FindCom("LeftPanel/Group" + i).AddComponent<GCompTwoSide>();
            twoSideList.Add(twoSide);
        }

        for (int i = 1; i <= 4; i++)
        {
            GCompTwoSide twoSide = gameObject.FindCom("RightPanel/Group" + i).AddComponent<GCompTwoSide>();
            twoSideList.Add(twoSide);
        }

        GCompTwoSide2 leftTwoSideT = gameObject.FindCom("LeftPanel/StateTop").AddComponent<GCompTwoSide2>();
        GCompTwoSide2 leftTwoSideD = gameObject.FindCom("LeftPanel/StateBottem").AddComponent<GCompTwoSide2>();
        GCompTwoSide2 rightTwoSideT = gameObject.FindCom("RightPanel/StateTop").AddComponent<GCompTwoSide2>();
        GCompTwoSide2 rightTwoSideD = gameObject.FindCom("RightPanel/StateBottem").AddComponent<GCompTwoSide2>();

        twoSideList.Add(leftTwoSideT);
        twoSideList.Add(leftTwoSideD);
        twoSideList.Add(rightTwoSideT);
        twoSideList.Add(rightTwoSideD);

        GCompTwoSide cGroup1 = gameObject.FindCom("Center/Group1").AddComponent<GCompTwoSide>();
        GCompTwoSide cGroup2 = gameObject.FindCom("Center/Group2").AddComponent<GCompTwoSide>();
        twoSideList.Add(cGroup1);
        twoSideList.Add(cGroup2);

        // Init runs on each view before its Position is set. The 14 views get positions 1 to 14 in
        // the order they were added.
        for (int i = 0; i < twoSideList.Count; i++)
        {
            twoSideList[i].Init();
            twoSideList[i].Position = (i + 1);
        }
    }

    private void InitLights()
    {
        // Positions 1-12 have one light per side, keyed "n_A" and "n_B". Positions 13-16 have a
        // single light keyed by the number alone.
        for (int i = 1; i <= 16; i++)
        {
            if (i <= 12)
            {
                lightDict.Add(string.Format("{0}_A", i), gameObject.FindCom(string.Format("Lights/{0}_A", i)));
                lightDict.Add(string.Format("{0}_B", i), gameObject.FindCom(string.Format("Lights/{0}_B", i)));
            }
            else
            {
                lightDict.Add(i.ToString(), gameObject.FindCom(string.Format("Lights/{0}", i)));
            }
        }
    }

    public void UpdateView(GCompMainViewData viewData)
    {
        UpdateTwoSideList(viewData);
        UpdateLights(viewData);
        UpdateChampionGroup(viewData);
    }

    private void UpdateTwoSideList(GCompMainViewData viewData)
    {
        for (int i = 0; i < twoSideList.Count; i++)
        {
            IGCompTwoSide twoSide = twoSideList[i];
            twoSide.UpdateView(viewData.GetMatchByPosition(twoSide.Position));
        }
    }

    private void UpdateLights(GCompMainViewData viewData)
    {
        // All lights are switched off first, so a light from an earlier update does not stay lit
        // when its match no longer qualifies.
        foreach (var pair in lightDict)
        {
            pair.Value.SetActive(false);
        }

        for (int i = 1; i <= 16; i++)
        {
            string lightTag = GetMatchTag(viewData.GetMatchByPosition(i));

            // The key check drops tags that have no light object, such as "5" when the match at
            // position 5 finished with a top type other than None or Top8.
            if (!string.IsNullOrEmpty(lightTag) && lightDict.ContainsKey(lightTag))
            {
                lightDict[lightTag].SetActive(true);
            }
        }
    }

    private string GetMatchTag(GCompMatchData aMatch)
    {
        if (aMatch == null)
        {
            return string.Empty;
        }

        // Only finished matches produce a tag; unfinished or missing ones return empty. For
        // example, a finished None or Top8 match at position 7 won by side B gives "7_B", while
        // any other finished top type gives just "7".
        if (aMatch.CurStatus == GCompEventsStatus.Finish)
        {
            if (aMatch.TopType == GCompMatchTopType.None || aMatch.TopType == GCompMatchTopType.Top8)
            {
                return string.Format("{0}_{1}", aMatch.Position, aMatch.WinnerIsA ? "A" : "B");
            }
            else
            {
                return aMatch.Position.ToString();
            }
        }

        return string.Empty;
    }

    private void UpdateChampionGroup(GCompMainViewData viewData)
    {
        var group = viewData.GetChampionGroup();
        // With no champion group yet, the label shows config text 528 and the effect is hidden.
        if (group == null)
        {
            labelChampion.text = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("528").Text;
        }
        else
        {
            labelChampion.text = group.GroupName;
        }

        fxChampion.SetActive(group != null); //设置特效是否显示
    }
}

#endregion
