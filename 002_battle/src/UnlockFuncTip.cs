/*
 * Popup that announces a function unlock: it fills in the config's name, icon, intro and tip text,
 * and when the data carries a target object it runs a chain of effects and then closes itself. The
 * chain is scale tweens on the offset root, then, when the longest one finishes, a particle ball
 * and a background fade, then an effect flying from the background to the target, an end particle
 * on the target and the close. showingEffect stays set through the chain; while set, new data is
 * ignored and outside clicks do not reach clickOutSide.
 */
using GameFramework;
using System;
using UnityEngine;
using FRP;

public sealed class UnlockFuncTip : BaseView<UnlockFuncTip, IUnlockFuncTip, IUnlockFuncData>, ICloseableView, IUnlockFuncTip
{
	private const string _offsetStr = "offset";

	private const string _offset_iconNewFunctionStr = "offset/iconNewFunction";

	private const string funcNameStr = "offset/iconNewFunction/Label";

	private const string _offset_TextStr = "offset/Text";

	private const string tipStr = "offset/unlockTip";

	private const string introStr = "offset/intro";

	private const string _offset_BgStr = "offset/Bg";

	/// <summary>
	/// Public one-second fly time; the fly tween in playUnlockEffect uses a 1 second literal.
	/// </summary>
	public const float FlyEffectTime = 1f;

	private const float effTime = 0.5f;

	private GameObject _offset;

	private GameObject _offset_iconNewFunction;

	private UILabel funcName;

	private GameObject _offset_Text;

	private UILabel tip;

	private UILabel intro;

	private GameObject _offset_Bg;

	/// <summary>
	/// Set when the unlock chain starts and cleared in HideWhenEffectEnd.
	/// </summary>
	private bool showingEffect;

	private UITexture iconTex;

	private GameObject target;

	private GameObject background;

	/// <summary>
	/// Fired by ColliderEvent on outside clicks; InitReactiveEvents binds it into dip.
	/// </summary>
	private FRP.EventStreamPower<object> clickOutSide = FRP.EventStream.Create<object>();

	public static void InitViewID()
	{
		ViewID = global::ViewID.FunctionUnlockTip;
	}

	protected override void BindElements()
	{
		GameObject gameObject = base.gameObject;
		_offset = gameObject.FindCom(_offsetStr);
		_offset_iconNewFunction = gameObject.FindCom(_offset_iconNewFunctionStr);
		funcName = gameObject.FindThenScript<UILabel>(funcNameStr);
		_offset_Text = gameObject.FindCom(_offset_TextStr);
		tip = gameObject.FindThenScript<UILabel>(tipStr);
		intro = gameObject.FindThenScript<UILabel>(introStr);
		_offset_Bg = gameObject.FindCom(_offset_BgStr);
	}

	FRP.IEventStream<object> FRP.ICloseableView.OnClose
	{
		get
		{
			return OnClose;
		}
	}

	public FRP.IEventStream<object> OnHide
	{
		get
		{
			return _HideEvt;
		}
	}

	/// <summary>
	/// Pairs with InitReactiveEvents: dip is dropped here and rebuilt there.
	/// </summary>
	protected override void ClearReactiveEvents()
	{
		dip = null;
	}

	protected override void InitReactiveEvents()
	{
		dip = clickOutSide.AdhereStream();
	}

	/// <summary>
	/// Ignores data while an effect is running or when data is null. With ShowUnlockEffect the
	/// target and config come from it and the chain starts; otherwise the highest-priority locked
	/// config is shown. _offset_Text appears only in the effect case.
	/// </summary>
	protected override void UpdateDataAndUI(IUnlockFuncData data)
	{
		if (showingEffect)
		{
			return;
		}
		showingEffect = false;
		if (data == null)
		{
			return;
		}
		resetScale();
		CONFIG_FuncUnlock.UnlockCfg unlockCfg = null;
		FP.Tuple<GameObject, CONFIG_FuncUnlock.UnlockCfg> showUnlockEffect = data.ShowUnlockEffect;
		if (showUnlockEffect != null)
		{
			target = showUnlockEffect.p1;
			unlockCfg = showUnlockEffect.p2;
			waitAndPlayEffect();
		}
		else
		{
			unlockCfg = data.lockHighestPriority;
		}
		_offset_Text.FastVisible(showUnlockEffect != null);
		if (_offset_Text.activeSelf)
		{
			// zeroScale leaves the text at scale zero until its scheduled tween plays.
			resetTweener(_offset_Text, true);
		}
		if (unlockCfg != null)
		{
			intro.text = unlockCfg.intro;
			resetTweener(intro.gameObject);
			tip.text = unlockCfg.tip;
			resetTweener(tip.gameObject);
			iconTex.LoadTexture(unlockCfg.iconPath);
			funcName.text = unlockCfg.funcName;
		}
	}

