/*
 * Popup view that shows typewriter-style text labels for a plot. InitData unpacks a fixed
 * ten-element argument array and builds one hidden UILabel with a TypewriterEffect for each
 * TextInfo under textPanel. It can also install a one-shot click that finishes every running
 * effect. Callers reveal labels by index with ShowLabel, and each finished label runs the shared
 * onFinishAction, either at once or after nextDelayTime. Hiding detaches the finish callbacks,
 * destroys the labels and runs the action given to SetOnHideAction.
 */
using System;
using System.Collections.Generic;
using GameFramework;
using UnityEngine;

class UIDynamicTextView : UIBaseView
{
    /// <summary>
    /// NGUI color markup: the first argument is the color code from the view data, the second is
    /// the text, and [-] ends the color.
    /// </summary>
    const string TEXT = "[{0}]{1}[-]";

    /// <summary>
    /// Every label's finish callback shares this action, so it is run through DoOnceNull whenever
    /// any label finishes. It is cleared on hide.
    /// </summary>
    Action onFinishAction;

    Action onHideAction;

    GameObject textPanel;

    protected override void OnBindViewElements()
    {
        base.OnBindViewElements();
        textPanel = this.gameObject.FindCom("textPanel");
    }

    protected override void InitData(GameFramework.ViewData viewData)
    {
        base.InitData(viewData);

        // Positional contract: 0 font, 1 font size (int), 2 color string, 3 chars per second
        // (int), 4 per-char effect time (float), 5 List of TextInfo, 6 finish action, 7 padding
        // (int), 8 delay before the finish action (float), 9 click-to-skip flag (bool). Value-type
        // slots are unboxed with direct casts, so each slot must hold exactly that boxed type.
        var data = viewData.data as object[];

        UIFont fnt = data[0] as UIFont;
        int fontSize = (int)data[1];
        string fontColor = (string)data[2];
        int perShowChar = (int)data[3];
        float perCharEffectTime = (float)data[4];       
        var textInfoList = data[5] as List<TextInfo>;
        onFinishAction = data[6] as Action;
        int paddingX = (int)data[7];
        float nextDelayTime = (float)data[8];
        bool isClickSkip = (bool)data[9];

        // Label size comes from the text length. With a 4-character text, font size 20 and padding
        // 2, horizontal gives a Left-pivoted label 4*(20+2)=88 wide and 20 high with no spacing.
        // Vertical gives a Top-pivoted label 20 wide and 88 high with 5 vertical spacing. Any
        // other direction keeps size 0 and pivot Top.
        for (int i = 0, length = textInfoList.Count; i < length; i++)
        {
            var textInfo = textInfoList[i];
            Vector3 pos = new Vector3(textInfo.px, textInfo.py, textInfo.pz);
            int w = 0, h = 0, padx = 0, pady = 0;

            UIWidget.Pivot ePivot = UIWidget.Pivot.Top;

            if (textInfo.fontDirection == FontDirection.Horizotal)
            {
                ePivot = UIWidget.Pivot.Left;
                w = textInfo.text.Length * (fontSize + paddingX);
                h = fontSize;
                padx = 0;
            }
            else if (textInfo.fontDirection == FontDirection.Vertical)
            {
                ePivot = UIWidget.Pivot.Top;
                w = fontSize;
                h = textInfo.text.Length * (fontSize + paddingX);
                pady = 5;
            }

            AddNewLabel(fnt, fontSize, fontColor, perShowChar, perCharEffectTime, nextDelayTime, w, h, textInfo.text, ePivot, pos, padx, pady);
        }
               
        // The first click finishes every label that is still typing, then swaps in an empty
        // handler so later clicks do nothing.
        if(isClickSkip)
        {
            UIEventListener.Get(this.gameObject).onClick = (a)=>
            {
                Transform parent = textPanel.transform;
                int typeTxtCount = parent.childCount;
                for (int i = 0; i < typeTxtCount; i++)
                {
                    TypewriterEffect effect = parent.GetChild(i).GetComponent<TypewriterEffect>();
                    if (effect != null && effect.isActive)
                    {
                        effect.Finish();
                    }
                }

                // 阻止连续玩家点击操作
                UIEventListener.Get(this.gameObject).onClick = (_)=>{};
            };
        }
    }

