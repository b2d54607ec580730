/*
 * Binds SkillTreeData sync pushes to the GroupSkillItemHolder singleton's Syn method.
 */
using DataSyn;

public class NetMsg_GroupSkill
{
	public static void Init ()
    {
        NetMsg_Data_Syn.AddDataSyn(DataSyn.eSynType.SkillTreeData, GroupSkillItemHolder.Instance.Syn);
        return;
	}
}
