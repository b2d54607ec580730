/*
 * Picks one sound file from the step's male and female paths, prefixes it with
 * AppConst.SoundRootPath, and plays it through SoundManager by cfg.soundType: background, effect,
 * single voice or multi voice. It does not wait for the sound, and every path returns true,
 * including when no file is chosen.
 */
using UnityEngine;
using GameFramework;
class PlotPlaySoundHandler : PlotEventHandler
{
    public PlotPlaySoundHandler(PlotEventContainer container) : base(container) { }

    public override bool ExecutePlot(PlotCfg cfg)
    {
        string soundManPath = cfg.soundManPath;
        string soundWomanPath = cfg.soundWomanPath;
        string tempFilePath = null;
        BattleCommon.ePlayerType playType = cfg.playType;
        eSoundType soundType = cfg.soundType;
        if (soundType == eSoundType.Role_Voice_Single || soundType == eSoundType.Role_Voice_Mutli)
        {
            // For the player's voice, the path follows the main role's sex with no fallback. For
            // example, a female role with only soundManPath set plays nothing; a null main role or
            // sex None also plays nothing.
            if (playType == BattleCommon.ePlayerType.Player)
            {
                var mainRole = NSGameData.GameData.MainRole;
                if (mainRole == null) return true;
                eSex gender = mainRole.Sex;
                if (gender == eSex.None) return true;
                if (gender == eSex.men && !string.IsNullOrEmpty(soundManPath))
                {
                    tempFilePath = soundManPath;
                }
                else if (gender == eSex.women && !string.IsNullOrEmpty(soundWomanPath))
                {
                    tempFilePath = soundWomanPath;
                }
            }
            else if (!string.IsNullOrEmpty(soundManPath))
            {
                tempFilePath = soundManPath;
            }
            else if (!string.IsNullOrEmpty(soundWomanPath))
            {
                tempFilePath = soundWomanPath;
            }
        }
        else if (!string.IsNullOrEmpty(soundManPath))
        {
            tempFilePath = soundManPath;
        }
        else if (!string.IsNullOrEmpty(soundWomanPath))
        {
            tempFilePath = soundWomanPath;
        }

        if (string.IsNullOrEmpty(tempFilePath)) return true;

        tempFilePath = AppConst.SoundRootPath + tempFilePath;
        // The two voice types differ only in the priority passed to PlayVoiceSound; a soundType
        // matching none of the four branches plays nothing.
        if (soundType == eSoundType.Bg_Sound)
        {
            SoundManager.Instance.PlayBgSound(tempFilePath);
        }
        else if (soundType == eSoundType.Effect_Sound)
        {
            SoundManager.Instance.PlayEffectSound(tempFilePath);
        }
        else if (soundType == eSoundType.Role_Voice_Single)
        {
            SoundManager.Instance.PlayVoiceSound(tempFilePath, CONFIG_Sound.SoundPriority.SoundType.MM_OR_PLOT_SOUND);
        }
        else if (soundType == eSoundType.Role_Voice_Mutli)
        {
            SoundManager.Instance.PlayVoiceSound(tempFilePath, CONFIG_Sound.SoundPriority.SoundType.PLOT_SOUND_MUTLI);
        }
        return true;
    }

    public override int GetActionType()
    {
        return (int)eActionType.PlaySound;
    }
}
