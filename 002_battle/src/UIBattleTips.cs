/*
 * Shows one shared popup view for battle announcements and hides it after a given number of
 * seconds. Each static Show method opens the view, fills either the single texture or the boss and
 * player labels, and stores the handle returned by AsynUITask.Run, which is given HideTips to call
 * after showTime. HideTips runs that handle through DoOnceNull and closes the view only if it is
 * showing. Every Show method returns without opening anything when showTime is zero or negative.
 */
using MultiTasks;

/// <summary>
/// 飘字提示
/// </summary>
public class UIBattleTips : GameFramework.UIBaseView
{
    private const string TIME_UP_TEXTURE = "BlendTex/TimeEnd";
    private const string ACTIVE_END_TEXTURE = "BlendTex/WorldActiveEnd";
    private const string FINAL_BLOW_TEXTURE = "BlendTex/WorldFinalBlow";

    private System.Action _cancelAction;

    private UITexture _sampleTip;
    private UnityEngine.GameObject _complexTip;

    private UILabel _bossName;
    private UILabel _playerName;

    /// <summary>
    /// 战斗时间到
    /// </summary>
    public static void ShowTimeUp(float showTime)
    {
        if (showTime <= 0.0f)
        {
            return;
        }
        GameFramework.UIManager.Instance.ShowView<UIBattleTips>(ViewID.UI_BattleTip);
        // The view is looked up again by id after ShowView, and the steps below run only when that
        // lookup gives a UIBattleTips.
        UIBattleTips view = GameFramework.UIManager.Instance.GetView(ViewID.UI_BattleTip) as UIBattleTips;
        if (view)
        {
            view.SetTexture(TIME_UP_TEXTURE);
            view._cancelAction = AsynUITask.Run(showTime, HideTips);
        }
    }

    /// <summary>
    /// 活动结束
    /// </summary>
    public static void ShowActiveEnd(float showTime)
    {
        if (showTime <= 0.0f)
        {
            return;
        }
        GameFramework.UIManager.Instance.ShowView<UIBattleTips>(ViewID.UI_BattleTip);
        UIBattleTips view = GameFramework.UIManager.Instance.GetView(ViewID.UI_BattleTip) as UIBattleTips;
        if (view)
        {
            view.SetTexture(ACTIVE_END_TEXTURE);
            view._cancelAction = AsynUITask.Run(showTime, HideTips);
        }
    }

    /// <summary>
    /// 剩余怪物少于1
    /// </summary>
    public static void ShowFinalBlow(float showTime)
    {
        if (showTime <= 0.0f)
        {
            return;
        }
        GameFramework.UIManager.Instance.ShowView<UIBattleTips>(ViewID.UI_BattleTip);
        UIBattleTips view = GameFramework.UIManager.Instance.GetView(ViewID.UI_BattleTip) as UIBattleTips;
        if (view)
        {
            view.SetTexture(FINAL_BLOW_TEXTURE);
            view._cancelAction = AsynUITask.Run(showTime, HideTips);
        }
    }

    public static void ShowKilled(float showTime, string bossName, string playerName)
    {
        if (showTime <= 0.0f)
        {
            return;
        }
        // ShowKilled also needs both names to be non-empty; a missing name means nothing is shown.
        if (string.IsNullOrEmpty(bossName))
        {
            return;
        }
        if (string.IsNullOrEmpty(playerName))
        {
            return;
        }
        GameFramework.UIManager.Instance.ShowView<UIBattleTips>(ViewID.UI_BattleTip);
        UIBattleTips view = GameFramework.UIManager.Instance.GetView(ViewID.UI_BattleTip) as UIBattleTips;
        if (view)
        {
            view.SetLabel(bossName, playerName);
            view._cancelAction = AsynUITask.Run(showTime, HideTips);
        }
    }

    private static void HideTips()
    {
        // HideTips calls ShowView before looking the view up, the same lookup the Show methods
        // use, and then checks IsOnShowing before closing it.
        GameFramework.UIManager.Instance.ShowView<UIBattleTips>(ViewID.UI_BattleTip);
        UIBattleTips view = GameFramework.UIManager.Instance.GetView(ViewID.UI_BattleTip) as UIBattleTips;
        if (view && view.IsOnShowing)
        {
            view._cancelAction.DoOnceNull();
            GameFramework.UIManager.Instance.CloseView(view);
        }
    }

    public void SetTexture(string texturePath)
    {
        // SetTexture and SetLabel each hide the other layout, so only one of the two is visible
        // whatever was shown before.
        _sampleTip.gameObject.SetActive(true);
        _complexTip.SetActive(false);

        GameUtil.LoadHeadIcon(
            _sampleTip,
            texturePath,
            ViewID.UI_BattleTip
        );

        // MakePixelPerfect resizes the texture widget to match the texture that was loaded.
        _sampleTip.MakePixelPerfect();
    }

    public void SetLabel(string bossName, string playerName)
    {
        _sampleTip.gameObject.SetActive(false);
        _complexTip.SetActive(true);

        _bossName.text = bossName;
        // The template is the text of the CodeChineseCfg entry with key "21"; playerName fills its
        // {0}, so a template without {0} leaves the name out, and one that uses {1} or above makes
        // string.Format throw.
        string templet = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("21").Text;
        var words = string.Format(templet, playerName);
        _playerName.text = words;
    }

    /// <summary>
    /// These child paths must match the view's object tree: tip holds the texture, and tip1 is the
    /// parent of both name labels.
    /// </summary>
    protected override void OnBindViewElements()
    {
        _sampleTip = gameObject.FindCom("offset/tip").GetComponent<UITexture>();
        _complexTip = gameObject.FindCom("offset/tip1");
        _bossName = gameObject.FindCom("offset/tip1/bossName").GetComponent<UILabel>();
        _playerName = gameObject.FindCom("offset/tip1/playerName").GetComponent<UILabel>();
    }

    protected override void InitViewProperty()
    {
        base.InitViewProperty();

        ViewType = GameFramework.UIViewType.PopUp;
        ShowMode = GameFramework.UIViewShowMode.ExtenalStandalone;
        ColliderMode = GameFramework.UIViewColliderMode.None;
    }

    protected override void ViewWillDestroy()
    {
        base.ViewWillDestroy();
    }
}
