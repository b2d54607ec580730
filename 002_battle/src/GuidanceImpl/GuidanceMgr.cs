using GuideView;
using System;
using System.Collections.Generic;
using System.Text;
using CONFIG_AppReview;
using CONFIG_Guidance;
using GuideExp;
using MultiTasks;
using static Main;
using UnityEngine;
using UIEventSystem;

namespace GuidanceImpl
{
    public sealed class GuidanceMgr : GuidanceProvider
    {
        public const bool TouchSwitch = false;
        const int maxTriggerCounts = 10;
        public static readonly GameDebug.LogLevel debuglvl = GameDebug.LogLevel.NONE;
        FRP.IEventStream<AllPlayData> dataSubscriber;
        FRP.IEventStream<ViewID> activeEventSubscriber;
        GuidanceSupport supporter;
        /// <summary>
        /// dataSubscriber,activeEventSubscriber Cancel
        /// </summary>
        Action cancelSubscribers;

        Action cancelEvent;

        public String SoundPath { get; set; }
        public AudioSource Source { get; set; }

        ViewID lastActiveViewID = ViewID.Invaild;
        bool startTransaction = false;

        GuideExp.Interpreter intp;
        GuideExp.Interpreter cmdIntp;
        //reinit next time
        bool initGuide = false;

        GuidanceMgr()
        {
            intp = InterpreterUtil.CreateGuideIntp();
            cmdIntp = InterpreterUtil.CreateGuideCmdIntp();
        }

        static GuidanceMgr ins = null;
        public static GuidanceMgr instance
        {
            get
            {
                if (ins == null)
                {
                    ins = new GuidanceMgr();
                }
                return ins;
            }
        }

        public Func<object, GuideExp.SemanticValue> interprete(string code)
        {
            return intp.interprete(code);
        }

        public bool addDefinition(string defName, string code)
        {
            cmdIntp.addPredicate(defName, code);
            return intp.addPredicate(defName, code);
        }

        public static bool IsNewGuidanceRunning()
        {
            if (instance == null) return false;
            return instance.startTransaction;
        }

        string ShowClickableViewIdList(ViewID[] list)
        {
            StringBuilder sb = new StringBuilder();
            string[] l = new string[]
            {
                "PopupLayer", "FixedLayer", "NormalLayer"
            };
            for (var i = 0; i < list.Length; i++)
            {
                var li = i >= l.Length ? "UnKnownLayer" : l[i];
                string m = li + ":" + list[i];
                sb.Append(",").Append(m);
            }
            return sb.ToString();
        }

        public bool isActionsReadyToRun(int actID)
        {
            if (actionTable == null || actionTable.Count <= 0)
                return false;

            foreach (var kvp in actionTable)
            {
                var gsets = kvp.Value;
                if (gsets == null)
                    continue;
                foreach (var g in gsets)
                {
                    var cres = g.getCurrentAct(true);
                    if (cres != null)
                    {
                        if (cres.key == actID)
                        {
                            bool weak;GameObject gobj;
                            var target = supporter.FindTarget(cres.target, out weak, out gobj);
                            if (!target)
                            {
                                GameDebug.LogWithFormat(GameDebug.Color.red, "action not executable, target not found: {0}", cres);
                                return false;
                            }
                            var clickables = supporter.GetClickables();
                            if (!cres.isExecInView(clickables))
                            {
                                GameDebug.LogWithFormat(GameDebug.Color.red, "action not executable in current views: {0}", cres);
                                GameDebug.LogWithFormat(GameDebug.Color.red, "clickable views: {0}", ShowClickableViewIdList(clickables));
                                return false;
                            }
                            if (!cres.isOpen())
                            {
                                GameDebug.LogWithFormat(GameDebug.Color.red, "action not executable, open condition failed: {0}", cres);
                                return false;
                            }
                            if (cres.isSkip())
                            {
                                GameDebug.LogWithFormat(GameDebug.Color.red, "action not executable, it will be skip: {0}", cres);
                                return false;
                            }
                            return true;
                        }
                    }
                }
            }
            GameDebug.LogWithFormat(GameDebug.Color.red, "action not found, it will be skip: {0}", actID);
            return false;
        }

