/*
 * Drives the tower map: fifteen floor items found by name, a progress marker, a cloud effect and a
 * scroll bar capped to the unlocked part of the map. Assigning towerData schedules showTowerLaout,
 * which shows one item per head info, sets the scroll cap from the award index and places the
 * marker on the current floor. Floors are grouped in blocks of three; the cloud sits past the
 * current block and TowerMgr.cloudId records where, so that reaching that floor later plays a
 * timed cloud-opening sequence.
 */
using UnityEngine;
using System.Collections.Generic;

using GameFramework;

public class UITowerLayer : MonoBehaviour
{

    private UpDownMotion currLogBg;
    private UITowerLevelItem towerLevelItem;
    private GameObject GameCloundEffect;
    private GameObject openBoxEffect;
    private UIScrollBar scrollBar;
    private UIScrollView scroll;

    private List<UITowerLevelItem> towerItemList = new List<UITowerLevelItem>();
    public int showId;

    private TowerService.TagTowerData m_towerData;

    private int cloundIndex = 0;

    private GameObject testFreshLimtBtn;

    /// <summary>
    /// Scroll caps indexed by award index / 3, e.g. award index 7 gives block 2 and a cap of 0.5.
    /// </summary>
    private List<float> scrollLimit = new List<float> { 0, 0.3f, 0.5f, 0.8f, 1f };
    public int currTowerLimt;
    private float limitValue;

    public static int totalTowerId = 15;
    private void Awake()
    {
        scroll = transform.Find("mapScroll").GetComponent<UIScrollView>();
        currLogBg = scroll.transform.Find("map/currLogBg").gameObject.AddComponent<UpDownMotion>();
        // Expects children named openTowerItem0 to openTowerItem14 under map/Dian; each gets a
        // UITowerLevelItem and starts hidden.
        for (int i = 0; i < totalTowerId; i++)
        {
            towerLevelItem = scroll.transform.Find("map/Dian/openTowerItem" + i).gameObject.AddComponent<UITowerLevelItem>();
            towerLevelItem.gameObject.SetActive(false);
            towerItemList.Add(towerLevelItem);
        }
        GameCloundEffect = scroll.transform.Find("map/Fx").gameObject;
        scrollBar = transform.Find("Progressbar").gameObject.GetComponent<UIScrollBar>();
        openBoxEffect = scroll.transform.Find("map/dianji").gameObject;
        testFreshLimtBtn = scroll.transform.Find("TestBtn").gameObject;
    }
    // Use this for initialization
    void Start()
    {
        UIEventListener.Get(testFreshLimtBtn).onClick = clickHandle;
    }

    /// <summary>
    /// Turns the move effect and the static mask to opposite states, touching them only when the
    /// move effect's state differs from the request.
    /// </summary>
    void showOpenCloudMask( bool isOpen)
    {
        if(! GameCloundEffect.gameObject.activeSelf)
        {
            GameCloundEffect.gameObject.SetActive(true);
        }
        if(GameCloundEffect.transform.Find("Fx_cloud_move").gameObject.activeSelf != isOpen)
        {
            GameCloundEffect.transform.Find("cloudMask").gameObject.SetActive(!isOpen);
            GameCloundEffect.transform.Find("Fx_cloud_move").gameObject.SetActive(isOpen);
        }
    }

    private void clickHandle(GameObject obj)
    {
        showTowerLaout();
    }

