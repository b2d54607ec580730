/*
 * Test playback strip. The slider holds normalized progress; Update advances it while playing and
 * loops it back to zero at the end, and each value change is passed to actionSliderValueChange
 * together with a seconds label. The Hide and Show buttons toggle PlotAnimationManager's UIRoot,
 * and each pair of buttons swaps visibility so that only the applicable one is shown.
 */
using UnityEngine;
using UnityEngine.UI;
using System; 

public class UISliderForTest : UIBaseUGUI {
	#region 公开属性    
	public System.Action<float> actionSliderValueChange;
	public float totalTime = 0;
	#endregion 


	#region 成员变量    
	private ButtonCustom ButtonHide;
	private ButtonCustom ButtonShow;
	public  Slider SliderTest;
	private Text TextTest;
	private ButtonCustom ButtonPlay;
	private ButtonCustom ButtonPause;


	private bool isPlaying = false;

	private float timeCal = 0;
	private bool showOther = true;
	#endregion 

	#region 重载/继承方法    
	/// <summary>
	/// Runs from UIBaseUGUI.Awake after the child index is built, so every named child must exist
	/// in the prefab.
	/// </summary>
	protected override void AwakeBase() {
		base.AwakeBase(); 
		ButtonHide = FindTransform("ButtonHide").GetComponent<ButtonCustom>();
		ButtonShow = FindTransform("ButtonShow").GetComponent<ButtonCustom>();
		SliderTest = FindTransform("SliderTest").GetComponent<Slider>();
		TextTest = FindTransform("TextTest").GetComponent<Text>();
		ButtonPlay = FindTransform("ButtonPlay").GetComponent<ButtonCustom>();
		ButtonPause = FindTransform("ButtonPause").GetComponent<ButtonCustom>();

		ButtonHide.onClickCustom = OnClickButtonHide;
		ButtonShow.onClickCustom = OnClickButtonShow;
		ButtonPlay.onClickCustom = OnClickButtonPlay;
		ButtonPause.onClickCustom = OnClickButtonPause;

		SliderTest.onValueChanged.AddListener(SliderValueChange);
		SwitchBtn();
	}

	private void Update() {
		if (isPlaying) {
			// Converts progress to seconds, adds the frame time and converts back. With totalTime
			// 10, value 0.5 and a 0.02 s frame, v is 0.502.
			var v = (SliderTest.value * totalTime + Time.deltaTime) / totalTime;
			if (v >= 1) {
				v = 1;
			}
			SliderTest.value = v;
			// Reaching the end resets the value to zero, which fires the value change again so
			// that listeners see the restart.
			if (v == 1) {
				SliderTest.value = 0;
			}
		}
	}

	private void OnDisable() {
		isPlaying = false;
	}

	#endregion 

	#region 私有方法    
	private void SliderValueChange(float value) { 
		if (actionSliderValueChange != null) {
			actionSliderValueChange(value);
			// The label is refreshed only when a listener is attached.
			TextTest.text = string.Format("{0:F}", value * totalTime) + "s";
		}
	}

	private void OnClickButtonPause(GameObject sender) {
		isPlaying = false;
		ButtonPlay.gameObject.SetActive(true);
		ButtonPause.gameObject.SetActive(false);
	}

	private void OnClickButtonPlay(GameObject sender) {
		isPlaying = true;
		ButtonPlay.gameObject.SetActive(false);
		ButtonPause.gameObject.SetActive(true);

	}

	private void OnClickButtonHide(GameObject sender) {
		PlotAnimationManager.Instance.UIRoot.gameObject.SetActive(false);
		showOther = false;
		SwitchBtn();
	}

	private void OnClickButtonShow(GameObject sender) {
		PlotAnimationManager.Instance.UIRoot.gameObject.SetActive(true);
		showOther = true;
		SwitchBtn();
	}

	private void SwitchBtn() {
		if (showOther) {
			ButtonHide.gameObject.SetActive(true);
			ButtonShow.gameObject.SetActive(false);
		} else {
			ButtonHide.gameObject.SetActive(false);
			ButtonShow.gameObject.SetActive(true);
		}
	}
	#endregion 
}
