/*
 * Shows a sequence of text labels in the UIDynamicText view, one label per ShowLabel call, and
 * invokes a finishing action once every label has been shown. Public calls go to a Lua function of
 * the same name when CSharpFunctionToLua.Check reports one, otherwise to the single C# instance,
 * whose fields hold the current run's settings until the view's hide callback clears them.
 */
using System.Collections.Generic;
using UnityEngine;
using GameFramework;

class DynamicTextLogic
{
    private DynamicTextLogic()
    {
    }

    static readonly DynamicTextLogic logic = new DynamicTextLogic();
    public static DynamicTextLogic Instance
    {
        get { return logic; }
    }

    public static void ShowView(DynamicTextCfg cfg,System.Action action)
    {
        if (CSharpFunctionToLua.Check("DynamicTextLogic", "ShowView"))
        {
            CSharpFunctionToLua.CallLuaFunction("DynamicTextLogic", "ShowView",cfg,action);
        }else{
            logic.Show(cfg,action);
        }
         
    }

    public static void HideView(System.Action action)
    {
        if (CSharpFunctionToLua.Check("DynamicTextLogic", "HideView"))
        {
            CSharpFunctionToLua.CallLuaFunction("DynamicTextLogic", "HideView",action);
        }
        else
        {
             logic.Hide(action);
        }       
    }

     void Hide(System.Action action)
    {
        if (UIManager.Instance.IsOnShowing(ViewID.UIDynamicText))
        {
            UIManager.Instance.CloseView(ViewID.UIDynamicText);
        }
    }

    UIDynamicTextView view;
    System.Action action;
    List<TextInfo> textList;
    UIFont font;
    int fontSize;
    string fontColor;
    int perSecondShowChar;
    float perCharEffectTime;
    float nextDelayTime;
    
    /// <summary>
    /// The font comes from a prefab under Assets/Fonts named by fontStyle, and the two timing
    /// strings parse to 0 when invalid. The view receives the settings as an object array, so the
    /// order of its entries must match what UIDynamicTextView reads; the Action at index 6 calls
    /// ShowLabel, so invoking it advances to the next label. The first label is shown only when the
    /// view was obtained.
    /// </summary>
    void Show(DynamicTextCfg cfg, System.Action action)
    {
        if(cfg == null)
        {
            return;
        }
        this.action = action;
        string fontStyle = cfg.fontStyle;
       GameObject obj =  AssetManager.Instance.LoadRes("Assets/Fonts/"+ fontStyle + ".prefab", typeof(GameObject)) as GameObject;
        font = obj.GetComponent<UIFont>();
        fontSize = cfg.fontSize;
        fontColor = cfg.fontColor;
        float.TryParse(cfg.perCharEffectTime, out perCharEffectTime);
        perSecondShowChar = cfg.perSecondChar;
        float.TryParse(cfg.nextDelayTime, out nextDelayTime);
        textList = cfg.textList;
        
        GameFramework.ViewData data = new GameFramework.ViewData();
        data.data = new object[]{ font, fontSize,fontColor, perSecondShowChar, perCharEffectTime, cfg.textList, (System.Action)(()=>{ ShowLabel();}),cfg.padding,nextDelayTime,cfg.isFastShow};

         UIManager.Instance.ShowView<UIDynamicTextView>(ViewID.UIDynamicText, data);
         view = UIManager.Instance.GetView(ViewID.UIDynamicText) as UIDynamicTextView;
         if(view)
         {
             view.SetOnHideAction((OnHideCallback));
            ShowLabel();
         }
    }



    int curIndex;
    /// <summary>
    /// Example with three texts: calls at curIndex 0, 1 and 2 show those labels, and the fourth
    /// call sees 3 &gt;= 3 and runs the finishing action instead.
    /// </summary>
    void ShowLabel()
    {
        if(curIndex >= textList.Count)
        {
            action.DoOnceNull();
            return;
        }
        view.ShowLabel(curIndex);
        curIndex += 1;
    }

    /// <summary>
    /// Resetting curIndex here is what makes the next Show start again from the first label.
    /// </summary>
    void OnHideCallback()
    {
        textList = null;
        font = null;
        fontSize = 0;
        fontColor = string.Empty;
        perSecondShowChar = 0;
        perCharEffectTime = 0;
        nextDelayTime = 0;
        curIndex = 0;
    }
}
