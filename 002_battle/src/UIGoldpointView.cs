/*
 * Gold-point purchase view. UpdateShow works out the remaining purchases from the privilege limit
 * and the role's BuyCoinTimes, toggles buttons through SetButtonState, and shows the cost of the
 * next purchase. BuyOneSuccess appends a result cell to the scrolling buy list and plays a gain
 * effect. ContinuousBuySuccess shows the first entry of a continuous result and arms isUpdate;
 * OnUpdate calls it again with the rest every half second until the list is empty.
 */
using GameFramework;
using UnityEngine;
using System;
using System.Collections.Generic;
using Privilege;

public class UIGoldpointView : UIBaseView
{
    public System.Action<GameObject> UseGoldHandOnClick;
    public System.Action<GameObject> ContinuousUseBtnOnClick;
    public System.Action<GameObject> SeeVipOnClick;
    public System.Action<GameObject> CloseGoldHandOnClick;


    GameObject prefab;

    UIScrollView m_buyScrollView;
    List<MainService.TagCfgBuyCoin> m_buyList;
    bool isUpdate;
    float lastTime = 0;

    public static UIGoldpointView Show()
    {
        UIGoldpointView view = UIManager.Instance.GetView(ViewID.GoldPoint) as UIGoldpointView;
        // An already-current view is returned as is, so calling Show again does not rerun the show
        // cycle.
        if (view && UIManager.Instance.GetCurrentShownView() == view)
            return view;
        UIManager.Instance.ShowView<UIGoldpointView>(ViewID.GoldPoint);
        return uiManager.GetView(ViewID.GoldPoint) as UIGoldpointView;
    }
    protected override void InitViewProperty()
    {
        base.InitViewProperty();
        SetPopupViewProperty();
    }
    protected override void OnBindViewElements()
    {
        m_buyScrollView = transform.Find("offset/BuyList/Scroll View").GetComponent<UIScrollView>();
        // The buy list stays hidden until the first purchase result arrives in BuyOneSuccess.
        transform.Find("offset/BuyList").gameObject.SetActive(false);
    }
    protected override void OnShowView()
    {
        base.OnShowView();
        UpdateShow();
    }


    public void AddDelegate()
    {
        UIEventListener.Get(transform.Find("offset/UseBtn").gameObject).onClick = UseGoldHandOnClick;
        UIEventListener.Get(transform.Find("offset/ContinuousUseBtn").gameObject).onClick = ContinuousUseBtnOnClick;
        UIEventListener.Get(transform.Find("offset/SeeVipBtn").gameObject).onClick = SeeVipOnClick;
        UIEventListener.Get(transform.Find("offset/CloseBtn").gameObject).onClick = CloseGoldHandOnClick;
    }

    void UpdateShow()
    {
        var vipcfg = VipCfgHelper.Instance.GetCfg(NSGameData.GameData.MainRole.Vip);
        var buycoinTimes = NSGameData.GameData.MainRole.BuyCoinTimes;

        int showTimes = 0;
        bool b = false;
        var maxLimit = PrivilegeDataMgr.GetIntVal<LoginPrivilegeNames>
            (LoginPrivilegeNames.PrivilegeBuyPurseNumber, out b);

        // The remaining count is clamped at zero. With a limit of 5 and 2 bought it shows 3, so
        // the label ends in "3/5"; with 7 bought it shows 0 and "0/5".
        showTimes = maxLimit - buycoinTimes < 0 ? 0 : maxLimit - buycoinTimes;

        var useTimes = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("198").Text + showTimes + "/" + maxLimit;
        transform.Find("offset/UseTimes").GetComponent<UILabel>().text = useTimes;

        SetButtonState(showTimes);

        // The next purchase's row is looked up by the string of BuyCoinTimes + 1, e.g. key "3"
        // after two buys. If no row exists, the warning is logged after the buttons were already
        // set, and the cost labels keep their previous text.
        var goldpointcfg = ICfgHelper<GoldPointingCfgMgr,GoldPointingCfg>.instance.GetCfg(buycoinTimes + 1 + string.Empty);
        if (goldpointcfg == null)
        {
            GameDebug.LogWithFormat(GameDebug.LogLevel.WARNING, "找不到对应配置,buyCoinTimes为{0}", buycoinTimes);
            return;
        }
        transform.Find("offset/GetCoinArea/UseGoldNum").GetComponent<UILabel>().text = goldpointcfg.needPurse.ToString();
        transform.Find("offset/GetCoinArea/GetGoldNum").GetComponent<UILabel>().text = goldpointcfg.coin.ToString();
    }

    private void SetButtonState(int times)
    {
        // When GetVipOpenState returns false, times is raised to at least 1, so the no-uses branch
        // below is never taken.
        if(!CONFIG_AppReview.AppReview.GetVipOpenState())
            times = times > 0 ? times : 1;
        // With no uses left, both buy buttons and the cost area are hidden, and the VIP button and
        // the config 199 text take their place.
        if (times <= 0)
        {
            transform.Find("offset/UseBtn").gameObject.SetActive(false);
            transform.Find("offset/ContinuousUseBtn").gameObject.SetActive(false);
            transform.Find("offset/SeeVipBtn").gameObject.SetActive(true);
            transform.Find("offset/GetCoinArea").gameObject.SetActive(false);
            transform.Find("offset/VipDes").gameObject.GetComponent<UILabel>().text = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("199").Text;

        }
        else
        {
            transform.Find("offset/UseBtn").gameObject.SetActive(true);
            transform.Find("offset/SeeVipBtn").gameObject.SetActive(false);
            transform.Find("offset/GetCoinArea").gameObject.SetActive(true);
            transform.Find("offset/VipDes").gameObject.GetComponent<UILabel>().text = string.Empty;
            // Roles with Vip above 0 get the continuous button, and the single button moves to x =
            // -100 to sit beside it. Otherwise the single button is centred at x = 0.
            if (NSGameData.GameData.MainRole.Vip > 0)
            {
                transform.Find("offset/ContinuousUseBtn").gameObject.SetActive(true);
                transform.Find("offset/UseBtn").transform.localPosition = new Vector3(-100f, -113f, 0);
            }
            else
            {
                transform.Find("offset/ContinuousUseBtn").gameObject.SetActive(false);
                transform.Find("offset/UseBtn").transform.localPosition = new Vector3(0, -113f, 0);
            }
        }
    }

