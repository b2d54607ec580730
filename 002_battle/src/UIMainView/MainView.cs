/*
 * Drives the main-city screen: it binds UI child objects by path, wraps them in helper panels, and
 * keeps a 3D city scene, the player and pet models, the career statues and the per-building titles
 * and speech bubbles in step with that scene. OnViewFirstStartFinish sets haveStartFinish; until
 * then OnShowViewMethod and OnActiveMethod return at once, so show or active callbacks that arrive
 * during setup do nothing. GetAllBuilderScreenPos projects building positions from the scene
 * camera into UI-camera world space, and the title and bubble panels are repositioned from that
 * map. Deactivation, hiding and destruction each turn off part of what activation and showing
 * turned on.
 */
using UnityEngine;
using System.Collections.Generic;
using GameFramework;
using NSGameData;
using System;
using FRP;

namespace UIMainView
{
	/// <summary>
	/// Fields below are filled by OnBindViewElements, InitViewProperty and InitUIView; most methods
	/// read them without null checks and rely on that setup having run.
	/// </summary>
	public class MainView : GameFramework.UIBaseView, IMainView
	{
		#region Fixed gameobject
		GameObject dailyGift;
		GameObject mainHead;
		GameObject battleButton;
		GameObject aniGO;
		GameObject activityGridObj;
		GameObject systemGridObj;
		GameObject cityTitle;
		GameObject partSwitch;
		GameObject sceneObj;
		GameObject TouchPlace;
		GameObject assistantObj;
		GameObject onlineGiftObj;
		GameObject fortuneCatObj;
		#endregion
		/// <summary>
		/// Created on the first UpdatePetModel call and reused afterwards, so later refreshes
		/// change the model in place instead of building a new one.
		/// </summary>
		PetModel petModel;
		/// <summary>
		/// Returns the stream made in OnBindViewElements from the battle button, so it is null if
		/// read before binding.
		/// </summary>
		public FRP.IEventStream<UIButton> BattleBtnClickEvt { get { return battleBtnEvt; } }

		#region Local UI script
		UIMainHead mainHeadUI;
		UIMainActivityIcon activityGrid;
		UIMainActionIcon systemBtnGrid;
		UIMainSceneSwitch swithBtnPanel;
		UIMainCityTitle cityTitlePanel;
		MainCity city3DUI;
		UIMainCitySpeak speakBubbleView;
		#endregion

		/// <summary>
		/// Set back to zero on every show and in ResetToMiddle, and passed to the city's
		/// DestroyAnimation.
		/// </summary>
		Vector3 clickedNpcPos = Vector3.zero;
		tagPlayerData mainRole;
		MainStatueMgr statueMgr;
		Action cancel = null;
		Action aniCancel = null;
		bool isRunFinished = true;
		/// <summary>
		/// Read by the delayed click-enable task in OnActiveMethod, so a deactivation inside the
		/// 0.2 s delay stops clicks from being enabled.
		/// </summary>
		bool isViewActive = false;
		/// <summary>
		/// Fires true on each activation and false on each deactivation; closed and replaced in
		/// ViewWillDestroy.
		/// </summary>
		FRP.EventStreamPower<bool> activeState = FRP.EventStream.Create<bool>();

		public FRP.IEventStream<bool> ActiveState { get { return activeState; } }
        #region Open or Close
        /// <summary>
        /// Asks UIManager to show the view under ViewID.MainView and hands it back through the
        /// IMainView interface.
        /// </summary>
        public static IMainView Show()
		{
			return UIManager.Instance.ShowView<MainView>(ViewID.MainView);
		}

		void DoNull()
		{
			GameObject nullg = null;
			Debug.LogError(nullg.name);
		}

