/*
 * Wraps a buff id list; GetSweepBuffList returns that list itself, null unless assigned.
 */
using System.Collections.Generic;

/// <summary>
/// 勋章Buff计数
/// </summary>
public class SweepBuffData {
    
    List<int> buffList;

    public SweepBuffData() {

    }

    public List<int> GetSweepBuffList() {
        return buffList;
    }


}
