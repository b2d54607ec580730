/*
 * Builds the named widget references for the embattle (formation) view from its prefab hierarchy
 * and turns its buttons and toggles into FRP click streams. BindElements resolves every path
 * constant below against the view's GameObject. InitReactiveEvents then wraps each bound button
 * and toggle in a click stream, which the public On...Click properties expose to listeners outside
 * the view. ClearReactiveEvents closes those streams again. Because the streams are built from the
 * bound fields, BindElements has to run before InitReactiveEvents. The remaining fields hold
 * highlight and click state that the main view file reads and writes.
 */
using UnityEngine;
using GameFramework;
using FRP;
using ProtoBuf;

partial class UIEmbattle
{
    /// <summary>
    /// Each constant is a path relative to the view's root GameObject, and BindElements passes it
    /// to FindCom or FindThenScript. If a node is renamed or moved in the prefab, the matching path
    /// must change here, or the field bound from it will not point at that node.
    /// </summary>
    private const string closeBtnStr = "FanHui";
    private const string allBtnStr = "Table_AnNiu/QuanBu";
    private const string allBtnArrowStr = "Table_AnNiu/QuanBu/JianTou";
    private const string froutBtnStr = "Table_AnNiu/QianPai";
    private const string frontBtnArrowStr = "Table_AnNiu/QianPai/JianTou";
    private const string middleBtnStr = "Table_AnNiu/ZhongPai";
    private const string middleBtnArrowStr = "Table_AnNiu/ZhongPai/JianTou";
    private const string backBtnStr = "Table_AnNiu/HouPai";
    private const string backBtnArrowStr = "Table_AnNiu/HouPai/JianTou";
    private const string leftBtnStr = "YingXiong/L";
    private const string rightBtnStr = "YingXiong/R";
    private const string downHeroGridStr = "YingXiong/Scroll View/Table";
    private const string heroSliderStr = "YingXiong/Scroll View/HeroSlider";
    private const string powerLabelStr = "YingXiong/Power/Label";
    private const string _RivalTeamPanelStr = "TopPanelWidget/RivalTeamPanel";
    private const string teamNameLabelStr = "TopPanelWidget/RivalTeamPanel/label1";
    private const string upHeroTableStr = "TopPanelWidget/RivalTeamPanel/RivalTeamTable";
    private const string _RivalTeamPanel_UpTeamMagicStr = "TopPanelWidget/RivalTeamPanel/UpTeamMagic";
    private const string magicQueMarkStr = "TopPanelWidget/RivalTeamPanel/UpTeamMagic/Di/QueMark";
    private const string _RivalTeamPanel_UpPlayerGOStr = "TopPanelWidget/RivalTeamPanel/UpPlayerGO";
    private const string _RivalTeamPanel_UpHeroGOStr = "TopPanelWidget/RivalTeamPanel/UpHeroGO";
    private const string tipLabelStr = "EmbattleTipInfo";
    private const string _RenWuWeiZhi_ZuoStr = "RenWuWeiZhi/Zuo";
    private const string left_1Str = "RenWuWeiZhi/Zuo/1";
    private const string left_2Str = "RenWuWeiZhi/Zuo/2";
    private const string left_3Str = "RenWuWeiZhi/Zuo/3";
    private const string left_4Str = "RenWuWeiZhi/Zuo/4";
    private const string left_5Str = "RenWuWeiZhi/Zuo/5";
    private const string mid_1Str = "RenWuWeiZhi/Zhong/1";
    private const string mid_2Str = "RenWuWeiZhi/Zhong/2";
    private const string mid_3Str = "RenWuWeiZhi/Zhong/3";
    private const string mid_4Str = "RenWuWeiZhi/Zhong/4";
    private const string mid_5Str = "RenWuWeiZhi/Zhong/5";
    private const string right_1Str = "RenWuWeiZhi/You/1";
    private const string right_2Str = "RenWuWeiZhi/You/2";
    private const string right_3Str = "RenWuWeiZhi/You/3";
    private const string right_4Str = "RenWuWeiZhi/You/4";
    private const string right_5Str = "RenWuWeiZhi/You/5";
    private const string _Adapter1_FaBao_FaBaoStr = "Adapter1/FaBao/FaBao";
    private const string magicChangeBtnStr = "Adapter1/FaBao/GengHuan";
    private const string _Adapter2Str = "Adapter2";
    private const string _Adapter2_MultipleTeamOperateStr = "Adapter2/MultipleTeamOperate";
    private const string toggle_1Str = "Adapter2/MultipleTeamOperate/1_Dui";
    private const string team_0_nameStr = "Adapter2/MultipleTeamOperate/1_Dui/Label";
    private const string toggle_2Str = "Adapter2/MultipleTeamOperate/2_Dui";
    private const string team_1_nameStr = "Adapter2/MultipleTeamOperate/2_Dui/Label";
    private const string toggle_3Str = "Adapter2/MultipleTeamOperate/3_Dui";
    private const string team_2_nameStr = "Adapter2/MultipleTeamOperate/3_Dui/Label";
    private const string confirmBtnStr = "Adapter3/SingleTeamOperate/Qieding";
    private const string fireBtnStr = "Adapter3/SingleTeamOperate/ChuZhan";
    private const string nextTeamBtnStr = "Adapter3/SingleTeamOperate/NextTeamBtn";

