/// <summary>
/// Sample bean whose id and speed go through a BeanEncoder that guards them once InitPrtc has run,
/// while name stays a plain field; before InitPrtc the Id and Speed properties simply read and
/// write their fields.
/// </summary>
public class TestBean
{
    private int id;
    private string name;
    private float speed;
    BeanEncoder beanEncoder = BeanEncoder.newInstance<TestBean>("id", "speed");
    public TestBean()
    {

    }

    public void InitPrtc()
    {
        beanEncoder.Init(this);
    }

    public int Id
    {
        get { return (int)beanEncoder.Get(this, "id"); }
        set { beanEncoder.Set(this, "id", value); }
    }

    public float Speed
    {
        get { return (float)beanEncoder.Get(this, "speed"); }
        set { beanEncoder.Set(this, "speed", value); }
    }

    public string Name
    {
        get { return this.name; }
        set { this.name = value; }
    }
}
