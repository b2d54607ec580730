/*
 * A Unity component that drives the battle loop. Awake hooks both battle end and logout to
 * BattleEnd, builds a process mode for the current battleMode and hands it to ProcessManager.
 * Start starts that mode, and Update ticks ProcessManager unless the battle UI is paused. The mode
 * is held in a static field, so every BattleMgr shares it.
 */
using UnityEngine;


namespace battle
{
    /// <summary>
    /// 战场管理脚本
    /// </summary>
    public class BattleMgr : MonoBehaviour
    {
        private static PorcessModeBase processMode;



        void Awake()
        {

            BattleEventRegisterControl.Register(BattleEnums.eBattleStatus.BattleEnd.ToString(), BattleEnd);
            BattleEventRegisterControl.Register(Main.GameMainEvent.OnLogout.ToString(), BattleEnd);
            // BattleInfo.Instance.battleMode must already be set when Awake runs, because the mode
            // is chosen here only once.
            processMode = ProcessModeFactory.CreateBattleMode(BattleInfo.Instance.battleMode);
            ProcessManager.Instance.Init(processMode);
        }

        void Start()
        {
            processMode.Start();
        }

        // Update is called once per frame
        void Update()
        {
            if (UIBattleMgr.instance.IsPause())
                return;

            ProcessManager.Instance.Update();
        }

        /// <summary>
        /// 释放处理
        /// </summary>
        void OnDestroy()
        {
            ProcessManager.Instance.Clear();
        }
        private void BattleEnd(string type, object obj)
        {
            processMode.OnEnd();
            BattleEventControl.ExitBattle();
            // DestroyImmediate(this) removes only this component, not its GameObject. Its
            // OnDestroy then clears ProcessManager.
            DestroyImmediate(this);
        }

        public static bool IsPVEMode
        {
            // True for every mode except PVP.
            get { return BattleInfo.Instance.battleMode != eBattleMode.PVP; }
        }
    }
}
