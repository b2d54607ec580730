 /// <summary>
 /// Lazily created entry point for the ranking detail view. Show defers to a Lua override when one
 /// exists. Otherwise it rejects a null response and an empty own-hero uuid, the latter with tip
 /// 755, then opens the view and keeps it for IsShow.
 /// </summary>
 public class UIRankingDetailInfoLogic
{
    static UIRankingDetailInfoLogic m_Instance;

    public static UIRankingDetailInfoLogic instance
    {
        get
        {
            if (m_Instance == null)
            {
                m_Instance = new UIRankingDetailInfoLogic();
            }

            return m_Instance;
        }
    }
    UIRankingDetailInfoView view;

    public void Show(RankService.MsgRankResponse rankResponse)
    {
        if (!CSharpFunctionToLua.Check("UIRankingDetailInfoLogic", "Show"))
        {
			if (null == rankResponse)
			{
				return;
			}
			if (string.IsNullOrEmpty(rankResponse.myRankInfo.heroUUID))
			{
				UIMsgTips.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("755").Text);
				return;
			}

			view = UIRankingDetailInfoView.Show(rankResponse);
		}
		else
		{
			CSharpFunctionToLua.CallLuaFunction("UIRankingDetailInfoLogic", "Show", new object[] { rankResponse });
		} 
    }

    public bool IsShow
    {
        get
        {
            // False before any successful Show, and after the kept view stops showing.
            return view != null && view.IsOnShowing;
        }
    }
}