    public void ContinuousBuySuccess(System.Collections.Generic.List<MainService.TagCfgBuyCoin> buyList)
    {
        m_buyList = buyList;
        // Entries are removed from the list passed in, not from a copy. With three entries, the
        // first shows at once, the second after about 0.5 s and the third after about 1 s; the
        // next call finds the list empty and clears isUpdate.
        if ((m_buyList != null) && (m_buyList.Count > 0))
        {
            BuyOneSuccess(m_buyList[0]);
            m_buyList.RemoveAt(0);
            isUpdate = true;
        }
        else
        {
            isUpdate = false;
        }
    }

    protected override void OnUpdate()
    {
        if (isUpdate)
        {
            lastTime += Time.deltaTime;
            // The timer resets to 0 rather than subtracting 0.5, so leftover frame time is dropped
            // and each step waits at least half a second.
            if (lastTime >= 0.5f)
            {
                lastTime = 0;
                ContinuousBuySuccess(m_buyList);
            }
        }
    }

    public void BuyOneSuccess(MainService.TagCfgBuyCoin tagCfgBuyCoin)
    {
        UpdateShow();
        GameObject grid = transform.Find("offset/BuyList/Scroll View/Grid").gameObject;
        prefab = AssetManager.Instance.LoadRes("Assets/UIPrefab/MainCity/Basis/UI_GoldHandCell.prefab", typeof(GameObject)) as GameObject;
        if (prefab != null)
        {
            GameObject gameObject = UIUtility.AddChildToTarget(grid, prefab);
            grid.GetComponent<UIGrid>().repositionNow = true;
            gameObject.transform.Find("UseGoldNum").GetComponent<UILabel>().text = tagCfgBuyCoin.needPurse.ToString();
            // The amount gained is coin times cityMultiple, e.g. 1000 at multiple 2 shows 2000.
            gameObject.transform.Find("GetGoldNum").GetComponent<UILabel>().text = (tagCfgBuyCoin.coin * tagCfgBuyCoin.cityMultiple).ToString();
            GameObject cityMultipleObj = null;
            // Only a multiple of exactly 10 uses the _10 label. Every other value uses the _2
            // label, whose text is empty when the multiple is 1 or less.
            if (tagCfgBuyCoin.cityMultiple == 10)
            {
                cityMultipleObj = gameObject.transform.Find("CityMultipleNum_10").gameObject;
                gameObject.transform.Find("CityMultipleNum_10").gameObject.SetActive(true);
                gameObject.transform.Find("CityMultipleNum_2").gameObject.SetActive(false);
            }
            else
            {
                cityMultipleObj = gameObject.transform.Find("CityMultipleNum_2").gameObject;
                gameObject.transform.Find("CityMultipleNum_10").gameObject.SetActive(false);
                gameObject.transform.Find("CityMultipleNum_2").gameObject.SetActive(true);
            }
            string cityText = tagCfgBuyCoin.cityMultiple <= 1 ? string.Empty : ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("200").Text + tagCfgBuyCoin.cityMultiple;
            cityMultipleObj.GetComponent<UILabel>().text = cityText;
        }
        transform.Find("offset/BuyList").gameObject.SetActive(true);
        // After the grid repositions, RefreshScrollView moves the scroll view to the bottom.
        grid.GetComponent<UIGrid>().onReposition = RefreshScrollView;
        ShowGoldEffect(tagCfgBuyCoin);
    }

    private void ShowGoldEffect(MainService.TagCfgBuyCoin tagCfgBuyCoin)
    {
        string path = "Assets/UIPrefab/MainCity/Basis/UI_GoldEffect_2.prefab";
        if (tagCfgBuyCoin.cityMultiple == 10)
        {
            path = "Assets/UIPrefab/MainCity/Basis/UI_GoldEffect_10.prefab";
        }
        GameObject prefab = AssetManager.Instance.LoadRes(path, typeof(GameObject)) as GameObject;
        GameObject effect = UIUtility.AddChildToTarget(gameObject, prefab);
        if (prefab != null && effect != null)
        {
            string text = tagCfgBuyCoin.cityMultiple <= 1 ? string.Empty : ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("200").Text + tagCfgBuyCoin.cityMultiple;
            effect.transform.Find("offset/label").GetComponent<UILabel>().text = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("201").Text + tagCfgBuyCoin.coin * tagCfgBuyCoin.cityMultiple;
            effect.transform.Find("offset/CityMultipleNum").GetComponent<UILabel>().text = text;
        }
        // The effect is destroyed two seconds after it is created.
        Destroy(effect, 2);
    }

    private void RefreshScrollView()
    {
        GameUtil.ResetPositionToBottom(m_buyScrollView);
    }
}
