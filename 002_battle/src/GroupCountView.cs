/*
 * Popup view for the dismissal countdown. It finds its label and two buttons by child path and
 * exposes the button clicks as event streams for GroupCountLogic to subscribe to. On each data
 * push it renders the remaining seconds as a countdown string.
 */
using UnityEngine;
using FRP;
using GameFramework;
/*
 * @brief 公会解散倒计时页面
 */
	public sealed class GroupCountView : BaseView<GroupCountView, IGroupCountView, GroupCountViewData>, ICloseableView,IGroupCountView{

		private const string timeLabelStr = "offset/Label";
		UILabel timeLabel;
		private EventStreamPower<object> _CloseEvt;
		EventStreamPower<UIButton> dismissBtnEvt;
		EventStreamPower<UIButton> closeBtnEvt;


		public static ViewID GetViewID {
			get {
				return ViewID;
			}
		}

		protected override void LateInitReactiveEvents ()
		{
			base.LateInitReactiveEvents ();

			// OnClose stays null until this runs, because _CloseEvt is set only here, from the
			// close button stream.
			dip = _CloseEvt = closeBtnEvt.AdhereStream();
		}

		protected override void UpdateDataAndUI (GroupCountViewData data)
		{
			int DismissLeftTime = data.DismissLeftTime;
			// DismissLeftTime is in seconds and is formatted by TimeUtil.GetCDTime.
			timeLabel.text = TimeUtil.GetCDTime ( DismissLeftTime, eCDTime.Format);
		}
		protected override void InitViewProperty ()
		{
			base.InitViewProperty ();
			SetPopupViewProperty ();
		}
			
		public static void InitViewID()
		{
			ViewID = global::ViewID.GroupCoutView;
		}
		protected override void ClearReactiveEvents()
		{
			dismissBtnEvt = dismissBtnEvt.CloseOnceNull();
			closeBtnEvt = closeBtnEvt.CloseOnceNull();
		}
		protected override void InitReactiveEvents ()
		{
			GameObject go = gameObject;

			// Button1 feeds the dismiss stream and Button2 the close stream. ClearReactiveEvents
			// closes both streams again.
			dismissBtnEvt = UIUtility.BindClickEvt (go, "offset/Button1");
			closeBtnEvt = UIUtility.BindClickEvt (go, "offset/Button2");
		}
		/// <summary>
		/// OnClose event.
		/// </summary>
		public IEventStream<object> OnClose {
			get {
				return _CloseEvt;
			}
		}
		public IEventStream<UIButton> OndismissBtnClick {
			get {
				return dismissBtnEvt;
			}
		}
		public IEventStream<UIButton> OncloseBtnClick {
			get {
				return closeBtnEvt;
			}
		}
		protected override void BindElements ()
		{
			GameObject go = gameObject;
			timeLabel =go.FindThenScript<UILabel> (timeLabelStr);
		}
}
