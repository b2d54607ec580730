/// <summary>
/// A hero as the line-up, head icon and arena screens read it, whether it is the player's own
/// role data or a hero record from the server.
/// </summary>
public interface IHeroData
{
    string TemplateId { get; }
    string UUID { get; }
    int Level { get; }
    int StarLevel { get; }
    string QualityId { get; }
    long Exp { get; }
    int TeamId { get; }
    string HeadImage { get; }
}
