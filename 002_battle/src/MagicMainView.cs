/*
 * Runs the magic screen. Show opens it through UIManager and calls the caller's init callback at
 * once with true, and with false from the activation callback whenever that callback gets a
 * non-null view. OnBindViewElements caches the top tabs, the close button, the left type table and
 * the success banner. Callers attach behaviour through the Set...Event methods. UpdateView takes a
 * MagicMainViewData and swaps in a right-hand sub-view from MagicViewFactory, sets which top
 * buttons are visible and highlighted, and rebuilds the left type list unless only the right side
 * changed. The sub-view reports success back through FunSuccessAction, which plays the banner
 * tweens.
 */
using System.Collections.Generic;
using GameFramework;
using UnityEngine;

public class MagicMainView : UIBaseView
{
  /// <summary>
  /// Prefab for each left-hand type button; UpdateSelectList takes instances from UIPoolManager and
  /// reuses them by name.
  /// </summary>
  const string BUTTON_PATH = "Assets/UIPrefab/MainCity/RoleInfo/Player/Magic/MagicNew/Part_MagicButton.prefab";

  /// <summary>
  /// Banner prefab loaded once in OnBindViewElements and shown by FunSuccessAction.
  /// </summary>
  const string m_SuccessPath = "Assets/UIPrefab/MainCity/RoleInfo/Player/Magic/MagicNew/Part_MagicSuccess.prefab";

  /// <summary>
  /// Called from both OnShowView and OnActive, so the handler runs on first show and again on each
  /// later activation.
  /// </summary>
  private System.Action<MagicMainView> m_OnShowViewEvent;

  private System.Action m_ViewWillDestroyEvent;
  //关闭按钮的回调
  private System.Action m_CloseBtnClickEvent;
 
  //右边显示的界面
  private MagicBaseView m_SelectShowView;

  /// <summary>
  /// Parent object that each right-hand sub-view is shown under.
  /// </summary>
  private GameObject m_TypeViewRoot;
  
  private GameObject m_UpgradeBtn;
  
  private GameObject m_AdvanceBtn;

  private GameObject m_SmeltBtn;

  private GameObject m_InheritBtn;

  private GameObject m_HandbookBtn;
  //关闭窗口按钮
  private GameObject m_CloseBtn;
  //左侧类型列表的table对象
  private GameObject m_TableObject;

  private UITable m_TableComponent;
  
  private UIScrollView m_ScrollView;

  private GameObject m_SuccessObj;

  private UISprite m_SuccessSprite;
  
  /// <summary>
  /// The three tweens and the sprite all sit on the banner's "Sign" child; the end of the position
  /// tween hides the banner.
  /// </summary>
  private TweenAlpha m_SuccessTweenAlpha;
  
  private TweenPosition m_SuccessTweenPos;

  private TweenScale m_SuccessTweenScale;
  //右侧原来界面类型记录，加载优化使用
  private MagicViewType m_PreShowView;

  /// <summary>
  /// Hidden at bind time, when a success is shown and when its tween ends.
  /// </summary>
  private GameObject m_Mask;

  /// <summary>
  /// Repositioned after SetBtnState toggles buttons, so the visible ones close up.
  /// </summary>
  private UIGrid m_TopBtnGrid;

  /// <summary>
  /// The bool passed to initViewFuncP tells the two call paths apart: true for the direct call
  /// after ShowView, false for the activation callback.
  /// </summary>
  public static MagicMainView Show(System.Action<MagicMainView, bool> initViewFuncP)
  {
    //窗口管理器回调，激活回调
    UIActiveEvent eventP = delegate(View activeView)
    {
      if (activeView!=null)
      {
        initViewFuncP(activeView as MagicMainView, false);
      }           
    };
    MagicMainView mView = UIManager.Instance.ShowView<MagicMainView>(ViewID.UI_MagicNew, eventP);
    //调用初始化函数
    initViewFuncP(mView, true);

    return mView;
  }

  //设置界面的图层等属性
  protected override void InitViewProperty()
  {
    base.InitViewProperty();
  }