        bool JumpSteps(Guidance g, ViewID[] clickables, out int steps)
        {
            steps = -1;
            if (g == null)
                return false;
            
            var jumpPossibles = g.GetJumpPossibles();
            if (jumpPossibles == null || jumpPossibles.Length == 0)
                return false;
            int cnt = -1;
            for (int i = 0; i < jumpPossibles.Length; i++)
            {
                var act = jumpPossibles[i];
                var id = act.mapViewID();
                if (Contians<ViewID>(clickables, id) && act.isOpen())
                {
                    bool isWeak;GameObject goSource;
                    if (supporter.FindTarget(act.target, out isWeak, out goSource))
                        cnt++;
                    else break;
                }
                else break;
            }
            steps = cnt;

            //jump的时候，本次数据是不会在面板上刷新出来的
            if (steps < 0 && g.progress>0 && !AllPlayData.instance.isBattling())
            {
                if (updateNextFrameAction == null)
                    updateNextFrameAction = () => { AllPlayData.instance.UpdateNextFrame(); };
                MultiTasks.AsynUITask.Run(updateNextFrameAction);
            }
            return steps >= 0;
        }

        static Action updateNextFrameAction;

        Guidance JumpIfPossible(Guidance g, ViewID[] clickables)
        {
            int steps;
            if (JumpSteps(g, clickables, out steps))
            {
                return JumpIfPossible(g, steps);
            }
            return null;
        }

        Guidance JumpIfPossible(Guidance g, int jmpIndex)
        {
#if !TouchSwitch
            //jump的时候，本次数据是不会在面板上刷新出来的
            if (jmpIndex >= 0)
                AllPlayData.instance.UpdateNextFrame();
#endif
            while (jmpIndex-->=0)
            {
                g.jumpProgress(actionTable);
            }
            return g;
        }

        void JumpLastActIfPossible()
        {
            if (lastActiveGuidance == null) return;
            var currentAct = lastActiveGuidance.getCurrentAct(false);
            if (currentAct != null && lastActiveGuidance.isLastAct && currentAct.CanJumpNext())
            {
                lastActiveGuidance.jumpProgress(actionTable);
                lastActiveGuidance = null;
            }
        }

        bool Contians<T>(System.Collections.Generic.ICollection<T> s, T v)
        {
            return s.Contains(v);

        }
        #region Action Selector

        bool selectAction(ViewID viewID, ref Guidance resultGuide)
        {
            //如果strong的action没有做完，下一个没有开始执行，则让弱引导先完成，优先级为当前strong的action
            resultGuide = null;
            if (startTransaction)
                return false;
            if (GuideSupporter.Instance.canSkipView(viewID))
            {
                //主城界面不用引导   
                return false;
            }
            var clickables = supporter.GetClickables();
            if (clickables[clickables.Length - 1] != ViewID.Invaild)
                this.lastActiveViewID = clickables[clickables.Length - 1];
            else
                this.lastActiveViewID = viewID;

            if (lastActiveGuidance != null)
            {
                var act = lastActiveGuidance.getCurrentAct();
                if (act == null)//guide has run ,last action has not change
                {
                    actionTable.removeGuidance(lastActiveGuidance);
                    lastActiveGuidance = null;
                    AllPlayData.instance.UpdateNextFrame();
                    return false;
                }
                if (!AllPlayData.instance.FindAndCacheTarget(supporter, act.target))//action passed by ,can't skip
                {
                    if (act.isExecInView(clickables) && act.CanSkipTarget())//Update() maybe trigger view pop up case open condition false
                    //because target pop up 1 frame later view pop up
                    {
                        resultGuide = lastActiveGuidance;
                    }
                }
                else if (act.isExecInView(clickables))
                {
                    if (act.isOpen() || act.isSkip())
                    {
                        resultGuide = lastActiveGuidance;
                    }
                }
                if (resultGuide == null)
                {
                    var result = JumpIfPossible(lastActiveGuidance, clickables);
                    //不能无限制跳过。所以跳过的结果，还是由lastActiveGuidance担任
                    resultGuide = result;
                }
            }//last act is null, we can used to jump out, weak guide
            else //it's on active view and caused by open condation changed,weak guide,or it's first opendy act
            {
                bool excutable = true;
                GameObject cachedGo = null;
                GameObject cachedGameObj = null;
                String cachedGoName = null;
                int priorty = -1;
                int jmpCnt = -1;
                int jmpCnt2 = -1;
                LinkedList<Guidance> removalSet = new LinkedList<Guidance>();
                LinkedList<ViewID> viewIds = new LinkedList<ViewID>();
                foreach (var kv in actionTable)
                {
                    var gsets = kv.Value;
                    if (gsets == null || gsets.Count == 0)
                    {
                        viewIds.AddLast(kv.Key);
                    }
                    if (gsets == null) continue;
                    if (gsets.Count > 0)
                        foreach (var g in gsets)
                        {
                            var act = g.getCurrentAct();
                            if (act == null)
                            {
                                //the guide is done
                                removalSet.AddLast(g);
                                continue;
                            }
                            else
                            {
                                bool ok = false;
                                //weak guide will return juped act 
                                if (act.isExecInView(clickables) 
                                    && AllPlayData.instance.FindAndCacheTarget(supporter, act.target)
                                    && act.isOpen())
                                {
                                    ok = true;
                                    jmpCnt2 = -1;
                                }
                                else if (JumpSteps(g, clickables, out jmpCnt2))
                                {
                                    ok = true;
                                }
                                if (ok)
                                {
                                    if (g.priority > priorty)
                                    {
                                        priorty = g.priority;
                                        resultGuide = g;
                                        jmpCnt = jmpCnt2;
                                        cachedGo = AllPlayData.instance.GetCacheTarget(out excutable, out cachedGameObj, out cachedGoName);
                                    }
                                }
                            }
                        }
                }
                foreach (var g in removalSet)
                {
                    actionTable.removeGuidance(g);
                }
                foreach (var vf in viewIds)
                {
                    actionTable.Remove(vf);
                }
                //restore match against cache
                if (cachedGo != null)
                {
                    AllPlayData.instance.setCacheTarget(cachedGo, excutable, cachedGameObj, cachedGoName );
                }
                if (resultGuide != null && jmpCnt >= 0)
                {
                    JumpIfPossible(resultGuide, jmpCnt);
                }
            }
            
            
            rectifySelectedAction(viewID, ref resultGuide);
            return resultGuide != null;
        }