    /// <summary>
    /// These hold the normal sprite names of the four filter buttons. LateBindElements copies them
    /// before any highlight is applied. resetBtnHightLightState compares each button's current
    /// normalSprite against them to find the highlighted button and to restore it.
    /// </summary>
    string allBtnNormalSprite;
    string frontBtnNormalSprite;
    string middleBtnNormalSprite;
    string rearBtnNormalSprite;
    
    /// <summary>
    /// clickItemData and clickItem are set only inside a bottom head item's ClickCallback, and only
    /// for as long as bottomHeadClickEvt is firing; they are nulled again right after. While they
    /// are non-null, UpdateDownHeroPanel refreshes just that one item instead of rebuilding the
    /// whole grid.
    /// </summary>
    IHeroData clickItemData;

    Embattle.PartHeadItem clickItem;

    #region Properties

    UIButton closeBtn;
    


    UIButton allBtn;
    


    UISprite allBtnArrow;
    


    UIButton froutBtn;
    


    UISprite frontBtnArrow;
    


    UIButton middleBtn;
    


    UISprite middleBtnArrow;
    


    UIButton backBtn;
    


    UISprite backBtnArrow;
    


    UIButton leftBtn;
    


    UIButton rightBtn;
    


    /// <summary>
    /// Grid of bottom hero heads, filled by UpdateDownHeroPanel; heroSlider scrolls it, and
    /// BottomGridMoveleft, BottomGridMoveRight and HightLightBtn change its value.
    /// </summary>
    UIGrid downHeroGrid;
    


    UISlider heroSlider;
    


    UILabel powerLabel;
    


    /// <summary>
    /// Root of the rival team panel. UpdateUpHeroPanel shows it only when the data carries a rival
    /// team.
    /// </summary>
    GameObject _RivalTeamPanel;
    


    UILabel teamNameLabel;
    


    /// <summary>
    /// UpdateUpHeroPanel fills this table with children named "hero_0", "hero_1" and so on, cloned
    /// from _RivalTeamPanel_UpHeroGO, and reuses them on later updates.
    /// </summary>
    UITable upHeroTable;
    


    GameObject _RivalTeamPanel_UpTeamMagic;
    


    UISprite magicQueMark;
    


    GameObject _RivalTeamPanel_UpPlayerGO;
    


    GameObject _RivalTeamPanel_UpHeroGO;
    


    UILabel tipLabel;
    


    GameObject _RenWuWeiZhi_Zuo;
    


    UISprite left_1;
    


    UISprite left_2;
    


    UISprite left_3;
    


    UISprite left_4;
    


    UISprite left_5;
    


    UISprite mid_1;
    


    UISprite mid_2;
    


    UISprite mid_3;
    


    UISprite mid_4;
    


    UISprite mid_5;
    


    UISprite right_1;
    


    UISprite right_2;
    


    UISprite right_3;
    


    UISprite right_4;
    


    UISprite right_5;
    


