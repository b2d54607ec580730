/*
 * Loads a star-reward strip prefab chosen by the box count and keeps its progress bar, star label
 * and ordered box buttons. UpdateView sets each box's effect, star requirement and sprite from the
 * CopyDataMgr gift states, then fills the star label and progress bar from the map's current and
 * required stars.
 */
using UnityEngine;
using System.Collections.Generic;

public class MapGiftPartView
{  
    private UIProgressBar   m_RewardProgress;
    private GameObject      m_StarInfoPanel;
    private GameObject      m_ViewRoot;

    /// <summary>
    /// Boxes in the order Button1..ButtonN; list position plus one is the box number used by the
    /// gift logic.
    /// </summary>
    private List<GameObject>            m_RewardBox = new List<GameObject>();

    public MapGiftPartView()
    {
    }

    public GameObject GetViewRoot()
    {
        return m_ViewRoot;
    }

    public void SetPosition(Vector2 position)
    {
        m_ViewRoot.transform.localPosition = position;
    }
    public bool Init(int rewardBoxNum)
    {
        // With zero boxes there is no prefab to load, so Init reports failure.
        if(rewardBoxNum == 0)
        {
            return false;
        }
        // Example: 3 boxes load PART_MapGift_3.prefab and look up Button1, Button2 and Button3
        // inside it.
        string name = string.Format("Assets/UIPrefab/MainCity/Copy/Part/PART_MapGift_{0}.prefab", rewardBoxNum);
        GameObject go = (GameObject)AssetManager.Instance.LoadRes(name, typeof(GameObject), false);
        if(go == null)
        {
            return false;
        }
        m_ViewRoot = go;

        m_RewardProgress = m_ViewRoot.transform.Find("ExpProgress").GetComponent<UIProgressBar>();
        for(int i=0;i<rewardBoxNum;i++)
        {
            m_RewardBox.Add(m_ViewRoot.transform.Find(string.Format("Button{0}", i+1)).gameObject);
        }
        m_StarInfoPanel = m_ViewRoot.transform.Find("Star_Bg").gameObject;

        return true;
    }

    public void UpdateView(WorldMapCfg worldMapCfg)
    {
        for(int i=0;i<m_RewardBox.Count;i++)
        {
            // The chest effect shows only for gift state 0.
            int giftState = CopyDataMgr.Instance.GetStateGift(worldMapCfg, i + 1);

            //set box effect
            m_RewardBox[i].transform.Find("fx_baoxiang").gameObject.SetActive(giftState == 0);

            // set reward star
            m_RewardBox[i].transform.Find("PART_BoxStar/StarNum").GetComponent<UILabel>().text = worldMapCfg.rewardStarList[i].ToString();

            // set box sprite 
            m_RewardBox[i].GetComponent<UIButton>().normalSprite = GetBoxName(giftState, i+1);
        }

        SetStarState(worldMapCfg);
    }

    //set star num and progress
    private void SetStarState(WorldMapCfg worldMapCfg)
    {
        int curStarNum = CopyDataMgr.Instance.GetCountStar(worldMapCfg);
        // The total is the last entry of the star list.
        int totalStarNum = GetTotalStar(ref worldMapCfg.rewardStarList);
        // Stars above the total are capped at the total.
        curStarNum = curStarNum <= totalStarNum ? curStarNum : totalStarNum;
        // The bar is the star ratio, raised to the end of each reached box segment, with the boxes
        // splitting the bar evenly. Example: with [5, 10, 30] and 10 stars the ratio is 0.333;
        // boxes 1 and 2 are reached, so the bar becomes 0.667. With [10, 20, 30] and 25 stars the
        // ratio of 0.833 already exceeds 0.667 and is kept.
        float process = (float)curStarNum / totalStarNum;
        float stepValue = 1.0f / worldMapCfg.rewardStarList.Count;
        for(int i =0; i<worldMapCfg.rewardStarList.Count; ++i)
        {
            if(curStarNum >= worldMapCfg.rewardStarList[i])
            {
                float limitValue = stepValue * (i + 1);
                process = process > limitValue ? process : limitValue;
            }
            else
            {
                // Stops at the first box not yet reached.
                break;
            }
        }

        m_StarInfoPanel.transform.Find("Label").GetComponent<UILabel>().text = string.Format("{0}/{1}", curStarNum, totalStarNum );

        m_RewardProgress.value = process;
    }

    private string GetBoxName(int state, int index)
    {
        // Each box owns two consecutive sprite numbers: box 3 uses suffix 5, or 6 in state 2.
        int openBoxIndex = index * 2 - 1; 
        return CommonConst.COPY_BOX_IMAGE_NAME_PREFIX + (state == 2 ? (openBoxIndex + 1) : openBoxIndex);
    }

    private int GetTotalStar(ref List<int> rewardStarList)
    {
        int totalStar = 0;
        // An empty list gives a total of 0.
        if(rewardStarList.Count > 0)
        {
            totalStar = rewardStarList[rewardStarList.Count - 1];
        }

        return totalStar;
    }

    public int GetIndex(GameObject go)
    {
        // Returns -1 when go is not one of the boxes.
        return m_RewardBox.FindIndex((v) =>{ return v == go; });
    }

    public void SetRewardBoxCallback(System.Action<GameObject> callback)
    {
        // A null callback leaves the boxes without click handlers.
        if(callback == null)
        {
            return ;
        }
        for(int i=0;i<m_RewardBox.Count;i++)
        {
            m_RewardBox[i].SetOnClick(callback);
        }
    }

}
