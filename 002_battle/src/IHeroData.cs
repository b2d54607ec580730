/// <summary>
/// A hero as the line-up screens read it, whether the player's own or one from the server.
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