  //查找界面游戏对象，得到控件脚本
  protected override void OnBindViewElements()
  {
    base.OnBindViewElements();

    GameObject mOffset = gameObject.FindCom("offset");
    m_Mask = mOffset.FindCom("mask");
    m_Mask.SetActive(false);
    m_TypeViewRoot = mOffset.FindCom("RightViewRoot");
    m_UpgradeBtn = mOffset.FindCom("TopButtonList/BtnUpgrade");
    m_AdvanceBtn = mOffset.FindCom("TopButtonList/BtnEvolution");
    m_SmeltBtn = mOffset.FindCom("TopButtonList/BtnMelting");
    m_InheritBtn = mOffset.FindCom("TopButtonList/BtnInherit");
    m_HandbookBtn = mOffset.FindCom("BtnPicture");
    m_CloseBtn = mOffset.FindCom("CloseBtn");
    m_TableObject = mOffset.FindCom("LeftButtonList/Scroll View/Table");
    m_TableComponent = m_TableObject.GetComponent<UITable>();
    m_ScrollView = mOffset.FindThenScript<UIScrollView>("LeftButtonList/Scroll View");
    // The loaded object is moved under the offset node and stays hidden until FunSuccessAction.
    m_SuccessObj = assetManager.LoadRes(m_SuccessPath, typeof(GameObject), false) as GameObject;
    m_SuccessObj.transform.SetParent(mOffset.transform);
    m_SuccessObj.SetActive(false);
    // ReuseOrAdd keeps any tween already on "Sign" rather than adding a second one.
    m_SuccessTweenAlpha = m_SuccessObj.FindCom("Sign").ReuseOrAdd<TweenAlpha>();
    m_SuccessTweenPos = m_SuccessObj.FindCom("Sign").ReuseOrAdd<TweenPosition>();
    m_SuccessTweenScale = m_SuccessObj.FindCom("Sign").ReuseOrAdd<TweenScale>();
    m_SuccessSprite = m_SuccessObj.FindThenScript<UISprite>("Sign");
    m_TopBtnGrid = mOffset.FindThenScript<UIGrid>("TopButtonList");
    //绑定界面UI事件
    UIEventListener.Get(m_CloseBtn).onClick = delegate(GameObject a)
    {
      if (m_CloseBtnClickEvent != null)
      {
        m_CloseBtnClickEvent();
      }

      uiManager.CloseView(ID, null);
    };
  }

  //关闭
  protected override void OnHideView(System.Action callbackAction)
  {
    base.OnHideView(callbackAction);
  }

  //当界面打开的时候调用，逻辑层需要处理打开界面后需要发送的协议消息
  protected override void OnShowView()
  {
    base.OnShowView();

    if (m_OnShowViewEvent != null)
      m_OnShowViewEvent(this);
  }

  protected override void OnActive()
  {
    base.OnActive();
    if (m_OnShowViewEvent != null)
      m_OnShowViewEvent(this);
  }

  protected override void ViewWillDestroy()
  {
    base.ViewWillDestroy();
    // m_SelectShowView stays null until UpdateView has run at least once.
    if (m_SelectShowView != null)
      m_SelectShowView.DestroyView();
    m_SelectShowView = null;
    if (m_ViewWillDestroyEvent != null)
      m_ViewWillDestroyEvent();
  }

  public void SetCloseBtnClickEvent(System.Action action)
  {
    m_CloseBtnClickEvent = action;
  }

  public void SetViewOnShowEvent(System.Action<MagicMainView> action)
  {
    m_OnShowViewEvent = action;
  }

  public void SetViewWillDestroyEvent(System.Action action)
  {
    m_ViewWillDestroyEvent = action;
  }

  /// <summary>
  /// The action is called without a null check, so it must not be null; each call replaces the
  /// button's earlier onClick. The same holds for the other four tab setters.
  /// </summary>
  public void SetUpgradeBtnEvent(System.Action action)
  {
    UIEventListener.Get(m_UpgradeBtn).onClick = delegate(GameObject a)
    {
      action();
    };
  }

  public void SetAdvanceBtnEvent(System.Action action)
  {
    UIEventListener.Get(m_AdvanceBtn).onClick = delegate(GameObject a)
    {
      action();
    };
  }

  public void SetSmeltBtnEvent(System.Action action)
  {
    UIEventListener.Get(m_SmeltBtn).onClick = delegate(GameObject a)
    {
      action();
    };
  }

  public void SetInheritBtnEvent(System.Action action)
  {
    UIEventListener.Get(m_InheritBtn).onClick = delegate(GameObject a)
    {
      action();
    };
  }

  public void SetHandbookBtnEvent(System.Action action)
  {
    UIEventListener.Get(m_HandbookBtn).onClick = delegate(GameObject a)
    {
      action();
    };
  }

 /// <summary>
 /// Order: right view, then tab visibility, then tab highlight. When OnlyUpdateRightView is set,
 /// the flag is cleared on MagicMainLogic and the left list is not rebuilt.
 /// </summary>
 public void UpdateView(MagicMainViewData data)
  {
    UpdateRightView(data);

    SetBtnState(data.SelectMagic);
    
    SetViewTypeBtnState();

    if (data.OnlyUpdateRightView)
    {
      MagicMainLogic.Instance().SetOnlyUpdateRightView(false);
      return;
    }
    UpdateSelectList();
  }

