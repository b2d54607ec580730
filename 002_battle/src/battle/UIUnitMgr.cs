/*
 * Creates and tracks the per-character HUD objects for a battle through a singleton created on
 * first access. InitUnitUI builds a named holder object under the battle UI root for each eligible
 * character, takes the two text prefabs and, when allowed, a camp-colored health bar from the
 * battle pool, and stores the resulting UIUnit both on the character and in m_UnitTopList.
 * DisableAllUnitUI and EnableAllUnitUI walk that list, and DestroyUnitUI tears one entry down and
 * removes it from the list.
 */
using System.Collections.Generic;
using UnityEngine;
using GameFramework;

namespace battle
{
    /// <summary>
    /// UI 单位管理器
    /// </summary>
    public class UIUnitMgr
    {
        //气泡文本显示的路径
        public const string BubbleTextPath = "Assets/UIPrefab/Battle/HUD/TopTextLevel1.prefab";
        //特效文字显示的路径
        public const string HeartBeatTextPath = "Assets/UIPrefab/Battle/HUD/TopTextLevel2.prefab";

        //生命条的路径
        public const string RedLifePath = "Assets/UIPrefab/Battle/HUD/HUDRedBar.prefab";
        public const string GreenLifePath = "Assets/UIPrefab/Battle/HUD/HUDGreenBar.prefab";


        private static UIUnitMgr m_Instance = null;

        public static UIUnitMgr instance
        {
            get
            {
                if (m_Instance == null)
                {
                    m_Instance = new UIUnitMgr();
                }
                return m_Instance;
            }
        }

        /// <summary>
        /// Entries are added by InitUnitUI and removed by DestroyUnitUI.
        /// </summary>
        public List<UIUnit> m_UnitTopList = new List<UIUnit>();

        public void InitUnitUI(List<Character> unitList)
        {
            for (int i = 0; i < unitList.Count; i++)
            {
                InitUnitUI(unitList[i]);
            }
        }

        public UIUnitsView ShowUIUnitsView()
        {
            UIManager.Instance.ShowView<UIUnitsView>(ViewID.UI_BattleUnits, null, null);
            // The "as" cast yields null if the registered view is not a UIUnitsView.
            return UIManager.Instance.GetView(ViewID.UI_BattleUnits) as UIUnitsView;
        }

        public void InitUnitUI(Character unit)
        {
            // A character is skipped if it is null, already has a UIUnit, or has no "bind_hp"
            // bone, because UIUnit anchors every element to that bone.
            if (!unit)
                return;
            if (unit.m_UIUnit != null)
                return;
            if (unit.UnitInfo.FindBoneByName("bind_hp") == null)
                return;
            GameObject nullObject = new GameObject();
            // A friendly unit with ModelId 1001 gives "Player_1001_UI"; any other camp gives
            // "Enemy_1001_UI".
            nullObject.name = string.Format("{0}_{1}_UI", ((unit.m_playerCamp == BattleCommon.ePlayerCamp.ePlayerCamp_Friend) ? "Player" : "Enemy"), unit.ModelId);
            UIBattleMgr.instance.AddUIChild(nullObject);
            GameObject flowText = Pools.CreateFromBattlePool(BubbleTextPath, nullObject, true, true);
            // A missing prefab is only logged, and setup carries on with whatever was returned.
            if (!flowText)
                Debug.LogError("[UIUnitTopShowMgr] InitUnitUI NO hpTxtUI_1 Error, path:" + BubbleTextPath);
            GameObject criticalText = Pools.CreateFromBattlePool(HeartBeatTextPath, nullObject, true, true);
            if (!criticalText)
                Debug.LogError("[UIUnitTopShowMgr] InitUnitUI NO hpTxtUI_2 Error, path:" + HeartBeatTextPath);
            GameObject hpBar = null;
            // The condition reduces to: a bar is made unless the unit is a Boss and boss mode is
            // on.
            if (unit.m_playerType != BattleCommon.ePlayerType.eType_Boss || (unit.m_playerType == BattleCommon.ePlayerType.eType_Boss && !BattleInfo.Instance.IsBossMode))  // BOSS为活动玩法时不显示血条
            {
                // Friendly units get the green bar and every other camp gets the red one.
                string path = ((unit.m_playerCamp == BattleCommon.ePlayerCamp.ePlayerCamp_Friend) ? GreenLifePath : RedLifePath);
                hpBar = Pools.CreateFromBattlePool(path, nullObject, true, true);
                if (hpBar == null)
                    Debug.LogError("[UIUnitTopShowMgr] InitUnitUI NO hpBar");
            }

            // hpBar may still be null here, which UIUnit treats as having no health bar.
            unit.m_UIUnit = new UIUnit(unit, flowText, criticalText, hpBar);
            m_UnitTopList.Add(unit.m_UIUnit);
        }

        /// <summary>
        /// 隐藏所有的UI
        /// </summary>
        public void DisableAllUnitUI()
        {
            // Null entries in the list are skipped rather than removed.
            for (int i = 0; i < m_UnitTopList.Count; i++)
            {
                if (m_UnitTopList[i] != null)
                    m_UnitTopList[i].Disable();
            }
        }

        /// <summary>
        /// 显示所有的UI
        /// </summary>
        public void EnableAllUnitUI()
        {
            for (int i = 0; i < m_UnitTopList.Count; i++)
            {
                if (m_UnitTopList[i] != null)
                    m_UnitTopList[i].Enable();
            }
        }

        public void DestroyUnitUI(UIUnit ui)
        {
            if (ui == null)
                return;
            // The UIUnit destroys its own objects first, then the manager stops tracking it, so
            // later Enable or Disable passes no longer reach it.
            ui.OnDestroy();
            m_UnitTopList.Remove(ui);
        }
    }
}
