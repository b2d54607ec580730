/*
 * A popup listing the items of one star-reward box. UpdateView shows either a claim button or a
 * description with the stars needed, depending on the box's gift state, and fills a grid with
 * pooled item icons. Hiding the view returns those icons to the common pool. MapGiftLogic supplies
 * the claim callback.
 */
using UnityEngine;
using System.Collections.Generic;

public class MapGiftView : GameFramework.UIBaseView
{
    private GameObject  m_GetGiftDesc;
    private GameObject  m_GetGiftBtn;
    private GameObject  m_GiftContainer;

    public static MapGiftView Show()
    {
        GameFramework.UIManager.Instance.ShowView<MapGiftView>(ViewID.MapGiftView);

        return GameFramework.UIBaseView.uiManager.GetView(ViewID.MapGiftView) as MapGiftView;
    }

    protected override void InitViewProperty()
    {
        base.InitViewProperty();
        this.SetPopupViewProperty();
    }

    protected override void OnBindViewElements()
    {
        m_GetGiftDesc = transform.Find("Get").gameObject;
        m_GetGiftBtn = transform.Find("Button").gameObject;
        m_GiftContainer = transform.Find("Scroll View/Grid").gameObject;
        // The title is hidden, and the claim button starts hidden until SetGetState decides.
        gameObject.FindCom("Biaoti").SetActive(false);
        m_GetGiftBtn.SetActive(false);
    }

    public void UpdateView(WorldMapCfg worldMapCfg, ref int index)
    {
        SetGetState(worldMapCfg, ref index);
        SetGiftContainer(worldMapCfg, ref index);
    }

    private void SetGetState(WorldMapCfg worldMapCfg, ref int index)
    {
        int stataGift = CopyDataMgr.Instance.GetStateGift(worldMapCfg, index);
        // State 1 shows the star requirement, read one-based (index 2 uses rewardStarList[1]);
        // every other state shows the claim button.
        if(stataGift == 1)
        {
            m_GetGiftBtn.SetActive(false);
            m_GetGiftDesc.SetActive(true);

            m_GetGiftDesc.transform.Find("LblIntro").GetComponent<UILabel>().text = string.Format(CommonConst.COPY_LABEL_XX_LEVEL_OPEN_BOX, worldMapCfg.rewardStarList[index-1]);
        }
        else 
        {
            m_GetGiftBtn.SetActive(true);
            m_GetGiftDesc.SetActive(false);
        }


    }

    private void SetGiftContainer(WorldMapCfg worldMapCfg, ref int index)
    {
        List<ItemVo> items = WorldMapCfgHelper.Instance.GetGiftList(worldMapCfg, index);
        // Adds one pressable, named icon per gift item; old children are not cleared here but in
        // OnHideView.
        for(int i=0;i<items.Count;i++)
        {
            PartItemIcon itemIcon = PartItemIcon.GetItemIcon(m_GiftContainer.transform, true, true);
            itemIcon.bPressShowTip = true;
            itemIcon.NameActive = true;
            itemIcon.SetData(items[i].itemInfo.itemID, items[i].itemInfo.itemNum, false);
        }

        // Asks the UIGrid to lay out the newly added icons.
        m_GiftContainer.GetComponent<UIGrid>().repositionNow = true;
    }

    public void SetGetGiftDelegate(System.Action callback)
    {
        // A null callback is ignored, and the button's click event is left as it was.
        if(callback == null)
        {
            return ;
        }

        m_GetGiftBtn.GetComponent<UIButton>().SetClickEvent(callback);
    }

    protected override void OnHideView(System.Action callbackAction)
    {
        base.OnHideView(callbackAction);

        // Returns the icons to the common pool, so the next UpdateView starts from an empty grid.
        GameUtil.DeleteAllChildrenToCommonPool(m_GiftContainer.transform);
    }
}
