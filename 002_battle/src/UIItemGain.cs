/*
 * Shows where an item can be obtained: RefreshView looks up the item's gain config and fills a
 * PartEquipGain section, and shows the common-soul button only when the hero-model function
 * returns a nonzero id. Closing through the back button or a tap on the background also clears
 * CopySweepItemInfo.
 */
using System;
using GameFramework;
using UnityEngine;


public class UIItemGain : UIBaseView
{
    /// <summary>
    /// The same callback is handed to ShowView and then called directly with the returned view, so
    /// the caller can set the id and the hero-model function.
    /// </summary>
    public static void ShowView(UIActiveEvent activeEvent)
    {
        var view = UIManager.Instance.ShowView<UIItemGain>(ViewID.UIItemGainWithIcon, activeEvent);
        activeEvent(view);
    }


    PartEquipGain gain;


    protected override void InitViewProperty()
    {
        base.InitViewProperty();
        ViewType = UIViewType.Normal;
        ShowMode = UIViewShowMode.NeedBackgroundView;
        ColliderMode=UIViewColliderMode.WithBg;
        ColliderEvent = () =>
        {
            CopySweepItemInfo.Clear();
            uiManager.CloseView(ID);
        };
    }


    /// <summary>
    /// GetHeroModelId must be called first, since the last line invokes that function. curId is
    /// stored before the lookup, so OnActive retries with the same id even if the config was
    /// missing.
    /// </summary>
    public void RefreshView( int curId)
    {
        this.curId = curId;
        var curItem = ICfgHelper<ItemGainCfgHelper, ItemGainCfg>.instance.GetItemGainCfg(curId);
        if (curItem == null)
        {
            GameUtil.ConfigErrorLog("物品表找不到 物品id=" + curId);
            return;
        }
        if (gain == null)
        {
            // Built once, on the first refresh, and reused after that.
            gain = new PartEquipGain(transform.Find("offset/part"), PartEquipGain.PartType.Gain);
        }
        gain.SetData(curId);

        btnCommonSoul.gameObject.SetActive(!(getHeroModelId() == 0));
    }
    int curId = 0;
    UIButton btnCommonSoul;

    /// <summary>
    /// A curId of 0 means no refresh has happened yet, so there is nothing to redraw.
    /// </summary>
    protected override void OnActive()
    {
        base.OnActive();
        if (curId !=0)
        {
            RefreshView(curId);
        }
    }

    protected override void OnBindViewElements()
    {
        base.OnBindViewElements();

        btnCommonSoul = gameObject.FindCom("offset/BtnCommonSoul").GetComponent<UIButton>();

        // 关闭遮罩.
        this.transform.Find("offset/Sprite").gameObject.SetActive(true);
        var backBtn = transform.Find("offset/BackBtn");
        EventDelegate.Set(backBtn.GetComponent<UIButton>().onClick, () =>
        {
            uiManager.CloseView(ID);
            CopySweepItemInfo.Clear();
        });
        EventDelegate.Set(btnCommonSoul.onClick, () =>
        {
            CommonSoulLogic.Instance.ShowView(getHeroModelId());
        });

    }


    Func<int> getHeroModelId;

    public void GetHeroModelId(Func<int> aFunc)
    {
        this.getHeroModelId = aFunc;
    }
}
