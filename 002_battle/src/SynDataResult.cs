/*
 * Records what one list sync changed: a single added, removed or updated id, a full-replace flag,
 * and for partial updates, the newly added ids and the old ids absent from the incoming set. Every
 * setter and updatePartList first checks open. The shared instance from GetEmpty is closed, so all
 * writes to it are dropped and it can be passed in when the caller ignores the details.
 * NewInstance gives an open instance.
 */
using System.Collections.Generic;

public class SynDataResult
{
    private static SynDataResult empty;
    private string addId = null;
    private string removeId = null;
    private string updateId = null;
    private bool replaceAll = false;
    private List<string> updateIdList = new List<string>();
    private List<string> addIdList = new List<string>();
    private bool open = true;

    public SynDataResult()
    {
    }

    public static SynDataResult NewInstance()
    {
        return new SynDataResult();
    }

    /// <summary>
    /// Created lazily without locking; every call returns the same closed instance.
    /// </summary>
    public static SynDataResult GetEmpty()
    {
        if (empty == null)
        {
            empty = new SynDataResult();
            empty.open = false;
        }

        return empty;
    }

    public string AddId
    {
        get { return addId; }
        set
        {
            if ( !open )
            {
                return;
            }

            addId = value;
        }
    }

    public string RemoveId
    {
        get { return removeId; }
        set
        {
            if ( !open )
            {
                return;
            }

            removeId = value;
        }
    }

    /// <summary>
    /// Has no setter, but the list itself is returned, so the open flag does not guard changes made
    /// through it.
    /// </summary>
    public List<string> UpdateIdList
    {
        get { return updateIdList; }
    }

    public List<string> AddIdList
    {
        get { return addIdList; }
        set
        {
            if ( !open )
            {
                return;
            }

            addIdList = value;
        }
    }

    public bool ReplaceAll
    {
        get { return replaceAll; }
        set
        {
            if ( !open )
            {
                return;
            }

            replaceAll = value;
        }
    }

    public string UpdateId
    {
        get { return updateId; }
        set
        {
            if ( !open )
            {
                return;
            }

            updateId = value;
        }
    }

    /// <summary>
    /// New [B,D] against old [A,B,C] appends D to addIdList and A and C to updateIdList; the lists
    /// are never cleared, so repeated calls accumulate.
    /// </summary>
    public void updatePartList(List<string> newIdList, List<string> oldIdList)
    {
        if ( !open )
        {
            return;
        }

        foreach (var id in newIdList)
        {
            if ( !oldIdList.Contains(id) )
            {
                addIdList.Add(id);
            }
        }

        foreach (var id in oldIdList)
        {
            if ( !newIdList.Contains(id) )
            {
                updateIdList.Add(id);
            }
        }
    }
}
