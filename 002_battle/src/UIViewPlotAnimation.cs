/*
 * Timeline editor view for plot animations. The slider's 0 to 1 value is the shared progress, and
 * every change moves the progress bar, updates the seconds label, resyncs the play clock and ticks
 * PlotAnimationManager's timeline. Double-clicking the bar adds a BtnEvent marker tied to a new
 * PlotEventAnchor; dragging a marker moves its anchor and all its events, and deleting a marker
 * removes both. Update handles wheel zoom of the bar and, while playing, drives the slider from
 * elapsed time until it reaches totalTime.
 */
using System;
using System.Collections.Generic;
using UnityEngine; 
using UnityEngine.UI;

public class UIViewPlotAnimation : UIBaseUGUI {
	/// <summary>
	/// Holds the markers created on the bar, kept in step with the timeline's anchors.
	/// </summary>
	private List<BtnEvent> listBtnEvent = new List<BtnEvent>();
	/// <summary>
	/// Unscaled width of TimeLineBar, read once in AwakeBase; dividing a marker's anchored x by it
	/// gives the marker's progress.
	/// </summary>
	private float totalWidth;
	float currentScale = 1;

	float totalTime = 10;
	float progress;
	float playTimeCal;
	bool isPlaying;

	Transform TimeLineBar;
	Transform TimeLineEventBtns;
	Slider SliderTimeline;
	Transform ImageProgress;
	Transform ImageTimeLineBar;
	Transform ProgressBar;
	InputField InputFieldTime;
	Text TextTimeProgress;
	ButtonCustom ButtonStartAndPause;
	Transform ImageMaskSlider;
	ButtonCustom ButtonSave;
	ButtonCustom ButtonLoad;
	Text TextFileFrom;
	Transform Center;

	protected override void AwakeBase() {
		base.AwakeBase();
		// Both managers are initialized before any handler can touch the timeline or the UI
		// camera.
		PlotAnimationManager.Instance.Init();
		PlotAnimationCameraManager.Instance.Init();

		TimeLineBar = FindTransform("TimeLineBar");
		TimeLineEventBtns = FindTransform("TimeLineEventBtns");
		SliderTimeline = FindTransform("SliderTimeline").GetComponent<Slider>();
		ImageProgress = FindTransform("ImageProgress");
		ImageTimeLineBar = FindTransform("ImageTimeLineBar");
		ProgressBar = FindTransform("ProgressBar");
		InputFieldTime = FindTransform("InputFieldTime").GetComponent<InputField>();
		TextTimeProgress = FindTransform("TextTimeProgress").GetComponent<Text>();
		ButtonStartAndPause = FindTransform("ButtonStartAndPause").GetComponent<ButtonCustom>();
		ImageMaskSlider = FindTransform("ImageMaskSlider");
		ButtonSave = FindTransform("ButtonSave").GetComponent<ButtonCustom>();
		ButtonLoad = FindTransform("ButtonLoad").GetComponent<ButtonCustom>();
		TextFileFrom = FindTransform("TextFileFrom").GetComponent<Text>();
		Center = FindTransform("Center");


		SliderTimeline.onValueChanged.AddListener(SliderValueChange);
		totalWidth = TimeLineBar.GetComponent<RectTransform>().sizeDelta.x;
		InputFieldTime.text = totalTime.ToString();
		InputFieldTime.onValueChange.AddListener(InputFieldTimeOnValueChange);
		ImageTimeLineBar.GetComponent<DoubleClickItem>().ActionDoubleClick = ImageTimeLineBarDoubleClick;
		ButtonStartAndPause.onClickCustom = OnClickButtonStartAndPause;
		ButtonSave.onClickCustom = OnClickButtonSave;
		ButtonLoad.onClickCustom = OnClickButtonLoad;


		// Ending the animation elsewhere pauses this view through the shared event system.
		UIEventSystem.UIEventMgr.Register(PlotAnimationEnum.PlotAnimationEnd.ToString(), PlotAnimationEnd);

	}

