/*
 * Fills one battle tower ranking row with the player's head, name, floor text, magic icon, head
 * frame and a row of hero slots. Awake caches the child widgets, collects up to five hero slot
 * components and hides each one. UpdateItem then writes a ranking message into those widgets. It
 * hides every slot first and shows one again for each hero, so heroes from an earlier message do
 * not stay on screen.
 */
using UnityEngine;
using System.Collections.Generic;
using Magic;

public class BattleTowerStrategyItem : MonoBehaviour
{
    private const int NUM = 5;

    /// <summary>
    /// The format string is read once, when the class is first used, and it receives two floor
    /// numbers.
    /// </summary>
    private static string STR = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("349").Text;
    private GameObject headGo;
    private UILabel labelName;
    private GameObject magicGo;
    private UILabel labelDesc;
    private UISprite quality;
    private List<UIBattleTowerHeroItem> heroItems = new List<UIBattleTowerHeroItem>();

    void Awake()
    {
        headGo = gameObject.FindCom("Head/Icon");
        labelName = gameObject.FindThenScript<UILabel>("Label");
        magicGo = gameObject.FindCom("Magic");
        labelDesc = gameObject.FindThenScript<UILabel>("Label3");
        quality = gameObject.FindThenScript<UISprite>("Head/Quality");
        // Slots are looked up as Tabel/Head0 to Tabel/Head4. A missing child is skipped, so
        // heroItems can hold fewer than five entries, and its indexes then no longer match the
        // child numbers.
        for (int i = 0; i < NUM; ++i)
        {
            var go = gameObject.FindCom("Tabel/Head" + i);
            if (go == null)
            {
                continue;
            }
            var item = go.ReuseOrAdd<UIBattleTowerHeroItem>();
            heroItems.Add(item);
            go.SetActive(false);
        }
    }

    void UpdateMagic(BattleTowerServer.IRankingRoleInfoMsg infoMsg)
    {
        int magicIconId = 0;
        // An empty or unparsable icon string leaves magicIconId at 0.
        int.TryParse(infoMsg.magicIcon, out magicIconId);
        MagicPart.UpdateMagicPartWithDefaultID(magicIconId, infoMsg.magicLevel, magicGo, "icon", "GeZi", "Level");
    }

    public void UpdateItem(BattleTowerServer.IRankingRoleInfoMsg infoMsg, ViewID viewID)
    {
        GameUtil.LoadIconFromHeadCfg(headGo, infoMsg.headIcon, viewID);
        labelName.text = infoMsg.name;
        // Shows a range of floors ending at the best one: a highestFloor of 12 gives 10 and 12.
        labelDesc.text = string.Format(STR, infoMsg.highestFloor - 2, infoMsg.highestFloor);
        UpdateMagic(infoMsg);

        foreach (var slot in heroItems)
        {
            if (slot)
            {
                slot.gameObject.SetActive(false);
            }
        }
        var index = 0;
        // Heroes fill the slots in list order, and the list must not be longer than heroItems or
        // the indexer throws. A null hero still uses up its slot index, so that slot stays hidden.
        foreach (BattleTowerServer.IRankingHeroInfoMsg heroInfo in infoMsg.RankingHeroInfoMsgList)
        {
            var item = heroItems[index];
            if (item && heroInfo != null)
            {
                item.gameObject.SetActive(true);
                item.UpdateItem(heroInfo);
            }
            index++;
        }

        // Without a frame name, the frame sprite shown before is kept.
        if (!string.IsNullOrEmpty(infoMsg.headFrame))
        {
			SpriteUtil.SetHeadFrameImage(quality, infoMsg.headFrame);
        }
    }
}