    /// <summary>
    /// Container for the own team's magic item. UpdateMagic fills it through its "icon/icon",
    /// "GeZi1" and "Level" children.
    /// </summary>
    GameObject _Adapter1_FaBao_FaBao;
    


    UIButton magicChangeBtn;
    


    /// <summary>
    /// Holds the team switch toggles. UpdateTeamSwitchPanel hides it when the data has at most one
    /// team.
    /// </summary>
    GameObject _Adapter2;
    


    GameObject _Adapter2_MultipleTeamOperate;
    


    /// <summary>
    /// Toggles and labels are paired one-based to zero-based: toggle_1 and team_0_name stand for
    /// team index 0, toggle_2 and team_1_name for index 1, toggle_3 and team_2_name for index 2.
    /// </summary>
    UIToggle toggle_1;
    


    UILabel team_0_name;
    


    UIToggle toggle_2;
    


    UILabel team_1_name;
    


    UIToggle toggle_3;
    


    UILabel team_2_name;
    


    /// <summary>
    /// UpdateBtns shows at most one of confirmBtn and fireBtn, and only on the last team;
    /// nextTeamBtn is shown on every other team.
    /// </summary>
    UIButton confirmBtn;
    


    UIButton fireBtn;
    


    UIButton nextTeamBtn;

    /// <summary>
    /// The streams are created in InitReactiveEvents and closed in ClearReactiveEvents. Between
    /// those two calls each one is the object returned by the matching On...Click property.
    /// </summary>
    FRP.EventStreamPower<UIButton> closeBtnEvt;
    FRP.EventStreamPower<UIButton> allBtnEvt;
    FRP.EventStreamPower<UIButton> froutBtnEvt;
    FRP.EventStreamPower<UIButton> middleBtnEvt;
    FRP.EventStreamPower<UIButton> backBtnEvt;
    FRP.EventStreamPower<UIButton> leftBtnEvt;
    FRP.EventStreamPower<UIButton> rightBtnEvt;
    FRP.EventStreamPower<UIButton> magicChangeBtnEvt;
    FRP.EventStreamPower<UIToggle> toggle_1Evt;
    FRP.EventStreamPower<UIToggle> toggle_2Evt;
    FRP.EventStreamPower<UIToggle> toggle_3Evt;
    FRP.EventStreamPower<UIButton> confirmBtnEvt;
    FRP.EventStreamPower<UIButton> fireBtnEvt;
    FRP.EventStreamPower<UIButton> nextTeamBtnEvt;
    #endregion