	private void Update() {
		//调整时间条的缩放
		if (Input.GetAxis("Mouse ScrollWheel") < 0) {
			var scale = TimeLineBar.localScale;
			// Each wheel step down divides the scale by 1.1 and stops at 1, so 1.21 goes to 1.1
			// and then to 1; zooming in has no upper bound.
			scale.x = scale.x / 1.1f;
			if (scale.x <= 1) {
				scale.x = 1;
			}
			TimeLineBar.localScale = scale;
		}
		if (Input.GetAxis("Mouse ScrollWheel") > 0) {
			var scale = TimeLineBar.localScale;
			scale.x = scale.x * 1.1f;
			TimeLineBar.localScale = scale;
		}

		if (isPlaying) {
			playTimeCal += Time.deltaTime;
			// Clamping makes the last frame land exactly on totalTime, so the equality check below
			// can stop playback.
			if (playTimeCal >= totalTime) {
				playTimeCal = totalTime;
			}
			SliderTimeline.value = playTimeCal / totalTime;
			if (playTimeCal == totalTime) {
				Pause();
				// The slider is left at the end; the next Play restarts from zero, because writing
				// the slider resyncs playTimeCal.
				playTimeCal = 0;
			}
		}
	}
	private void PlotAnimationEnd(string type, System.Object obj) {
		Pause();
	}

	private void OnClickButtonBtnEventDel(BtnEvent btnEvent) {
		PlotAnimationManager.Instance.timeLine.DelAnchor(btnEvent.plotEventAnchor);
		// The anchor, the list entry and the GameObject are removed together so that the timeline
		// and the view stay consistent.
		listBtnEvent.Remove(btnEvent);
		Destroy(btnEvent.gameObject);
	}

	private void OnClickButtonSave(GameObject sender) {
	}

	private void OnClickButtonLoad(GameObject sender) {
	}
	private void SliderValueChange(float value) {
		progress = value;

		var pos = ProgressBar.GetComponent<RectTransform>().anchoredPosition;
		pos.x = progress * totalWidth;

		ProgressBar.GetComponent<RectTransform>().anchoredPosition = pos;

		ResetTextTimeProgress();

		// Keeps the play clock in step when the user drags the slider, so playback resumes from
		// the dragged point.
		playTimeCal = totalTime * value;

		PlotAnimationManager.Instance.timeLine.Tick(progress);

	}

	private void InputFieldTimeOnValueChange(string value) {
		float parsed;
		// Text that can't be parsed, such as an empty field while typing, leaves the old duration
		// in place.
		if (!float.TryParse(value, out parsed)) {
			return;
		}
		totalTime = parsed;
		PlotAnimationManager.Instance.timeLine.totalTime = totalTime;
	}


	private void OnClickButtonBtnEventClick(BtnEvent item) {
		// The seconds shown are the marker's share of the bar times totalTime. For example, x 200
		// on an 800 wide bar with 10 s gives 2.50s.
		string value = string.Format("{0:F}", (item.GetComponent<RectTransform>().anchoredPosition.x / totalWidth) * totalTime) + "s";
		item.ResetPopUI(value, "事件总数:" + item.plotEventAnchor.listPlotEvents.Count);
	}


	private void ActionBtnEventDoubleClick(BtnEvent item) {
		EventsEditorUI ui = UIBaseUGUIManager.Instance.ShowUI("EventsEditorUI", Center) as EventsEditorUI;
		ui.RefreshEventsEditor(item.plotEventAnchor);
	}

	private void ActionBtnEventOnBeginDrag(BtnEvent item) {
		string value = string.Format("{0:F}", (item.GetComponent<RectTransform>().anchoredPosition.x / totalWidth) * totalTime) + "s";
		item.ResetPopUI(value, "事件总数:" + item.plotEventAnchor.listPlotEvents.Count);
	}

