/*
 * Read-only snapshot of detailed competition results: the score list for each group and the
 * personal record marked as MVP, keyed by an id.
 */
using groupCompetition;
using System.Collections.Generic;
using UnityEngine;

public class GCompDetailInfoSyn : SynItem
{

    private string id;
    private List<GCompGroupScore> groupScores;
    private GCompPersonalRecord mvp;

    public List<GCompGroupScore> GroupScores
    {
        get
        {
            return groupScores;
        }
    }

    public GCompPersonalRecord Mvp
    {
        get
        {
            return mvp;
        }
    }

    public string Id
    {
        get
        {
            return id;
        }
    }
}