	/// <summary>
	/// iconTex comes from the icon object bound in BindElements and is filled in UpdateDataAndUI.
	/// </summary>
	protected override void LateBindElements()
	{
		iconTex = _offset_iconNewFunction.GetComponent<UITexture>();
	}

	/// <summary>
	/// Finds the "ViewBg" child once and caches it; later calls return the cache.
	/// </summary>
	private GameObject findBackground()
	{
		if (background == null)
		{
			string name = "ViewBg";
			background = base.gameObject.FindCom(name);
		}
		return background;
	}

	/// <summary>
	/// Restores the offset root to full scale and stops its tweens, used before new data and after
	/// closing.
	/// </summary>
	private void resetScale()
	{
		_offset.transform.localScale = Vector3.one;
		UITweener[] components = _offset.GetComponents<UITweener>();
		foreach (UITweener tweener in components)
		{
			tweener.enabled = false;
		}
	}

	/// <summary>
	/// Puts each tween's position or alpha at its from value. Tweens past 0.9 of their run are
	/// re-enabled and reset; a tween still running below that is left alone. Others are zero-scaled
	/// when asked, then played forward on a later UI task. Example: factor 0.95 restarts; factor
	/// 0.4 while enabled is skipped.
	/// </summary>
	private void resetTweener(GameObject go, bool zeroScale = false)
	{
		UITweener[] components = go.GetComponents<UITweener>();
		foreach (UITweener tween in components)
		{
			bool restarted = false;
			TweenPosition tweenPosition = tween as TweenPosition;
			if (tweenPosition != null)
			{
				tweenPosition.gameObject.transform.localPosition = tweenPosition.from;
			}
			TweenAlpha tweenAlpha = tween as TweenAlpha;
			if (tweenAlpha != null)
			{
				tweenAlpha.value = tweenAlpha.from;
			}
			if (tween.tweenFactor > 0.9f)
			{
				tween.enabled = true;
				tween.ResetToBeginning();
				restarted = true;
			}
			if (!restarted && tween.enabled)
			{
				continue;
			}
			if (zeroScale)
			{
				tween.enabled = false;
				tween.gameObject.transform.localScale = Vector3.zero;
			}
			MultiTasks.AsynUITask.Run(delegate
			{
				tween.PlayForward();
			});
		}
	}

	private void waitAndPlayEffect()
	{
		showingEffect = true;
		playScaleEffect();
	}

	/// <summary>
	/// Starts every tween on the offset root and hooks the chain onto the one with the largest
	/// delay plus duration, so delay 0.2 with duration 0.5 (0.7) wins over delay 0 with duration
	/// 0.6. With no tweens, a 0.5 s scale-to-zero tween is made so the chain still continues.
	/// </summary>
	private void playScaleEffect()
	{
		UITweener[] tweeners = _offset.GetComponents<UITweener>();
		UITweener longest = null;
		float maxTime = float.MinValue;
		for (int i = 0; i < tweeners.Length; i++)
		{
			UITweener tweener = tweeners[i];
			tweener.enabled = true;
			tweener.ResetToBeginning();
			tweener.PlayForward();
			if (maxTime < tweener.delay + tweener.duration)
			{
				maxTime = tweener.delay + tweener.duration;
				longest = tweener;
			}
		}
		if (longest == null)
		{
			longest = TweenScale.Begin(_offset, 0.5f, Vector3.zero);
		}
		longest.SetOnFinished(playAlphaEffect);
	}

	/// <summary>
	/// Fades the background to alpha 0 over 0.5 s, then flies the effect; once the fly finishes the
	/// fade tween is reset to its start.
	/// </summary>
	private void playAlphaEffect()
	{
		playBallEffect();
		findBackground();
		TweenAlpha alpha = TweenAlpha.Begin(background, 0.5f, 0f);
		alpha.SetOnFinished(delegate
		{
			playFlyEffect(delegate
			{
				alpha.ResetToBeginning();
			});
		});
	}

