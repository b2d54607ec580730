/*
 * Lazily created single instance that keeps the synced list of group skills and their levels. Syn
 * hands each server sync message to a SynDataListHolder, and getList returns the list that holder
 * keeps, with nothing added on top.
 */
using System.Collections.Generic;

public class GroupSkillItemHolder
{
    private static GroupSkillItemHolder _instance;
    private SynDataListHolder<GroupSkillItem> dataListHolder = new SynDataListHolder<GroupSkillItem>();

    public static GroupSkillItemHolder Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new GroupSkillItemHolder();
            }
            return _instance;
        }
    }
    

    public List<GroupSkillItem> getList()
    {
        return dataListHolder.getItemList();
    }


    public bool Syn(DataSyn.MsgDataSyn msgDataSyn)
    {
        bool result = dataListHolder.Syn(msgDataSyn);
        return result;
    }
}
