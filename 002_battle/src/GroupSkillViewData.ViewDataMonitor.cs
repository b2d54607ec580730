/*
 * Holds what a guild skill screen shows: the view mode, selected skill type, current and next
 * level configs, and cell lists per skill type. It pushes updates to a single listener through a
 * ViewDataMonitor.
 */
using UIEventSystem;
using System;
using System.Collections.Generic;
public class GroupSkillViewData
{
    private ViewDataMonitor m_Monitor;
    private const int DISSCUSS_CONSUME_ID = 806003;
    private const int LEARN_CONSUME_ID = 806002;


    public GroupSkillViewData()
    {

    }

    /// <summary>
    /// Each call builds a new monitor, so only the latest callback fires. It must run before Fire,
    /// which uses m_Monitor.
    /// </summary>
    public void Register(Action<GroupSkillViewData> updateFunc)
    {
        m_Monitor = new ViewDataMonitor();
        m_Monitor.regAction(() =>
        {
            updateFunc(this);
        });
    }
    public void Fire()
    {
        m_Monitor.fireUpdate();
    }
    public GroupSkillViewType ViewType { get; set; }
    public GroupSkillType Type { get; set; }
    public GroupSkillLevelCfg NextSkillLevelCfg { get; set; }
    public GroupSkillLevelCfg CurrSkillLevelCfg { get; set; }
    public GroupSkillCell CurrSkillCell { get; set; }

    #region 公会技能列表

    private List<GroupSkillCell> m_AttackCells;
    private List<GroupSkillCell> m_DefenseCells;
    private List<GroupSkillCell> m_GeneralCells;

    /// <summary>
    /// Returns the list last stored for the type, or null for any other type or before one is set.
    /// </summary>
    public List<GroupSkillCell> GetGroupSkillListWithType(GroupSkillType type)
    {
        switch (type)
        {
            case GroupSkillType.ATTACK:
                return m_AttackCells;
            case GroupSkillType.DEFENSE:
                return m_DefenseCells;
            case GroupSkillType.GENERAL:
                return m_GeneralCells;
            default:
                return null;
        }
    }
    public void SetGroupSkillListWithType(GroupSkillType type, List<GroupSkillCell> list)
    {
        switch (type)
        {
            case GroupSkillType.ATTACK:
                m_AttackCells = list;
                break;
            case GroupSkillType.DEFENSE:
                m_DefenseCells = list;
                break;
            case GroupSkillType.GENERAL:
                m_GeneralCells = list;
                break;
        }
    }
    #endregion
    /// <summary>
    /// DISCUSS uses the discuss consume id; every other view type uses the learn id.
    /// </summary>
    public int GetConsumeId()
    {
        if (ViewType == GroupSkillViewType.DISCUSS)
        {
            return DISSCUSS_CONSUME_ID;
        }
        return LEARN_CONSUME_ID;

    }
}
