/*
 * Shows short floating text tips, queued through one shared view. Each static Show packs a tip
 * into ViewData and shows the view, whose InitData appends the tip to a queue. OnUpdate starts one
 * queued tip every delta seconds as a pooled label that tweens up or down and is destroyed when
 * the tween ends. After the last tip's tween ends, the view waits another delta and then closes
 * itself.
 */
using UnityEngine;
using GameFramework;
using System.Collections.Generic;

public class UIFloatTips : UIBaseView
{
    public enum Direction
    {
        UP,    //向上
        DOWN,  //向下
    }
    /// <summary>
    /// One queued tip: its text, colour, move duration, anchor, direction, travel distance, the
    /// view that must still be showing, and the spacing before the next tip.
    /// </summary>
    public class FloatTipsData
    {
        public float lifeTime;
        public string value;
        public Transform parent;
        public Color color;
        public Direction dirction;
        public ViewID fromViewID;
        public int offset;
        public float delta;
    }

    /// <summary>
    /// Default travel distance of a tip in local units, and default seconds between tips.
    /// </summary>
    private const int offsetY = 110;
    private const float defaultDelta = 0.25f;

    /// <summary>
    /// delta is taken from the most recent tip and applies to the whole queue. deltaCount
    /// accumulates unscaled time, so changing Time.timeScale does not stall tips.
    /// </summary>
    private float delta;
    private float deltaCount;
    /// <summary>
    /// Set when the tween of the last queued tip finishes, which starts the countdown to closing
    /// the view.
    /// </summary>
    private bool readyEnd = false;
    private string valueTextGo = "Assets/UIPrefab/MainCity/part_piaozi.prefab";
    private List<FloatTipsData> floatTipList = new List<FloatTipsData>();

    public static void Show(string value, float lifeTime, Color color, ViewID fromViewID, Transform parent = null)
    {
        Show(value, lifeTime, color, Direction.UP, fromViewID, parent, offsetY,defaultDelta);
    }

    public static void Show(string value, float lifeTime = 0.5f, ViewID fromViewID = ViewID.Invaild, Transform parent = null)
    {
        Show(value, lifeTime, Color.green, Direction.UP, fromViewID, parent, offsetY, defaultDelta);
    }

    /// <summary>
    /// Null or empty text is dropped before anything opens.
    /// </summary>
    public static void Show(string value, float lifeTime, Color color, Direction dirction, ViewID fromViewID,
        Transform parent, int offset, float delta = defaultDelta)
    {
        if (string.IsNullOrEmpty(value)) { return; }

        var floatTips = new FloatTipsData();
        floatTips.value = value;
        floatTips.lifeTime = lifeTime;
        floatTips.parent = parent;
        floatTips.color = color;
        floatTips.dirction = dirction;
        floatTips.fromViewID = fromViewID;
        floatTips.offset = offset;
        floatTips.delta = delta;
        var viewData = new ViewData();
        viewData.data = floatTips;

        UIManager.Instance.ShowView<UIFloatTips>(ViewID.FloatTips, viewData);

    }

    /// <summary>
    /// Every Show reaches here. Resetting readyEnd cancels a pending close so the newly added tip
    /// can play.
    /// </summary>
    protected override void InitData(ViewData viewData)
    {
        if (viewData != null)
        {
            var tip = viewData.data as FloatTipsData;
            if (tip != null)
            {
                AddTip(tip);
                delta = tip.delta;
            }
        }
        readyEnd = false;
    }

    /// <summary>
    /// A tip with ViewID.Invaild always plays; any other tip plays only while its source view is
    /// still showing.
    /// </summary>
    private static bool IsOpenFromView(ViewID fromViewID)
    {
        if (fromViewID != ViewID.Invaild && !UIManager.Instance.IsOnShowing(fromViewID))
        {
            return false;
        }
        return true;
    }

    public static void HideFolatTips()
    {
        uiManager.CloseView(ViewID.FloatTips);
    }

