/*
 * Per-model MonoBehaviour that watches two optional tasks each frame: arrival at a move target and
 * the end of a one-shot animation. It does not move the model itself. Once the model is within 0.1
 * units of the target, it cross-fades to idle and turns the model through PlotPlayMgr; once a
 * non-looping action has played through, it plays idle. Awake must cache the Animator before
 * SetPlayAction is called.
 */
using System;
using UnityEngine;

public class RoleActionCheck : MonoBehaviour
{
	public RoleActionCheck()
	{ }

	private bool m_bMove;
	private Vector3 m_desPosition;
	private bool m_bPlayAction;
	private string m_curActionName;
	private bool m_bPlotEndMove;
	private eDirection modelDictionary;
	private Animator m_animator;

	/// <summary>
	/// Arms the arrival check. The direction decides the final turn: Right gives -90 degrees and
	/// any other value gives 90.
	/// </summary>
	public void SetMoveDesPosition(Vector3 desPosition, eDirection mModelDictionary, bool bPlotEndMove = false)
	{
		m_desPosition = desPosition;
		m_bMove = true;
		m_bPlotEndMove = bPlotEndMove;
		modelDictionary = mModelDictionary;
	}

	void Awake()
	{
		m_animator = gameObject.GetComponent<Animator>();
	}

	/// <summary>
	/// Plays the state at once. With bPlayAction false, only the play happens and Update does not
	/// watch for its end.
	/// </summary>
	public void SetPlayAction(string actionName, bool bPlayAction = false)
	{
		m_curActionName = actionName;
		m_bPlayAction = bPlayAction;
		m_animator.Play(actionName);
	}

	void Update()
	{
		if (m_bMove)
		{
			CheckPosition();
		}

		if (m_bPlayAction)
		{
			// idle and run are treated as looping, so watching stops immediately for them.
			if (m_curActionName.Equals("idle") || m_curActionName.Equals("run"))
			{
				m_bPlayAction = false;
				return;
			}
			//动画播放完毕，切换idle状态
			var currect = m_animator.GetCurrentAnimatorStateInfo(0);
			// Only layer 0 is checked. While the state is not yet current, for example during a
			// transition, nothing happens and the check repeats next frame.
			if (currect.IsName(m_curActionName))
			{
				if (currect.loop) return;

				// normalizedTime counts completed passes, so a value above 1.0 means one full play
				// has finished.
				if (currect.normalizedTime > 1.0f)
				{
					m_bPlayAction = false;
					m_animator.Play("idle");
				}
			}
		}
	}

	void CheckPosition()
	{
		// Arrival is the only exit. If the model never comes within 0.1 units, this check runs
		// every frame.
		if (Vector3.Distance(transform.position, m_desPosition) < 0.1f)
		{
			m_animator.CrossFade("idle", 0.2f);
			if (modelDictionary == eDirection.Right)
			{
				PlotPlayMgr.instance.RotateRoleFace(gameObject, -90f);
			}
			else
			{
				PlotPlayMgr.instance.RotateRoleFace(gameObject, 90f);
			}
			m_bMove = false;
		}
	}
}
