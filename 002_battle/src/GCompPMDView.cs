/*
 * Hosts the UIMainPmd component inside a fixed, standalone UI view and forwards each GCompPMDCome
 * message to it. The component is built in InitUIView and the subscription is made in OnShowView,
 * so messages are handled only once the view has been shown.
 */
using GameFramework;
using UnityEngine;
using ChatService;

public class GCompPMDView : GameFramework.UIBaseView
{
		private UIMainPmd pmdComponent;

		public GCompPMDView()
		{
		}

		public static void ShowView(GameFramework.UIActiveEvent activeEvent)
		{
				GameFramework.UIBaseView.uiManager.ShowView<GCompPMDView>(ViewID.GCompPMD, activeEvent);

				// The view is looked up again after ShowView, and activeEvent is called only when
				// that lookup yields a GCompPMDView.
				GCompPMDView view = GameFramework.UIBaseView.uiManager.GetView(ViewID.GCompPMD) as GCompPMDView;

				if (view) {
						activeEvent(view);
				}
		}

		public void AddInfo(string eventType, object obj)
		{
				MainMsg.MainMsgResponse msg = obj as MainMsg.MainMsgResponse;
				pmdComponent.addItem(msg);
		}

		private void InitComponent()
		{
				this.pmdComponent = new UIMainPmd(base.gameObject, 345.ToString());
		}
		protected override void InitViewProperty ()
		{
				base.InitViewProperty ();
				base.m_ViewProperty.viewType = UIViewType.Fixed;
				base.m_ViewProperty.showMode = UIViewShowMode.ExtenalStandalone;
				base.m_ViewProperty.colliderMode = UIViewColliderMode.None;
		}
		protected override void InitUIView ()
		{
				base.InitUIView ();
				this.InitComponent();
		}
		protected override void OnShowView ()
		{
				base.OnShowView ();
				UIEventSystem.UIEventMgr.Register(GCompEvent.GCompPMDCome.ToString(), this.AddInfo);
		}

}
