/*
 * Opens the world boss rule popup; its setup callback wires the close button and fills the text
 * from the "WBossRuleKey" entry.
 */
using GameFramework;
using UnityEngine;

public class WBRuleLogic
{
    private WBRuleLogic() { }

    static WBRuleLogic logic = new WBRuleLogic();

	public static void ShowLogicView()
	{
		WBRuleView.ShowView(logic.Update);
	}

	private void Update(WBRuleView view)
	{
		view.SetCloseBtnEvt(() => {
			// Unity object truthiness skips closing a view that was already destroyed.
			if (view)
			{
				view.CloseAndBackToPreView(null);
			}
		});
		view.UpdateView(WBossRuleKey);
	}

	private const string WBossRuleKey = "WBossRuleKey";
}
