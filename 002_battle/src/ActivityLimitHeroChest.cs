/*
 * Drives one reward chest widget of the limited hero activity. Awake caches the child widgets by
 * name, and UpdateView must run after it. UpdateView sets the chest sprite, the points label and
 * the glow from the status the sync item reports for the given config, then wires a click that
 * opens the reward popup.
 */
using GameFramework;
using NSGameData;
using UnityEngine;

public class ActivityLimitHeroChest : MonoBehaviour
{
    private UISprite spriteChest;
    private UILabel labelNum;
    private UIButton btn;
    private GameObject effect;
    private string boxOpen = "ect_BaoXiang_04";
    private string boxClose = "ect_BaoXiang_03";

    void Awake()
    {
        spriteChest = gameObject.FindCom("Chest").GetComponent<UISprite>();
        labelNum = gameObject.FindCom("num").GetComponent<UILabel>();
        btn = gameObject.GetComponent<UIButton>();
        effect = gameObject.FindCom("fx_libao");
    }

    public void UpdateView(ActivityLimitHeroBoxCfg cfg,ActivityLimitHeroTypeItem synItem)
    {
        var status = synItem.GetChestStatus(cfg);
        // Only Finish shows the open sprite; CanTake and ConditionNotMatch both show the closed one, and
        // the glow effect tells CanTake apart.
        spriteChest.spriteName = status == ActivityStatus.Finish? boxOpen:boxClose;
        labelNum.text = cfg.Integral.ToString();
        effect.SetActive(status == ActivityStatus.CanTake);

        // The lambda captures cfg, so each refresh rebinds the button to the config passed last.
        var callBack = new EventDelegate.Callback(()=>
        {
           ActivityLimitHeroRewardLogic.Instance.ShowView(cfg);
        });
        UIUtility.SetButtonEventDelegate(btn, callBack, true);
    }
}
