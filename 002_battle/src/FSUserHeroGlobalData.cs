/// <summary>
/// Holds four hero-wide values behind getters only: FightingTeam, FightingAll, StarAll (backed by
/// startAll) and IsActive (backed by openCardEvaluation); no code here assigns them.
/// </summary>
public class FSUserHeroGlobalData {
    private int fightingTeam;
    private int startAll;
    private int fightingAll;
    private bool openCardEvaluation;

    public FSUserHeroGlobalData() {

    }

    public int FightingTeam {
        get {
            return fightingTeam;
        }
    }

    public int FightingAll {
        get {
            return fightingAll;
        }
    }

    public int StarAll {
        get {
            return startAll;
        }
    }

    public bool IsActive {
        get {
            return openCardEvaluation;
        }
    }
}
