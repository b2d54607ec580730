/*
 * Paged Taoist data: the current and open page, the held amount, one page's entries with an out
 * count, and the current entry.
 */
using System.Collections.Generic;

public interface ITaoistData
{
    int CurPageNum { get; }
    int OpenPage { get; }
    long HasNum { get; }
    IEnumerable<TaoistMagic.TaoistInfo> GetTaoistSetByPageNum(int pageNum, out int length);
    TaoistMagic.TaoistInfo CurTaoist { get; }
}
