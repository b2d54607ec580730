/*
 * A popup that lists reward items parsed from a comma-separated string and runs a callback when
 * its confirm button is pressed. Show packs the rewards string, title type, callback and close
 * flag into an ArrayList in that order, and InitData unpacks them by index, so the two must stay
 * in step. Each entry has the form "id_count". Entries with fewer than two parts, or with id 4,
 * are skipped, and a non-numeric part throws from int.Parse. Icons are added to the grid on
 * refresh and returned to the common pool when the view hides.
 */
using UnityEngine;
using System.Collections;
using System;
using GameFramework;

public class UIGetReward : UIBaseView
{
	private static UIGetReward view;
	UIGrid grid;
    UISprite title;
    System.Action getReward;
    bool bClose;

    protected override void OnBindViewElements()
    {
        base.OnBindViewElements();

        grid = transform.Find("Grid").GetComponent<UIGrid>();
        title = transform.Find("Biaoti/ZiTi").GetComponent<UISprite>();
		UIButton btnOk = transform.Find("BtnReward").GetComponent<UIButton>();
        // The callback runs first; the view then closes only if bClose was set in Show.
        btnOk.SetClickEvent(()=> {
            if (getReward != null) {
                getReward();
            }
            if (bClose)
            {
                HideView();
            }
        });
    }

    void RefreshView(string[] rewards)
    {
        foreach (var v in rewards)
        {
            string[] reward = v.Split('_');
            if (reward.Length < 2)
                continue;
            int id = int.Parse(reward[0]);
            if (id == 4)
                continue;
            int num = int.Parse(reward[1]);
            PartItemIcon icon = PartItemIcon.GetItemIcon(grid.transform, active: true, recycle: true);
            icon.SetData(id, num);
            icon.NameActive = true;
        }
        grid.repositionNow = true;
    }

    protected override void OnHideView(System.Action callbackAction)
    {
        base.OnHideView(callbackAction);
        GameUtil.DeleteAllChildrenToCommonPool(grid.transform);
    }

    /// <summary>
    /// Write-only; any type other than Task or GetSuccess leaves the title sprite unchanged.
    /// </summary>
    eRewardType type
    {
        set
        {
            switch (value)
            {
                case eRewardType.Task:
                    title.spriteName = "ZT_RenWuJiangLi";
                    break;
                case eRewardType.GetSuccess:
                    title.spriteName = "ZT_LingQuChengGong";
                    break;
            }
        }
    }

    protected override void InitData(GameFramework.ViewData viewData)
    {
        base.InitData(viewData);
        ArrayList d = viewData.data as ArrayList;
        RefreshView(d[0].ToString().Split(','));
        type = (eRewardType)d[1];
        getReward = d[2] as Action;
        // The unboxing cast needs d[3] to be the bool that Show added, otherwise it throws.
        bClose = (bool)d[3];
    }

	public static UIGetReward Show(string rewards, eRewardType type, System.Action getReward, bool bClose = true)
	{
		var ud = new GameFramework.ViewData();
		var d = new ArrayList();
        d.Add(rewards);
        d.Add(type);
        d.Add(getReward);
        d.Add(bClose);
		ud.data = d;
        UIManager.Instance.ShowView<UIGetReward>(ViewID.UIGetReward, ud);
        return uiManager.GetView(ViewID.UIGetReward) as UIGetReward;
	}

	protected override void InitViewProperty ()
	{
		base.InitViewProperty ();
		
		SetPopupViewProperty();	
	}

	/// <summary>
	/// Does nothing for a null or empty value, or when the static view field is not set.
	/// </summary>
	public static void SetButtonLabel(string value)
	{
		if (!string.IsNullOrEmpty(value)){
			
			if(view){
				view.transform.Find("BtnReward/Label").GetComponent<UILabel>().text =value;
			}
		}
	}

	public static void HideView()
	{
		UIManager.Instance.CloseView(ViewID.UIGetReward);
	}
}
