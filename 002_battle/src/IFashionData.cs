/// <summary>
/// Bundle of fashion view data, renew data, used-fashion state and fashion info.
/// </summary>
public interface IFashionData
{
    IFashionViewData FashViewData { get;}

    IRenewData RenewData { get;}

    FashionService.FashionUsed FashionUsed { get; }

    IFashionInfoData FashionInfoData { get; }

}
