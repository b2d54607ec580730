/// <summary>
/// One recharge shop entry; slot identifies its position.
/// </summary>
public class RechargeCfg
{
    public int slot;
    //充值图标
    public string icon;
    //标题
    public string title;
    //描述
    public string desc;
    //重点推荐
    public int recommend;
    //货币数量
    public int goldCount;
    //货币RMB数量
    public int moneyCount;
    //额外赠送比例
    public int extraGive;
    //赠送数量
    public int giveCount;
    //几天领取
    public int daysDraw;
}
