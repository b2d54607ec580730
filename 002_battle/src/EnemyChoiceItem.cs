/*
 * Displays one opponent row in the arena challenge list. Awake caches the name, rank and win-count
 * labels, the challenge button and the head icon, and wires their clicks to callbacks that the
 * owner assigns afterward through write-only properties. UpdateWithInfo then fills the row from an
 * ArenaInfo.
 */
using GameFramework;
using PeakArenaService;
using UnityEngine;

public class EnemyChoiceItem : MonoBehaviour{

    private GameObject headObj;
    private UILabel rankLabel;
    private UILabel recordLabel;
    private UILabel nameLabel;
    private UIButton challengeBtn;
    private System.Action clickCallback;
    private System.Action challengeCallback;

    void Awake()
    {
        GameObject item = base.gameObject;
        nameLabel = item.FindThenScript<UILabel>("EnemyName");
        rankLabel = item.FindThenScript<UILabel>("rank");
        recordLabel = item.FindThenScript<UILabel>("VictoryTimes");
        challengeBtn = item.FindThenScript<UIButton>("Btn_Dekaron");
        headObj = item.FindCom("Part_RoleHeadIcon");

        // The handler reads the field when clicked, so a callback assigned after Awake still takes
        // effect; with none assigned the click does nothing.
        challengeBtn.SetClickEvent(()=>
        {
            if (challengeCallback != null)
            {
                challengeCallback();
            }
        });

        // The background and the head icon both fire the same click callback.
        item.FindCom("bg").SetOnClick((go)=>
        {
            if (clickCallback != null)
            {
                clickCallback();
            }
        });
        headObj.SetOnClick((go) =>
        {
            if (clickCallback != null)
            {
                clickCallback();
            }
        });
    }

    public System.Action ClickCallback
    {
        set { clickCallback = value; }
    }

    public System.Action ChallengeCallback
    {
        set { challengeCallback = value; }
    }
    public void UpdateWithInfo(ArenaInfo info)
    {
        // A null info leaves the row showing whatever it showed before.
        if(info==null)
            return;

        nameLabel.text = info.name;
        rankLabel.text = info.place.ToString();
        recordLabel.text = info.winCount.ToString();
        PartRoleHeadIcon head = headObj.ReuseOrAdd<PartRoleHeadIcon>();
        head.SetData(info);
        // The level line is the config text for key 197 followed by the number, so level 35 shows
        // that text then "35".
        head.SetLevelText(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("197").Text + info.level);
        head.HideStars();
    }
}
