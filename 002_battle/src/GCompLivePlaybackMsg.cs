/*
 * Draws one live-playback message: a clock-time label plus either a single fight line or a table
 * of up to three fight rows. UpdateView chooses the layout from the number of personal records.
 * SetOneMsg and SetMultiMsg switch between the "One" object and the "Table" object, and both fill
 * their slots through SetAnItem, which hides any slot it is given null for. Init must run first,
 * since it binds the label, the three table slots and both containers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GameFramework;

public class GCompLivePlaybackMsg : UnityEngine.MonoBehaviour
{
    UILabel labelTime;
    UnityEngine.GameObject table;
    UnityEngine.GameObject anItem;
    
    /// <summary>
    /// Holds the three fixed slots Item0 to Item2; records past the third are never drawn.
    /// </summary>
    List<UnityEngine.GameObject> itemList = new List<UnityEngine.GameObject>();
    /// <summary>
    /// A hex colour used inside the label's [rrggbb]...[-] colour markup for player names.
    /// </summary>
    string cGreen = "15f017";

    public void Init()
    {
        labelTime = this.gameObject.FindCom("Time").GetComponent<UILabel>();
        for (int i = 0; i < 3; i++)
        {
            itemList.Add(this.gameObject.FindCom("Table/Item" + i));
        }
        table = this.gameObject.FindCom("Table");
        anItem = this.gameObject.FindCom("One");
    }

    public void UpdateView(GCompFightingRecord msgInfo)
    {
        DateTime dtFrom = TimeUtil.GetDateByStamp(msgInfo.Time);
        // D2 pads each part to two digits, so a time of 9 h 5 min 3 s reads "09:05:03".
        labelTime.text = string.Format("{0:D2}:{1:D2}:{2:D2}", dtFrom.Hour, dtFrom.Minute, dtFrom.Second);
        // Only exactly one record uses the single layout. Zero records go down the table path,
        // where every slot is hidden.
        if (msgInfo.PersonalFightingRecords.Count == 1)
            SetOneMsg(msgInfo.PersonalFightingRecords[0]);
        else
            SetMultiMsg(msgInfo.PersonalFightingRecords);
    }

    void SetOneMsg(GCompPersonalFightingRecord record)
    {
        anItem.gameObject.SetActive(true);
        table.gameObject.SetActive(false);
        SetAnItem(anItem,record);
    }

    void SetMultiMsg(List<GCompPersonalFightingRecord> recordList)
    {
        anItem.gameObject.SetActive(false);
        table.gameObject.SetActive(true);
        for (int i = 0; i < itemList.Count; i++)
        {
            // Slots past the record count are hidden by passing null. This clears slots left over
            // from an earlier message when the same item is reused for another row.
            if (i>=recordList.Count)
            {
                SetAnItem(itemList[i] ,null);
            }
            else
            {
                SetAnItem(itemList[i] , recordList[i]);
            }
        }
    }

    void SetAnItem(UnityEngine.GameObject anItem, GCompPersonalFightingRecord record)
    {
        if (record == null)
        {
            anItem.SetActive(false);
            return;
        }
        anItem.SetActive(true);
        // The labels are looked up on every call rather than cached, so the same method works for
        // the single item and for each table slot.
        UILabel labelFighting = anItem.FindCom("Fighting").GetComponent<UILabel>();
        UILabel labelCurrentStreak = anItem.FindCom("CurrentStreak").GetComponent<UILabel>();
        UILabel labelPersonalPoint = anItem.FindCom("PersonalPoint").GetComponent<UILabel>();
        UILabel labelGroupPoint = anItem.FindCom("GroupPoint").GetComponent<UILabel>();
        string battleResult = string.Empty;
        // The result word comes from text config. A result other than Win, Lose or Draw leaves it
        // empty.
        switch (record.BattleResult)
        {
            case GCompBattleResult.Win:
                battleResult = CodeChineseHelper.instance.GetCfg("523").Text;
                break;
            case GCompBattleResult.Lose:
                battleResult = CodeChineseHelper.instance.GetCfg("524").Text;
                break;
            case GCompBattleResult.Draw:
                battleResult = CodeChineseHelper.instance.GetCfg("525").Text;
                break;
        }
        // Produces "[15f017]attacker[-] result [15f017]defender[-]", which colours both names
        // green and leaves the result word in the label's own colour.
        labelFighting.text = string.Format("[{0}]{1}[-] {2} [{3}]{4}[-]", cGreen, record.OffendName, battleResult, cGreen, record.DefendName);
        labelCurrentStreak.text = record.ContinueWin.ToString();
        labelPersonalPoint.text = record.PersonalScore.ToString();
        labelGroupPoint.text = record.GroupScore.ToString();
    }
} 
