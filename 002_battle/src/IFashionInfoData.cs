/// <summary>
/// Exposes only the fashion ID.
/// </summary>
public interface IFashionInfoData
{
    int FashionID { get; }
}
