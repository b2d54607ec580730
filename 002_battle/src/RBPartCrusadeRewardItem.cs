/*
 * One reward category row: a title and a grid of item icons with counts. The row Part_reward_0
 * already in the prefab is the template. Extra rows are cloned from it and named by index, and
 * rows beyond the current list are hidden.
 */
using System.Collections.Generic;
using UnityEngine;
using GameFramework;

public class RBPartCrusadeRewardItem : MonoBehaviour
{
    private GameObject m_Grid;
    private UIGrid grid;
    private GameObject temp;
    private UILabel m_TitleLabel;
    private string m_ItemName = "Part_reward_{0}";
    private void Awake()
    {
        var root = gameObject;
        m_Grid = root.FindCom("RewardTable");
        grid = m_Grid.GetComponent<UIGrid>();
        temp = m_Grid.FindCom("Part_reward_0");
        m_TitleLabel = root.FindThenScript<UILabel>("Name");
    }

    public void ShowItem(string title, List<TagItemInfo> rewards)
    {
        m_TitleLabel.text = title;
        UpdateRewardList(rewards);
    }

    private void UpdateRewardList(List<TagItemInfo> rewards)
    {
        // rewards must not be null; SetViewData only adds non-null lists.
        int size = rewards.Count;
        for (int i = 0; i < size; i++)
        {
            string goName = string.Format(m_ItemName, i);
            GameObject item = m_Grid.FindCom(goName);
            if (null == item )
            {
                item = UIUtility.AddChildToTarget(m_Grid, temp.CloneGO(true), false, ViewID.Invaild);
                item.name = goName;
            }
            GameUtil.LoadItemIcon(item.FindThenScript<UITexture>("Sprite"), rewards[i].itemID, ViewID.Invaild);
            item.FindThenScript<UILabel>("Label").text = "X " +rewards[i].itemNum;
            item.SetActive(true);
        }
        // Hides rows from the reward count up to childCount - 1. For example, 2 rewards among 4
        // rows hides Part_reward_2 and Part_reward_3.
        for (int i = m_Grid.transform.childCount, j = size; j < i; j++)
        {
            string goName = string.Format(m_ItemName, j);
            GameObject item = m_Grid.FindCom(goName);
            if (null != item)
            {
                item.SetActive(false);
            }
        }
        grid.repositionNow = true;
    }
}
