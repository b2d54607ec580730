/*
 * Maps each eBattleMode value to a function that constructs the matching mode class. The map is
 * built on the first CreateBattleMode call. Each call then returns a new mode instance, or null
 * for a mode with no entry, so callers must check the result before starting it.
 */
using System;
using System.Collections.Generic;

namespace battle
{
    /// <summary>
    /// 战斗模式工厂
    /// </summary>
    public class ProcessModeFactory
    {
        /// <summary>
        /// Null until the first CreateBattleMode call; InitCreator fills it once.
        /// </summary>
        private static Dictionary<eBattleMode, Func<PorcessModeBase>> BattleModeCreator;
        /// <summary>
        /// Dictionary.Add throws on a repeated key, so each mode value can be registered only once.
        /// </summary>
        private static void InitCreator()
        {
            BattleModeCreator = new Dictionary<eBattleMode, Func<PorcessModeBase>>();
            BattleModeCreator.Add(eBattleMode.PVE, CreatePVEBattleMode);
            BattleModeCreator.Add(eBattleMode.PVP, CreatePVPBattleMode);
            BattleModeCreator.Add(eBattleMode.FORTUNE, CreateFORTUNEBattleMode);
            BattleModeCreator.Add(eBattleMode.TOWER, CreateTowerBattleMode);
            BattleModeCreator.Add(eBattleMode.THREE_TEAM_PK, CreateThreeTeamPKBattleMode);
            BattleModeCreator.Add(eBattleMode.PVE_DEMO_TEST, CreatePVEDemoTestMode);
            BattleModeCreator.Add(eBattleMode.DEAD_TYPE_PVP, CreateDeadTypePVPBattleMode);
            BattleModeCreator.Add(eBattleMode.PROLOGRE_PVE, CreatePrologrePVEMode);
            BattleModeCreator.Add(eBattleMode.PVE_MAGIC_PREVIEW, CreatePVEMagicPreviewMode);
        }

        private static ProcessModePVE CreatePVEBattleMode()
        {
            return new ProcessModePVE();
        }
        private static ProcessModePVP CreatePVPBattleMode()
        {
            return new ProcessModePVP();
        }
        private static ProcessModeFortune CreateFORTUNEBattleMode()
        {
            return new ProcessModeFortune();
        }
        private static ProcessModeTowerBattle CreateTowerBattleMode()
        {
            return new ProcessModeTowerBattle();
        }
        private static ProcessModeDeadTypePVP CreateDeadTypePVPBattleMode()
        {
            return new ProcessModeDeadTypePVP();
        }
        private static ProcessModeThreeTeamPK CreateThreeTeamPKBattleMode()
        {
            return new ProcessModeThreeTeamPK();
        }
        private static ProcessModePVETest CreatePVEDemoTestMode()
        {
            return new ProcessModePVETest();
        }
        private static ProcessModePrologrePVE CreatePrologrePVEMode()
        {
            return new ProcessModePrologrePVE();
        }
        private static ProcessModeMagicPreview CreatePVEMagicPreviewMode()
        {
            return new ProcessModeMagicPreview();
        }

        /// <summary>
        /// Example: PVP yields a fresh ProcessModePVP, while a value missing from the map returns
        /// null rather than throwing.
        /// </summary>
        public static PorcessModeBase CreateBattleMode(eBattleMode mode)
        {
            if(BattleModeCreator == null)
            {
                InitCreator();
            }
            if(BattleModeCreator.ContainsKey(mode))
            {
                return BattleModeCreator[mode]();
            }
            return null;
        }
    }
}
