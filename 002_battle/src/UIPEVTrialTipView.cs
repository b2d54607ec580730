/*
 * A popup that shows one info entry's time text, title sprite and drop rewards. OnBindViewElements
 * builds a fixed set of hidden reward icons once. UpdateView hides them all, then parseReward
 * shows and fills as many icons as both the comma list and the icon count allow.
 */
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// 极限挑战 Tip
/// </summary>
public class UIPEVTrialTipView : GameFramework.UIBaseView
{
    private UISprite spriteTitle;
    private UILabel labelTime;
    public static UIPEVTrialTipView Show()
    {
        return GameFramework.UIManager.Instance.ShowView<UIPEVTrialTipView>(ViewID.UIPVETrialTipView);
    }
    private UnityEngine.GameObject closeBtn;
    private List<PartItemIcon> goods = new List<PartItemIcon>();
    private int NUM = 10;
    #region override
    protected override void InitViewProperty()
    {
        base.InitViewProperty();
        SetPopupViewProperty();
    }

    protected override void OnBindViewElements()
    {
        base.OnBindViewElements();
        closeBtn = gameObject.FindCom("BtnClose");
        spriteTitle = gameObject.FindThenScript<UISprite>("Bg/Title");
        labelTime = gameObject.FindThenScript<UILabel>("Bg/Label");
        var parent = gameObject.FindCom("Bg/Scroll View/Container").transform;

        closeBtn.GetEvtListener().onClick = (UnityEngine.GameObject a) =>
        {
            GameFramework.UIManager.Instance.CloseView(ViewID.UIPVETrialTipView);
        };

        // The loop starts at 1, so with NUM at 10 it builds at most nine reward icons.
        for (int i = 1; i < NUM; i++)
        {
            var item = PartItemIcon.GetItemIcon(parent, true);
            // Icons that fail to load are skipped, so goods can hold fewer than nine.
            if (item == null)
                continue;
            item.name = "goodItem";
            item.bPressShowTip = true;
            item.gameObject.SetActive(false);
            goods.Add(item);
            item.transform.localScale = new UnityEngine.Vector3(0.8f, 0.8f, 0.8f);
        }

    }

    private void parseReward(string str)
    {
        var itemIds = str.Split(',');
        // The loop stops at the shorter of the id list and the icon list; for example, 12 ids show
        // only the first nine.
        for (int i = 0, length = itemIds.Count(); i < length && i < goods.Count; i++)
        {
            var item = goods[i];
            if (item == null)
                continue;
            item.gameObject.SetActive(true);
            int itemId;
            // An id that does not parse still leaves its icon active, just without new data.
            if (int.TryParse(itemIds[i], out itemId))
            {
                item.SetData(itemId);
            }
        }
    }

    private void resetReward()
    {
        foreach (var item in goods)
        {
            item.gameObject.SetActive(false);
        }
    }

    #endregion

    public void UpdateView(CopyTrialService.TrialData data)
    {
        CONFIG_pve.copyInfo cfg = CopyInfoCfgHelper.Instance.GetCopyInfoCfg(data.infoId);
        if(cfg != null)
        {
            labelTime.text = cfg.timeDes;
            spriteTitle.spriteName = cfg.nameIcon;
        }
        
        // Hiding every icon first clears those left over from an earlier, longer list. With no
        // config, all icons stay hidden and the two labels keep their old text.
        resetReward();
        if (cfg != null)
            parseReward(cfg.DropItem);      
    }
}
