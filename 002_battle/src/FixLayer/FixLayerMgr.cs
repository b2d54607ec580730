/*
 * Keeps the fixed top-layer UI in step with the normal view on top. After login or InitMgr it
 * subscribes to view activation events, remembers the last normal view that activated, and
 * schedules Check for the end of the frame. Check picks the current top view, skips overlay views
 * and repeats, and queues an async task that applies that view's PrefabMap config to FixLayerView
 * and the chat panel. Logout passes the subscription and pending-task handles through DoOnceNull
 * and resets the remembered view IDs.
 */
using System;
using System.Collections.Generic;
using UIEventSystem;
using static Main;
using Privilege;
using FRP;

namespace FixLayer
{
    public class FixLayerMgr
    {
        private static FixLayerMgr _ins;
        private FixLayerMgr()
        {
            // The constructor only registers the login and logout handlers; subscribing to view
            // events happens in StartCheckUI.
            cancel = UIEventMgr.Register(GameMainEvent.OnLogin.ToString(), (string typ, System.Object arg) =>
            {
                StartCheckUI();
            });
            cancel += UIEventMgr.Register(GameMainEvent.OnLogout.ToString(), (string typ, System.Object arg) =>
            {
                cancelSubscribe = DelegateExtension.DoOnceNull(cancelSubscribe);
                cancelScheduling = DelegateExtension.DoOnceNull(cancelScheduling);
                Clear();
            });
        }
        static FixLayerMgr()
        {
            // These are overlay or transient mask views. Activating one never schedules a refresh,
            // and Check ignores them when they are on top.
            skipTable = new HashSet<ViewID>();
            skipTable.Add(ViewID.FixLayerView);
            skipTable.Add(ViewID.GuidanceView);
            skipTable.Add(ViewID.NewUIWaiting);
            skipTable.Add(ViewID.UIWaiting);
            skipTable.Add(ViewID.UI_loading);
            skipTable.Add(ViewID.UIGambleMask);
            skipTable.Add(ViewID.FloatTips);  
        }
        System.Action cancel, cancelSubscribe;
        ViewID lastViewID = ViewID.Invaild;
        static Action cancelScheduling;

        static HashSet<ViewID> skipTable;


        public static void InitMgr()
        {
            if (_ins == null) _ins = new FixLayerMgr();
            _ins.StartCheckUI();
        }
        void Clear()
        {
            lastViewID = ViewID.Invaild;
            lastShowOrActiveView = ViewID.Invaild;
        }

        void Check()
        {
            var curviewID = GuideSupporter.Instance.GetCurrentTopNormalViewID();
            //显示顶层屏蔽的页面不需要刷新顶层UI
            if (skipTable.Contains(curviewID))
                return;
                
            // A top view ID of Invaild falls back to the last normal view seen activating.
            if (curviewID == ViewID.Invaild)            //上一个页面关闭之后，当前页面不是新界面
                curviewID = lastShowOrActiveView;
            
            if(GameFramework.UIManager.Instance.IsNormalView(curviewID) == false)
                return;
            var prefabs = curviewID;
            // Returning when the view is unchanged stops repeated activations of one view from
            // reapplying its config. lastViewID is set before the async task runs, so a second
            // Check in the same frame also stops here.
            if (curviewID == ViewID.Invaild || lastViewID == curviewID)
                return;
                
            lastViewID = curviewID;

            PrefabMap cfg = PrefabMapHelper.Instance.GetCfg((int)prefabs);

            Action AnonymAction = default(Action);

            // Run returns a cancel action. It is added to the static cancelScheduling so logout
            // can drop pending updates, and the task removes its own handle first when it runs.
            AnonymAction = MultiTasks.AsynUITask.Run(() =>
            {
                cancelScheduling -= AnonymAction;
                GameDebug.LogWithFormat(GameDebug.Color.red, "FixLayerView.UpdateWithCfg lastViewID={0}", lastViewID);

            //新加发送OnChatPrefabChange事件，详细使用情况参考MainChatLogic.FireEvt方法
            MainChatLogic.FireEvt((OprationType)cfg.IsShowChatView);

            FixLayerView.UpdateWithCfg(cfg);

            AllPlayData.instance.UpdateNextFrame();
            });

            cancelScheduling += AnonymAction;
        }

        ViewID lastShowOrActiveView = ViewID.Invaild;
        void StartCheckUI()
        {
            cancelSubscribe = cancelSubscribe.DoOnceNull();
            cancelSubscribe = GameFramework.UIBaseView.OnActiveEventStream.SubscribeAndFire((viewid, isClose) =>
            {
                if (isClose)
                    return;
                if (skipTable.Contains(viewid))
                    return;
                if (GameFramework.UIManager.Instance.IsNormalView(viewid))
                    lastShowOrActiveView = viewid;
                MultiTasks.AsynUITask.ScheduleOnceEndFrame(Check,	8);
            });
        }
    }
}
