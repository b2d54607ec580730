/// <summary>
/// The FAQType column of the FAQ table: one value a category tab of the FAQ screen, numbered in the
/// order of its tabs.
/// </summary>
public class FAQType
{
    public const int FAQ_HOT_QUESTION = 1;
    public const int FAQ_HERO_FEED = 2;
    public const int FAQ_GAME_SYSTEM_INTRODUCE = 3;
    public const int FAQ_EQUIPMENT_ITEM = 4;
}
