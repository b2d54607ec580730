/*
 * Binds a view, set up with SetTipsProperty, that holds a button, a grid parent, and level and
 * attribute labels. The only outside hook is btnClickAction, which routes the button's click to a
 * callback the caller supplies.
 */
using UnityEngine;
using GameFramework;

public class UIMagicWeaponAdvancedView : UIBaseView {

	private GameObject parent;
	private UIButton button;
	private UILabel labelLv;
	private UILabel labelAddLv;
	private UILabel labelAttr;
	private UILabel labelAddAttr;


	protected override void OnBindViewElements()
	{
		base.OnBindViewElements()	;

		parent = GameObjectExtension.FindCom (gameObject, "offset/Container/Grid");
		button = GameObjectExtension.FindThenScript<UIButton> (gameObject, "offset/Button");

		labelLv = GameObjectExtension.FindThenScript<UILabel> (gameObject, "offset/LabelLv/Shuzhi");
		labelAddLv = GameObjectExtension.FindThenScript<UILabel> (gameObject, "offset/LabelLv/Shuzhi/Shuzhi1");
		labelAttr = GameObjectExtension.FindThenScript<UILabel> (gameObject, "offset/LabelAttr/Shuzhi");
		labelAddAttr = GameObjectExtension.FindThenScript<UILabel> (gameObject, "offset/LabelAttr/Shuzhi");
	}
	protected override void InitViewProperty()
	{
		base.InitViewProperty()	;
		SetTipsProperty ();
	}

	/// <summary>
	/// Registers the callback on the button through UIUtility.SetButtonEventDelegate, passing the
	/// same true flag the other views use.
	/// </summary>
	public void btnClickAction(EventDelegate.Callback callback)
	{
		UIUtility.SetButtonEventDelegate (button, callback, true);
	}

	public void UpdateView(){
	}
}
