/*
 * Holds a monster list and total HP, current HP and progress values behind read-only properties;
 * the list starts empty and the numbers start at zero.
 */
using System.Collections.Generic;

public class GroupCopyProgress
{
    private List<GroupCopyMonsterSynStruct> mDatas = new List<GroupCopyMonsterSynStruct>();
    
    private int totalHp;
    private int currentHp;

    private double progress;


    public GroupCopyProgress()
	{
    }


    public int TotalHp
    {
        get
        {
            return totalHp;
        }
    }

    public int CurrentHp
    {
        get
        {
            return currentHp;
        }
    }

    public double Progress
    {
        get
        {
            return progress;
        }
    }

    /// <summary>
    /// Returns the list itself, so items a caller adds or removes change this object's list.
    /// </summary>
    public List<GroupCopyMonsterSynStruct> MDatas
    {
        get
        {
            return mDatas;
        }
    }



}
