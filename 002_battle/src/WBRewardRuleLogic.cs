/// <summary>
/// Holds one shared instance that opens the reward-rule popup. Its setup callback wires the close
/// button and passes the player's rank to the view, or -1 when no rank info is held.
/// </summary>
public class WBRewardRuleLogic
{
    WBRewardRuleLogic(){}
    static WBRewardRuleLogic logic = new WBRewardRuleLogic();

    public static WBRewardRuleLogic Instance{
        get{

            return logic;
        }
    }

    public void ShowView()
    {
        WBRewardRuleView.ShowView(Update);
    }
    void Update(WBRewardRuleView view){
        view.SetCloseBtnEvt(()=>{
            if (view)
            {
                view.CloseAndBackToPreView(null);
            }
        });

        WBRankInfo rankInfo = WBRankInfoHolder.Instance.Get();
        int rank = rankInfo != null ? rankInfo.UserRank : -1;

        view.UpdataView(rank);
    }
}
