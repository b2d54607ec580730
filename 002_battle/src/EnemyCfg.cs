/*
 * Holds one enemy row: five enemy string slots, a bossIndex, and a string list that starts empty
 * rather than null.
 */
using System.Collections.Generic;

public class EnemyCfg
{
    public int id;

    public int copyID;

    public string enemy1;
    public string enemy2;
    public string enemy3;
    public string enemy4;
    public string enemy5;

    public int bossIndex;

    /// <summary>
    /// 里面每一项是字符串（比如"Teh_bugei05.5.1"）
    /// </summary>
    public List<string> list = new List<string>();
}
