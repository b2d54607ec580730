/*
 * Static helpers for creating and deleting directories and for reading a file's creation time and
 * size. A missing target gives back a neutral value instead of throwing.
 */
using System;
using System.IO;

namespace GameFramework
{
	public class FileOperate
	{
        public FileOperate ()
		{
        }

		public static void CreateDirectory (string path)
		{	
            // The last character is read directly, so path must not be empty; adding the separator
            // lets a path with or without a trailing separator be handled the same way.
            if (path [path.Length - 1] != Path.DirectorySeparatorChar) {
                path = path + Path.DirectorySeparatorChar;
            }

            if (!Directory.Exists (path))
                Directory.CreateDirectory (path);		
        }
		
		public static void CleanDirectory (string path)
		{
			if (path [path.Length - 1] != Path.DirectorySeparatorChar) {
				path = path + Path.DirectorySeparatorChar;
			}
			if (Directory.Exists (path)) {
				try {
					// Deletes the directory recursively; any exception is caught and dropped, so
					// the method returns normally whether or not the delete succeeded.
					Directory.Delete (path, true);
				} catch (Exception) {
				}
			}
        }
		
		public static DateTime GetFileCreateTime (string filename)
		{
			if (!File.Exists (filename)) {
				// A missing file gives default(DateTime), the year-1 value, rather than an
				// exception.
				return new DateTime ();
			}
          
            FileInfo fileInfo = new FileInfo(filename);
            return fileInfo.CreationTime;						
        }
		
		public static long GetFileSize (string filename)
		{
			if (!File.Exists (filename)) {
				// A missing file returns 0, the same result as an existing empty file.
				return 0;
			}
            FileInfo fileInfo = new FileInfo(filename);
			return fileInfo.Length;
		}
	}
}
