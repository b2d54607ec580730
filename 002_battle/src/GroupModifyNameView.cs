/*
 * Rename dialog. It shows the rename price, an input that checks every typed character, a confirm
 * button whose stream sends the input text, and a close button. BaseView calls the bind and init
 * overrides before their Late variants, so descLabel and closeBtnEvt exist when the Late methods
 * use them. The input is prefilled from GroupCreationViewData.CreateName and is also cleared after
 * every show.
 */
using System;
using FRP;
using GameFramework;
using UnityEngine;


/// <summary>
/// 工会改名
/// </summary>
public sealed class GroupModifyNameView
    : BaseView<GroupModifyNameView, IGroupModifyNameView, GroupCreationViewData>
    , FRP.ICloseableView
    , IGroupModifyNameView
{
    private EventStreamPower<string> changeNameEvt;

    /// <summary>
    /// The limit passed to GameUtil.AddCharSingleChinese; that helper decides how characters are
    /// counted.
    /// </summary>
    private int maxCharsOfGroupName = 6;
    private const string descLabelStr = "offset/Label1";
    private UILabel descLabel;
    private const string nameInputStr = "offset/NeiRong";
    private UIInput nameInput;

    /// <summary>
    /// Static, so it is read once when the type is first used; the config must be loaded by then.
    /// </summary>
    static string STR_TIP = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("661").Text;

    #region basic operattion

    protected override void LateBindElements() {
        base.LateBindElements();
        var baseCfg = ICfgHelper<GroupBaseCfgHelper, GroupBaseCfg>.instance.getBaseCfg();
        var renamePrice = baseCfg.RenamePrice;
        // RenamePrice is split on '_' and its second field is parsed as the price; for example,
        // "x_50" gives 50. Fewer than two fields, or a second field that is not a number, throws.
        int priceNum = int.Parse(renamePrice.Split(new char[] { '_' })[1]);

        descLabel.text = string.Format(STR_TIP, priceNum);
    }

    protected override void AfterShowView()
    {
        base.AfterShowView();
        // Clears the input every time the dialog is shown.
        nameInput.value = string.Empty;
    }
    protected override void LateInitReactiveEvents() {
        GameObject go = this.gameObject;

        // Each confirm click sends the input text as it is at that moment.
        changeNameEvt = go.BindUIButtonClickEvt<string>("offset/QueDing", (com) => {
            return this.nameInput.value;
        });

        // The close stream is built from closeBtnEvt, which InitReactiveEvents has already bound.
        dip = _CloseEvt = closeBtnEvt.AdhereStream();
    }

    protected override void LateClearReactiveEvents()
    {
        changeNameEvt = changeNameEvt.CloseOnceNull();
    }

    protected override void UpdateDataAndUI(GroupCreationViewData data) {
        nameInput.value = data.CreateName;
    }

    public string GroupName { get { return nameInput.value; } }

    public IEventStream<string> OnChangeNameClick { get { return changeNameEvt; } }
    #endregion

    protected override void InitViewProperty()
    {
        base.InitViewProperty();
        SetPopupViewProperty();
    }

    #region ElementsSetSection

    public static void InitViewID() {
        ViewID = ViewID.GuildModifyName;
    }

    public static ViewID GetViewID(){
        return ViewID;
    }

    protected override void BindElements()
    {
        GameObject go = this.gameObject;
        descLabel = go.FindThenScript<UILabel>(descLabelStr);
        nameInput = go.FindThenScript<UIInput>(nameInputStr);
        // Every typed character goes through OnNameInputValidate.
        nameInput.onValidate = OnNameInputValidate;
    }
    
    #endregion

    #region ElementsSetSection

    protected override void ClearReactiveEvents() {
        closeBtnEvt = closeBtnEvt.CloseOnceNull();
    }

    protected override void InitReactiveEvents() {
        GameObject go = this.gameObject;

        closeBtnEvt = go.BindClickEvt("offset/BtnClose");
    }

    char OnNameInputValidate(string text, int charIndex, char ch)
    {
        if (!GameUtil.AddCharSingleChinese(text, ch, maxCharsOfGroupName))
        {
            // Returning '\0' from a UIInput onValidate rejects the character, which is how input
            // is refused once the helper says no.
            ch = '\0';
        }

        return ch;
    }

    EventStreamPower<object> _CloseEvt;
    public IEventStream<object> OnClose {
        get { return _CloseEvt; }
    }

    EventStreamPower<UIButton> closeBtnEvt;
    public IEventStream<UIButton> OncloseBtnClick {
        get { return closeBtnEvt; }
    }
    #endregion

    // ============================ 消息管理 ============================
    public struct ChangeNameReq {
        public string value;
    }
}