    /// <summary>
    /// Resolves every widget field from its path constant. It has to finish before
    /// InitReactiveEvents, which calls GetClickEvt on the buttons and toggles bound here.
    /// </summary>
    protected override void BindElements()
    {
        // trans is the view's GameObject, and every lookup below starts from it.
        var trans = this.gameObject;
        this.closeBtn = trans.FindThenScript<UIButton>(closeBtnStr);
        this.allBtn = trans.FindThenScript<UIButton>(allBtnStr);
        this.allBtnArrow = trans.FindThenScript<UISprite>(allBtnArrowStr);
        this.froutBtn = trans.FindThenScript<UIButton>(froutBtnStr);
        this.frontBtnArrow = trans.FindThenScript<UISprite>(frontBtnArrowStr);
        this.middleBtn = trans.FindThenScript<UIButton>(middleBtnStr);
        this.middleBtnArrow = trans.FindThenScript<UISprite>(middleBtnArrowStr);
        this.backBtn = trans.FindThenScript<UIButton>(backBtnStr);
        this.backBtnArrow = trans.FindThenScript<UISprite>(backBtnArrowStr);
        this.leftBtn = trans.FindThenScript<UIButton>(leftBtnStr);
        this.rightBtn = trans.FindThenScript<UIButton>(rightBtnStr);
        this.downHeroGrid = trans.FindThenScript<UIGrid>(downHeroGridStr);
        this.heroSlider = trans.FindThenScript<UISlider>(heroSliderStr);
        this.powerLabel = trans.FindThenScript<UILabel>(powerLabelStr);
        // Plain containers are fetched with FindCom as GameObjects. Widgets are fetched with
        // FindThenScript, which returns the component of the given type.
        this._RivalTeamPanel = trans.FindCom(_RivalTeamPanelStr);
        this.teamNameLabel = trans.FindThenScript<UILabel>(teamNameLabelStr);
        this.upHeroTable = trans.FindThenScript<UITable>(upHeroTableStr);
        this._RivalTeamPanel_UpTeamMagic = trans.FindCom(_RivalTeamPanel_UpTeamMagicStr);
        this.magicQueMark = trans.FindThenScript<UISprite>(magicQueMarkStr);
        this._RivalTeamPanel_UpPlayerGO = trans.FindCom(_RivalTeamPanel_UpPlayerGOStr);
        this._RivalTeamPanel_UpHeroGO = trans.FindCom(_RivalTeamPanel_UpHeroGOStr);
        this.tipLabel = trans.FindThenScript<UILabel>(tipLabelStr);
        this._RenWuWeiZhi_Zuo = trans.FindCom(_RenWuWeiZhi_ZuoStr);
        this.left_1 = trans.FindThenScript<UISprite>(left_1Str);
        this.left_2 = trans.FindThenScript<UISprite>(left_2Str);
        this.left_3 = trans.FindThenScript<UISprite>(left_3Str);
        this.left_4 = trans.FindThenScript<UISprite>(left_4Str);
        this.left_5 = trans.FindThenScript<UISprite>(left_5Str);
        this.mid_1 = trans.FindThenScript<UISprite>(mid_1Str);
        this.mid_2 = trans.FindThenScript<UISprite>(mid_2Str);
        this.mid_3 = trans.FindThenScript<UISprite>(mid_3Str);
        this.mid_4 = trans.FindThenScript<UISprite>(mid_4Str);
        this.mid_5 = trans.FindThenScript<UISprite>(mid_5Str);
        this.right_1 = trans.FindThenScript<UISprite>(right_1Str);
        this.right_2 = trans.FindThenScript<UISprite>(right_2Str);
        this.right_3 = trans.FindThenScript<UISprite>(right_3Str);
        this.right_4 = trans.FindThenScript<UISprite>(right_4Str);
        this.right_5 = trans.FindThenScript<UISprite>(right_5Str);
        this._Adapter1_FaBao_FaBao = trans.FindCom(_Adapter1_FaBao_FaBaoStr);
        this.magicChangeBtn = trans.FindThenScript<UIButton>(magicChangeBtnStr);
        this._Adapter2 = trans.FindCom(_Adapter2Str);
        this._Adapter2_MultipleTeamOperate = trans.FindCom(_Adapter2_MultipleTeamOperateStr);
        this.toggle_1 = trans.FindThenScript<UIToggle>(toggle_1Str);
        this.team_0_name = trans.FindThenScript<UILabel>(team_0_nameStr);
        this.toggle_2 = trans.FindThenScript<UIToggle>(toggle_2Str);
        this.team_1_name = trans.FindThenScript<UILabel>(team_1_nameStr);
        this.toggle_3 = trans.FindThenScript<UIToggle>(toggle_3Str);
        this.team_2_name = trans.FindThenScript<UILabel>(team_2_nameStr);
        this.confirmBtn = trans.FindThenScript<UIButton>(confirmBtnStr);
        this.fireBtn = trans.FindThenScript<UIButton>(fireBtnStr);
        this.nextTeamBtn = trans.FindThenScript<UIButton>(nextTeamBtnStr);
    }

    /// <summary>
    /// 从Hide到界面销毁之间的动画需要在此回调
    /// </summary>
    public IEventStream<object> OnHide { get { return _HideEvt; } }

