/// <summary>
/// Remembers, per user, the last difficulty picked on each of two trial cards, kept in PlayerPrefs.
/// The key is the main role's UserId joined to the class name. The value is both difficulties
/// joined by an underscore, for example "3_1". Each property getter rereads PlayerPrefs and each
/// setter writes both values back. Missing data resets both difficulties to 1.
/// </summary>
public class PVETrialScLastChoice
{
    
    private int trialType1LastDifficulty;
    
    private int trialType2LastDifficulty;
    
    public PVETrialScLastChoice()
    {
        DefaultValue();
    }
    
    public int TrialType1LastDifficulty
    {
        
        get
        {
            ReadChoice();
            return this.trialType1LastDifficulty;
        }
        
        set
        {
            this.trialType1LastDifficulty = value;
            WriteChoice();
        }
    }
    
    public int TrialType2LastDifficulty
    {
        
        get
        {
            ReadChoice();
            return this.trialType2LastDifficulty;
        }
        
        set
        {
            this.trialType2LastDifficulty = value;
            WriteChoice();
        }
    }
    
    /// <summary>
    /// Index 0 and 1 select the first and second card. Any other index returns 1, the same default
    /// as an unsaved choice.
    /// </summary>
    public int GetLastDifficulty(int index)
    {
        if (index == 0)
        {
            return this.TrialType1LastDifficulty;
        }
        
        if (index == 1)
        {
            return this.TrialType2LastDifficulty;
        }
        
        return 1;
    }
    
    private string GetKey()
    {
        return string.Format("{0}_{1}", NSGameData.GameData.MainRole.UserId, "PVETrialScLastChoice");
    }
    
    private string GetValue()
    {
        return string.Format("{0}_{1}", this.trialType1LastDifficulty, this.trialType2LastDifficulty);
    }
    
    private void DefaultValue()
    {
        this.trialType1LastDifficulty = 1;
        this.trialType2LastDifficulty = 1;
    }
    
    /// <summary>
    /// An empty or missing stored string falls back to the defaults.
    /// </summary>
    private void ParseValue(string val)
    {
        if (string.IsNullOrEmpty(val))
        {
            DefaultValue();
            return;
        }
        
        // Expects the form GetValue writes. A value without an underscore or with non-integer
        // parts makes this throw.
        string[] array = val.Split('_');
        this.trialType1LastDifficulty = int.Parse(array[0]);
        this.trialType2LastDifficulty = int.Parse(array[1]);
    }
    
    private void WriteChoice()
    {
        UnityEngine.PlayerPrefs.SetString(GetKey(), GetValue());
    }
    
    private void ReadChoice()
    {
        string @string = UnityEngine.PlayerPrefs.GetString(GetKey());
        ParseValue(@string);
    }
}
