/*
 * Logout entry point that only passes its callback to DoOnceNull.
 */
using UnityEngine;
using LuaInterface;
using Common;

namespace Common
{
	public class LogoutLogic
	{
		public LogoutLogic()
		{
		}
		
		public static void UserLogout(System.Action afterLogoutMsgSent)
		{
			afterLogoutMsgSent.DoOnceNull();
		}
	}
}
