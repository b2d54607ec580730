/*
 * Shows the sponsorship popup, which offers a single and a ten-times donation. ShowView stores an
 * init callback, opens the view through UIManager and runs the callback on it. recoverEvent runs
 * the same callback again on any view handed back later. OnBindViewElements finds the labels and
 * buttons by their hierarchy paths. initView then fills them from the donation config entries "1"
 * and "10". The exit and donation buttons get their actions only from the setter methods, which
 * the caller's init callback is expected to use.
 */
using System.Collections.Generic;
using GameFramework;
using UnityEngine;
using System;
using NSGameData;

public class GroupCopyDonateView : UIBaseView
{
    private UILabel m_GroupGold1, m_GroupGold10;
    private UILabel m_Diamon1, m_Diamon10;
    private UILabel m_Acttack1, m_Acttack10, m_Donate_Value;
    private UIButton m_TenBtn, m_OneBtn,m_TuHaoRank,m_ExitBtn;

    #region private  static Action 
    private static GroupCopyDonateView donateView = new GroupCopyDonateView();
    private static System.Action<GroupCopyDonateView> initFunc = null;
    /// <summary>
    /// Format string read once when the class is first used; initView puts each entry's IncreValue
    /// into its {0} placeholder.
    /// </summary>
    private static string strTips = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("581").Text;

    #endregion

    /// <summary>
    /// initFunP runs right after the view opens and again from recoverEvent, so it should be safe
    /// to run more than once on a view.
    /// </summary>
    public static GroupCopyDonateView ShowView(System.Action<GroupCopyDonateView> initFunP)
    {
        initFunc = initFunP;
        donateView = UIManager.Instance.ShowView<GroupCopyDonateView>(ViewID.GroupCopyDonateView, recoverEvent);
        initFunc(donateView);
        return donateView;
    }

    #region private function
    /// <summary>
    /// Runs the stored init callback only when the view it receives is a GroupCopyDonateView.
    /// </summary>
    private static void recoverEvent(View view = null)
    {
        if (view)
        {
            donateView = view as GroupCopyDonateView;
            if (donateView != null)
            {
                initFunc(donateView);
            }
        }
    }

    public void SetTotalDonate(string title)
    {
        // The caller passes the whole text, including any percent sign.
        m_Donate_Value.text = title;
    }

    public void initView()
    {
        //读取 赞助配置 初始化 ui数据
        List<GroupCopyDonateCfg> allCfg = ICfgHelper<GroupCopyDonateCfgHelper, GroupCopyDonateCfg>.instance.GetAllCfg();

        //目前是写死的 单次赞助和10次赞助
        var oneData = ICfgHelper<GroupCopyDonateCfgHelper, GroupCopyDonateCfg>.instance.GetCfg("1");
        // Each donation option shows its contribution, its attack-bonus text and its gold cost.
        // For example, an IncreValue of 5 goes into the "581" format string as its {0} argument.
        m_GroupGold1.text = oneData.Contribution.ToString();
        var tips = string.Format(strTips, oneData.IncreValue);
        m_Acttack1.text =  tips;
        m_Diamon1.text = oneData.Gold.ToString();

        // Entries "1" and "10" are read directly by key. A missing entry leaves the variable null
        // and stops the method at the next line.
        var tenData = ICfgHelper<GroupCopyDonateCfgHelper, GroupCopyDonateCfg>.instance.GetCfg("10");
        m_GroupGold10.text = tenData.Contribution.ToString();
        tips = string.Format(strTips, tenData.IncreValue);
        m_Acttack10.text = tips;
        m_Diamon10.text = tenData.Gold.ToString();

        SetTuHaoBtnDelegate(ShowTuHaoRank);

    }

    private void ShowTuHaoRank()
    {
        UIMsgTips.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("390").Text);//功能尚未开启，敬请期待！
    }

    #endregion

    protected override void OnBindViewElements()
    {
        base.OnBindViewElements();

        // These paths must match the prefab's child hierarchy, since initView and the setters use
        // every field found here.
        m_Donate_Value = base.gameObject.FindCom("offset/Shuxing").GetComponent<UILabel>();

        m_OneBtn = base.gameObject.FindCom("offset/Button").GetComponent<UIButton>();
        m_TenBtn = base.gameObject.FindCom("offset/Button1").GetComponent<UIButton>();
        m_ExitBtn = base.gameObject.FindCom("offset/Exit").GetComponent<UIButton>();

        m_GroupGold1 = base.gameObject.FindCom("offset/Page1/Shuxing").GetComponent<UILabel>();
        m_GroupGold10 = base.gameObject.FindCom("offset/Page2/Shuxing").GetComponent<UILabel>();
        m_Diamon1 = base.gameObject.FindCom("offset/Zuan1/Label").GetComponent<UILabel>();
        m_Diamon10 = base.gameObject.FindCom("offset/Zuan2/Label").GetComponent<UILabel>();
        m_Acttack1 = base.gameObject.FindCom("offset/Page1/Gongji").GetComponent<UILabel>();
        m_Acttack10 = base.gameObject.FindCom("offset/Page2/Gongji").GetComponent<UILabel>();
        m_TuHaoRank = base.gameObject.FindCom("offset/Button3").GetComponent<UIButton>();

    }

    protected override void InitViewProperty()
    {
        base.InitViewProperty();

        // Sets the popup view properties from the base class after the base initialization.
        SetPopupViewProperty();
    }

    #region set callback
    /// <summary>
    /// 设置赞助一次的回调
    /// </summary>
    /// <param name="callBack"></param>
    public void SetOneDonateDelegate(Action callBack)
    {
        // Whatever action the caller passes here runs when the one-donation button is clicked.
        m_OneBtn.SetClickEvent(callBack);
    }

    /// <summary>
    /// 设置赞助10次的回调
    /// </summary>
    /// <param name="callBack"></param>
    public void SetTenDonateDelegate(Action callBack)
    {
        m_TenBtn.SetClickEvent(callBack);
    }

    /// <summary>
    /// 设置退出界面回调
    /// </summary>
    /// <param name="callBack"></param>
    public void SetExitDelegate(Action callBack)
    {
        m_ExitBtn.SetClickEvent(callBack);
    }

    /// <summary>
    /// 设置前三排行
    /// </summary>
    public void SetTuHaoBtnDelegate(Action callBack)
    {
    }
    #endregion
}
