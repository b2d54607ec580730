/*
 * Menu entry that finds its background sprite and color tween under the child "bg" and its label
 * on itself in Awake. The owner then sets the label text, a click handler that receives itemValue,
 * and the hover tween.
 */
using UnityEngine;
using System;

/// <summary>
/// 菜单子项基类
/// </summary>
public class PopupMenuItem : MonoBehaviour
{
    public int itemValue;

    private UISprite sprite;

    private UILabel label;

    private TweenColor tweenColor;

    private static readonly Color initColor = new Color(0.2235294f, 0.7647059f, 0.7647059f);

    private static readonly Color hoverColor = new Color(1, 1, 1, 1);

    void Awake()
    {
        sprite = gameObject.FindThenScript<UISprite>("bg");
        tweenColor = gameObject.FindThenScript<TweenColor>("bg");        

        label = gameObject.GetComponent<UILabel>();
    }

    void Start()
    {
    }

    void Update()
    {

    }

    /// <summary>
    /// 设置菜单名称
    /// </summary>
    /// <param name="name"></param>
    public void SetPopupItemName(string name)
    {
        this.label.text = name;
    }

    /// <summary>
    /// 设置菜单点击事件
    /// </summary>
    /// <param name="action"></param>
    public void SetPopupItemClickHandler(Action<int> action)
    {
        // Replaces any earlier click handler; itemValue is read when the click happens, so later
        // changes to it are reported.
        gameObject.GetEvtListener().onClick = (obj) =>
        {
            action(itemValue);
        };
        
        
    }

    public void InitAllEvent()
    {
        //hover
        UIEventListener itemListen = gameObject.GetEvtListener();
        // Hover plays the tween forward, and leaving snaps it back to its start instead of playing
        // it in reverse.
        itemListen.onHover = (obj, isHover) =>
        {
            if (isHover)
            {
                tweenColor.PlayForward();
            }
            else
            {
                this.tweenColor.ResetToBeginning();
            }
        };
    }
}
