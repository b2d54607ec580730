/// <summary>
/// Plain data holder for five int values: career, gender, and suit, wing and pet ids, each exposed
/// through a get/set property. The parameterless constructor leaves every field at zero, while the
/// five-argument constructor sets all of them at once.
/// </summary>
public class ArmyFashion
{


    private int career;

    private int gender;

    private int suitId;

    private int wingId;

    private int petId;

    public ArmyFashion()
    {

    }

    public ArmyFashion(int career, int gender, int suitId, int wingId, int petId)
    {
        this.career = career;
        this.gender = gender;
        this.suitId = suitId;
        this.wingId = wingId;
        this.petId = petId;
    }

    public int SuitId
    {
        get { return suitId; }
        set { suitId = value; }
    }

    public int WingId
    {
        get { return wingId; }
        set { wingId = value; }
    }

    public int PetId
    {
        get { return petId; }
        set { petId = value; }
    }

    public int Career
    {
        get { return career; }
        set { career = value; }
    }

    public int Gender
    {
        get { return gender; }
        set { gender = value; }
    }
}