	private void ActionBtnEventOnDrag(BtnEvent item) {
		string value = string.Format("{0:F}", (item.GetComponent<RectTransform>().anchoredPosition.x / totalWidth) * totalTime) + "s";

		var progress = item.GetComponent<RectTransform>().anchoredPosition.x / totalWidth;

		// Moving the anchor collapses each of its events to a single point at the new progress,
		// with start and end alike.
		item.plotEventAnchor.anchorProgress = progress;

		for (int i = 0; i < item.plotEventAnchor.listPlotEvents.Count; i++) {
			item.plotEventAnchor.listPlotEvents[i].SetStartProgress(progress);
			item.plotEventAnchor.listPlotEvents[i].SetEndProgress(progress);
		}
		item.ResetPopUI(value, "事件总数:" + item.plotEventAnchor.listPlotEvents.Count);
	}

	private void ImageTimeLineBarDoubleClick(UnityEngine.EventSystems.PointerEventData eventData) {
		// Markers can only be added while stopped.
		if (isPlaying) {
			return;
		}

		GameObject btn;
		btn = AssetManager.Instance.LoadRes(PlotAnimationEditorUIConfig.UIRootPath + "BtnEvent.prefab", typeof(GameObject), false) as GameObject;

		btn.transform.parent = TimeLineEventBtns;
		Vector3 btnPos = PlotAnimationCameraManager.Instance.uiCamera.ScreenToWorldPoint(eventData.position);
		btnPos.z = 0;
		btn.GetComponent<RectTransform>().position = btnPos;
		btn.transform.localScale = Vector3.one;

		//有一个BUG 必须执行一次GetComponent<RectTransform>().anchoredPosition = 0,不然会偶尔出现 UI元素整个铺满全屏的情况.也未查出原因
		btnPos = btn.GetComponent<RectTransform>().anchoredPosition;
		// Sets y to zero so that only the horizontal position carries meaning.
		btnPos.y = 0;
		btn.GetComponent<RectTransform>().anchoredPosition = btnPos;
		btn.GetComponent<BtnEvent>().totalWidth = totalWidth;
		btn.GetComponent<BtnEvent>().actionDoubleClick = ActionBtnEventDoubleClick;
		btn.GetComponent<BtnEvent>().actionOnBeginDrag = ActionBtnEventOnBeginDrag;
		btn.GetComponent<BtnEvent>().actionOnDrag = ActionBtnEventOnDrag;
		btn.GetComponent<BtnEvent>().actionOnClickDel = OnClickButtonBtnEventDel;
		btn.GetComponent<BtnEvent>().actionOnClick = OnClickButtonBtnEventClick;


		// Progress comes from the adjusted anchored x, so the anchor and the label match where the
		// marker ended up.
		float progress = btn.GetComponent<RectTransform>().anchoredPosition.x / totalWidth;
		float secTime = progress * totalTime;
		string value = string.Format("{0:F}", secTime) + "s";

		btn.GetComponent<BtnEvent>().ResetPopUI(value, "事件总数:" + 0);

		PlotEventAnchor pe = new PlotEventAnchor();
		pe.anchorProgress = progress;


		PlotAnimationManager.Instance.timeLine.InsertPlotEventAnchor(pe);


		btn.GetComponent<BtnEvent>().plotEventAnchor = pe;
		listBtnEvent.Add(btn.GetComponent<BtnEvent>());
	}


	private void OnClickButtonStartAndPause(GameObject sender) {
		if (isPlaying) {
			Pause();
		} else {
			Play();
		}
	}

	private void ResetTextTimeProgress() {
		TextTimeProgress.text = string.Format("{0:F}", progress * totalTime) + "s";
	}
	private void Pause() {
		isPlaying = false;
		// The label text comes from CodeChineseHelper config entry "66"; Play uses "67".
		ButtonStartAndPause.transform.FindChild("Text").GetComponent<Text>().text = CodeChineseHelper.instance.GetCfg("66").Text;
		ImageMaskSlider.gameObject.SetActive(false);
	}
	private void Play() {
		isPlaying = true;
		ButtonStartAndPause.transform.FindChild("Text").GetComponent<Text>().text = CodeChineseHelper.instance.GetCfg("67").Text;
		ImageMaskSlider.gameObject.SetActive(true);
	}
}