		/// <summary>
		/// Order matters: city3DUI must be fetched from sceneObj before the player, pet and statue
		/// steps, which all go through it.
		/// </summary>
		protected override void InitUIView()
		{
			base.InitUIView();

			mainHeadUI = new UIMainHead(mainHead);
			activityGrid = new UIMainActivityIcon(activityGridObj);
			systemBtnGrid = new UIMainActionIcon(systemGridObj, this);
			swithBtnPanel = new UIMainSceneSwitch(partSwitch);
			swithBtnPanel.SetLeftCallback(OnArrowLeftButtonClick);
			swithBtnPanel.SetRightCallback(OnArrowRightButtonClick);
			city3DUI = sceneObj.GetComponent<MainCity>();
			UpdatePlayerModel();
			UpdatePetModel();
			InitStatueList();
			UpdataStatues();
			// Projected after the models and statues are set up; the same map gives the title and
			// bubble panels their first positions.
			Dictionary<eCityType, Vector3> builderScreenPos = GetAllBuilderScreenPos();
			cityTitlePanel = new UIMainCityTitle(cityTitle, builderScreenPos);
			speakBubbleView = new UIMainCitySpeak(cityTitle, builderScreenPos);
			city3DUI.DestroyAnimation(clickedNpcPos);
			UpdateBubbleTitleUIPos();
			InitFortuneCatButton();
        }

        
        #region 需要单独添加的3D模型(如果3D模块在UI的模块下面，则不需要)
        /// <summary>
        /// sceneObj is assigned here; InitUIView later reads its MainCity component.
        /// </summary>
        protected override GameObject Init3DBackGround()
        {
            sceneObj = Add3DModelToBackGround("Assets/Model/Scenes/Prefab/MainCity.prefab");
            return sceneObj;
        }
        #endregion

        #endregion

        #region init ui elements
        GameObject TitleGameobject;
        FRP.EventStreamPower<UIButton> battleBtnEvt;

		/// <summary>
		/// Every path is relative to the view root; dailyGift is nested inside the activity icon
		/// grid.
		/// </summary>
		protected override void OnBindViewElements()
		{
			GameDebug.LogWithFormat(GameDebug.Color.red, "mainScene onbindview---");
			GameObject root = base.gameObject;
			mainHead = root.FindCom("PART_Head/offset");
			battleButton = root.FindCom("PART_BattleIcon/offset/Battle");
			aniGO = root.FindCom("PART_BattleIcon/MainviewNotice");
			activityGridObj = root.FindCom("PART_ActivityIcon");
			systemGridObj = root.FindCom("PART_ActionIcon");
			cityTitle = root.FindCom("PART_CityTitle");
			partSwitch = root.FindCom("PART_SceneSwitch");
			assistantObj = root.FindCom("PART_XiaoZhuShou");
			TouchPlace = root.FindCom("TouchPlace");
			dailyGift = root.FindCom("PART_ActivityIcon/offset/GridContent/SevenDaysButton");
			onlineGiftObj = root.FindCom("PART_OnlineGift");
			fortuneCatObj = root.FindCom("PART_FortuneCat");

			// battleBtnEvt exists only from here on, and BattleBtnClickEvt returns it.
			battleBtnEvt = battleButton.BindClickEvt();

			UIButton assistantBtn = assistantObj.FindThenScript<UIButton>("offset/Batton");
			assistantBtn.SetClickEvent(AssistantMgr.ShowAssitanceView);	
		}        



        /// <summary>
        /// Caches the main role and creates the statue manager used by InitStatueList and
        /// UpdataStatues, then marks the view as a normal start view mixed with 3D.
        /// </summary>
        protected override void InitViewProperty()
		{
			base.InitViewProperty();
			mainRole = GameData.MainRole;
			statueMgr = new MainStatueMgr();

			ViewType = UIViewType.Normal;
            IsStartView = true;
            Mix3DUIMode = true;
        }

		/// <summary>
		/// Gate for the show and active handlers; false until the first start finishes.
		/// </summary>
		private bool haveStartFinish = false;
		/// <summary>
		/// Sets the gate, then calls the show and active handlers directly to do the work skipped
		/// earlier, then restores views recorded for the MainCity scene and runs any pending
		/// back-to-main action.
		/// </summary>
		protected override void OnViewFirstStartFinish()
		{
			base.OnViewFirstStartFinish();
			haveStartFinish = true;
			OnShowViewMethod();
			OnActiveMethod();
            AddListeners();
            GameFramework.UIManager.Instance.RecoverShowingViews(GameFramework.GameSceneType.MainCity);
			ProcessMainCallbackAction();
        }
        #endregion

        #region Common Events
        protected override void OnActive()
        {
            base.OnActive();
            OnActiveMethod();
			
        }

