/*
 * Writes an unhandled exception's stack trace to a new timestamped file under
 * Application.persistentDataPath and echoes it in red through GameDebug. Handler forwards an
 * exception only when the static instance exists, and WriteLog closes the writer after its single
 * write.
 */
using UnityEngine;
using System;
using System.IO;

namespace Common
{
	public class UnCaughtExceptionHandler
	{
	    StreamWriter fs;
        private static UnCaughtExceptionHandler instance;

        private UnCaughtExceptionHandler()
        {
            var path = Application.persistentDataPath;
			var now = DateTime.Now;
			// Fields are not zero-padded, so hour 9, minute 5, second 7 end the name in
			// "-9-5-7.LogEx.txt".
			var fileName = string.Format("/{0}-{1}-{2}-{3}-{4}-{5}.LogEx.txt",now.Year,now.Month,now.Day,now.Hour,now.Minute,now.Second);
			fs = new StreamWriter(path + fileName, false);
        }

        private void WriteLog(Exception ex)
	    {
		    var stackTrace = ex.StackTrace;
            fs.WriteLine(stackTrace);
            fs.Close();
            GameDebug.LogWithFormat(GameDebug.Color.red, "{0}", stackTrace);
	    }
        public static void Register()
		{
		}
        private static void Handler(object sender, UnhandledExceptionEventArgs args)
        {
            Exception ex = (Exception)args.ExceptionObject;
            if (instance != null)
            {
                instance.WriteLog(ex);
            }
        }
	}
}