  //右侧界面方法
  void UpdateRightView(MagicMainViewData data)
  {
    // The old sub-view is hidden only when the view type changes. For the same type, the factory
    // view gets ShowSelectMagicView again with the new magic.
    if (m_PreShowView != data.SeletViewType)
    {
      m_PreShowView = data.SeletViewType;
      HidePreView();
    }

    m_SelectShowView = MagicViewFactory.Instance.GetView(data.SeletViewType);
    m_SelectShowView.ShowSelectMagicView(m_TypeViewRoot, data.SelectMagic, FunSuccessAction);
  }

  //选择左侧item类型
  void UpdateSelectList()
  {
    // Button i is looked up by the name "Part_MagicButton_i" and pooled only if absent, so
    // repeated updates reuse the same objects.
    List<MagicTypeCfg> cfgType = MagicUtil.GetAllMagicType(true);
    for (int i = 0; i < cfgType.Count; i++)
    {
      string name = "Part_MagicButton_" + i;
      GameObject obj = m_TableObject.FindCom(name);
      if (null == obj)
      {
        obj = UIPoolManager.Instance.GetUIPrefab(BUTTON_PATH, ViewID.UI_MagicNew);
        UIUtility.AddChildToTarget(m_TableObject, obj, false, ViewID.Invaild);
        obj.name = name;
      }
      MagicTypeItemComponent com = obj.ReuseOrAdd<MagicTypeItemComponent>();
      com.ShowItem(cfgType[i]);
    }

    // The scroll resets only when MagicMainLogic's flag is true, and the flag is set back to true
    // afterwards, so a false skips just one reset.
    m_TableComponent.repositionNow = true;
    if (MagicMainLogic.Instance().GetResetLeftScroll())
    {
      m_ScrollView.ResetPosition();
    }
    MagicMainLogic.Instance().SetResetLeftScroll(true);
  }

  //隐藏原来右侧界面
  void HidePreView()
  {
    //检测上一个预览界面是否存在，不存在不隐藏
    if (m_SelectShowView != null)
    {
      m_SelectShowView.HideView();
    }
  }
  
  //刷新按钮状态，只刷新上边的按钮状态
  void SetViewTypeBtnState()
  {
    // Only the tab that matches MagicMainLogic's selected view type shows its "Light" child; the
    // handbook button has no highlight.
    MagicViewType type = MagicMainLogic.Instance().GetSelectViewType();
    m_UpgradeBtn.FindCom("Light").SetActive(type == MagicViewType.UpgradeView);
    m_AdvanceBtn.FindCom("Light").SetActive(type == MagicViewType.AdvanceView);
    m_SmeltBtn.FindCom("Light").SetActive(type == MagicViewType.SmeltView);
    m_InheritBtn.FindCom("Light").SetActive(type == MagicViewType.InheritView);
  }

  //灵刃状态下升级，进化按钮不显示
  void SetBtnState(string magicId)
  {
    // A magicType of 1 hides all four tabs. Otherwise all four are shown, and then smelt is hidden
    // again if public data 26 equals 1. For example, magicType 2 with value 1 leaves upgrade,
    // advance and inherit visible.
    tagItemData data = MagicUtil.GetMagicByID(magicId);
    MagicCfg cfgMagic = ItemCfgHelper.instance.GetConfig(data.modelId) as MagicCfg;
    m_UpgradeBtn.SetActive(cfgMagic.magicType != 1);
    m_AdvanceBtn.SetActive(cfgMagic.magicType != 1);
    m_SmeltBtn.SetActive(cfgMagic.magicType != 1);
    m_InheritBtn.SetActive(cfgMagic.magicType != 1);

    if (cfgMagic.magicType != 1)
    {
      int buttonOpen = ICfgHelper<PublicDataCfgHelper, PublicDataCfg>.instance.GetPublicDataValueById(26);
      m_SmeltBtn.SetActive(buttonOpen != 1);
    }

    m_TopBtnGrid.repositionNow = true;
  }

  public void SetInheritSelectMagic(string magicId)
  {
    // Needs UpdateView to have run first, since m_SelectShowView is null until then.
    m_SelectShowView.SetInheritSelectMagic(magicId);
  }

  public void ShowViewMask()
  {
    
  }

  void FunSuccessAction(string str)
  {
    m_Mask.SetActive(false);
    // str is used as the banner's sprite name. All three tweens are reset to their start before
    // playing, so a repeat success restarts the animation.
    m_SuccessSprite.spriteName = str;
    m_SuccessObj.SetActive(true);
    m_SuccessTweenAlpha.ResetToBeginning();
    m_SuccessTweenPos.ResetToBeginning();
    m_SuccessTweenScale.ResetToBeginning();
    m_SuccessTweenScale.PlayForward();
    m_SuccessTweenAlpha.PlayForward();
    m_SuccessTweenPos.PlayForward();
    m_SuccessTweenPos.SetOnFinished(()=>
    {
      m_SuccessObj.SetActive(false);
      m_Mask.SetActive(false);
    });
  }
}
