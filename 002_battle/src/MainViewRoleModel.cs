/*
 * View model for the main-screen role panel. AwakeBase finds its child widgets by name, and
 * SetStar shows the role's star count, growing the pooled star list as needed and hiding extra
 * stars.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class MainViewRoleModel : UIBaseModel
{
    public UITexture Title;
    public UITexture Grade;
    public UILabel Level;
    public UILabel Name;
    public UITable StarTable;
    public Transform Top;
    public Transform Bottom;

    private string starPath = "Assets/UIPrefab/MainCity/Common/Star/PART_Star_L.prefab";
    private List<GameObject> listStars = new List<GameObject>();
    
    protected override void AwakeBase()
    {
        base.AwakeBase();
        Title = FindTransform("Title").GetComponent<UITexture>();
        Grade = FindTransform("Grade").GetComponent<UITexture>();
        Level = FindTransform("Level").GetComponent<UILabel>();
        Name = FindTransform("Name").GetComponent<UILabel>();
        StarTable = FindTransform("StarTable").GetComponent<UITable>();
        Top = FindTransform("Top");
        Bottom = FindTransform("Bottom");
    }
    
    public void SetStar(int num)
    {
		// When more stars are needed, every existing star is shown and new ones come from the UI
		// pool until there are num. Otherwise only the last num stars stay visible: with 5 stars
		// and num 2, indices 3 and 4 are active.
		if(num >= listStars.Count)
        {
            for (var index = 0; index < listStars.Count; index++) {
                listStars[index].SetActive(true);
            }
            for(var i = listStars.Count; i < num; i++)
            {
                var go = GameFramework.UIPoolManager.Instance.GetUIPrefab(starPath, ViewID.UI_MainViewNew);
                go.gameObject.SetActive(true);
                go.transform.parent = StarTable.transform;
                go.transform.localScale = Vector3.one;
                listStars.Add(go);
            }
        }
        else
        {
            for(var index = 0; index < listStars.Count;index++)
            {
                listStars[index].SetActive(index >= listStars.Count - num);
            }
        }
        // StarTable is repositioned after every change so that the visible stars are laid out
        // again.
        StarTable.Reposition();
    }
}
