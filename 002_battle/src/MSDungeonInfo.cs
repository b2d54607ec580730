/*
 * Holds one selectable dungeon of a chapter, as listed in MagicChapterInfo.SelectableDungeons: its
 * key, monster buff ids, enemy team, dropped items and finish stars. The fields are read-only, and
 * the lists stay null unless assigned from outside this class.
 */
using System.Collections.Generic;

public class MSDungeonInfo {

    private string dungeonKey;
    private List<int> monsterBuff;
    private MagicFamTeamInfo.TeamInfo enimyTeam;
    private List<TagItemInfo> dropItem;
    private int finishStar;

    public MSDungeonInfo() {

    }
    public string DungeonKey {
        get { return dungeonKey; }
    }

    public List<int> MonsterBuff {
        get { return monsterBuff; }
    }

    public MagicFamTeamInfo.TeamInfo EnimyTeam {
        get { return enimyTeam; }
    }

    public List<TagItemInfo> DropItem {
        get { return dropItem; }
    }

    public int FinishStar {
        get { return finishStar; }
    }

}
