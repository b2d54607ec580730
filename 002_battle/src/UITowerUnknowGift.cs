/*
 * Popup showing the gold reward for a tower level and, on a first clear, an extra first-clear
 * section. Show packs the tower id into ViewData, and InitData unpacks it and fills the view from
 * the award config.
 */
using GameFramework;
using UnityEngine;
using UIEventSystem;


public class UITowerUnknowGift : UIBaseView
{
    private GameObject obj;

    private UILabel goldLabel;

    private GameObject firstObj;
    private UISprite bg;

    private GameObject closeObj;

    public static UITowerUnknowGift Show(int towerId)
    {
        ViewData data = new ViewData();
        // InitData reads element 0 back with an int cast, so the array must keep the id as a boxed
        // int at index 0.
        data.data = new object[] { towerId};

        return UIManager.Instance.ShowView<UITowerUnknowGift>(ViewID.UITowerUnknowGift
               , data, null);
    }
    protected override void OnBindViewElements()
    {
        base.OnBindViewElements();
        firstObj = transform.Find("offset/firstGift").gameObject;
        goldLabel = transform.Find("offset/goldNum").GetComponent<UILabel>();
        bg = transform.Find("offset/Background").GetComponent<UISprite>();
    }
    protected override void InitViewProperty()
    {
        base.InitViewProperty();
        SetPopupViewProperty();
    }

    protected override void InitData(ViewData viewData)
    {
        base.InitData(viewData);

        object[] objData = viewData.data as object[];
        int towerId = (int)objData[0];

        isFirst(towerId);
    }

    private void isFirst(int towerId)
    {
       
        bool isFirst = TowerMgr.instance.isFirstByTowerId(towerId);
        
        // The config is looked up by the main role's level and towerId + 1, so tower id 0 reads
        // the entry for 1. If no entry exists, the popup keeps its current contents.
        TowerAwardCfg cfg = TowerAwardCfgHelper.instance.GetLevelTowerCfgByTowerID(NSGameData.GameData.MainRole.Level, towerId + 1);
        if(cfg==null)
        {
            return;
        }
        firstObj.gameObject.SetActive(isFirst);
        setGold(cfg.gold);
        if(!isFirst)
        {
            // The background shrinks from 205 to 145 when the first-clear section is hidden.
            bg.height = 145;
        }
        else
        {
            bg.height = 205;
        }
    }

    private void setGold(int num)
    {
        goldLabel.text = num.ToString();
    }
}
