using System;

using UnityEngine;


namespace MultiTasks
{
    /// <summary>
    /// Spreads distributedTasks over the tween's duration: with N tasks, task i runs once factor *
    /// N exceeds i. For N = 4, tasks start after factor passes 0, 0.25, 0.5 and 0.75.
    /// </summary>
    public class  DelayTween : UITweener {
        Action[] distributedTasks;
        int progress = 0;
        protected override void OnUpdate (float factor, bool isFinished) {
            if(distributedTasks != null) {
                int taskNum = distributedTasks.Length;
                // One long frame can run several tasks. progress stops at N, so each task runs
                // once.
                while(factor * taskNum > progress && progress < taskNum) {
                    Action task = distributedTasks[progress];
                    progress++;
                    GameUtil.SafeRun(task);
                }
            }
        }
        /// <summary>
        /// Starts the delay. Attach to specific gameobject with component DelayTween to count down
        /// 
        /// CAUTION: specific only 1DelayTween per gameItem
        /// </summary>
        /// <returns>a canceller which will cancel all, but doesn't effect tasks which
        /// already performed</returns>
        /// <param name="go">Go.</param>
        /// <param name="duration">Duration.</param>
        /// <param name="whenTimeout">When timeout.</param>
        /// <param name="distributedTasks">Distributed tasks.</param>
        public static Action StartDelay (GameObject go, float duration, 
            Action whenTimeout, Action[] distributedTasks = null)
        {
            var comp = go.AddComponent<DelayTween> ();
            comp.duration = duration;
            EventDelegate eDel = new EventDelegate(() => {
                int remig = 0;
                //if all tasks finished, the progress will be set to totalTasks. see: OnUpdate
                int curs = comp.progress, totl = distributedTasks == null ? 0 : distributedTasks.Length;
                if(comp.progress < totl)
                    remig = totl - curs;//distribute task not finished in the last frame
            
                if(remig > 0){
                    GameDebug.LogError("some task not finished in time "+duration + ",Left="+remig);
                    UnityEngine.Object.DestroyImmediate(comp);
                    // Leftover tasks get a proportional share of the time: 3 of 10 left with
                    // duration 2 s gives 0.6 s. whenTimeout is passed on, so it runs only after
                    // every task has run.
                    float delay = remig / (float)totl * duration;
                    var remigTask = new Action[remig];

                    int rmiIdx = 0;
                    for (int i = curs; i < totl; i++) {
                        remigTask[rmiIdx] = distributedTasks[i];
                        rmiIdx++;
                    }
                    StartDelay(go, delay, whenTimeout, remigTask);
                }else {
                    whenTimeout = whenTimeout.DoOnceNull();
                    if(comp != null) {
                        UnityEngine.Object.DestroyImmediate(comp);
                        comp = null;
                    }
                }
            });

            // SetOnFinished replaces any earlier finish handler on this component.
            comp.SetOnFinished (eDel);//this also override
            comp.distributedTasks = distributedTasks;

            // Destroying the component stops its remaining tasks and its whenTimeout. Tasks
            // already run are not undone.
            return () => {
                if(comp != null) { 
                    UnityEngine.Object.DestroyImmediate (comp);
                    comp = null;
                }
            };	
        }
    }
}
