/*
 * Drives one side of the battle dialogue panel. It binds the portrait, name and text widgets under
 * a root object, fills them from an eight-slot argument array, and animates the panel in with
 * alpha and position tweens. The constructor binds, reads the data and shows the panel in that
 * order, so the panel appears as soon as it is built. HideView plays both tweens backwards, and
 * GetTweenTime tells the caller how long that takes.
 */
using GameFramework;
using UnityEngine;
/// <summary>
/// 战斗对白模块视图
/// </summary>
public class PartBattleSayView
{
    GameObject rootObj;

    private GameObject offsetObj;
    private UITexture icon;
    private UILabel nameLabel;
    private UILabel sayLabel;

    private TweenAlpha tweenAlpha;
    private TweenPosition tweenPos;

    Transform sayTrans;

    private string iconName;
    private string name;
    private string sayText;
    private int perSecondShowCharCount;
    private Vector3 localPos;
    private Vector3 localRotation;
    private Vector3 localScale;
    private Vector3 outTweenPos;

    public PartBattleSayView(GameObject rootObj, ViewData viewData)
    {
        this.rootObj = rootObj;

        OnBindViewElement();
        InitViewData(viewData);
        ShowView();
    }

    /// <summary>
    /// Expects children named offset, offset/Role, offset/RoleName and offset/Say under the root.
    /// </summary>
    private void OnBindViewElement()
    {
        offsetObj = rootObj.transform.Find("offset").gameObject;
        tweenAlpha = offsetObj.GetComponent<TweenAlpha>();
        tweenPos = offsetObj.GetComponent<TweenPosition>();
        icon = rootObj.transform.Find("offset/Role").GetComponent<UITexture>();
        nameLabel = rootObj.transform.Find("offset/RoleName").GetComponent<UILabel>();
        sayTrans = rootObj.transform.Find("offset/Say");
        sayLabel = sayTrans.GetComponent<UILabel>();
    }

    private void InitViewData(ViewData viewData)
    {
        // Slot order must match the array built by UIPlotBattleSayView. Slot 3 must be a boxed int
        // and slots 4 to 7 boxed Vector3 values, or the casts throw.
        object[] args = viewData.data as object[];
        iconName = args[0].ToString();
        name = args[1].ToString();
        sayText = args[2].ToString();
        perSecondShowCharCount = (int)args[3];
        localPos = (Vector3)args[4];
        localRotation = (Vector3)args[5];
        localScale = (Vector3)args[6];
        outTweenPos = (Vector3)args[7];
    }

    private void ShowView()
    {
        // The panel starts at the off-screen position so the position tween slides it from there
        // to localPos.
        offsetObj.transform.localPosition = outTweenPos;
        offsetObj.transform.localEulerAngles = localRotation;
        offsetObj.transform.localScale = localScale;

        icon.LoadTexture(iconName, iconName);
        icon.MakePixelPerfect();
        nameLabel.text = name;
        
        sayLabel.text = sayText;

        if (tweenAlpha)
        {
            tweenAlpha.PlayForward();
        }

        if(tweenPos)
        {
            tweenPos.from = outTweenPos;
            tweenPos.to = localPos;
            tweenPos.PlayForward();
        }
    }

    public void HideView()
    {
        tweenAlpha.PlayReverse();
        tweenPos.PlayReverse();
    }

    public float GetTweenTime()
    {
        // Returns the longer of the two durations, or 0 when neither tween exists; alpha 0.3 and
        // position 0.5 give 0.5.
        float time = 0;
        if (tweenAlpha)
        {
            time = tweenAlpha.duration;
        }

        if(tweenPos)
        {
            float posTime = tweenPos.duration;
            if (posTime > time)
                time = posTime;
        }

        return time;
    }
}
