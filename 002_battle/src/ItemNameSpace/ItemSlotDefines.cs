/*
 * Slot selection and display styles; None and BASIC are 0, the defaults.
 */
namespace ItemNameSpace
{
    public enum SlotSelectType
    {
        None,
        Yellow_Frame,
        Green_TickOff,
    }

    public enum SlotShowType
    {
        BASIC,
        SHOP_STYLE,
    }
}
