/*
 * Computes a per-level integer value from four non-negative parameters: the value grows by a step
 * each level, and the step rises by accDelta once every levelDelta levels. Create hands out one
 * shared instance per parameter set from a static dictionary, so callers with equal parameters get
 * the same object. cacheToLevel sizes three memo arrays, and value, delta and acc fill them as
 * getValue recurses down to level 1.
 */
using System;
using System.Collections.Generic;

public class TaoistMagicFormula {
    private int valueInit;
    private int deltaInit;
    private int accDelta;
    private int levelDelta;

    private int[] valueCache;
    private int[] deltaCache;
    private int[] accCache;

    private static Dictionary<FP.Tuple<int, int, int, int>, TaoistMagicFormula> cache;

    private TaoistMagicFormula(int valueInit, int deltaInit, int accDelta, int levelDelta) {
        this.valueInit = valueInit;
        this.deltaInit = deltaInit;
        this.accDelta = accDelta;
        this.levelDelta = levelDelta;

        // Fields are assigned before this check so the exception text from ToString shows the
        // rejected parameters.
        if (valueInit < 0 || deltaInit < 0 || accDelta < 0 || levelDelta < 0){
            throw new Exception("无效公式参数:" + this.ToString());
        }
    }

    public static TaoistMagicFormula Create(int valueInit, int deltaInit, int accDelta, int levelDelta) {
        if (cache == null){
            cache = new Dictionary<FP.Tuple<int, int, int, int>, TaoistMagicFormula>();
        }

        var key = FP.Tuple.Create(valueInit, deltaInit, accDelta, levelDelta);
        TaoistMagicFormula v = null;
        if (!cache.TryGetValue(key, out v)){
            v = new TaoistMagicFormula(valueInit, deltaInit, accDelta, levelDelta);
            cache.Add(key,v);
        }
        return v;
    }

    public static void ClearCache() {
        if (cache != null){cache.Clear();}
        cache = null;
    }

    public override string ToString() {
        return string.Format("[TaoistMagicFormula: valueInit={0}, deltaInit={1}, accDelta={2}, levelDelta={3}]",
            valueInit, deltaInit, accDelta, levelDelta);
    }

    /// <summary>
    /// Returns a new array of length level + 1 that holds the old entries at the same indexes;
    /// index 0 is never written because levels start at 1.
    /// </summary>
    private int[] extendCache(int[] org, int level) {
        var ret = new int[level + 1];
        if (org != null){
            Array.Copy(org, ret, org.Length);
        }
        return ret;
    }

    public void cacheToLevel(int level) {
        // The arrays already reach this level, so nothing is extended or recomputed.
        if (valueCache != null && valueCache.Length >= level + 1){return;}

        valueCache = extendCache(valueCache, level);
        deltaCache = extendCache(deltaCache, level);
        accCache = extendCache(accCache, level);
              
        getValue(level);
    }

    public int getValue(int level) {
        if (level <= 0){return 0;}
        return value(level);
    }

    /// <summary>
    /// Example with valueInit 10, deltaInit 5, accDelta 2, levelDelta 3: level 2 is 10+5=15, level
    /// 3 is 15+5=20, and level 4 is 20+7=27, because the step only rises once (level - 1) / 3
    /// reaches 1. A zero cache entry counts as not yet computed.
    /// </summary>
    private int value(int level) {
        if (level <= 0){return 0;}
        if (level == 1){return valueInit;}
        if (valueCache != null && valueCache.Length > level){
            if (valueCache[level] <= 0){
                valueCache[level] = value(level - 1) + delta(level);
            }
            return valueCache[level];
        } else {
            return value(level - 1) + delta(level);
        }
    }

    private int delta(int level) {
        if (level <=0){return 0;}
        if (deltaCache != null && deltaCache.Length > level){
            if (deltaCache[level] <=0){
                deltaCache[level] = deltaInit + acc(level);
            }
            return deltaCache[level];
        } else {
            return deltaInit + acc(level);
        }
    }

    private int acc(int level) {
        if (level <= 0){return 0;}
        // A zero levelDelta means the step never rises, and returning here keeps the division
        // below from dividing by zero.
        if (levelDelta <= 0){return 0;}

        if (accCache != null && accCache.Length > level){
            if (accCache[level] <= 0){
                accCache[level] = accDelta * ((level - 1) / levelDelta); //拉长
            }
            return accCache[level];
        } else {
            return accDelta * ((level - 1) / levelDelta); //拉长
        }  
    }   
}
