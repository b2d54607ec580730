/// <summary>
/// Holds a player's wing, suit and pet ids; ToFashionUsed copies all three into a new
/// FashionService.FashionUsed, which SaloonBox.Add passes to model creation.
/// </summary>
public class SaloonPlayerFashion
{
    private int wingId;
    private int suitId;
    private int petId;

    public int WingId
    {
        get { return this.wingId; }
    }

    public int SuitId
    {
        get { return this.suitId; }
    }

    public int PetId
    {
        get { return this.petId; }
    }

    public FashionService.FashionUsed ToFashionUsed()
    {
        FashionService.FashionUsed fashion = new FashionService.FashionUsed();
        fashion.WingId = this.wingId;
        fashion.SuitId = this.suitId;
        fashion.PetId = this.PetId;
        return fashion;
    }
}
