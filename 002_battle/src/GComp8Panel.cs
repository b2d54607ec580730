/*
 * Drives the 8-team bracket panel the same way as the 16-team panel, with fewer slots and lights,
 * plus a press tip on the champion box. Init attaches the slot views and registers the lights and
 * the champion press handler. UpdateView repaints the slots, lights and champion from
 * GCompMainViewData. The champion group found during each update is kept in a field so the press
 * handler can show its info later.
 */
using GameFramework;
using System.Collections.Generic;
using UnityEngine;


#region 组件定义

public class GComp8Panel : MonoBehaviour
{
    private UILabel labelChampion;

    private GameObject fxChampion;

    private GameObject championGO;

    /// <summary>
    /// Set on every UpdateView and read by ShowTipsGroup. It is null while GetChampionGroup finds
    /// no group.
    /// </summary>
    private GCompGroupInfo championGroupInfo;

    /// <summary>
    /// Order matters here: the index plus one becomes each view's Position.
    /// </summary>
    private List<IGCompTwoSide> twoSideList = new List<IGCompTwoSide>();

    private Dictionary<string, GameObject> lightDict = new Dictionary<string, GameObject>();

    public void Init()
    {
        InitTwoSideList();
        InitLights();
        InitChampionInfo();
    }

    public void UpdateView(GCompMainViewData viewData)
    {
        UpdateTwoSideList(viewData);
        UpdateLights(viewData);
        UpdateChampionGroup(viewData);
    }

    private void UpdateChampionGroup(GCompMainViewData viewData)
    {
        var group = viewData.GetChampionGroup();
        // Stored before the null check, so pressing the champion box while no champion group
        // exists shows nothing.
        championGroupInfo = group;
        if (group == null)
        {
            labelChampion.text = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("528").Text;
        }
        else
        {
            labelChampion.text = group.GroupName;
        }

        fxChampion.gameObject.SetActive(group != null); //设置特效是否显示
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
        foreach (var pair in lightDict)
        {
            pair.Value.SetActive(false);
        }

        // Only positions 1-8 are checked, matching the eight slot views and the keys in lightDict.
        for (int i = 1; i <= 8; i++)
        {
            string lightTag = GetMatchTag(viewData.GetMatchByPosition(i));

            // Tags with no light object, such as "6_A" from a Top8 match at position 6, are
            // skipped.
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

        // Only Top8 splits by side here. A finished Top8 match at position 2 won by A gives "2_A",
        // and any other finished top type at position 6 gives "6".
        if (aMatch.CurStatus == GCompEventsStatus.Finish)
        {
            if (aMatch.TopType == GCompMatchTopType.Top8)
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

    private void InitLights()
    {
        for (int i = 1; i <= 8; i++)
        {
            // Positions 1-4 get side lights "n_A" and "n_B". Positions 5-8 get a single light
            // keyed by the number.
            if (i <= 4)
            {
                lightDict.Add(string.Format("{0}_A", i), gameObject.FindCom(string.Format("Lights/{0}_A", i)));
                lightDict.Add(string.Format("{0}_B", i), gameObject.FindCom(string.Format("Lights/{0}_B", i)));
            }
            else
            {
                lightDict.Add(""+ i, gameObject.FindCom(string.Format("Lights/{0}", i)));
            }
        }
    }

    private void InitChampionInfo()
    {
        labelChampion = gameObject.FindCom("CenterPanel/Champion/Name").GetComponent<UILabel>();
        fxChampion = gameObject.FindCom("CenterPanel/Champion/fx_guanjun");
        championGO = gameObject.FindCom("CenterPanel/Champion");

        // NGUI fires onPress on press with true and on release with false, so ShowTipsGroup opens
        // the tip on press and hides it on release.
        UIEventListener.Get(championGO).onPress = ShowTipsGroup;
    }

    private void ShowTipsGroup(GameObject go, bool state)
    {
        if (state)
        {
            // No tip is shown when there is no champion group or its id is empty; a release still
            // calls HideView.
            if (championGroupInfo == null || string.IsNullOrEmpty(championGroupInfo.GroupId))
            {
                return;
            }
            GCompGroupInfoLogic.Instance.ShowView(go, championGroupInfo);
        }
        else
        {
            GCompGroupInfoLogic.Instance.HideView();
        }
    }

    private void InitTwoSideList()
    {
        // Left groups take positions 1-2, right groups 3-4, the left and right state boxes 5-6 and
        // the centre groups 7-8.
        for (int i = 1; i <= 2; i++)
        {
            GCompTwoSide twoSide = gameObject.FindCom("LeftPanel/Group" + i).AddComponent<GCompTwoSide>();
            twoSideList.Add(twoSide);
        }

        for (int i = 1; i <= 2; i++)
        {
            GCompTwoSide twoSide = gameObject.FindCom("RightPanel/Group" + i).AddComponent<GCompTwoSide>();
            twoSideList.Add(twoSide);
        }

        GCompTwoSide2 leftTwoSide = gameObject.FindCom("LeftPanel/StateLeft").AddComponent<GCompTwoSide2>();
        GCompTwoSide2 rightTwoSide = gameObject.FindCom("RightPanel/StateRight").AddComponent<GCompTwoSide2>();

        twoSideList.Add(leftTwoSide);
        twoSideList.Add(rightTwoSide);

        for (int i = 1; i <= 2; i++)
        {
            GCompTwoSide centerGroup = gameObject.FindCom("CenterPanel/Group" + i).AddComponent<GCompTwoSide>();
            twoSideList.Add(centerGroup);
        }

        for (int i = 0; i < twoSideList.Count; i++)
        {
            twoSideList[i].Init();
            twoSideList[i].Position = (i + 1);
        }
    }
}

#endregion