    /// <summary>
    /// Undoes InitReactiveEvents: every click stream field is replaced with the result of
    /// CloseOnceNull, and dip is dropped.
    /// </summary>
    protected override void ClearReactiveEvents()
	{
		closeBtnEvt = closeBtnEvt.CloseOnceNull();
		allBtnEvt = allBtnEvt.CloseOnceNull();
		froutBtnEvt = froutBtnEvt.CloseOnceNull();
		middleBtnEvt = middleBtnEvt.CloseOnceNull();
		backBtnEvt = backBtnEvt.CloseOnceNull();
		leftBtnEvt = leftBtnEvt.CloseOnceNull();
		rightBtnEvt = rightBtnEvt.CloseOnceNull();
		magicChangeBtnEvt = magicChangeBtnEvt.CloseOnceNull();
		toggle_1Evt = toggle_1Evt.CloseOnceNull();
		toggle_2Evt = toggle_2Evt.CloseOnceNull();
		toggle_3Evt = toggle_3Evt.CloseOnceNull();
		confirmBtnEvt = confirmBtnEvt.CloseOnceNull();
		fireBtnEvt = fireBtnEvt.CloseOnceNull();
		nextTeamBtnEvt = nextTeamBtnEvt.CloseOnceNull();
		dip = null; 
	}
	
	/// <summary>
	/// Creates one click stream per button and toggle. Listeners subscribe to these through the
	/// On...Click properties.
	/// </summary>
	protected override void InitReactiveEvents()
	{
		closeBtnEvt = closeBtn.GetClickEvt();
		allBtnEvt = allBtn.GetClickEvt();
		froutBtnEvt = froutBtn.GetClickEvt();
		middleBtnEvt = middleBtn.GetClickEvt();
		backBtnEvt = backBtn.GetClickEvt();
		leftBtnEvt = leftBtn.GetClickEvt();
		rightBtnEvt = rightBtn.GetClickEvt();
		magicChangeBtnEvt = magicChangeBtn.GetClickEvt();
		toggle_1Evt = toggle_1.GetClickEvt();
		toggle_2Evt = toggle_2.GetClickEvt();
		toggle_3Evt = toggle_3.GetClickEvt();
		confirmBtnEvt = confirmBtn.GetClickEvt();
		fireBtnEvt = fireBtn.GetClickEvt();
		nextTeamBtnEvt = nextTeamBtn.GetClickEvt();
		// dip is attached to the close button's stream. RunHideAnimation later fires dip through
		// FireNonNull once the quit tween completes.
		this.dip = closeBtnEvt.AdhereStream();
	}
	
	/// <summary>
	/// Each property returns whatever the field holds at that moment, so a listener that reads it
	/// before InitReactiveEvents or after ClearReactiveEvents gets that value, not a live stream.
	/// </summary>
	public FRP.IEventStream<UIButton> OncloseBtnClick { get { return closeBtnEvt; } }
	public FRP.IEventStream<UIButton> OnallBtnClick { get { return allBtnEvt; } }
	public FRP.IEventStream<UIButton> OnfroutBtnClick { get { return froutBtnEvt; } }
	public FRP.IEventStream<UIButton> OnmiddleBtnClick { get { return middleBtnEvt; } }
	public FRP.IEventStream<UIButton> OnbackBtnClick { get { return backBtnEvt; } }
	public FRP.IEventStream<UIButton> OnleftBtnClick { get { return leftBtnEvt; } }
	public FRP.IEventStream<UIButton> OnrightBtnClick { get { return rightBtnEvt; } }
	public FRP.IEventStream<UIButton> OnmagicChangeBtnClick { get { return magicChangeBtnEvt; } }
	public FRP.IEventStream<UIToggle> Ontoggle_1Click { get { return toggle_1Evt; } }
	public FRP.IEventStream<UIToggle> Ontoggle_2Click { get { return toggle_2Evt; } }
	public FRP.IEventStream<UIToggle> Ontoggle_3Click { get { return toggle_3Evt; } }
	public FRP.IEventStream<UIButton> OnconfirmBtnClick { get { return confirmBtnEvt; } }
	public FRP.IEventStream<UIButton> OnfireBtnClick { get { return fireBtnEvt; } }
	public FRP.IEventStream<UIButton> OnnextTeamBtnClick { get { return nextTeamBtnEvt; } }
	
	/// <summary>
	/// Explicit ICloseableView implementation that passes the base view's OnClose stream straight
	/// through.
	/// </summary>
	FRP.IEventStream<object> FRP.ICloseableView.OnClose { get { return base.OnClose; } }
}
