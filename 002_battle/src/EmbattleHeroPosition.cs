/// <summary>
/// Pairs a hero id with a position number; both are fixed once constructed and read through
/// properties.
/// </summary>
public class EmbattleHeroPosition
{
    private string id;
    private int pos;

    public EmbattleHeroPosition()
    { }

    public EmbattleHeroPosition(string id, int pos)
    {
        this.id = id;
        this.pos = pos;
    }

    public string HeroId
    {
        get { return id; }
    }

    public int Pos
    {
        get { return pos; }
    }
}
