/*
 * Drives one material slot of the magic strengthen screen. It loads the slot's item config using
 * the GameObject's name as the model id, then shows the icon, quality frame, EXP gain or have/need
 * counts. It relays press and tap events to callbacks that the view supplies. IsAdvance, set by
 * the UpdateItemTo* calls, decides whether a tap opens the gain screen. advance, set through
 * SetAdvanced, makes presses be ignored.
 */
using UnityEngine;
using System;

public class MagicStrengthItem : MonoBehaviour {

	private UISprite spriteQuality;
	private GameObject iconGo;
	private GameObject addGo;
	private UILabel labelExp;
	private UILabel labelNum;
	private GameObject bg;

	private GameObject effectGo;
	private UILabel labelCritical;
	private TweenPosition tweenP1;
	private TweenPosition tweenP2;
	private TweenAlpha tweenA1;
	private TweenAlpha tweenA2;

	/// <summary>
	/// Set by SetAdvanced; while true, the press handler returns before calling the callback or
	/// starting the flash effect.
	/// </summary>
	private bool advance;

	private System.Action cancelBack;

	void Awake(){
		bg = GameObjectExtension.FindCom (gameObject, "bg");
		spriteQuality = GameObjectExtension.FindThenScript<UISprite> (gameObject, "Kuang");
		iconGo = GameObjectExtension.FindCom (gameObject, "wupin");
		addGo = GameObjectExtension.FindCom (gameObject, "Sprite");
		labelExp = GameObjectExtension.FindThenScript<UILabel> (gameObject, "EXP");
		labelNum = GameObjectExtension.FindThenScript<UILabel> (gameObject, "Shuliang");

		effectGo = GameObjectExtension.FindCom (gameObject, "fx_shan");

		labelCritical = GameObjectExtension.FindThenScript<UILabel> (gameObject, "CriticalMove/CityMultipleNum");
		tweenP1 = GameObjectExtension.FindThenScript<TweenPosition> (gameObject, "CriticalMove");
		tweenP2 = GameObjectExtension.FindThenScript<TweenPosition> (gameObject, "CriticalMove/CityMultipleNum");
		tweenA1 = GameObjectExtension.FindThenScript<TweenAlpha> (gameObject, "CriticalMove");
		tweenA2 = GameObjectExtension.FindThenScript<TweenAlpha> (gameObject, "CriticalMove/CityMultipleNum");
		UIEventListener.Get (bg).onClick = (GameObject a) => {
			OnClickItem();
		};
	}

	private void OnClickItem(){
		// IsAdvance comes from the last UpdateItemTo* call, so only advance-mode slots open the
		// gain screen; modelId is the id setIcon last resolved.
		if (IsAdvance) {
            ItemGainLogic.Show(modelId, 0);
		}
	}

	public void TweenPlay(int critical){
		labelCritical.gameObject.SetActive (true);
		labelCritical.text = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg ("200").Text + critical;
		tweenP1.ResetToBeginning ();
		tweenP2.ResetToBeginning ();
		tweenA1.ResetToBeginning ();
		tweenA2.ResetToBeginning ();
		tweenP1.PlayForward ();
		tweenP2.PlayForward ();
		tweenA1.PlayForward ();
		tweenA2.PlayForward ();
	}

	public void RestEffect(){
		effectGo.SetActive (false);
	}

	public void SetOnPress(Action<tagItemData, bool> act){
		UIEventListener.Get (bg).onPress = (GameObject go, bool isPress) => {
			if(advance){
				return;
			}
			if (act != null) {
				act (materialItem, isPress);
			}

			// labelNum holds the count written by UpdateItem or SetCount, so the flash only loops
			// on a slot with stock. A release, or a press on an empty slot, passes cancelBack
			// through DoOnceNull and stores the result.
			if(isPress && int.Parse(labelNum.text) > 0)
			{
				playEffect();
			}
			else
			{
				cancelBack=cancelBack.DoOnceNull();
			}
		};
	}

	private tagItemData materialItem;
	private int labelValue;
	private int modelId;

	public void SetOnClick(System.Action<int> action){
		UIEventListener.Get (addGo.gameObject).onPress = (GameObject go, bool isPress) => {
			if (!isPress && action != null) {
				// Fires on release and passes the GameObject's name parsed as an int, which the
				// view sets to the slot's model id.
				action (int.Parse(name));
			}
		};
	}

	public void UpdateItemToEnhance(tagItemData material, int value){
		IsAdvance = false;
		// setIcon parses the GameObject's name, so the caller must rename the slot to the model id
		// before this call.
		setIcon (name);
		if (material != null) {
			UpdateItem (material, -1, value);
		} else {
			reset ();
		}
	}

	public void UpdateItemToUpgrade(tagItemData material,int needValue, int maxValue){
		IsAdvance = true;
		setIcon (name);
		UpdateItem (material, needValue, maxValue);
	}

	public void SetCount(string value){
		labelNum.text = value;
		if(int.Parse(value) <= 0){
			reset();
		}
	}

	private bool IsAdvance;
	public void SetAdvanced(bool isAdvance){
		advance = isAdvance;
	}

	private void setIcon(string modelId){
		ConsumeCfg cfg = (ItemCfgHelper.instance.GetConfig (int.Parse(modelId)) as ConsumeCfg);
		if (cfg == null) {
			return;
		}
		this.modelId = int.Parse (modelId);
		spriteQuality.spriteName = SpriteUtil.GetGoodsQuality (cfg.quality);
		iconGo.SetActive (true);
		GameUtil.SetAtlas (iconGo, cfg.icon);
		GameUtil.GrayTexOrSprite (iconGo, false);

		labelExp.text = "EXP +[1cc500]" + cfg.magicForgeExp+"[-]";
	}

	private void UpdateItem(tagItemData material, int needValue, int maxValue){
		materialItem = material;
		labelNum.text = maxValue.ToString();
		// Advance slots pass a positive need: the count and add button are hidden and the EXP text
		// is replaced by have/need, so maxValue 3 and needValue 5 give "3/5". Strengthen slots
		// pass -1, and the add button then shows only for a negative count.
		if (needValue > 0) {
			addGo.SetActive (false);
			labelNum.gameObject.SetActive (false);
			labelExp.text = maxValue + "/" + needValue;
		} else {
			addGo.SetActive (maxValue < 0);
            labelNum.gameObject.SetActive(true);
		}
	}

	private void playEffect(){
		effectGo.SetActive (true);
		cancelBack = MultiTasks.AsynUITask.Run (0.8f, () => {
			effectGo.SetActive (false);
			playEffect () ;
		});
	}

	private void reset(){
		addGo.SetActive (true);
		labelNum.text = "0";
		labelNum.gameObject.SetActive (true);
		GameUtil.GrayTexOrSprite (iconGo, true);
	}
}
