/*
 * Plain holder for the outcome of a log send: a success flag and a result string, both freely
 * settable.
 */
using UnityEngine;

/// <summary>
/// 发送日志请求返回时的状态
/// </summary>
public class SendLogResult
{
	private bool blnSuccess;
	private string result;
	public SendLogResult()
	{
		
	}
	
	public bool BlnSuccess
	{
		set
		{
			this.blnSuccess = value;
		}
		get
		{
			return this.blnSuccess;
		}
	}
	
	public string Result
	{
		set
		{
			this.result = value;
		}
		get
		{
			return this.result;
		}
	}
}