    private void showTowerLaout()
    {
        int towerId = towerData.currTowerID;
        int movi = towerId / 3;
        int startIndex = (movi + 1) * 3;
        int endIndex = (movi + 2) * 3;
        if (endIndex > totalTowerId)
        {
            endIndex = totalTowerId;
        }
        // Head infos beyond the fifteen items are ignored; items with no head info are hidden.
        int count = towerData.headInfos.Count;
        for (int i = 0; i < totalTowerId; i++)
        {
            if (i < count)
            {
                if(! towerItemList[i].gameObject.activeSelf)
                {
                    towerItemList[i].gameObject.SetActive(true);
                }
                towerItemList[i].headInfo = towerData.headInfos[i];
            }
            else if (towerItemList[i].gameObject.activeSelf)
            {
                towerItemList[i].gameObject.SetActive(false);
            }
        }

        // A negative award index removes the cap (1) and hides the marker; otherwise the marker
        // goes to the current floor's item, not the award's.
        int index = TowerMgr.instance.getCurrAwardIndex();
        if(index>=0){
            currTowerLimt = index / 3;
            limitValue = scrollLimit[currTowerLimt];
            updateLogPos(towerItemList[towerId]);
        }
        else{
            limitValue = 1f;
            updateLogPos(null);            
        }
        showEffect();
    }

    private void showEffect()
    {
        int towerId = towerData.currTowerID;
        updateScrollView();
        // When the cloud was last placed for this floor, it first stays at the previous block, the
        // move effect starts after 1 s and the cloud moves on 1.5 s later. Invoke uses method
        // names as strings, so renaming showCloudMotion or showCloud breaks this sequence
        // silently.
        if (TowerMgr.instance.cloudId == towerId)
        {
            showCloud(towerData.currTowerID - 1);
            Invoke("showCloudMotion", 1);
        }
        else
        {
            showCloud();
        }

    }

    private void showCloudMotion()
    {
        showOpenCloudMask(true);
        Invoke("showCloud", 1.5f);
    }

    private void updateScrollView()
    {
        scrollBar.value = limitValue;
        // Floors 12 and up are the last block, so the bar is pushed to the end.
        if (towerData.currTowerID >= 12) scrollBar.value = 1;
    }

    /// <summary>
    /// Clamps every frame, so the player cannot scroll past limitValue.
    /// </summary>
    public void Update()
    {
        if (scrollBar.value > limitValue)
        {
            scrollBar.value = limitValue;
        }
    }


    public TowerService.TagTowerData towerData
    {
        get
        {
            return m_towerData;
        }
        set
        {
            m_towerData = value;
            MultiTasks.AsynUITask.Run(() => {
                showTowerLaout();
            });
        }

    }

    /// <summary>
    /// Places the cloud after the block holding towerId, e.g. towerId 4 is block 1, startIndex 6,
    /// parented to item 5, and cloudId becomes 6. Floor 6 later triggers the opening: showCloud(5)
    /// keeps it at item 5, then showCloud() moves it to item 8. Floors 12 to 14 hide the cloud.
    /// </summary>
    private void showCloud(int towerId)
    {
        int movi = towerId / 3;
        int startIndex = (movi + 1) * 3;
        if (startIndex < totalTowerId)
        {
            GameCloundEffect.transform.parent = towerItemList[startIndex - 1].transform;
            GameCloundEffect.transform.localPosition = new Vector3(300, 20, 0);
            TowerMgr.instance.cloudId = startIndex;
        }
        else
        {
            GameCloundEffect.gameObject.SetActive(false);
        }
    }
    private void showCloud()
    {
        int towerId = towerData.currTowerID;
        // Shows the static mask instead of the move effect before placing the cloud at the current
        // block.
        showOpenCloudMask(false);
        showCloud(towerId);
    }

    private void updateLogPos(UITowerLevelItem item)
    {
        if (item == null)
        {
            currLogBg.gameObject.SetActive(false);
            return;
        }
        UISprite parent=null;
        parent = item.getLogParent();

        // A level item without a marker anchor leaves the marker where it was.
        if(parent == null){
            return;
        }
        if(! currLogBg.gameObject.activeSelf){
            currLogBg.gameObject.SetActive(true);
        }
        currLogBg.transform.parent = parent.transform;
        currLogBg.showMotion(parent);

        // The item receives the shared box-opening effect object for its own use.
        item.openBoxEffect = openBoxEffect;
    }

}