		private void OnActiveMethod()
		{
            if (!haveStartFinish)
            {
                return;
            }
            MainCityShaderMgr.instance.DeHighLight();
            if (city3DUI != null)
            {
                city3DUI.playSound();
                isViewActive = true;
                // After 0.2 s, clicks are enabled only if the view is still active, the guide
                // allows clicks on this view, and the chat update state samples true.
                MultiTasks.AsynUITask.Run(0.2f, () =>
                {
                    if (isViewActive && GuideSupporter.Instance.CheckClickableView(ViewID.MainView)
                        && MainChatLogic.updateState.Sample())
                    {
                        city3DUI.EnableClick();
                    }
                });
                city3DUI.CheckStoreNPC();
            }
            activeState.Fire(true);

            // Runs any pending back-to-main action on each activation.
            ProcessMainCallbackAction();
            // Each icon's visibility comes from the matching activityGrid query, checked again on
            // every activation.
            activityGrid.SetActiveType(eActivityIcon.activity, activityGrid.ActiveActivityIcon());
            activityGrid.SetActiveType(eActivityIcon.loginReward, activityGrid.ActiveLoginRewardIcon());
            activityGrid.SetActiveType(eActivityIcon.sevenDays, activityGrid.ActiveSevenDayIcon());
            activityGrid.SetActiveType(eActivityIcon.sign, activityGrid.ActiveSignIcon());
            activityGrid.SetActiveType(eActivityIcon.recharge, activityGrid.ActiveRechargeIcon());
            activityGrid.SetActiveType(eActivityIcon.limitHero, activityGrid.ActiveLimitHeroIcon());
		}

        /// <summary>
        /// Fires false and clears isViewActive before disabling clicks, so a pending delayed enable
        /// sees the view as inactive.
        /// </summary>
        protected override void OnDeactive()
		{
			activeState.Fire(false);
            isViewActive = false;
            if (city3DUI != null)
            {
                city3DUI.DisableClick();
            }
            base.OnDeactive();
        }


        protected override void OnShowView()
        {
			base.OnShowView();
			OnShowViewMethod();
		}
        /// <summary>
        /// Refreshes all state that can change while the view is hidden: camera-based hero
        /// position, assistant button, fortune cat icon, head, entry tweens, bubbles, titles, then
        /// the background music.
        /// </summary>
        private void OnShowViewMethod()
        {
            if (!haveStartFinish)
            {
                return;
            }
            GameDebug.LogWithFormat(GameDebug.Color.red, "OnShowView");
            clickedNpcPos = Vector3.zero;
            MainCityHeroMove.instance.ResetByCamPos();
            bool visable = AssistantMgr.isAssistantViewVisable();
            UpdateAssistantBtn(visable);

            UpdateFortuneCatIcon();
            UpdateHeadView();
            PlayAllComponents();
            UpdateBubbles();
            if (cityTitlePanel != null)
            {
                cityTitlePanel.EnableEvtListening();
                cityTitlePanel.UpdateTitleEnableState();
            }
            if (city3DUI)
            {
                AddListeners();
            }
            GameFramework.SoundManager.Instance.PlayBgSound("Assets/Sounds/Scene/bg_Login.mp3", true);
        }

        /// <summary>
        /// Stops title event listening, clears bubbles and the click animation, and replaces cancel
        /// with the result of DoOnceNull before the base hide runs.
        /// </summary>
        protected override void OnHideView(Action callbackAction)
        {
            if (cityTitlePanel != null)
            {
                cityTitlePanel.DisableEvtListening();
            }
            if (speakBubbleView != null)
            {
                speakBubbleView.Clear();
            }
            DestroyAnimation();
			isRunFinished = true;
			cancel = cancel.DoOnceNull();
            base.OnHideView(callbackAction);
        }

        /// <summary>
        /// Refreshes the status title pictures on every frame.
        /// </summary>
        protected override void OnUpdate()
        {
            base.OnUpdate();
            if (cityTitlePanel != null)
            {
                cityTitlePanel.UpdateStatusTitlePic();
            }
        }

        /// <summary>
        /// Closes activeState, runs the held cancel handles and clears the statue, bubble and title
        /// panels, dropping every helper reference before the base teardown.
        /// </summary>
        protected override void ViewWillDestroy()
        {
            GameDebug.LogWithFormat(GameDebug.Color.red, "mainview ViewWillDestroy");
            activeState = activeState.CloseOnceNull();
            cancel = cancel.DoOnceNull();
			aniCancel = aniCancel.DoOnceNull();
			if (speakBubbleView != null)
			{
				speakBubbleView.Clear();
			}
			speakBubbleView = null;
            isRunFinished = true;
			statueMgr.ClearPlayerStatue();
			statueMgr = null;
			if (cityTitlePanel != null)
			{
				cityTitlePanel.Clear();
			}
			cityTitlePanel = null;
			mainHeadUI = null;
			activityGrid = null;
			systemBtnGrid = null;
			swithBtnPanel = null;
            base.ViewWillDestroy();
        }
		void OnApplicationPause(bool paused)
		{
			GameDebug.LogWithFormat(GameDebug.Color.red, "mainview OnApplicationPause pause = {0}", paused);
        }
        #endregion
        #region update

