// 规则字段声明
public class ChargeCfg
{
    /// <summary>
    /// Only the seventeen-argument constructor assigns these fields. The parameterless one leaves
    /// strings null, numbers zero and chargeType at its enum value zero. No property has a setter,
    /// so a built instance cannot be changed through this class.
    /// </summary>
    private string id;
    private int slotWithCard;
    private int slotWithoutCard;
    private string icon;
    private string title;
    private string desc;
    private int recommend;
    private int goldCount;
    private int extraGive;
    private int moneyCount;
    private string extraGiftId;
    private ChargeType chargeType;
    private string productName;
    private string productDesc;
    private int channelItemId;
    private int iOSPayment;
    /// <summary>
    /// Kept as text next to the integer moneyCount, and nothing here converts one into the other.
    /// </summary>
    private string displayMoney;
    public ChargeCfg()
    {
    }

    /// <summary>
    /// Copies each argument into the field of the same name without any check, so null strings and
    /// negative numbers are stored as given.
    /// </summary>
    public ChargeCfg(string id, int slotWithCard, int slotWithoutCard, string icon, string title, string desc, int recommend, int goldCount, int extraGive, int moneyCount, string extraGiftId, ChargeType chargeType, string productName, string productDesc, int channelItemId, int iOSPayment, string displayMoney)
    {
        this.id = id;
        this.slotWithCard = slotWithCard;
        this.slotWithoutCard = slotWithoutCard;
        this.icon = icon;
        this.title = title;
        this.desc = desc;
        this.recommend = recommend;
        this.goldCount = goldCount;
        this.extraGive = extraGive;
        this.moneyCount = moneyCount;
        this.extraGiftId = extraGiftId;
        this.chargeType = chargeType;
        this.productName = productName;
        this.productDesc = productDesc;
        this.channelItemId = channelItemId;
        this.iOSPayment = iOSPayment;
        this.displayMoney = displayMoney;
    }

    /// <summary>
    /// Every property below is a plain getter over the matching private field, with no conversion
    /// or fallback value.
    /// </summary>
    public ChargeType ChargeType
    {
        get
        {
            return chargeType;
        }
    }

    public string ExtraGiftId
    {
        get
        {
            return extraGiftId;
        }
    }
    public string Id
    {
        get
        {
            return id;
        }
    }
    public int SlotWithCard
    {
        get
        {
            return slotWithCard;
        }
    }

    public int SlotWithoutCard
    {
        get
        {
            return slotWithoutCard;
        }
    }
    public string Icon
    {
        get
        {
            return icon;
        }
    }
    public string Title
    {
        get
        {
            return title;
        }
    }
    public string Desc
    {
        get
        {
            return desc;
        }
    }

    public int Recommend
    {
        get
        {
            return recommend;
        }
    }
    public int GoldCount
    {
        get
        {
            return goldCount;
        }
    }
    public int ExtraGive
    {
        get
        {
            return extraGive;
        }
    }

    public int MoneyCount
    {
        get
        {
            return moneyCount;
        }
    }
    public string ProductName
    {
        get
        {
            return productName;
        }
    }
    public string ProductDesc
    {
        get
        {
            return productDesc;
        }
    }
    public int ChannelItemId
    {
        get
        {
            return channelItemId;
        }
    }
    public int IOSPayment
    {
        get
        {
            return iOSPayment;
        }
    }
    public string DisplayMoney
    {
        get
        {
            return displayMoney;
        }
    }
}
