/*
 * Wraps one unlock-entry GameObject and its TweenScale. SetData fills the "des" label and hooks
 * OnFinish to the tween's end. Hide swaps OnFinish for HideCallback and plays the tween backward.
 */
using UnityEngine;
using GameFramework;

public class UIOpenLevelUnlockItem
{
    GameObject uiGo;
    TweenScale tweenScale;

    public EventDelegate.Callback OnFinish;
    public EventDelegate.Callback HideCallback;

    public UIOpenLevelUnlockItem(GameObject mItemGo)
	{
        uiGo = mItemGo;
        tweenScale = uiGo.GetComponent<TweenScale>();
	}

    public void SetActive(bool value)
    {
        uiGo.SetActive(value);
    }

    public void SetData(CONFIG_openLevelLimit.openLevelUnlock cfg)
    {
        uiGo.transform.Find("des").GetComponent<UILabel>().text = cfg.des;
        // OnFinish must be assigned before this call, because its value at this moment is the one
        // attached.
        tweenScale.AddOnFinished(OnFinish);
    }
  
    public void Hide()
    {
        if (tweenScale != null)
        {
            tweenScale.RemoveOnFinished(new EventDelegate(OnFinish));
            tweenScale.AddOnFinished(HideCallback);
            tweenScale.PlayReverse();
        }
    }
}