        void releaseBreakableForce()
        {
            if (this.lastActiveGuidance != null)
            {
                if (!this.lastActiveGuidance.IsStrongGuide() || this.lastActiveGuidance.breakable)
                {
                    this.lastActiveGuidance = null;
                    if (this.consectiveNonForceGuideTriggerCounts < maxTriggerCounts)
                    {
                        this.consectiveNonForceGuideTriggerCounts++;
                        AllPlayData.instance.UpdateNextFrame();
                    }
                }
            }
        }
        void resetDynCmd()
        {
            if (lastActiveGuidance != null && !lastActiveGuidance.IsStrongGuide())
            {
                lastActiveGuidance.resetCurAct(lastActiveViewID);
            }
        }
        void rectifySelectedAction(ViewID viewID, ref Guidance resultGuide)
        {
            if (resultGuide == null)
            {
                resetDynCmd();
                releaseBreakableForce();
                JumpLastActIfPossible();
                return;
            }
            consectiveNonForceGuideTriggerCounts = 0;
            var action = resultGuide.getCurrentAct();
            AllPlayData.instance.FindAndCacheTarget(supporter, action.target);
            //当前执flag的action也可以允许skip，条件等同 != 等
            if (action.isSkip())
            {
                int newProgress;
                Actions newAct;
                if (resultGuide.getNextAction(out newProgress, out newAct) && newAct.isExecInView(viewID))
                {
                    setNextAction(viewID, resultGuide);
                    selectAction(viewID, ref resultGuide);//recall self
                }
                else
                {
                    resultGuide.updateProgress(actionTable);
                    resultGuide = null;
                    releaseBreakableForce();
                }
            }
            if (resultGuide != null && !resultGuide.IsStrongGuide() && GuidanceView.SpecialHide())
            {
                resultGuide = null;
            }
        }

        void setNextAction(ViewID viewID, Guidance actCfg)
        {
            if (actCfg == null)
            {
                return;
            }
            int newProgress;
            Actions newAct;
            if (actCfg.getNextAction(out newProgress, out newAct))
            {
                actCfg.updateProgress(actionTable);
                lastActiveGuidance = actCfg;
                if (!newAct.isExecInView(viewID))
                {
                    actionTable.removeGuidance(actCfg, viewID);
                    actionTable.addGuidance(actCfg, newAct.mapViewID());
                }
                else
                {
                    AllPlayData.instance.UpdateNextFrame();
                }
            }
            else   // no more actions for the Guidance
            {
                actCfg.updateProgress(actionTable);
                lastActiveGuidance = null;
            }
        }

        void clearLastActiveGuide(ViewID viewID)
        {
            if (lastActiveGuidance != null && !lastActiveGuidance.IsStrongGuide() )
            {
                //view changed , the view is potentially done at viewID
                lastActiveGuidance = null;
            }
        }
        #endregion

        #region Run Action
        public static void CheckSwichState()
        {
            if (Input.GetKeyUp(KeyCode.F6))
            {
                Guidance.SwitchOnOffSave = !Guidance.SwitchOnOffSave;
                UIMsgTips.ShowText("New Guide Save Progress To Server: " + (!Guidance.SwitchOnOffSave ? "OFF" : "ON"));
            }
            if (instance == null) return;
        }
        bool isForceShutDown = false;

