/*
 * Keeps the streaming-asset path in one static instance that is built when the class is first
 * used. The static getters read that instance. Reset recomputes the working path and adds a
 * trailing separator if it lacks one, while the origin path keeps the value set at construction.
 */
using UnityEngine;
using System.IO;
namespace GameFramework
{
    public class PlatformInfo	//平台信息
	{
		private string m_StreamingAssetPath;
		private string m_OriginStreamingAssetPath;
        // 设备信息
		#region 设备信息管理
		private static PlatformInfo m_PlatformInfo = new PlatformInfo();
		public PlatformInfo ()
		{
			InitStreamingAssetPath();
			m_StreamingAssetPath = GetDefaultPath();
			m_OriginStreamingAssetPath= GetDefaultPath();
		}

		public static void Reset ()
		{
			m_PlatformInfo.ResetStreamingAssetPath();
		}
		
		void InitStreamingAssetPath()
		{
			m_StreamingAssetPath = GetDefaultPath();
		}

		public void ResetStreamingAssetPath ()
		{					
			m_StreamingAssetPath = GetDefaultPath();
		    // A separator is added only if the last character differs from it; where the separator
		    // is '/', the default path already ends with one and nothing is added.
		    if (m_StreamingAssetPath [m_StreamingAssetPath.Length - 1] != Path.DirectorySeparatorChar) {
				m_StreamingAssetPath = m_StreamingAssetPath + Path.DirectorySeparatorChar;
			}						
		}
		
		public static	string GetStreamingAssetPath()
		{
			return PlatformInfo.m_PlatformInfo.m_StreamingAssetPath;
		}

		public static string GetOriginStreamingAssetPath()
		{
			return PlatformInfo.m_PlatformInfo.m_OriginStreamingAssetPath;
		}

		public static string GetTmpStreamingAssetPath()
		{
			return string.Empty;
		}
		static string	GetDefaultPath ()
		{								
            // The suffix is joined directly onto Application.dataPath, with no separator between
            // them.
            string defaultPath = Application.dataPath + "!assets/";
			return defaultPath;
		}
		#endregion		
	}
}
