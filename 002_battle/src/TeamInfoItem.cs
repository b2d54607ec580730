/*
 * Fills a team panel with the leading role's head, the magic slot and a table of hero heads from
 * one TeamInfo. Awake caches the child objects that UpdateWithInfo later reuses, so Awake must run
 * first. When the info says the team is hidden by rule, the magic slot and four hero slots show
 * unknown placeholders in place of real data.
 */
using System;
using System.Collections.Generic;
using Magic;
using PeakArenaService;
using UnityEngine;

public class TeamInfoItem : MonoBehaviour
{
    GameObject mainRoleGO;
    GameObject magicGO;
    UITable teamTable;

    GameObject prefab;

    void Awake()
    {
        var go = gameObject;
        mainRoleGO = go.FindCom("MainRole");
        magicGO = go.FindCom("Magic");
        teamTable = go.FindThenScript<UITable>("Table");
        // The Hero child is the template that the table copies for each entry.
        prefab = go.FindCom("Hero");
    }

    public void UpdateWithInfo(TeamInfo info, ViewID viewID)
    {
        // With null info the panel is left exactly as it was.
        if (info != null)
        {
            // Reuses the head icon component on MainRole if there is one, and adds one if there is
            // not.
            var icon = mainRoleGO.ReuseOrAdd<PartRoleHeadIcon>();
            var player = info.player;
            if (player == null)
            {
                // A team without a player is logged as a data error and shows the unknown head,
                // but the magic slot and heroes are still filled.
                GameDebug.LogError("player is null,data error");
                icon.ShowUnKnowSprite(true);
            }
            else
            {
                icon.SetData(player.templeteId, player.heroId, player.qualityId, player.level, true, String.Empty, EStarSizeType.STAR_MIDDLE2, ViewID.Invaild);
            }
            if (info.HideByRule)
            {
                MagicPart.ShowUnknowMagic(magicGO, "icon", "GeZi_Kuang", "Level/Label", "Sprite");
                // Four null entries make the table build four slots, and each slot gets the
                // unknown sprite whatever the real team size is.
                var list = new List<object>(4);
                for (int i = 0; i < 4; i++)
                {
                    list.Add(null);
                }
                teamTable.UpdateContainer(list, 4, prefab, (object data, PartRoleHeadIcon icon1) =>
                {
                    icon1.ShowUnKnowSprite(true);
                });
            }
            else
            {
                MagicPart.UpdateMagicPartWithMagicModelID(info.enemyMagicModelId, info.magicLevel, magicGO, "icon", "GeZi_Kuang", "Level/Label");
                // The row count comes from info.heros.Count, so an empty hero list gives an empty
                // table.
                teamTable.UpdateContainer(info.heros, info.heros.Count, prefab, (HeroData data, PartRoleHeadIcon icon1) =>
                {
                    icon1.SetData(data, false, EStarSizeType.STAR_MIDDLE2, ViewID.Invaild);
                });
            }
        }
    }
}
