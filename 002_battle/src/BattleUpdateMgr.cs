/*
 * Keeps a list of callbacks, with no duplicates, and runs each non-null one in registration order
 * whenever Update is called; a single shared instance is created lazily on first access.
 */
using System;
using System.Collections.Generic;

public class BattleUpdateMgr
{
    private static BattleUpdateMgr m_Instance;

    public static BattleUpdateMgr Instance
    {
        get
        {
            if (m_Instance == null)
            {
                m_Instance = new BattleUpdateMgr();
            }
            return m_Instance;
        }
    }

    private List<Action> listActions = new List<Action>();

    public void Update()
    {
        // Indexes the live list, so a callback registered during this pass also runs in it.
        for (int ii = 0; ii < listActions.Count; ii++)
        {
            if (listActions[ii] != null)
            {
                listActions[ii]();
            }
        }
    }

    public void Register(Action action)
    {
        if (!listActions.Contains(action))
        {
            listActions.Add(action);
        }
    }

    public void Remove(Action action)
    {
        if (listActions.Contains(action))
        {
            listActions.Remove(action);
        }
    }
}
