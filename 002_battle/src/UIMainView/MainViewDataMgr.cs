/*
 * Keeps main-city view state in a lazily created singleton: battle-button animation roll data, a
 * TimerMgr pumped by Update, the hero state and the MainSlideMutexViewIds list. The nested
 * MainViewLogic is static. Its ShowMainView opens the main view, refreshes the roll data from the
 * main role's level and subscribes to model and view show/hide streams. Its helpers forward calls
 * to the open MainView found through UIManager. Clear drops the singleton so the next Instance
 * read starts fresh.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

using FRP;
using GameFramework;
using NSGameData;
using ConfigHelper;
using GuidanceImpl;

namespace UIMainView
{
    #region 数据管理类
    public sealed class MainViewDataMgr
    {
        static MainViewDataMgr _instance = null;
        eMainHeroState _curHeroState = eMainHeroState.IDLE;
        /// <summary>
        /// While true, isMainScene reads false even in MainCitynew.
        /// </summary>
        public bool hasWindow = false;
        public Action backToMainViewAction;

        /// <summary>
        /// Roll state: the level last applied, the rolled number and the weight total it is drawn
        /// from.
        /// </summary>
        public class MainViewData
        {
            public int playerLevel;
            public int randomNum;
            public int sumWeight;
            System.Random random = new System.Random();
            public MainViewData()
            {
            }
            /// <summary>
            /// Zeroing playerLevel lets the next UpdateBattleAniSet accept any positive level
            /// again.
            /// </summary>
            public void resetBattleAniData()
            {
                playerLevel = 0;
                randomNum = 0;
                sumWeight = 0;
            }

            public void UpdateBattleAniCfg()
            {
                if(0 >= sumWeight)
                {
                    return;
                }
                // Next excludes its upper bound, so the roll lies in 1 to sumWeight - 1; sumWeight
                // 10 gives 1 to 9, and sumWeight 1 always gives 1.
                randomNum = random.Next(1, sumWeight);
            }
        }
        public sealed class MainViewLogic
        {
            static Action stream_3D_Cancel;
            static Action streamCancel;
            static Action battleAniTipTimeCancel = null;
            static Action cancel;
            static EventStreamPower<BattleBtnAniCfg> battleBtnAniStream;
            static FightUpTipView fightUpTipView;
            /// <summary>
            /// Created on read whenever the field is null, including after Clear reassigns it from
            /// CloseOnceNull.
            /// </summary>
            public static IEventStream<BattleBtnAniCfg> BattleBtnAniStream { get {
                    if (battleBtnAniStream==null)
                    {
                        battleBtnAniStream = EventStream<BattleBtnAniCfg>.Create();
                    }
                    return battleBtnAniStream;
                }
            }
            public static void Init()
            {
                cancel.DoOnceNull();

                // Model changes refresh the main view's player, pet and head only when the second
                // argument is false.
                cancel += UIMainPlayerMgr.instance.ModelDataStream.Subscribe((arg1, arg2) =>
                {
                    if (!arg2)
                    {
                        UpdateModule();
                    }
                });
                cancel += CareerLogic.RoleModelChangedNotification.Subscribe((arg1, arg2) =>
                {
                    if (!arg2)
                    {
                        UpdateModule();
                    }
                });

                // Only MainView events with a false flag count: showing reruns the event and
                // timing hooks, and hiding stops timing and runs Clear.
                cancel += UIBaseView.OnShowEventStream.Subscribe((arg1, isClose) =>
                   {
                       if (isClose)
                           return;
                       if (ViewID.MainView == arg1)
                       {
                           InitEvts();
                           ResetBattleAniTimeCounting();
                       }
                   });
                cancel += UIBaseView.OnHideEventStream.Subscribe((arg1, isClose) =>
                {
                    if (isClose)
                        return;
                    if (ViewID.MainView == arg1)
                    {
                        StopBattleAniTimeCounting();
                        Clear();
                    }
                });
            }

            static private void InitEvts()
            {
            }

            static private void ResetBattleAniTimeCounting()
            {

            }

            static private void StopBattleAniTimeCounting()
            {
                battleAniTipTimeCancel = battleAniTipTimeCancel.DoOnceNull();
            }

            static private void Clear()
            {
                // The Init subscriptions held in cancel stay registered.
                streamCancel = streamCancel.DoOnceNull();
                battleAniTipTimeCancel = battleAniTipTimeCancel.DoOnceNull();
                battleBtnAniStream = battleBtnAniStream.CloseOnceNull();
            }

            /// <summary>
            /// With resetToMiddle the already-open MainView is reset before MainView.Show runs,
            /// then Init subscribes its handlers again.
            /// </summary>
            public static void ShowMainView(bool resetToMiddle = false)
            {
                Debug.LogError("----------" + "ShowMainView");
                if(resetToMiddle)
                {
                    IMainView mv = GameFramework.UIManager.Instance.GetView(ViewID.MainView) as IMainView;
                    if(mv != null)
                    {
                        mv.ResetToMiddle();
                    }
                }
                IMainView mainView = MainView.Show();
               
                MainViewDataMgr.Instance.UpdateBattleAniSet(NSGameData.GameData.MainRole.Level);
                Init();
                InitEvts();

            }

            static private void UpdateModule()
            {
                // Like the helpers below, this does nothing unless GetView returns a MainView.
                var view = GameFramework.UIManager.Instance.GetView(ViewID.MainView) as MainView;
                if (view)
                {
                    view.UpdatePlayerAndPetModel();
                    view.UpdateHeadView();
                }
            }
            static public void UpdateHeadView()
            {
                var view = GameFramework.UIManager.Instance.GetView(ViewID.MainView) as MainView;
                if (view)
                {
                    view.UpdateHeadView();
                }
            }

            static public void IsShowDailyGiftView(bool isShow)
            {
                var view = GameFramework.UIManager.Instance.GetView(ViewID.MainView) as MainView;
                if (view)
                {
                    view.ShowDailyGift(isShow);
                }
                
            }

            static void updateStatue() {
                var view = GameFramework.UIManager.Instance.GetView(ViewID.MainView) as MainView;
                if (view)
                {                    
                    view.UpdataStatues();
                }
            }

            static public void AddModuleTo3DRoot(GameObject go)
            {
                var view = GameFramework.UIManager.Instance.GetView(ViewID.MainView) as MainView;
                if (view)
                {
                    view.Add3DModelToBackGround(go);
                }
            }

            static private void UpdateMainViewBuilder()
            {
                var view = GameFramework.UIManager.Instance.GetView(ViewID.MainView) as MainView;
                if (view)
                {
                    view.UpdateTitles();
                }
            }
            
            /// <summary>
            /// arg must be a List&lt;int&gt; with at least one element, the first being the new
            /// fight value. An existing tip view's maxFight drops to that value when the value is
            /// not higher: maxFight 500 and 300 give 300, while 600 leaves 500. The new tip view
            /// then replaces the stored one.
            /// </summary>
            static public void ShowFitghtUp(RoleData.RoleUpdateEvent type, object arg)
            {
                List<int> fightAlter = arg as List<int>;

                if (fightUpTipView)
                {
                    if (fightAlter[0] <= fightUpTipView.maxFight)
                    {
                        fightUpTipView.maxFight = fightAlter[0];
                    }
                }
                fightUpTipView = FightUpTipView.Show(fightAlter);
            }

            static public void RegistLoginEvent()
            {

            }
        }



        public static MainViewDataMgr Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new MainViewDataMgr();
                }
                return _instance;
            }
        }

        /// <summary>
        /// Created in the constructor and closed by DisposeData.
        /// </summary>
        EventStreamPower<int> battleBtnIDStream;
        public IEventStream<int> battleBtnIDUpdator { get { return battleBtnIDStream; } }

        MainViewData _mainViewData;
        List<ViewID> _mainSlideMutexViewIds;

        /// <summary>
        /// Built once with five view IDs; every read returns the same list, so edits by callers
        /// persist.
        /// </summary>
        public List<ViewID> MainSlideMutexViewIds
        {
            get
            {
                if (_mainSlideMutexViewIds == null)
                {
                    _mainSlideMutexViewIds = new List<ViewID>();
                    _mainSlideMutexViewIds.Add(ViewID.RoleList);
                    _mainSlideMutexViewIds.Add(ViewID.UIItemBag);
                    _mainSlideMutexViewIds.Add(ViewID.Friend);
                    _mainSlideMutexViewIds.Add(ViewID.Task);
                    _mainSlideMutexViewIds.Add(ViewID.UIDailyView);
                }
                return _mainSlideMutexViewIds;
            }
        }

        public MainViewDataMgr()
        {
            _mainViewData = new MainViewDataMgr.MainViewData();
            battleBtnIDStream = EventStream<int>.Create();
        }
        /// <summary>
        /// The next Instance read builds a new manager with fresh roll data, ID stream and
        /// TimerMgr.
        /// </summary>
        public static void Clear()
        {
            if (_instance != null)
                _instance.DisposeData();

            _instance = null;
        }

        void DisposeData()
        {
            battleBtnIDStream = battleBtnIDStream.CloseOnceNull();
        }


        TimerMgr timerMgr = new TimerMgr();

        // Update
        public void Update()
        {
            // Called every frame by MainScene.Update; timers queued through isMainScene fire only
            // from here.
            timerMgr.Update();
        }

        private eMainHeroScreen _heroInScreen = eMainHeroScreen.MiddleScreen;
        public eMainHeroState curHeroState
        {
            get { return _curHeroState; }
            set
            {
                _curHeroState = value;
            }
        }
        /// <summary>
        /// Reads true only with no window flagged and MainCitynew loaded. Writing ignores the
        /// value: true and false both queue a timer that posts BackToMainCity after 0.5.
        /// </summary>
        public bool isMainScene
        {
            get { return !hasWindow && Application.loadedLevelName.Equals("MainCitynew"); }
            set { 
                timerMgr.AddTimer((args) =>
                {
                    NotificationCenter.PostObserver(eNotification.BackToMainCity);
                }, 0.5f);
            }
        }

        /// <summary>
        /// A positive weight total rolls again; otherwise all three fields are zeroed, playerLevel
        /// included.
        /// </summary>
        public void UpdateBattleAniCfg()
        {
            if (0 < _mainViewData.sumWeight) {
				_mainViewData.UpdateBattleAniCfg();
			} else {
				_mainViewData.resetBattleAniData();
			}
        }

        /// <summary>
        /// Ignores non-positive levels and repeats of the stored level. From 0, level 5 is stored
        /// and rolled, a second 5 returns early, and 6 replaces it and rolls. The roll itself is
        /// skipped while sumWeight is not positive.
        /// </summary>
        public void UpdateBattleAniSet(int level)
        {
            if(0 >= level || (_mainViewData.playerLevel > 0 && _mainViewData.playerLevel == level))
            {
                return;
            }
            _mainViewData.playerLevel = level;
            _mainViewData.UpdateBattleAniCfg();
        }

        public void SetBackToMainViewAction(Action action)
        {
            backToMainViewAction = action;
        }
    }
    #endregion
}
