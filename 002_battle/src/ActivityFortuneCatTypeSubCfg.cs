/*
 * Read-only config row for one fortune cat draw. FortuneCatItem reads Cost to check the player's
 * gold and to report the current draw's price, and reads Max for the amount it reports as
 * obtainable.
 */
using GameFramework;
using UnityEngine;


public class ActivityFortuneCatTypeSubCfg
{
    private int id;
    private string title;
    private string parentid;
    private int cost;
    private int min;
    private int max;
    private int vip;

    public int Id
    {
        get
        {
            return id;
        }
    }
    public string Title
    {
        get
        {
            return title;
        }
    }

    public string Parentid
    {
        get
        {
            return parentid;
        }
    }

    public int Cost
    {
        get
        {
            return cost;
        }
    }

    public int Min
    {
        get
        {
            return min;
        }
    }

    public int Max
    {
        get
        {
            return max;
        }
    }

    public int Vip
    {
        get
        {
            return vip;
        }
    }

}