	/// <summary>
	/// Appends HideWhenEffectEnd so closing runs after the caller's callback.
	/// </summary>
	private void playFlyEffect(Action onFinished)
	{
		onFinished = (Action)Delegate.Combine(onFinished, new Action(HideWhenEffectEnd));
		playUnlockEffect(background, target, onFinished);
	}

	private void HideWhenEffectEnd()
	{
		showingEffect = false;
		uiManager.CloseView(this, delegate
		{
			resetScale();
		});
	}

	/// <summary>
	/// Reuses or loads the fly effect under the background and tweens it in world space from the
	/// source position, with z set to 1, to the target over 1 s. On finish it hides the effect,
	/// drops its finish callback, schedules onFinish and plays the end effect on the target.
	/// </summary>
	private void playUnlockEffect(GameObject from, GameObject to, Action onFinish)
	{
		GameObject bg = findBackground();
		if (!(bg != null))
		{
			return;
		}
		if (from == null || to == null)
		{
			onFinish.DoOnceNull();
			return;
		}
		GameObject flyEffect = bg.FindCom("fx_Unlock_fly");
		if (flyEffect == null)
		{
			flyEffect = (AssetManager.Instance.LoadRes("Assets/Effect/Fx/UI/fx_Unlock_fly.prefab", typeof(GameObject)) as GameObject);
			flyEffect = bg.AddChildToTarget(flyEffect, false, global::ViewID.Invaild);
			flyEffect.name = "fx_Unlock_fly";
		}
		TweenPosition tween = TweenPosition.Begin(flyEffect, 1f, to.transform.position);
		tween.@from = from.transform.position;
		tween.@from.z = 1f;
		tween.worldSpace = true;
		tween.SetOnFinished(delegate
		{
			tween.gameObject.FastVisible(false);
			EventDelegate callback = null;
			tween.SetOnFinished(callback);
			MultiTasks.AsynUITask.Run(onFinish);
			playUnlockEndEffect(to);
		});
		tween.gameObject.FastVisible(true);
		tween.Play();
	}

	/// <summary>
	/// The end particle is destroyed after its start delay plus duration.
	/// </summary>
	private void playUnlockEndEffect(GameObject to)
	{
		if (to == null)
		{
			GameDebug.LogWithFormat(GameDebug.LogLevel.ERROR, "no target!");
			return;
		}
		GameObject endEffect = AssetManager.Instance.LoadRes("Assets/Effect/Fx/UI/fx_Unlock_end.prefab", typeof(GameObject)) as GameObject;
		endEffect = to.AddChildToTarget(endEffect, false, global::ViewID.Invaild);
		endEffect.name = "fx_Unlock_end";
		ParticleSystem particle = endEffect.GetComponent<ParticleSystem>();
		particle.playOnAwake = false;
		endEffect.FastVisible(true);
		particle.Play();
		float lifeTime = particle.startDelay + particle.duration;
		UnityEngine.Object.Destroy(endEffect, lifeTime);
	}

	/// <summary>
	/// The ball effect is loaded once and reused; its parentWidget is linked to the background
	/// widget only when first created.
	/// </summary>
	private void playBallEffect()
	{
		GameObject bg = findBackground();
		if (bg != null)
		{
			GameObject ballEffect = bg.FindCom("fx_Unlock");
			if (ballEffect == null)
			{
				ballEffect = (AssetManager.Instance.LoadRes("Assets/Effect/Fx/UI/fx_Unlock.prefab", typeof(GameObject)) as GameObject);
				ballEffect = bg.AddChildToTarget(ballEffect, false, global::ViewID.Invaild);
				ballEffect.name = "fx_Unlock";
				UIEffectToWidget effectToWidget = ballEffect.GetComponent<UIEffectToWidget>();
				if (effectToWidget != null)
				{
					effectToWidget.parentWidget = _offset_Bg.GetComponent<UIWidget>();
				}
			}
			ParticleSystem particle = ballEffect.GetComponent<ParticleSystem>();
			particle.playOnAwake = false;
			ballEffect.FastVisible(true);
			particle.Play();
		}
	}

	/// <summary>
	/// Makes the view a popup and forwards outside clicks only while no effect is playing.
	/// </summary>
	protected override void InitViewProperty()
	{
		base.InitViewProperty();
		SetPopupViewProperty();
		ColliderEvent = delegate
		{
			if (!showingEffect)
			{
				clickOutSide.Fire();
			}
		};
	}
}