        //更新位置相关的显示   
        void UpdateBubbleTitleUIPos()
		{
			// Computes one projection and gives it to both the bubble and title panels so they use
			// the same positions.
			Dictionary<eCityType, Vector3> builderScreenPos = GetAllBuilderScreenPos();
			if (speakBubbleView != null)
			{
				speakBubbleView.UpdatePosition(builderScreenPos);
			}
			if (cityTitlePanel != null)
			{
				cityTitlePanel.UpdateAllPosition(builderScreenPos);
			}
		}
        /// <summary>
        /// Only when a back-to-main action is pending: the view stack is cleared first, then the
        /// action runs; the action field itself is not cleared here.
        /// </summary>
        void ProcessMainCallbackAction()
        {
            if (MainViewDataMgr.Instance.backToMainViewAction!=null)
            {
                UIManager.Instance.CleanStackViewList();
                MainViewDataMgr.Instance.backToMainViewAction();
            }
        }
		/// <summary>
		/// Statue refresh is followed by a title refresh so titles follow any statue change.
		/// </summary>
		public void UpdataStatues()
		{
			statueMgr.UpdateStatue();
			UpdateTitles();
		}

		/// <summary>
		/// The fortune cat entry is shown only while FortuneCatLogic reports it open.
		/// </summary>
		private void UpdateFortuneCatIcon()
		{
			if(fortuneCatObj == null)
			{
				return;
			}
			fortuneCatObj.SetActive(FortuneCatLogic.Instance.IsOpening());
		}
		/// <summary>
		/// Recomputes positions and title enable state only when the title panel exists.
		/// </summary>
		public void UpdateTitles()
		{
			if (cityTitlePanel != null)
			{
				Dictionary<eCityType, Vector3> builderScreenPos = GetAllBuilderScreenPos();
				cityTitlePanel.UpdateAllPosition(builderScreenPos);
				cityTitlePanel.UpdateTitleEnableState();
			}
		}
		/// <summary>
		/// Only the right-arrow tween is reset to its start before playing; the other tweens call
		/// playTween directly from their current state.
		/// </summary>
		private void PlayAllComponents()
		{
			Action<UITweener> playMethod = (UITweener tween) =>
			{
				if (tween == null)
				{
					return;
				}
				tween.ResetToBeginning();
				tween.playTween();
			};
			TweenAlpha headTweenAlpha = base.gameObject.FindThenScript<TweenAlpha>("PART_Head");
			headTweenAlpha.playTween();
			TweenPosition headTween = base.gameObject.FindThenScript<TweenPosition>("PART_Head/offset");
			headTween.playTween();
			headTween = activityGridObj.FindThenScript<TweenPosition>("offset");
			headTween.playTween();
			headTween = systemGridObj.FindThenScript<TweenPosition>("offset");
			headTween.playTween();
			TweenAlpha alphaTween = systemGridObj.FindThenScript<TweenAlpha>(string.Empty);
			alphaTween.playTween();
			TweenPosition arrowLeftTween = partSwitch.FindThenScript <TweenPosition>("ArrowLeft/offset");
			arrowLeftTween.playTween();
			TweenPosition arrowRightTween = partSwitch.FindThenScript<TweenPosition>("ArrowRight/offset");
			playMethod(arrowRightTween);
		}        
		/// <summary>
		/// For each eCityType with a city object, picks a world anchor in this order: child
		/// "bindpoint", then child "upper", both projected by the object's layer camera; with
		/// neither child the transform's world position is used as screen coordinates as is. z is
		/// zeroed and the UI camera maps the point into UI world space. Example: bindpoint projects
		/// to (640, 360, 12), becomes (640, 360, 0), then goes through ScreenToWorldPoint. A
		/// missing layer camera gives the screen origin.
		/// </summary>
		private Dictionary<eCityType, Vector3> GetAllBuilderScreenPos()
		{
			Dictionary<eCityType, Vector3> result = new Dictionary<eCityType, Vector3>();
			eCityType[] enums = EnumerationHelper.DefaultIntEnum<eCityType>.instance.getEnums();
			foreach (eCityType cityType in enums)
			{
				GameObject gameObjectByCityType = city3DUI.GetGameObjectByCityType(cityType);
				if (gameObjectByCityType == null)
				{
					continue;
				}
				Vector3 vector = Vector3.zero;
				// Camera that renders the object's layer, used for the world-to-screen step.
				Camera layerCam = gameObjectByCityType.getLayerCam();
				if (layerCam == null)
				{
					vector = Vector3.zero;
				}
				else
				{
					if (gameObjectByCityType.transform.Find("bindpoint") != null)
					{
						vector = layerCam.WorldToScreenPoint(gameObjectByCityType.transform.Find("bindpoint").position);
					}
					else
					{
						
						if (gameObjectByCityType.transform.Find("upper")!=null)
						{
							 vector = layerCam.WorldToScreenPoint(gameObjectByCityType.transform.Find("upper").position);
						}
						else
						{
							vector = gameObjectByCityType.transform.position;
						}
					}
                }
				vector.z = 0f;
				// The UI camera is looked up again on each loop pass.
				Camera cam = Main.Instance.gameObject.FindThenScript<Camera>("UI Root/Camera");
				Vector3 item = cam.ScreenToWorldPoint(vector);
				result.Add(cityType, item);
			}
			return result;
        }
        #region 优化刷新UI逻辑表现，不能想其他View一样，重新创建并加载View，所以需要单独地增加方法
        /// <summary>
        /// Refresh path for role and pet changes, since this view is updated in place instead of
        /// being rebuilt.
        /// </summary>
        public void UpdatePlayerAndPetModel()
        {
            UIMainPlayerMgr.RefreshMainRoleModel();  
            UpdatePlayerModel();
            UpdatePetModel();
        }
		/// <summary>
		/// Registers the role model under MainHero and repositions the hero from the camera
		/// position.
		/// </summary>
		private void UpdatePlayerModel()
		{
			GameObject roleGo = UIMainPlayerMgr.instance.GetMainRoleModule();
			CityData item = new CityData(roleGo, true, eCityType.MainHero, eOpenLevelType.MAIN_CITY);
			AddCityObject(eCityType.MainHero, item);
			MainCityHeroMove.instance.ShowHero(true);
			MainCityHeroMove.instance.UpdatePlayerGo(roleGo);
			MainCityHeroMove.instance.ResetByCamPos();
		}

