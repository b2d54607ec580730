/*
 * Drives one level cell on the tower map: a head image for the level's opponent and a gift chest.
 * Setting headInfo loads the head texture and then refreshes state from TowerMgr. The head fades
 * once the level is beaten, and the gift flags and sprite follow whether the award is claimed and
 * whether it can be claimed. Clicking the head opens the fight panel or requests opponent data
 * from the server; clicking the gift requests the award, or shows the reward popup when it can't
 * be claimed yet. Awake must find the named child objects before headInfo is set.
 */
using GameFramework;
using UnityEngine;
using UIEventSystem;
using TowerService;
public class UITowerLevelItem : MonoBehaviour
{
    private UITexture headBg;
    private UISprite gift;
    private GameObject giftBtn;
    private GameObject playerHead;


    private UISprite qulityBg;
    private int m_nTowerId;

    /// <summary>
    /// True once this tower's award has been claimed; set only through isGet during reFreshGift.
    /// </summary>
    private bool m_isOpen=false;

    private TagTowerHeadInfo m_headInfo;

    private UISprite iconSprite;

    /// <summary>
    /// One shared effect object, re-parented under whichever button plays it.
    /// </summary>
    public GameObject openBoxEffect;
    private bool m_isCanGetGift = false;

	void Awake ()
    {
        playerHead = transform.Find("playerHend").gameObject;
        headBg = playerHead.transform.Find("TouXiang/Icom").GetComponent<UITexture>();
        giftBtn = transform.Find("gift").gameObject;
        gift = giftBtn.transform.Find("Background").GetComponent<UISprite>();
        qulityBg = playerHead.transform.Find("TouXiang/bg").GetComponent<UISprite>();
	}

    void Start()
    {
        UIEventListener.Get(playerHead.gameObject).onClick = clickHandle;
        UIEventListener.Get(giftBtn).onClick = getGiftHandle;
    }


    private void getGiftHandle(GameObject go)
    {
        // A claimed gift ignores clicks.
        if(m_isOpen)
        {
            return; ;
        }
        if(isCanGetGift)
        {
     
            // Only the request and the visuals happen here; m_isOpen and m_isCanGetGift keep their
            // values until the next refresh.
            NetMsg_Tower.requirestAward(m_headInfo.towerId);
            gift.spriteName = "ect_BaoXiang_06";
            gift.MakePixelPerfect();
            showOpenEffect(giftBtn.gameObject);
        }
        else
        {
            // The award is not yet claimable, so show what the level would give.
            UITowerUnknowGift.Show(m_headInfo.towerId);
            
        }
    }

    private void clickHandle(GameObject obj)
    {
        int towerId = headInfo.towerId;
        // Clicks on a locked tower do nothing.
        if(!TowerMgr.instance.isOpenByTowerId(towerId))
        {
            return;
        }
        if(obj==playerHead)
        {           
          
            // Cached army info opens the fight panel right away and records the selected tower;
            // without it, the server is asked for the tower's data.
            ArmyInfo info = TowerMgr.instance.getTowerPlayerById(towerId);
            if(info!=null)
            {
                TowerMgr.instance.selectTowerId = towerId;
                UITowerFightPanel.Show(info, towerId);
            }
            else
            {           
                NetMsg_Tower.requreTowerId(headInfo.towerId);
            }
            
        }
        
    }

    public TagTowerHeadInfo headInfo
    {
        get
        {
            return m_headInfo;
        }
        set
        {
            m_headInfo = value;
            initView();
        }
    }
    /// <summary>
    /// Setting it also swaps the gift sprite between the claimed and unclaimed images and resizes
    /// it with MakePixelPerfect.
    /// </summary>
    private bool isGet
    {
        get
        {

            return m_isOpen;

        }
        set
        {
            m_isOpen = value;
            if(m_isOpen)
            {
                gift.spriteName = "ect_BaoXiang_06";
                gift.MakePixelPerfect();
            }
            else
            {
                gift.spriteName = "ect_BaoXiang_05";
                gift.MakePixelPerfect();
            }
        }

    }

    private void showOpenEffect(GameObject parent)
    {
        if (openBoxEffect != null)
        {
            openBoxEffect.transform.parent = parent.transform;
            openBoxEffect.transform.localPosition = Vector3.zero;
            // Turning it off and then on restarts the effect if it is still playing from an
            // earlier click.
            openBoxEffect.SetActive(false);
            openBoxEffect.SetActive(true);
            // Invoke finds the method by its name, so renaming closeEffect would stop the effect
            // from being hidden after one second.
            Invoke("closeEffect", 1);
        }
    }

    private void closeEffect()
    {
        if (openBoxEffect != null)
        {
            openBoxEffect.SetActive(false);
        }
    }


    /// <summary>
    /// Returns the gift sprite while the award is claimable and the quality background otherwise,
    /// for callers that attach something to this cell.
    /// </summary>
    public UISprite getLogParent()
    {
        if(isCanGetGift)
        {
            return gift;
        }
        else
        {
            return qulityBg;
        }
        
    }    

    private void initView()
    {
       
         
        // Without a head config for the image id, the previous texture stays in place.
        CONFIG_setting.headCfg cfg = HeadCfgHelper.GetHeadCfgByImageId(headInfo.headImage);

        if (cfg != null)
        {
            Texture2D icon = AssetManager.Instance.LoadRes(cfg.spriteName + ".png", typeof(Texture2D), false) as Texture2D;
            headBg.mainTexture = icon;
        }

        reFreshView();

    }

    public void reFreshView()
    {

        if(TowerMgr.instance.isBeatByTowerId(headInfo.towerId))
        {
            // Half alpha marks a beaten level.
            headBg.alpha = 0.5f;
        }
        else
        {
            headBg.alpha = 1;
        }
        reFreshGift();
    }

    public bool isCanGetGift
    {
        get
        {
            return m_isCanGetGift;
        }
        set
        {
            m_isCanGetGift = value;

        }
    }

    private void reFreshGift()
    {
        int towerId= headInfo.towerId;

        // Must come first, because the claimable flag depends on it. Example: beaten and not
        // claimed gives isCanGetGift true with a normal sprite; claimed gives false and a grayed
        // sprite whatever isBeat says.
        isGet = TowerMgr.instance.isGetAwardByTowerId(towerId);
        bool isBeat = TowerMgr.instance.isBeatByTowerId(towerId);
        isCanGetGift = false;
        if (!isGet){
            if (isBeat)
            {
                isCanGetGift = true;
            }
            else
            {
                isCanGetGift = false;
            }
            GameUtil.GraySprite(gift.gameObject, false);

        }else{
            GameUtil.GraySprite(gift.gameObject,true);
        }

    }
}