        public void SwichState()
        {
            if (!initGuide)
                return;
            if (!Input.GetKeyUp(KeyCode.F5))
                return;
            isForceShutDown = !isForceShutDown;
            UIMsgTips.ShowText("New Guide Action Switch " + (!isForceShutDown ? "ON" : "OFF"));
            {
                if (lastActiveGuidance != null)
                    UnityEngine.Debug.LogWarning(string.Format("lastActiveGuidance={0}", lastActiveGuidance));
                GameDebug.LogWarning(string.Format("{0}", ActionTableTypeExt.DebugString(actionTable)));
            }
        }

        public void ShutDown()
        {
            isForceShutDown = true;

        }

        public void Resume()
        {
            isForceShutDown = false;
        }

        void onActiveView(ViewID viewID, GuidanceSupport supporter)
        {
            if (isForceShutDown || NewGuideClosureHolder.Instance.isClose)
                return;
            if (startTransaction && lastActiveGuidance!=null && !lastActiveGuidance.IsStrongGuide())
            {
                Actions act = lastActiveGuidance.getCurrentAct();
                if (act.isSkip())
                {
                    lastActiveGuidance.updateProgress(actionTable);
                    lastActiveGuidance = null;
                    startTransaction = false;
                    GuidanceView.CloseIfWeak();
                    return;
                }
            }
            Guidance guideCfg = null;
            if (selectAction(viewID, ref guideCfg))
            {
                RunCmd(viewID, guideCfg);
            }
            else
            {
                GuidanceView.HideIfMasked();
            }
        }

        void RunCmd(ViewID viewID,Guidance guideCfg)
        {
            Actions act = guideCfg.getCurrentAct();
            Actions.ActTypeEnum typ = act.guideActType;

            lastActiveGuidance = guideCfg;
            startTransaction = true;
            Action next, back;bool isWeak;string path;GameObject goSource;GameObject target;
            switch (typ)
            {
                case Actions.ActTypeEnum.Hand:
                case Actions.ActTypeEnum.Hand_MM:
                case Actions.ActTypeEnum.MM_Dialog:
                case Actions.ActTypeEnum.ShowNothing:
                    next = () =>
                    {
                        // The step shown may have ended meanwhile (skipped as its click opened a view): no second advance.
                        if (guideCfg.getCurrentAct() == act)
                            setNextAction(viewID, guideCfg);
                        startTransaction = false;
                        AsynUITask.Run(0.05f, () =>
                        {
                            AllPlayData.instance.Update();
                        });
                    };
                    back = () =>
                    {
                        if (act != null && act.skipable)
                        {
                            if (lastActiveGuidance != null)
                                lastActiveGuidance.updateProgress(actionTable);
                        }
                        else
                        {
                            clearLastActiveGuide(viewID);
                            if (act != null && act.allowJump)
                            {
                                AllPlayData.instance.UpdateNextFrame();
                            }
                        }
                        startTransaction = false;
                    };
                    if (AllPlayData.instance.FindAndCacheTarget(supporter,act.target))
                    {
                        target = AllPlayData.instance.GetCacheTarget(out isWeak, out goSource, out path);
                    }
                    else target = supporter.FindTarget(act.target, out isWeak, out goSource);
                    
                    GuidanceView.Show(guideCfg.IsStrongGuide(), target, goSource, act.target, next, back, guideCfg, isWeak, supporter);
                    break;
                case Actions.ActTypeEnum.DelayTime:
                    startTransaction = false;
                    guideCfg.updateProgress(actionTable);
                    ShutDown();
                    GuidanceView.ShowAsMask(act.delayTime);
                    UnScaleUIThreadTimer.Schedule(act.delayTime, () =>
                    {
                        Resume();
                        AllPlayData.instance.Update();
                    });
                    break;
                default:
                    if (AllPlayData.instance.FindAndCacheTarget(supporter, act.target))
                    {
                        target = AllPlayData.instance.GetCacheTarget(out isWeak, out goSource, out path);
                    }
                    else target = supporter.FindTarget(act.target, out isWeak, out goSource);

                    AllPlayData.instance.GuideTarget = target;
                    RunCommand(act.OtherExtraParam);
                    startTransaction = false;
                    setNextAction(viewID, guideCfg);
                    AllPlayData.instance.GuideTarget = null;
                    break;
            }
        }

