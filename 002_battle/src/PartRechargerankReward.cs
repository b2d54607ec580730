/*
 * Fills one row of the reward-tier list from an ActivityChargeRankSubCfg. Tiers 1 to 3 show a
 * medal sprite, and other tiers show their rank range as text. The tier's rewards are laid into a
 * UITable by reusing its child cells in order, adding pooled item cells when there are more
 * rewards than children, and hiding the unused rest. The table is then repositioned.
 */
using System.Collections.Generic;
using UnityEngine;
//排行榜   数据展示
public class PartRechargerankReward : MonoBehaviour
{
	public static string prefabPath = "Assets/UIPrefab/MainCity/Activity/Part_RechargerankReward.prefab";
	/// <summary>
	/// Item cell prefab taken from the UI pool for each reward beyond the existing children.
	/// </summary>
	private string itemCell = "Assets/UIPrefab/MainCity/ItemBag/Cell_1.prefab";
	public activityChargeRank.RankItem data
	{
		get;
		set;
	}
	
	void OnDisable()
	{
		
	}

    public void SetData(ActivityChargeRankSubCfg subCfg)
	{
		this.data = data;
		UISprite spRank = transform.Find("RankSprite").GetComponent<UISprite>();
        Transform labRankTrans = transform.Find("RankLabel").transform;
        UILabel labBefore = transform.Find("RankLabel/Before").GetComponent<UILabel>();
        UILabel labMiddle1 = transform.Find("RankLabel/Middle1").GetComponent<UILabel>();
        UILabel labMiddle2 = transform.Find("RankLabel/Middle2").GetComponent<UILabel>();
        UILabel labBack = transform.Find("RankLabel/Back").GetComponent<UILabel>();
        // The tier Id picks the medal: Ids 1, 2 and 3 map to font_1st, font_2nd and font_3rd.
        if (subCfg.Id == 1)
        {
            spRank.spriteName = "font_1st";
        }
        else if (subCfg.Id == 2)
        {
            spRank.spriteName = "font_2nd";
        }
        else if (subCfg.Id == 3)
        {
            spRank.spriteName = "font_3rd";
        }
        else
        {
            labRankTrans.gameObject.SetActive(true);
            spRank.gameObject.SetActive(false);
            int before = subCfg.MinRank;
            int back = subCfg.MaxRank;
            // A range tier such as MinRank 4, MaxRank 10 puts 4 in Before and 10 in Back and hides
            // Middle2. A single-rank tier such as 11–11 hides the range labels and shows 11 in
            // Middle2.
            if (before != back)
            {
                labBefore.text = before.ToString();
                labBack.text = back.ToString();
                labMiddle2.gameObject.SetActive(false);
            }
            else 
            {
                labBefore.gameObject.SetActive(false);
                labBack.gameObject.SetActive(false);
                labMiddle1.gameObject.SetActive(false);
                labMiddle2.gameObject.SetActive(true);
                labMiddle2.text = before.ToString();
            }
        }
        
        UITable tabelItem = transform.Find("Table").GetComponent<UITable>();
        Dictionary<int,int> dictItem = subCfg.Rewards;
        // Counted before any cells are added, so new cells never reach the hide loop below. For
        // example, 4 children and 2 rewards reuse cells 0–1 and hide 2–3, while 4 children and 5
        // rewards reuse all 4 and add one.
        int childCount = tabelItem.transform.childCount;
        Transform itemTable = tabelItem.transform;
        int index = 0;
        foreach (var pair in dictItem)
        {
            int itemId = pair.Key;
            int count = pair.Value;
            GoodsCell cell;
            GameObject go;
            Transform childTf;
            if (childCount > index )
            {
                childTf = itemTable.GetChild(index);
                childTf.gameObject.SetActive(true);
                if (childTf == null)
                {
                    go = GameFramework.UIPoolManager.Instance.GetUIPrefab(itemCell, ViewID.ActivityMain);
                    GameUtil.AddChild(tabelItem.gameObject, go);
                    go.name = "Cell_" + itemId;
                }
                else
                {
                    go = childTf.gameObject;
                }
                cell = new GoodsCell(go);
            }
            else
            {
                go = GameFramework.UIPoolManager.Instance.GetUIPrefab(itemCell,ViewID.FrshAct);
                GameUtil.AddChild(tabelItem.gameObject, go);
                go.name = "Cell_" + itemId;
                cell = new GoodsCell(go);
            }
            tagItemData itemData = new tagItemData();
            itemData.init(itemId);
            itemData.count = count;
            cell.SetData(itemData);
            cell.SetPressShowTips(true, itemId);
            cell.SetSelectStatus(false);
            // Scale 0.65 here, against 0.8 for the rank view's top reward row.
            cell.SetScale(0.65f);
            index++;
        }
        // Any leftover cells from an earlier, larger tier are hidden.
        for (int i = index; i < childCount; i++)
        {
            Transform itemTf = itemTable.GetChild(i);
            itemTf.gameObject.SetActive(false);
        }
        tabelItem.Reposition();
    }
}
