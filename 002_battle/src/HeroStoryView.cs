/*
 * Popup that shows a hero's story title and text. Show looks up a HeroStoryCfg by its int key,
 * logs and stops if there is none, and otherwise passes the config in ViewData. InitData takes the
 * config out of that data, and OnShowView fills the labels and scrolls back to the top.
 */
using CONFIG_role;
using GameFramework;
using UnityEngine;

/// <summary>
/// 英雄剧情界面
/// </summary>
public class HeroStoryView : UIBaseView
{
    UILabel titleLabel;
    UILabel contentLabel;
    UIScrollView scrollView;

    CONFIG_role.HeroStoryCfg cfg;

    public HeroStoryView()
    {
    }

    public static void Show(int ID)
    {
        CONFIG_role.HeroStoryCfg cfg = CONFIG_role.HeroStoryCfg.GetByKey(ID);
        if (cfg == null)
        {
            GameDebug.LogWithFormat(GameDebug.Color.red, "cannot parse by tempID:{0}", ID);
            return;
        }
        ViewData viewData = new ViewData();
        viewData.data = cfg;

        UIManager.Instance.ShowView<HeroStoryView>(ViewID.HeroStoryView, viewData, null);
    }

    protected override void OnBindViewElements()
    {
        base.OnBindViewElements();
        GameObject trans = gameObject;
        var button = trans.FindThenScript<UIButton>("offset/Button");
        // The button closes this view by its id.
        UIUtility.SetButtonEventDelegate(button, () => 
        {
            UIManager.Instance.CloseView(ViewID.HeroStoryView);
        }, true);
        titleLabel = trans.FindThenScript<UILabel>("offset/titleLabel");
        contentLabel = trans.FindThenScript<UILabel>("offset/ScrollView/showLabel");
        scrollView = trans.FindThenScript<UIScrollView>("offset/ScrollView");
    }

    protected override void InitViewProperty()
    {
        base.InitViewProperty();
        SetTipsProperty();
    }
    protected override void InitData(ViewData viewData)
    {
        base.InitData(viewData);

        // The `as` cast leaves cfg null for other data, and OnShowView then shows nothing.
        cfg = (viewData.data as HeroStoryCfg);
    }

    protected override void OnShowView ()
    {
        base.OnShowView();
        if (cfg == null)
        {
            return;
        }
        if (titleLabel != null)
        {
            titleLabel.text = cfg.title;
        }
        if (contentLabel != null)
        {
            contentLabel.text = cfg.descStr;
        }
        // Resets the scroll so longer text starts at the top each time the view opens.
        scrollView.ResetPosition();
    }
}
