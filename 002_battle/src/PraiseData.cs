/*
 * Exposes a list of id strings that PraiseDataHolder reads after each sync.
 */
using System.Collections.Generic;

class PraiseData
{
    private List<string> praiseIdList;

    public List<string> PraiseIdList { get { return praiseIdList; } }
}