		private void UpdatePetModel()
		{
			// The pet follows the role model, using the fashion currently in use.
			GameObject gameObject = UIMainPlayerMgr.instance.GetMainRoleModule();
			if (petModel == null)
			{
				petModel = PetModel.CreateWithFollowTarget(FashionMgr.GetFashionUsed(), gameObject);
			}
			else
			{
				petModel.UpdatePetModelAndFollowTarget(FashionMgr.GetFashionUsed(), gameObject);
			}
			GameObject petGo = petModel.PetGO;
			if (petGo != null)
			{
				CityData item = new CityData(petGo, true, eCityType.PET, eOpenLevelType.MAIN_CITY);
				AddCityObject(eCityType.PET, item);
				// Places the pet one unit below the role on x, at the same y and z.
				petGo.transform.position = new Vector3(gameObject.transform.position.x - 1f, gameObject.transform.position.y, gameObject.transform.position.z);
			}
        }
        #endregion
        #region init statues
        /// <summary>
        /// Registers the four career statue models, each taken from its CareerHero child.
        /// </summary>
        private void InitStatueList()
		{
			GameObject careerGameObject = GetCareerGameObject(eCityType.CareerWarrior);
			statueMgr.AddElementtoStatueList(eCareerType.Warrior, careerGameObject);
			careerGameObject = GetCareerGameObject(eCityType.CareerSwordsMan);
			statueMgr.AddElementtoStatueList(eCareerType.SwordsMan, careerGameObject);
			careerGameObject = GetCareerGameObject(eCityType.CareerMagic);
			statueMgr.AddElementtoStatueList(eCareerType.Magican, careerGameObject);
			careerGameObject = GetCareerGameObject(eCityType.CareerPriest);
			statueMgr.AddElementtoStatueList(eCareerType.Priest, careerGameObject);
		}

