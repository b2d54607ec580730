/*
 * Bundles a hero id list, a model id and a level, all set once in the constructor. The list is
 * stored by reference, so changes made to the caller's list show through HeroIds.
 */
using System.Collections.Generic;

public class SimpleArmyInfo {

    private List<string> heroIds = new List<string>();
    private int modelId;
    private int level;

    public SimpleArmyInfo(List<string> herolist, int id, int lv) {
        heroIds = herolist;
        modelId = id;
        level = lv;
    }

    public List<string> HeroIds {
        get { return heroIds; }
    }

    public int ModelId {
        get { return modelId; }
    }

    public int Level {
        get { return level; }
    }

}
