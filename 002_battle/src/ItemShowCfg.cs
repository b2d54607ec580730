/*
 * Holds one item-display row: five item strings, a firstDrop string, and two string-array lists
 * that start empty rather than null.
 */
using System.Collections.Generic;

public class ItemShowCfg
{
    public int id;

    public string item1;
    public string item2;
    public string item3;
    public string item4;
    public string item5;

    public string firstDrop;

    /// <summary>
    /// 里面每一项是字符串数组（比如"1"）
    /// </summary>
    public List<string[]> list = new List<string[]>();
    public List<string[]> firstDropList = new List<string[]>();
}
