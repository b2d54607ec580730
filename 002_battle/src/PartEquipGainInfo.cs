/*
 * Component added at runtime to show where an item can be obtained. Component adds it, moves it to
 * the tween's end position and fills it. Awake subscribes to the stage remaining-count event so
 * the current id is redrawn when counts change, and OnDestroy releases that subscription. The back
 * button plays the tween in reverse, raises OnHide and destroys the object when the tween
 * finishes.
 */
using System;
using ItemBag;
using ItemNameSpace;
using NSGameData;
using UIEventSystem;
using UnityEngine;

/// <summary>
/// 物品获取途径界面
/// </summary>
public class PartEquipGainInfo : MonoBehaviour
{
    private Action cancel;
    PartEquipGain gain;
    TweenPosition tween;
    private int currId;

    public event Action OnHide;
    public static string Prefab
    {
        get { return "Assets/UIPrefab/MainCity/ItemBag/UI_ItemGain.prefab"; }
    }

    public void Awake()
    {
        tween = transform.GetComponent<TweenPosition>();
        cancel = UIEventMgr.Register(CopyLevelDetailsLogic.CopeLevelEvents.StageRemainCountUpdate.ToString(),
            (arg1, arg2) =>
            {
                // currId stays 0 until RefreshView runs, so events arriving before then are
                // ignored.
                if (currId > 0)
                {
                    RefreshView(currId);
                }
            });
    }

    public static void Component(int id, GameObject component)
    {
        var info = component.AddComponent<PartEquipGainInfo>();
        // tween is set in Awake, which Unity runs inside AddComponent on an active object.
        info.transform.localPosition = info.tween.to;
        info.RefreshView(id);
    }

    void RefreshView(int curId)
    {
        currId = curId;
        var cfg = ICfgHelper<ItemGainCfgHelper, ItemGainCfg>.instance.GetItemGainCfg(curId);

        if (cfg == null)
        {
            return;
        }

        // EventDelegate.Set replaces the button's handlers, so repeated refreshes don't add
        // duplicate back actions.
        EventDelegate.Set(transform.Find("offset/BackBtn").GetComponent<UIButton>().onClick, () =>
        {
            tween.tweenFactor = 1f;
            tween.PlayReverse();
            if (OnHide != null) OnHide();
            tween.SetOnFinished(() => Destroy(gameObject));
        });

        // The PartEquipGain is built once and reused on later refreshes of the same object.
        if (gain == null)
        {
            gain = new PartEquipGain(transform.Find("offset/part"), PartEquipGain.PartType.Gain);
        }

        gain.SetData(curId);
    }

    void OnDestroy()
    {
        gain = null;
        tween = null;
        cancel = cancel.DoOnceNull();
        OnHide = null;
    }
}
