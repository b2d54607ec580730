/*
 * Read-only snapshot of audition-round match data: an id, the last batch of matches with their
 * match-count type, and a start and end time. Its fields have no setters here, so callers read
 * them only through the getters.
 */
using NSGameData;
using System.Collections.Generic;
using UnityEngine;

public class GCompAuditionSyn : SynItem
{
    private string id;
    private List<GCompMatchData> lastMatches;
    private GCompMatchNumType lastMatchNumType;
    private long startTime;
    private long endTime;

    public long StartTime
    {
        get
        {
            return startTime;
        }
    }

    public long EndTime
    {
        get
        {
            return endTime;
        }
    }

    public List<GCompMatchData> LastMatches
    {
        get
        {
            return lastMatches;
        }
    }

    public GCompMatchNumType LastMatchNumType
    {
        get
        {
            return lastMatchNumType;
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
