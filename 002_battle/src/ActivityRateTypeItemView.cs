/*
 * Shows a rate-type activity tab. InitView loads a content prefab and the title prefab once and
 * binds their widgets. UpdateView then writes the title, description, icons, time text and go-to
 * button from the item's config. InitView must run first, because every widget is null until
 * BindElements.
 */
using GameFramework;
using UnityEngine;
/// <summary>
/// 金银宝CD时间公用界面
/// </summary>
public class ActivityRateTypeItemView : IActivityItemView
{
    private ActivityRateTypeItem baseItem;
    private bool hasLoadedPrefabs = false;
    private GameObject containerGO;
    private GameObject titleGO;
    private UILabel activityTitle;
    private UILabel activityDesc;
    private UILabel activityTimeCD;
    private UILabel activityTimeLabel;
    private UISprite ZT1;
    private UISprite icon;
    private UILabel timeLabel;
    private UILabel descLabel;
    private UIButton goToBtn;
    private UITexture titleBg;
    private GameObject headDescGO;

    public void InitView(GameObject toggleTitleNode, GameObject contentNode)
    {
        InitGameObjects(toggleTitleNode, contentNode);

        containerGO.SetActive(true);
        titleGO.SetActive(true);
    }

    public void ShowAllSubItem()
    {
        titleGO.gameObject.SetActive(true);
        containerGO.gameObject.SetActive(true);
    }

    private void InitGameObjects(GameObject toggleTitleNode, GameObject contentNode)
    {
        // Repeat calls return early and keep the first instantiated prefabs and bindings.
        if (hasLoadedPrefabs)
            return;

        GameObject prefab = AssetManager.Instance.LoadRes("Assets/UIPrefab/MainCity/Activity/UI_DoubleDrop.prefab", typeof(GameObject)) as GameObject;
        GameObject prefab2 = AssetManager.Instance.LoadRes("Assets/UIPrefab/MainCity/Activity/Part_ActivityCountTypeTitle.prefab", typeof(GameObject)) as GameObject;

        containerGO = ActivityUtil.AddPrefabToTarget(contentNode, prefab);
        titleGO = ActivityUtil.AddPrefabToTarget(toggleTitleNode, prefab2);

        titleGO.AddComponent<ActivityTimeCD>();

        BindElements();
        hasLoadedPrefabs = true;
    }

    private void BindElements()
    {
        activityTitle = titleGO.FindCom("bg_Title/Title").GetComponent<UILabel>();
        activityDesc = titleGO.FindCom("Label_explain2").GetComponent<UILabel>();
        activityTimeCD = titleGO.FindCom("bg_time/time").GetComponent<UILabel>();
        activityTimeLabel = titleGO.FindCom("bg_time/Label").GetComponent<UILabel>();
        // Hidden because this view writes OpenDesc or CloseDesc into bg_time/Label instead of a
        // countdown.
        activityTimeCD.gameObject.SetActive(false);

        ZT1 = containerGO.FindCom("offset/Zt_X2").GetComponent<UISprite>();
        icon = containerGO.FindCom("offset/Icon_X2").GetComponent<UISprite>();
        descLabel = containerGO.FindCom("offset/di_X2/ActivityDetails").GetComponent<UILabel>();
        timeLabel = containerGO.FindCom("offset/di_X2/ActivityTime/Label").GetComponent<UILabel>();
        goToBtn = containerGO.FindCom("offset/Btn_Go").GetComponent<UIButton>();
        titleBg = titleGO.FindCom("BG").GetComponent<UITexture>();
        headDescGO = titleGO.FindCom("Label_explain1");
    }

    void UpdateTitle()
    {
        headDescGO.SetActive(!string.IsNullOrEmpty(baseItem.Cfg.TitleBG));
        activityDesc.text = baseItem.Cfg.TitleBG;
        activityTitle.text = baseItem.Cfg.BgTitle;

        titleBg.mainTexture = GameUtil.LoadTextureFromUI(baseItem.Cfg.Bg, ViewID.ActivityMain);

        // IsTruelyOpen checks both the date window and the daily hour ranges. A moment inside the
        // date window but outside every hour range shows CloseDesc.
        if (baseItem.Cfg.IsTruelyOpen())
            activityTimeLabel.text = baseItem.Cfg.OpenDesc;
        else
            activityTimeLabel.text = baseItem.Cfg.CloseDesc;
    }

    void UpdateContainer()
    {
        icon.spriteName = baseItem.Cfg.IconZt;
        ZT1.spriteName = baseItem.Cfg.Zt1;
        descLabel.text = baseItem.Cfg.Desc;
        string time = ActivityModifyDataHolder.Instance.GetActivityDes(baseItem.CfgId, baseItem.Cfg.Version);
        // Only a null override falls back to TimeDesc. An empty string from the override is shown
        // as is.
        timeLabel.text = time == null ? baseItem.Cfg.TimeDesc : time;
    }

    void UpdateGoToBtn()
    {
        // The delegate reads baseItem when clicked, so it follows the latest item passed to
        // UpdateView.
        goToBtn.SetButtonEventDelegate(delegate
        {
            GotoUtil.GoToView(baseItem.Cfg.GoToType);
        }, true);
    }

    public void HideAllSubItem()
    {
        // The null checks allow hiding before InitView has loaded the prefabs.
        if (titleGO != null)
            titleGO.SetActive(false);
        if (containerGO != null)
            containerGO.SetActive(false);
    }

    public void UpdateView(IActivityItem item)
    {
        // The item must be an ActivityRateTypeItem, because every update method below reads
        // baseItem.Cfg.
        baseItem = item as ActivityRateTypeItem;

        UpdateTitle();
        UpdateContainer();
        UpdateGoToBtn();

    }

    public void UpdateWhenDataChange(IActivityItem item)
    {
        UpdateView(item);
    }
}
