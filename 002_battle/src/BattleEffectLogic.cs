/*
 * Remembers, per user, whether the auto-battle effect and the x2 and x3 speed-up effects have
 * already been shown, so each is shown once. The constructor loads the three flags from one
 * PlayerPrefs string. The query methods read the in-memory flags, and each click method sets a
 * flag and writes the whole string back.
 */
using UnityEngine;

public class BattleEffectLogic
{
    private bool autoShowed;

    private bool speedUp2Showed;

    private bool speedUp3Showed;

    /// <summary>
    /// Loading happens only here, so the flags come from the key of the main role at construction
    /// time; GetKey is evaluated again on each Write.
    /// </summary>
    public BattleEffectLogic()
    {
        Parse();
    }

    public static BattleEffectLogic Instance
    {
        get { return SingletonPool.Get<BattleEffectLogic>(); }
    }

    public bool AutoBattleEffectShowed()
    {
        return autoShowed;
    }

    /// <summary>
    /// Only rates 2 and 3 have a stored flag. Rate 1 and any other value always count as already
    /// shown.
    /// </summary>
    public bool BattleSpeedUpEffectShowed(int speedUpRate)
    {
        bool showed = false;
        switch (speedUpRate)
        {
            case 1:
            {
                showed = true;
                break;
            }
            case 2:
            {
                showed = speedUp2Showed;
                break;
            }
            case 3:
            {
                showed = speedUp3Showed;
                break;
            }
            default:
            {
                showed = true;
                break;
            }
        }
        return showed;
    }

    public void ClickAutoBtn()
    {
        autoShowed = true;
        Write();
    }

    /// <summary>
    /// Rates other than 2 and 3 change nothing and write nothing.
    /// </summary>
    public void ClickSpeedUpBtn(int speedUpRate)
    {        
        switch (speedUpRate)
        {
            case 2:
            {
                speedUp2Showed = true;
                Write();
                break;
            }
            case 3:
            {
                speedUp3Showed = true;
                Write();
                break;
            }
        }
    }

    private string GetKey()
    {
        return string.Format("{0}_{1}", NSGameData.GameData.MainRole.UserId, "BattleEffectLogic");
    }

    private string GetValue()
    {
        // Flags are written as 1 or 0 in the order auto, x2, x3. For example, auto shown, x2 not
        // shown and x3 shown gives "1_0_1", the form Parse splits.
        string value = string.Format("{0}_{1}_{2}", autoShowed ? 1 : 0,speedUp2Showed ? 1 : 0, speedUp3Showed ? 1 : 0);
        return value;
    }

    private void Write()
    {
        PlayerPrefs.SetString(GetKey(), GetValue());
    }

    private string Read()
    {
        return PlayerPrefs.GetString(GetKey());
    }

    private void Parse()
    {
        string str_config = Read();

        // A missing key reads as an empty string, which leaves all three flags false.
        if (string.IsNullOrEmpty(str_config))
        {
            Default();
            return;
        }

        // Expects the three underscore-separated parts that GetValue writes; a shorter or
        // non-numeric string makes the indexing or int.Parse throw. Any part other than 1 counts
        // as false.
        string[] states_config = str_config.Split('_');
        autoShowed = int.Parse(states_config[0]) == 1 ? true : false;
        speedUp2Showed = int.Parse(states_config[1]) == 1 ? true : false;
        speedUp3Showed = int.Parse(states_config[2]) == 1 ? true : false;
    }

    private void Default()
    {
        autoShowed = false;
        speedUp2Showed = false;
        speedUp3Showed = false;
    }
}
