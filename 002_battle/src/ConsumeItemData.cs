/// <summary>
/// Plain mutable record of one item to consume: item ID, count, consume type and experience, each
/// exposed through a public getter and setter that store the value as given.
/// </summary>
public class ConsumeItemData
{
    #region member properties

    int m_ItemId;

    /// <summary>
    /// Nothing here bounds Count, so zero or negative values are kept unchanged.
    /// </summary>
    int m_Count;

    int m_ConsumeType; //消耗类型(1道具槽，2装备槽)

    int m_Exp;

    #endregion

    #region accessor
    public int ItemId
    {
        get
        {
            return m_ItemId;
        }

        set
        {
            m_ItemId = value;
        }
    }

    public int Count
    {
        get
        {
            return m_Count;
        }

        set
        {
            m_Count = value;
        }
    }

    public int ConsumeType
    {
        get
        {
            return m_ConsumeType;
        }

        set
        {
            m_ConsumeType = value;
        }
    }

    public int Exp
    {
        get
        {
            return m_Exp;
        }

        set
        {
            m_Exp = value;
        }
    }

    #endregion
}
