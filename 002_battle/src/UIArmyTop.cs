/*
 * Top section of the army view: player name, server, level, guild name and team fighting value,
 * plus battle and change-team buttons. init caches every widget by path once. Update copies the
 * current ArmyInfoSimple into the labels and then binds both buttons again.
 */
using GameFramework;
using UnityEngine;

public class UIArmyTop: IUIArmyTop {
    private UILabel playerName;
    private UILabel playerLevel;
    private UILabel groupName;
    private UILabel serverName;
    private UILabel fightingLabel;

    private UIButton fightBtn;
    private UIButton changeTeambtn;
    private Transform root;

    public UIArmyTop() {

    }

    public static UIArmyTop newInstance(Transform transform) {
        UIArmyTop uiArmyTop = new UIArmyTop();
        uiArmyTop.init(transform);
        return uiArmyTop;
    }

    /// <summary>
    /// Paths are relative to the transform given to newInstance; a missing child makes the chained
    /// GetComponent call throw.
    /// </summary>
    private void init(Transform transform) {
        root = transform;
        playerName = transform.Find("offset/top/HeadInfo/PlayerName").GetComponent<UILabel>();
        serverName = transform.Find("offset/top/HeadInfo/ServerInfo").GetComponent<UILabel>();
        playerLevel = transform.Find("offset/top/HeadInfo/PlayerHeadIcon/levelLabel/LV").GetComponent<UILabel>();
        groupName = transform.Find("offset/top/HeadInfo/GroupInfo").GetComponent<UILabel>();
        fightingLabel = transform.Find("offset/zhandouli/zhandouli").GetComponent<UILabel>();
        fightBtn = transform.Find("offset/top/BtnBattle").GetComponent<UIButton>();
        changeTeambtn = transform.Find("offset/top/BtnChangeTeam").GetComponent<UIButton>();

    }

    /// <summary>
    /// viewData.ArmyInfoSimple and its Player must be non-null; the level label shows the player
    /// hero's level.
    /// </summary>
    public void Update(UIArmyInfoViewData viewData) {

        ArmyInfoSimple armyInfoSimple = viewData.ArmyInfoSimple;
        ArmyHeroSimple player = armyInfoSimple.Player;

        playerName.text = armyInfoSimple.PlayerName;
        serverName.text = armyInfoSimple.ServerName;
        playerLevel.text = player.Level.ToString();
        groupName.text = armyInfoSimple.GroupName;
        fightingLabel.text = armyInfoSimple.TeamFighting.ToString();

        // The button handlers are set again on every Update, after the labels are filled.
        SetBtnEvents(viewData);
    }


    private void SetBtnEvents(UIArmyInfoViewData viewData) {

        // Both handlers only show a fixed tip message; viewData is passed to SetBtnEvents but not
        // read.
        UIUtility.SetButtonEventDelegate(fightBtn, new EventDelegate.Callback(delegate {
            UIMsgTips.Show("battle in commom fight");
        }), true);


        UIUtility.SetButtonEventDelegate(changeTeambtn, new EventDelegate.Callback(delegate {
            UIMsgTips.Show("change team in commom fight");
        }), true);

    }

}
