/*
 * Pops up a tip with the player's highest and current arena rank plus the rank change, with a
 * title chosen by the ArenaTipType. ShowWithType opens the view, looks it up and fills it, and the
 * confirm button closes it through the UI manager.
 */
using Arena;
using GameFramework;
using UnityEngine;

public class ArenaRankTipView : UIBaseView
{
    UISprite titleSprite;
    UILabel maxLabel;
    UILabel currentLabel;
    UILabel changeLabel;
    UISprite arrowSprite;
    ArenaTipType type;

    /// <summary>
    /// If GetView returns nothing after ShowView, no data is filled in.
    /// </summary>
    public static void ShowWithType(ArenaTipType _type, int maxRank, int curRank, int change, int rewardData = 0)
    {
        UIManager.Instance.ShowView<ArenaRankTipView>(ViewID.ArenaRankTipView);
        var view = uiManager.GetView(ViewID.ArenaRankTipView) as ArenaRankTipView;
        if (view)
        {
            view.showView(_type, maxRank, curRank, change, rewardData);
        }
    }

    protected override void OnBindViewElements()
    {
        base.OnBindViewElements();
        titleSprite = gameObject.FindThenScript<UISprite>("TitleSprite");
        maxLabel = gameObject.FindThenScript<UILabel>("Table/MaxRank");
        currentLabel = gameObject.FindThenScript<UILabel>("Table/CurrentRank");
        changeLabel = gameObject.FindThenScript<UILabel>("Table/CurrentRank/ChangeLabel");
        arrowSprite = gameObject.FindThenScript<UISprite>("Table/CurrentRank/ChangeLabel/arrow");
        UIButton confirmBtn = gameObject.FindThenScript<UIButton>("ConfirmBtn");
        confirmBtn.SetClickEvent(ConfirmClicked);
    }

    protected override void InitViewProperty()
    {
        base.InitViewProperty();

        ViewType = UIViewType.Normal;
        ShowMode = UIViewShowMode.DoNothing;
        ColliderMode = UIViewColliderMode.WithBg;
    }

    private void showView(ArenaTipType _type, int maxRank, int curRank, int change, int rewardData = 0)
    {
        type = _type;
        setTitleSprite();
        setMaxRank(maxRank);
        setCurRank(curRank, change);
        doLayout();
    }

    /// <summary>
    /// Only MaxRank and Rank_Up set a sprite; any other type keeps whatever sprite the title
    /// already had.
    /// </summary>
    private void setTitleSprite()
    {
        if (type == ArenaTipType.MaxRank)
        {
            titleSprite.spriteName = "ZT_LiShiZuiGao";
        }
        else if (type == ArenaTipType.Rank_Up)
        {
            titleSprite.spriteName = "ZT_PaiMingShangSheng";
        }
    }

    private void setMaxRank(int val)
    {
        maxLabel.text = val.ToString();
    }

    private void setCurRank(int cur, int change)
    {
        currentLabel.text = cur.ToString();
        // A negative change prints with its minus sign, for example -3.
        changeLabel.text = change.ToString();
    }

    /// <summary>
    /// Setting repositionNow asks the NGUI table to lay out its children again on its next update,
    /// since the label texts may have changed width.
    /// </summary>
    private void doLayout()
    {
        UITable table = gameObject.FindThenScript<UITable>("Table");
        table.repositionNow = true;
    }

    private void ConfirmClicked()
    {
        uiManager.CloseView(ViewID.ArenaRankTipView);
    }
}