		/// <summary>
		/// Returns the "CareerHero" child of the city object, or logs and returns null when the
		/// object or child is missing.
		/// </summary>
		private GameObject GetCareerGameObject(eCityType cityType)
		{
			GameObject gameObjectByCityType = city3DUI.GetGameObjectByCityType(cityType);
			if (gameObjectByCityType == null || gameObjectByCityType.transform.Find("CareerHero") == null)
			{
				Debug.Log("获取原始职业模型错误，未找到类型" + cityType);
				return null;
			}
			return gameObjectByCityType.transform.Find("CareerHero").gameObject;
		}
		#endregion
		
		/// <summary>
		/// Clears the remembered NPC position and recenters the city camera, or logs a warning when
		/// there is no city component.
		/// </summary>
		public void ResetToMiddle()
		{
			clickedNpcPos = Vector3.zero;
			if (city3DUI != null)
			{
				city3DUI.ResetCameraToMiddle();
			}
			else
			{
				GameDebug.LogWithFormat(GameDebug.LogLevel.WARNING, "ResetToMiddle failed: cityUI not found");
			}
		}

		/// <summary>
		/// Does nothing when city3DUI is missing or destroyed, since the Unity object test is false
		/// for both.
		/// </summary>
		public void AddCityObject(eCityType type, CityData cityData)
		{
			if (city3DUI)
			{
				city3DUI.AddCityObject(type, cityData);
			}
		}

		public void UpdateHeadView()
		{
			mainHeadUI.RefreshHead();
		}

		public void ShowDailyGift(bool isShow)
		{
			dailyGift.SetActive(isShow);
		}

		private void UpdateAssistantBtn(bool visible)
		{
			assistantObj.SetVisible(visible);
		}

		/// <summary>
		/// Skips when either the bubble panel or the city is missing, because positions come from
		/// the city.
		/// </summary>
		private void UpdateBubbles()
		{
			if (speakBubbleView == null || city3DUI == null)
			{
				return;
			}
			Dictionary<eCityType, Vector3> builderScreenPos = GetAllBuilderScreenPos();
			speakBubbleView.UpdateSpeakItems(builderScreenPos);
		}

		private void StartFrameUpdateHandler()
		{
			isRunFinished = false;
			MultiTasks.AsynUITask.RunLoop(delegate
			{
				UpdateBubbleTitleUIPos();
				return isRunFinished;
			});
		}

		/// <summary>
		/// Uses clickedNpcPos, which is zero after a show or a ResetToMiddle call.
		/// </summary>
		private void DestroyAnimation()
		{
			city3DUI.DestroyAnimation(clickedNpcPos);
			MainCityHeroMove.instance.DedtroyTween();
		}
		

        private void AddListeners()
		{


        }
		private void HideBattleBtnAni()
		{
			aniGO.SetActive(false);
			TweenPosition component = aniGO.FindThenScript<TweenPosition>("offset");
			component.enabled = false;
			aniCancel.DoOnceNull();
		}
		public void DeleteMainCityModel(GameObject go, eCityType type)
		{
			city3DUI.DeleteModel(go, type);
		}
		/// <summary>
		/// Arrow handlers move the city view one step left or right.
		/// </summary>
		private void OnArrowLeftButtonClick(GameObject go)
		{
			city3DUI.MoveToLeft();
		}

		private void OnArrowRightButtonClick(GameObject go)
		{
			city3DUI.MoveToRight();
		}

		#endregion

        /// <summary>
        /// Called at the end of InitUIView. The button opens the fortune cat view; the red-point
        /// callback shows the HotPoint child when the node's "default" key is shown, and does
        /// nothing once fortuneCatObj is gone.
        /// </summary>
        private void InitFortuneCatButton()
        {
			UIButton btn = fortuneCatObj.FindCom("Btn_OnlineGift").GetComponent<UIButton>();
			btn.SetButtonEventDelegate(new EventDelegate.Callback(()=> 
			{
				FortuneCatLogic.Instance.ShowView();
			}));

			Action<InterLayer.RedPointNode> refreashFortuneCatRedPoint = (InterLayer.RedPointNode node) =>
			{
				if (fortuneCatObj == null)
				{
					return;
				}
				fortuneCatObj.FindCom("HotPoint").SetActive(node.IsShow("default"));
			};
			InterLayer.RedPointManager.Instance.AddRedPointEvent(CONFIG_RedPoint.RedPointMap.RedPointType.FORTUNE_CAT, fortuneCatObj, refreashFortuneCatRedPoint);
		}
	}
}