        bool RunCommand(String codeStr)
        {
            bool result = false;
            var eval = cmdIntp.Run(codeStr);
            if (eval != null && eval.getTypeRep() == PrimitiveTypeRep.boolTypeRep)
            {
                result = (bool)eval;
            }
            return result;
        }

        public bool RunCommand(String[] codeStrLst)
        {
            bool result = false;
            if (codeStrLst != null)
                foreach (var s in codeStrLst)
                {
                    if (string.IsNullOrEmpty(s))
                        continue;
                    if (RunCommand(s))
                        result = true;
                }
            return result;
        }
        #endregion

        #region Init Clean

        public void init(GuidanceSupport supporter)
        {
            //勾选选项 > 其他 > 引导关闭 
            if (AppReview.GetFunStateByType(AppReview.funType.OPEN_GUIDE) != FunState.OPEN)
            {
                //各个平台的控制开关在 CONFIG_AppReview.cs
                return;
            }

            if (!initGuide)
            {
                initGuide = true;
                cancelEvent = cancelEvent.DoOnceNull();
                //卸载政策，不会卸载遗漏
                cancelEvent += UIEventMgr.Register(GameMainEvent.OnLogout.ToString(), onLogout);
                cancelEvent += UIEventMgr.Register(GameMainEvent.PrologueEnded.ToString(), (typ, arg2) => {
                    if(typ.Equals(GameMainEvent.PrologueEnded.ToString()))
                    {
                        //通常引导跳过(过场动画)已经完成。不能引导了。但为了后续核查方便。并不直接打印描述符
                        GuidanceMgr.instance.lastActiveGuidance = null;
                     } });
                init(supporter, AllPlayData.instance.dataPumb);
            }
        }

        void init(GuidanceSupport supporter, FRP.IEventStream<AllPlayData> dataSubscriber)
        {
            FRP.IEventStream<ViewID> activeEventSubscriber;FRP.IEventStream<ViewID> init,over;
            supporter.GetEventStream(out activeEventSubscriber,out init,out over);
            //需要先执行一次事件类型。否则事件没有开始监听，第一次activeViewClose被丢弃
            if (supporter != null && dataSubscriber != null && activeEventSubscriber != null
                && dataSubscriber.isOpen() && activeEventSubscriber.isOpen())
            {
                lastActiveGuidance = null;
                actionTable = CONFIG_Guidance.Guidance.buildIndex();

                this.dataSubscriber = dataSubscriber;
                this.activeEventSubscriber = activeEventSubscriber;
                this.supporter = supporter;
                cancelSubscribers = dataSubscriber.Subscribe((data, isClose) =>
                {
                    if (isClose)
                    {
                        clear();
                    }
                    else
                        onActiveView(lastActiveViewID, supporter);
                });
                var ev= activeEventSubscriber.Subscribe((viewID, isClose) =>
                {
                    if (isClose)
                    {
                        clear();
                    }
                    else if (!GuideSupporter.Instance.canSkipView(viewID))
                    {
                        GuidanceView.ShowAsMask(0.05f);
                        onActiveView(viewID, supporter);
                    }
                });
                cancelSubscribers += ev;
                ev = init.Subscribe((viewID, isClose) =>
                {
                    if (isClose)
                    {
                        clear();
                    }
                    else if (viewID != ViewID.GuidanceView)
                    {
                        AllPlayData.instance.UpdateNextFrame();
                    }
                });
                cancelSubscribers += ev;
                ev = over.Subscribe((viewID, isClose) =>
                {
                    if (isClose)
                    {
                        clear();
                    }
                    else if (viewID != ViewID.GuidanceView)
                    {
                        AllPlayData.instance.UpdateNextFrame();
                    }
                });
                cancelSubscribers += ev;

            }
        }
        void clear()
        {
            startTransaction = false;
            initGuide = false;
            lastActiveGuidance = null;
            actionTable = null;

            cancelSubscribers = cancelSubscribers.DoOnceNull();
            cancelEvent = cancelEvent.DoOnceNull();
            dataSubscriber = null;
            activeEventSubscriber = null;
            supporter = null;
            lastActiveViewID = ViewID.Invaild;
        }

        void onLogout(string typ, object arg)
        {
            //软重启阶段，将引导的内存状态回归原点。Address exception
            if (typ.Equals(GameMainEvent.OnLogout.ToString()))
            {
                clear();
                ShutDown();
            }
        }

        #endregion

        #region Member Fields
        Dictionary<ViewID, HashSet<Guidance>> actionTable;

        Guidance lastActiveGuidance = null;
        int consectiveNonForceGuideTriggerCounts = 0;
        #endregion

    }
}
