/*
 * Shows a single audition ranking row. Init must run once to bind its child labels and markers;
 * UpdateView then fills them from a GCompGroupInfo.
 */
using UnityEngine;

public class GCompAudutionItem : MonoBehaviour
{
    private UILabel labelRank;
    private UILabel labelGroupName;
    private UILabel labelFighting;
    private GameObject upGO;
    private GameObject downGO;

    public void Init()
    {
        labelRank = gameObject.FindCom("RankLabel").GetComponent<UILabel>();
        labelGroupName = gameObject.FindCom("GroupName").GetComponent<UILabel>();
        labelFighting = gameObject.FindCom("Fighting").GetComponent<UILabel>();
        upGO = gameObject.FindCom("Up");
        downGO = gameObject.FindCom("Down");
    }

    public void UpdateView(GCompGroupInfo groupInfo)
    {
        labelRank.text = groupInfo.Rank.ToString();
        labelGroupName.text = groupInfo.GroupName;
        labelFighting.text = groupInfo.Power.ToString();
        // A positive UpNum shows the up marker and a negative one shows the down marker; zero
        // hides both.
        upGO.SetActive(groupInfo.UpNum > 0);
        downGO.SetActive(groupInfo.UpNum < 0);
    }
}
