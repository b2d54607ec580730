/*
 * Animates a renderer's texture by rewriting its UV offset each frame, either stepping through a
 * grid atlas of _XUnitNum by _YUnitNum cells or scrolling a single strip. Awake picks the mode and
 * cell scale, OnEnable resets playback and hides the renderer while a delay runs, and Update
 * advances time and writes the offset until a ONCE run ends.
 */
using UnityEngine;

public class IzUVAnimation : MonoBehaviour
{
	public enum PLAY_MODE
	{
		ONCE,		//只播放一次
		LOOP		//循环播放
	};

	public PLAY_MODE			_PlayMode = PLAY_MODE.ONCE;	//播放模式
	public int					_XUnitNum = 1;				//图集横向单元数量
	public int					_YUnitNum = 1;				//图集纵向单元数量
	public float				_FramePerSecond = 10.0f;	//帧速率
	public float				_Delay = 0.0f;				//延迟时间
	public float				_OffsetPerSecond = 1.0f;	//UV偏移率
	public string				_TexturePropertyName = "_MainTex";//修改的纹理属性名

	bool						m_bGridSwitch = false;		//是否播放图集
	Vector2						m_vec2UVScale;				//每格图片的UV尺寸
	Vector2						m_vec2UVOffset;				//UV偏移
	bool						m_bFinish = false;			//播放结束标识
	int							m_iFrameCount = 0;			//帧数量(图集)
	float						m_fFrameIntervalTime = 0.0f;//帧间隔时间(图集)
	float						m_fDelayTick;				//延迟时间计时器
	float						m_fFrameTick;				//帧跳动时间计时器(图集)
	float						m_fOffsetMoveStep;			//UV偏移增量(单纹理偏移)
	Renderer					m_kRender;					//模型渲染Component

	void Awake()
	{
		m_kRender = GetComponent<Renderer>();
		m_iFrameCount = _XUnitNum * _YUnitNum;

		// Grid mode needs more than one cell on either axis; a 1x1 layout falls through to strip
		// scrolling.
		if (_XUnitNum > 1 || _YUnitNum > 1)
		{
			//播放图集
			m_bGridSwitch = true;
			m_vec2UVScale.x = 1.0f / _XUnitNum;
			m_vec2UVScale.y = 1.0f / _YUnitNum;

			if (_FramePerSecond > 0.0f)
				m_fFrameIntervalTime = 1.0f / _FramePerSecond;
			else
			{
				Debug.LogError("Invalid _FramePerSecond, use default 10");
				_FramePerSecond = 10;
				m_fFrameIntervalTime = 1.0f / _FramePerSecond;
			}

			m_kRender.material.SetTextureScale(_TexturePropertyName, m_vec2UVScale);
		}
		else
		{
			//播放单图条带
			m_bGridSwitch = false;
		}
	}

	void OnEnable()
	{
		m_vec2UVOffset = Vector2.zero;
		m_bFinish = false;
		m_fDelayTick = 0.0f;

		if (_Delay > 0)
		{
			// A negative frame tick means playback has not started, so Update's frame block stays
			// idle until the delay expires.
			m_fFrameTick = -1.0f;
			m_kRender.enabled = false;
		}
		else
		{
			m_fFrameTick = 0.0f;
			m_kRender.enabled = true;
		}

		// Strip scrolling starts one texture width left at -1 and, in ONCE mode, stops at 1, so at
		// _OffsetPerSecond 1 it runs 2 seconds.
		m_fOffsetMoveStep = -1.0f;
		m_kRender.material.SetTextureOffset(_TexturePropertyName, new Vector2(-1f, 0f));
	}

	void Update()
	{
		if (m_bFinish)
			return;		//动画结束,直接中断

		//延迟相关
		if (_Delay > 0.0f && m_fDelayTick >= 0.0f)
		{
			m_fDelayTick += Time.deltaTime;

			if (m_fDelayTick >= _Delay)
			{
				//已经达到延迟时间,开始播放动画
				m_fFrameTick = 0.0f;
				m_fDelayTick = -1.0f;
				m_kRender.enabled = true;
			}
			else
				return;
		}

		//帧动画计时器
		if (m_fFrameTick >= 0.0f)
		{
			if (m_bGridSwitch)
			{
				//播放图集
				int iPlayIndex = (int)(m_fFrameTick / m_fFrameIntervalTime);

				//判断边界
				if (iPlayIndex >= m_iFrameCount)
				{
					if (_PlayMode == PLAY_MODE.ONCE)
					{
						//播放完成,非循环模式,中断播放
						m_bFinish = true;
						// The last cell is still written below before Update stops returning early
						// for good.
						iPlayIndex = m_iFrameCount - 1;
					}
				}

				if (!m_bFinish)
				{
					//播放循环模式,取模
					iPlayIndex = iPlayIndex % m_iFrameCount;
				}

				//计算当前UV
				int iXIndex = iPlayIndex % _XUnitNum;
				int iYIndex = iPlayIndex / _XUnitNum;

				m_vec2UVOffset.x = m_vec2UVScale.x * iXIndex;
				m_vec2UVOffset.y = m_vec2UVScale.y * (_YUnitNum - iYIndex - 1);
			}
			else
			{
				//播放单图带,计算UV
				m_fOffsetMoveStep += _OffsetPerSecond * Time.deltaTime;

				if (_PlayMode == PLAY_MODE.ONCE)
				{
					//判断播放结束
					if (m_fOffsetMoveStep >= 1.0f)
					{
						m_bFinish = true;
						m_fOffsetMoveStep = 1.0f;
					}
				}

				m_vec2UVOffset.x = m_fOffsetMoveStep;
				m_vec2UVOffset.y = 0.0f;
			}

			//修改UVOffset
			m_kRender.material.SetTextureOffset(_TexturePropertyName, m_vec2UVOffset);

			//帧失效时间计数+=
			m_fFrameTick += Time.deltaTime;
		}
	}
}
