/*
 * Looks up a copy's stage config for a round, keyed by the copy id as a string. One method hands
 * it to the camera and background music; the other hands it, with the copy config, to BattleInfo.
 */
using CONFIG_battle;
using GameFramework;

namespace battle
{
	public class StageControl
	{
		public static void ChangeStageCamera(int copyId, int round)
		{
			var stage = BattleStageProperty.Instance.Get(copyId.ToString(), round);
			// A missing stage is only logged: CameraMgr still receives the null, and the music is
			// skipped.
			if (stage == null)
			{
				GameDebug.LogError("StageControl stage 配置为空，copyId: " + copyId + " round: " + round);
			}
			if (CameraMgr.Instance != null)
			{
				CameraMgr.Instance.SetData(stage);
			}

			if (SoundManager.Instance != null && stage != null)
			{
				SoundManager.Instance.PlayBgSound(AppConst.SoundRootPath + stage.BGM);
			}
		}

		public static void ChangeStageConfig(int copyId, int round)
		{
			var stage = BattleStageProperty.Instance.Get(copyId.ToString(), round);
			var copyCfg = CopyCfgHelper.Instance.GetCopyCfg(copyId);
			BattleInfo.Instance.InitBattleInfo(stage, copyCfg);
		}
	}
}
