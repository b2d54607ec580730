/*
 * Intro popup for worship, opened through UIManager as ViewID.WorshipIntro with a background
 * collider. InitUIView fills the scroll label with the WORSHIP_INTRO string.
 */
using System;
using GameFramework;
using UnityEngine;

public class UIWorshipIntroView : UIBaseView
{
    public Action<GameObject> OnClickClose;

    public static UIWorshipIntroView Show()
    {
        return UIManager.Instance.ShowView<UIWorshipIntroView>(ViewID.WorshipIntro);
    }

    protected override void InitViewProperty()
    {
        base.InitViewProperty();
        ShowMode = UIViewShowMode.DoNothing;
        ColliderMode = UIViewColliderMode.WithBg;
    }

    public void AddDelegate()
    {
        // Copies the delegate's current value, so OnClickClose must be assigned first, and
        // reassigning it later does not rebind the button.
        GoEventHelper.GetEvtListener(transform.Find("offset/BtnClose").gameObject).onClick = OnClickClose;
    }

    protected override void InitUIView()
    {
        var str = ChineseCfgHelper.instance.GetString(UIWorshipDataMgr.WORSHIP_RULE);
        var intro = ChineseCfgHelper.instance.GetString(UIWorshipDataMgr.WORSHIP_INTRO);
        transform.Find("offset/Scroll View/intro").GetComponent<UILabel>().text = intro;
    }
}
