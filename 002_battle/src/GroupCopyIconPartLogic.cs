/*
 * Controls one stage icon on the group-copy map through a StagePartView. InitView creates the part
 * view and Close releases it, so the other calls work only between them. UpdateView loads the
 * target level's records and sets the stage state to current, passed or not passed. It then sets
 * icon images, the boss image, the big-boss layout, the buff label, the progress, the stars and
 * the gray state. Clicks show a tip for stages that are not open or already passed, and open the
 * details view otherwise.
 */
using GameFramework;
using UnityEngine;

public class GroupCopyIconPartLogic
{
	private StagePartView partView;
	private CopyCfg m_TargetCopyCfg;
	private CopyCfg m_CurrentCopyCfg;
	private TagCopyLevelRecord m_CopyLevelRecord;
    private GroupCopyLevelRecord m_BuffRecord;

	/// <summary>
	/// Set by SetStageState; the icon images, the animation, the click response and
	/// partView.UpdateView all read it, so it must be set before they run.
	/// </summary>
	private StageState m_StageState = StageState.NONE;
	public void Close()
	{
		partView.Close();
		m_StageState = StageState.NONE;
		partView = null;
	}

	public void InitView()
	{
		partView = new StagePartView();
		if (!partView.Init())
			return;
	}

	public GameObject GetViewRoot()
	{
		return partView.GetViewRoot();
	}

	public void SetActive(bool active)
	{
		partView.SetActive(active);
	}

	public void UpdateView(CopyCfg targetCopyCfg, CopyCfg currentCopyCfg, bool gray)
	{
		// Either config being null leaves the previous state and view unchanged.
		if (targetCopyCfg == null || currentCopyCfg == null)
			return;

		m_TargetCopyCfg = targetCopyCfg;
		m_CurrentCopyCfg = currentCopyCfg;
		m_CopyLevelRecord = CopyDataMgr.Instance.GetCopyLevelRecordByLevelID(targetCopyCfg.levelID);

        // The buff record is looked up with the level id as a string, and may be null.
        m_BuffRecord = GroupCopyLevelRecordHolder.Instance.getRecord(m_TargetCopyCfg.levelID.ToString());

		SetStageState();

		// A gray icon gets no click action and no current-stage animation.
		if (!gray)
		{
			SetEventDelegate();
			SetCurrentStageAnimation();
		}
		// Progress is shown only on the stage the player is currently on.
		if (targetCopyCfg.levelID == currentCopyCfg.levelID)
        {
            SetProgress();
        }
		SetUpAndDownIconRes();
		SetBossImage();
		SetBigBossState();
        SetBuffValue();
        SetStarState();

		partView.UpdateView(m_TargetCopyCfg, m_StageState);
        // A Process of exactly 1 forces the icon gray whatever gray was passed in.
        partView.SetGray((m_BuffRecord != null && m_BuffRecord.Process == 1) ? true : gray);
	}

	private void SetEventDelegate()
	{
        partView.SetUpIconDelegate(SetClickCallback);
	}



	public void SetCurrentStageAnimation()
	{
		partView.SetCurrentStageAnimation(m_StageState == StageState.CURRENT);
	}

	private void SetStageState()
	{
		// The current stage wins even when its record shows it as cleared. A Process of 1 or more
		// marks any other stage as passed, and a missing record counts as not passed.
		if (m_TargetCopyCfg.levelID == m_CurrentCopyCfg.levelID)
		{
			m_StageState = StageState.CURRENT;
			return;
		}
		if (m_BuffRecord != null && m_BuffRecord.Process>=1)
		{
			m_StageState = StageState.PASS;
			return;
		}
		m_StageState = StageState.NO_PASS;
	}
    
	private void SetUpAndDownIconRes()
	{
		string downIconImage = CommonConst.COPY_STAGE_DOWN_NOPASS_IMAGE;
		string upIconImage = null;
		// Subtype 3 takes the big-boss top image and subtype 2 the small-boss one; other subtypes
		// leave the top image null.
		if (m_TargetCopyCfg.subtype == 3)
		{
			upIconImage = CommonConst.COPY_STAGE_UP_BIGBOSS_IMAGE;
		}
		else if (m_TargetCopyCfg.subtype == 2)
		{
			upIconImage = CommonConst.COPY_STAGE_UP_SMALLBOSS_IMAGE;
		}


		// Subtypes 2 and 3 both use the big-boss bottom image; any other subtype keeps the no-pass
		// bottom image.
		if (m_TargetCopyCfg.subtype == 3 || m_TargetCopyCfg.subtype == 2)
		{
			downIconImage = CommonConst.COPY_STAGE_DOWN_BIGBOSS_IMAGE;
		}else
		{
			if (m_StageState == StageState.NO_OPEN || m_StageState == StageState.NO_PASS)
			{
				downIconImage = CommonConst.COPY_STAGE_DOWN_NOPASS_IMAGE;
			}
			if (m_StageState == StageState.PASS)
			{
				downIconImage = CommonConst.COPY_STAGE_DOWN_NOPASS_IMAGE;
			}
		}
		partView.SetDownAndUpIconRes(downIconImage, upIconImage, m_StageState);
	}

	private void SetStarState()
	{
        // Stars are turned off with a count of 0 for each stage.
        partView.SetStarState(false, 0);
    }

    private void SetBossImage()
	{
		if (string.IsNullOrEmpty(m_TargetCopyCfg.eliteLevelIcon))
			return;
		partView.SetBossImage(m_TargetCopyCfg.eliteLevelIcon);
	}

	private void SetBigBossState()
	{
		// Only subtype 3 takes the big-boss position.
		partView.RefreshPosition(m_TargetCopyCfg.subtype == 3 );
	}

	private void SetBuffValue()
	{
        // The buff label appears only when a record exists, its buff value is positive and the
        // stage is not cleared; for example a buff of 20 shows text "579" followed by "20%".
        if (m_BuffRecord!=null &&m_BuffRecord.GetBuffValue>0 && m_BuffRecord.Process<1)
		{
            var value = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("579").Text + m_BuffRecord.GetBuffValue + "%";

            partView.SetBuffValue(value);
		}
	}

    private void SetProgress()
    {
        if(m_BuffRecord!=null && m_BuffRecord.Process<1)
        {
            // Process below 1 is passed to the part view as a float fraction.
            partView.SetCopyProgress((float)m_BuffRecord.Process);
        }
    }



    public void SetClickCallback()
    {
        // Stages that are not open or not passed show tip "584", passed stages show tip "585", and
        // any other state opens the details view for the target config.
        if(m_StageState == StageState.NO_OPEN || m_StageState == StageState.NO_PASS)
        {
            UIMsgTips.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("584").Text);
            return;
        }

        if(m_StageState == StageState.PASS)
        {
            UIMsgTips.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("585").Text);
            return;
        }

        GroupCopyDetailsLogic.ShowView(m_TargetCopyCfg);
    }
}
