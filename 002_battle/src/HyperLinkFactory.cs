/*
 * Eagerly built singleton that maps each supported attachment type to one shared handler. Callers
 * get null for any type without an entry and skip the link.
 */
using ChatService;
using System.Collections.Generic;

class HyperLinkFactory
{
    /// <summary>
    /// Keyed by the enum's integer value. Dictionary.Add throws on a duplicate key, so each type is
    /// registered once.
    /// </summary>
    private Dictionary<int, IHyperLink> hyperLinkMap = new Dictionary<int, IHyperLink>();
    private HyperLinkFactory()
    {
        hyperLinkMap.Add((int)eAttachItemType.Hero, new HeroHyperLink());
        hyperLinkMap.Add((int)eAttachItemType.Magic, new MagicHyperLink());
        hyperLinkMap.Add((int)eAttachItemType.Item, new ItemHyperLink());
        hyperLinkMap.Add((int)eAttachItemType.eAttachItem_GroupSecret, new GroupSecretHyperLink());
        hyperLinkMap.Add((int)eAttachItemType.eAttachItem_TeamBattle, new TeamBattleHyPerLink());
        hyperLinkMap.Add((int)eAttachItemType.RandomBoss, new RandomBossHyperLink());
    }

    private static HyperLinkFactory instance = new HyperLinkFactory();

    public static HyperLinkFactory Instance
    {
        get { return instance; }
    }

    public IHyperLink GetHyperLinkHandler(eAttachItemType type)
    {
        int itemType = (int)type;
        if (!hyperLinkMap.ContainsKey(itemType))
        {
            return null;
        }

        return hyperLinkMap[itemType];
    }
}
