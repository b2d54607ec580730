/*
 * Records, per copy info id, the highest difficulty whose unlock animation has already played, so
 * a card's unlock effect runs once per user. The dictionary is loaded from PlayerPrefs when the
 * singleton is built. It is rewritten in full whenever ShowEffect adds or raises an entry. The
 * stored text lists id_diff pairs, each ending in a semicolon, for example "101_2;102_1;".
 */
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class PVETrialScLockEffect
{
    
    private Dictionary<int, int> effectDict;
    
    public static PVETrialScLockEffect Instance
    {
        
        get
        {
            return SingletonPool.Get<PVETrialScLockEffect>();
        }
    }
    
    public PVETrialScLockEffect()
    {
        this.effectDict = new Dictionary<int, int>();
        ParseValue();
    }
    
    /// <summary>
    /// A recorded difficulty covers every lower one. With 101 stored at 3, diffs 1 to 3 count as
    /// shown and 4 does not. An unrecorded id is never shown.
    /// </summary>
    public bool IsLockEffectShowed(int copyInfoId, int diff)
    {
        if (this.effectDict.ContainsKey(copyInfoId))
        {
            int shownDiff = this.effectDict[copyInfoId];
            return diff <= shownDiff;
        }
        
        return false;
    }
    
    /// <summary>
    /// Only adds or raises an entry, so a lower diff after a higher one leaves the dictionary and
    /// PlayerPrefs unchanged.
    /// </summary>
    public void ShowEffect(int copyInfoId, int diff)
    {
        if (this.effectDict.ContainsKey(copyInfoId))
        {
            if (this.effectDict[copyInfoId] < diff)
            {
                this.effectDict[copyInfoId] = diff;
                Write();
            }
        }
        else
        {
            this.effectDict.Add(copyInfoId, diff);
            Write();
        }
    }
    
    private string GetKey()
    {
        return string.Format("{0}_{1}", NSGameData.GameData.MainRole.UserId, "PVETrialScLockEffect");
    }
    
    private string GetValue()
    {
        string text = string.Empty;
        foreach (KeyValuePair<int, int> keyValuePair in this.effectDict)
        {
            text += string.Format("{0}_{1};", keyValuePair.Key, keyValuePair.Value);
        }
        
        return text;
    }
    
    private void Write()
    {
        UnityEngine.PlayerPrefs.SetString(GetKey(), GetValue());
    }
    
    private string Read()
    {
        return UnityEngine.PlayerPrefs.GetString(GetKey());
    }
    
    private void ParseValue()
    {
        string text = Read();
        if (string.IsNullOrEmpty(text))
        {
            return;
        }
        
        string[] entries = text.Split(';');
        for (int i = 0; i < entries.Length; i++)
        {
            // Skips the empty piece after the trailing semicolon.
            if (string.IsNullOrEmpty(entries[i]))
            {
                continue;
            }
            
            string[] pair = entries[i].Split('_');
            this.effectDict.AddOrSetKV(int.Parse(pair[0]), int.Parse(pair[1]));
        }
    }
}
