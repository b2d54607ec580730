/*
 * Fills one row of the friend ranking list from a ranking message: head icon and frame, name,
 * floor texts, rank, a marker for the player's own row, the magic display and up to five hero
 * slots. Awake collects the hero slot objects once and hides them. UpdateItem hides every slot
 * again and then shows one slot per hero entry in order, so a row reused for another player does
 * not keep the previous player's heroes.
 */
using NSGameData;
using UnityEngine;
using System.Collections.Generic;
using BattleTowerServer;
using Magic;

public class BattleTowerFriendItem : MonoBehaviour
{
    const int NUM = 5;
    /// <summary>
    /// Format strings read once from text config when the class is first used, and shared by every
    /// row.
    /// </summary>
    private static string STR_FLOOR = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("348").Text;
    private static string STR = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("349").Text;
    GameObject isMyGo;
    UILabel labelRank;

    GameObject headGo;
    UISprite quality;
    UILabel labelName;
    UILabel labelFloor;

    GameObject magicGo;

    UILabel labelDesc;

    readonly List<UIBattleTowerHeroItem> heroItems = new List<UIBattleTowerHeroItem>();


    
    void Awake()
    {
        var gameObject = this.gameObject;
        isMyGo = gameObject.FindCom("ZiJi");
        labelRank = gameObject.FindThenScript<UILabel>("LabelRank");
        headGo = gameObject.FindCom("Head/Icon");
        quality = gameObject.FindThenScript<UISprite>("Head/Quality");
        labelName = gameObject.FindThenScript<UILabel>("Label");
        labelFloor = gameObject.FindThenScript<UILabel>("Label2");
        labelDesc = gameObject.FindThenScript<UILabel>("Label3");
        magicGo = gameObject.FindCom("Magic");
        for (int i = 0; i < NUM; i++)
        {
            // Missing slots are skipped, so heroItems can hold fewer than NUM entries, and its
            // indices then stop matching the Head numbers.
            var heroGo=gameObject.FindCom("Tabel/Head" + i);
            if (heroGo == null) { continue; }
            var item= heroGo.ReuseOrAdd<UIBattleTowerHeroItem>();
            heroItems.Add(item);
            heroGo.SetActive(false);
        }
    }


    private void UpdateMagic(IRankingRoleInfoMsg infoMsg)
    {
        int magic = 0;
        // When magicIcon does not parse as an integer, magic stays 0 and is passed on as the id.
        int.TryParse(infoMsg.magicIcon, out magic);
        MagicPart.UpdateMagicPartWithDefaultID(magic,infoMsg.magicLevel,magicGo);
    }

    public void UpdateItem(IRankingRoleInfoMsg infoMsg, ViewID viewID)
    {
        GameUtil.LoadIconFromHeadCfg(headGo, infoMsg.headIcon, viewID);

        labelName.text = infoMsg.name;
        labelFloor.text = string.Format(STR_FLOOR, infoMsg.highestFloor);
        // The format receives highestFloor - 2 and highestFloor; for example, a highestFloor of 10
        // fills in 8 and 10.
        labelDesc.text = string.Format(STR, infoMsg.highestFloor - 2, infoMsg.highestFloor);// 已经超越了

        isMyGo.SetActive(infoMsg.isMyself);
        labelRank.text = infoMsg.rankIndex.ToString();

        UpdateMagic(infoMsg);
        foreach (var heroItem in heroItems)
        {
            if (heroItem) { heroItem.gameObject.SetActive(false); }
        }
        var index = 0;
        // Heroes map to slots by position. A null entry keeps its slot hidden but still uses up an
        // index.
        foreach (var item in infoMsg.RankingHeroInfoMsgList)
        {
            var obj = heroItems[index];
            if (obj && item != null)
            {
                obj.gameObject.SetActive(true);
                obj.UpdateItem(item);
            }
            index++;
        }

        // An empty frame name leaves the previous frame on the sprite.
        if (!string.IsNullOrEmpty(infoMsg.headFrame))
        {
            quality.SetHeadFrameImage(infoMsg.headFrame);
        }
    }
}
