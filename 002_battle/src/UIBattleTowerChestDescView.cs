/*
 * Popup that lists every chest config entry with its icon, name and description. The list is built
 * once when elements are bound and is not refreshed by data updates. BindElements finds the back
 * button, the container and the template item, and LateBindElements then hides the template and
 * clones it once per chest. The back button's click stream is created in InitReactiveEvents and
 * exposed through OnbackBtnClick.
 */
using BattleTower;
using FRP;
using UnityEngine;

public sealed class UIBattleTowerChestDescView: BaseView<UIBattleTowerChestDescView, IUIBattleTowerChestDescView, IBattleTowerData>, ICloseableView, IUIBattleTowerChestDescView
{
    
    /// <summary>
    /// Vertical spacing between cloned rows, in local units.
    /// </summary>
    private const float delta = 120f;

    
    private const string backBtnStr = "Back";
    
    private const string _ContainerStr = "Container";
    
    private const string _Container_ItemStr = "Container/Item";
    
    private UIButton backBtn;
    
    private GameObject _Container;
    
    private GameObject _Container_Item;
    private EventStreamPower<UIButton> backBtnEvt;

    protected override void InitViewProperty()
    {
        base.InitViewProperty();
        SetPopupViewProperty();
    }

    protected override void LateBindElements()
    {
        base.LateBindElements();

        // The template stays hidden; only its clones are shown.
        _Container_Item.SetVisible(false);
        var ls = CONFIG_battleTower.BattleTowerChestCfg.Values().ToList();
        for (int i = 0, imax = ls.Count; i < imax; i++)
        {
            CONFIG_battleTower.BattleTowerChestCfg chest = ls[i];
            var go = GameObject.Instantiate(_Container_Item) as GameObject;
            GameFramework.UIUtility.AddChildToTarget(_Container, go, false, ViewID.Invaild);
            // For a null chest the clone is already attached to the container but is neither
            // activated nor filled, and its index still takes up a row position.
            if (go == null || chest == null) { continue; }
            go.SetActive(true);
            go.transform.localScale = Vector3.one;
            // Rows stack downward by index; for example, i = 2 sits at y = -240.
            go.transform.localPosition = new Vector3(0, -1 * delta * i, 0);
            go.FindThenScript<UISprite>("BaoXiang").spriteName = chest.Icon;
            // The name is followed by a suffix text from config entry 345.
            go.FindThenScript<UILabel>("Label").text = chest.Name + ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("345").Text;
            go.FindThenScript<UILabel>("LabelDesc").text = chest.Desc;
        }

    }
    protected override void UpdateDataAndUI(IBattleTowerData data)
    {

    }

    public static void InitViewID()
    {
        ViewID = ViewID.BattleTowerChestDescView;
    }
    
    protected override void BindElements()
    {
        var gameObject = this.gameObject;
        
        backBtn = gameObject.FindThenScript<UIButton>(backBtnStr);
        
        _Container = gameObject.FindCom(_ContainerStr);
        
        _Container_Item = gameObject.FindCom(_Container_ItemStr);
    }

    protected override void ClearReactiveEvents()
    {
        // Closes and nulls the click stream, then drops dip.
        backBtnEvt = backBtnEvt.CloseOnceNull();
        dip = null;
    }
    
    protected override void InitReactiveEvents()
    {
        var gameObject = this.gameObject;
        
        backBtnEvt = backBtn.GetClickEvt();
        
        dip = backBtnEvt.AdhereStream();
    }
    public IEventStream<UIButton> OnbackBtnClick
    {
        get { return backBtnEvt; }
    }
    IEventStream<object> ICloseableView.OnClose
    {
        get { return OnClose; }
    }
}
