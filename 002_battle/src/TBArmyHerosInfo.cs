/*
 * Pairs a magic ID with a list of hero IDs; the constructor keeps the caller's own list, replacing
 * the initial empty one.
 */
using System.Collections.Generic;
public class TBArmyHerosInfo
{
    private string magicID;
    private List<string> heroIDs=new List<string>();
    
    public TBArmyHerosInfo(string magicid, List<string> heros)
    {
        magicID = magicid;
        heroIDs = heros;
    }
    
    public string MagicID
    {
        get { return magicID; }
    }

    public List<string> HeroIDs
    {
        get { return heroIDs; }
    }
}