    /// <summary>
    /// Drops queued tips only; labels already moving keep going.
    /// </summary>
    public static void Clear()
    {
        var script = UIManager.Instance.GetView(ViewID.FloatTips) as UIFloatTips;
        if (script != null)
        {
            script.floatTipList.Clear();
        }
    }

    void AddTip(FloatTipsData obj)
    {
        if (obj == null) { return; }
        floatTipList.Add(obj);
    }

    /// <summary>
    /// Example with delta 0.25 and three queued tips: each time deltaCount passes 0.25 the oldest
    /// tip starts and the counter returns to zero, so the tips start about 0.25 s apart.
    /// </summary>
    protected override void OnUpdate()
    {
        if (floatTipList.Count <= 0)
        {
            // Closes only after the final tween has set readyEnd and a further delta has passed.
            if (readyEnd)
            {
                deltaCount += Time.unscaledDeltaTime;
                if (deltaCount > delta)
                {
                    HideFolatTips();
                }
            }
            return;
        }
        deltaCount += Time.unscaledDeltaTime;
        if (deltaCount < delta) {return;}
        deltaCount = 0;

        // The tip is played before it is removed, so inside PlayLabelTween a count of 1 means it
        // is the last tip.
        PlayLabelTween(floatTipList[0]);
        floatTipList.RemoveAt(0);
       
    }

    /// <summary>
    /// Takes a label from the pool and parents it under this view. It is destroyed when its tween
    /// finishes.
    /// </summary>
    GameObject CreateValueText()
    {
        var valuePrefab = UIPoolManager.Instance.GetUIPrefab(valueTextGo);
        UIUtility.AddChildToTarget(this.gameObject, valuePrefab);
        return valuePrefab;
    }

    public static void PreShow()
    {
        UIManager.Instance.ShowView<UIFloatTips>(ViewID.FloatTips);
    }

    protected override void OnBindViewElements()
    {

    }

    protected override void ViewWillDestroy()
    {
        base.ViewWillDestroy();
    }

    void UpdateByFloatObj(FloatTipsData obj, GameObject floatObj, UILabel floatLabel)
    {
        floatLabel.text = obj.value;
        floatLabel.color = obj.color;
        if (obj.parent != null)
        {
            // With an anchor, the label takes the anchor's world position; without one, it starts
            // at the view's centre.
            floatObj.transform.position = obj.parent.position;
        }
        else
        {
            floatObj.transform.localPosition = Vector3.zero;
        }
    }

    void PlayLabelTween(FloatTipsData tip)
    {
        // A tip whose source view has closed is skipped without creating a label.
        if (!IsOpenFromView(tip.fromViewID)) { return; }
        GameObject floatObj = CreateValueText();
        var floatLabel = floatObj.GetComponent<UILabel>();
        var floatPos = floatObj.GetComponent<TweenPosition>();
        UpdateByFloatObj(tip, floatObj, floatLabel);

        Vector3 originPos = floatObj.transform.localPosition;
        floatPos.ResetToBeginning();
        floatPos.from = originPos;

        // For example, start (0,0,0) with offset 110 and UP tweens to (0,110,0) over lifeTime
        // seconds; DOWN tweens to (0,-110,0).
        if (tip.dirction == Direction.UP)
        {
            originPos.y = originPos.y + tip.offset;
        }
        else if (tip.dirction == Direction.DOWN)
        {
            originPos.y = originPos.y - tip.offset;
        }
        floatPos.to = originPos;
        floatPos.duration = tip.lifeTime;
        // Only the last tip's finish arms the close countdown.
        if(floatTipList.Count == 1)
        {
            floatPos.SetOnFinished(new EventDelegate.Callback(() =>
            {
                Object.Destroy(floatObj);
                readyEnd = true;
            }));
        }
        else
        {
            floatPos.SetOnFinished(new EventDelegate.Callback(() =>
            {
                Object.Destroy(floatObj);
            }));
        }

        floatPos.Play();
        
    }

    protected override void InitViewProperty()
    {
        base.InitViewProperty();
        ViewType = UIViewType.Normal;   
        ShowMode = UIViewShowMode.ExtenalStandalone;
        ColliderMode = UIViewColliderMode.None;
    }
}