    /// <summary>
    /// The view is a popup with no collider, so taps reach the click listener set in InitData.
    /// </summary>
    protected override void InitViewProperty()
    {
        base.InitViewProperty();

        ViewType = UIViewType.PopUp;
        ShowMode = UIViewShowMode.ExtenalStandalone;
        ColliderMode = UIViewColliderMode.None;
    }

    protected override void OnHideView(Action callbackAction = null)
    {
        // The child count is read once. Unity defers Destroy to the end of the frame, so
        // GetChild(i) still finds each child during the loop.
        int cnt = textPanel.transform.childCount;
        for(int i = 0; i < cnt; i++)
        {
            var obj = textPanel.transform.GetChild(i).gameObject;
            TypewriterEffect effect = obj.GetComponent<TypewriterEffect>();
            if(effect != null)
            {
                // Replacing onFinished with an empty delegate keeps a label destroyed mid-typing
                // from firing the finish action.
                EventDelegate.Set(effect.onFinished, new EventDelegate());
            }
            GameObject.Destroy(obj);
        }

        onHideAction.DoOnceNull();

        onFinishAction = null;

        // 阻止连续玩家点击操作
        UIEventListener.Get(this.gameObject).onClick = _ => { };
    }

    public void SetOnHideAction(Action action)
    {
        onHideAction = action;
    }

    /// <summary>
    /// Creates a label under textPanel with its TypewriterEffect disabled, so it stays unshown
    /// until ShowLabel enables it. The label's font size is fixed at 18.
    /// </summary>
    private void AddNewLabel(UIFont font, int fontSize, string fontColor, int perShowChar, float perCharEffectTime, float nextDelayTime, int width, int height, string text, UIWidget.Pivot pivot, Vector3 pos, int paddingX, int paddingY)
    {
        var labelObj = new GameObject("Label");
        var label = labelObj.AddComponent<UILabel>();
        label.bitmapFont = font;
        label.fontSize = 18;
        label.overflowMethod = UILabel.Overflow.ResizeHeight;
        label.keepCrispWhenShrunk = UILabel.Crispness.Never;
        label.width = width;
        label.height = height;
        label.pivot = pivot;
        // Float spacing is turned on only when a padding is positive, so horizontal labels, which
        // are built with zero padding, keep default spacing.
        if (paddingX > 0 || paddingY > 0)
        {
            label.useFloatSpacing = true;
            label.floatSpacingX = paddingX;
            label.floatSpacingY = paddingY;
        }

        var effect = label.gameObject.AddComponent<TypewriterEffect>();
        effect.enabled = false;
        effect.SetShowText(string.Format(TEXT, fontColor, text));
        effect.charsPerSecond = perShowChar;
        // On finish the effect disables itself and then runs onFinishAction. That happens after
        // nextDelayTime seconds through AsynUITask when the delay is positive, otherwise at once.
        EventDelegate.Set(effect.onFinished, () =>
        {
            effect.enabled = false;
            if (nextDelayTime > 0)
            {
                MultiTasks.AsynUITask.Run(nextDelayTime, () =>
                {
                    onFinishAction.DoOnceNull();
                }, null);
            }
            else
            {
                onFinishAction.DoOnceNull();
            }

        });

        // Children are added in textInfoList order, so the index given to ShowLabel is the
        // position in that list.
        var go = UIUtility.AddChildToTarget(textPanel, labelObj, false);
        go.transform.localPosition = pos;
    }

    public void ShowLabel(int index)
    {
        var labelTran = textPanel.transform.GetChild(index);
        if(labelTran == null)
        {
            return;
        }
        var effect = labelTran.GetComponent<TypewriterEffect>();
        // Enabling the effect starts the typing for that label.
        effect.enabled = true;
    }
}
