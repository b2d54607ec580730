/*
 * Static file helpers for a resource-update flow: FTP download with MD5 verification, zip
 * extraction, recursive copy, move and delete of folder trees, file listing, and MD5 strings for
 * files and text. downloadFromFtp writes the file, closes it, then calls getFileMD5Value on it.
 * The recursive tree methods walk subfolders first, then files. deleteDirectory and ClearFolder
 * call each other to empty and remove a tree. Most methods log and swallow exceptions; UnzipFile
 * logs and rethrows.
 */
using System;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;
using System.Security.Cryptography;
using System.Text;
using System.Collections.Generic;
using UnityEngine;
using System.Net;

public class FilesUtil
{
    public enum CaseSensitiveSearchResult
    {
        // 完全匹配
        ExactMatch,
        // 文件路径的上层目录大小写不匹配
        DirNameFuzzy,
        // 文件名大小写不匹配
        FileNameFuzzy,
        // 文件路径的上层目录大小写不匹配及文件名大小写不匹配
        DirAndFileNameFuzzy,
        // 没有找到象的文件
        NoMatch
    }

    public static FilesUtil.CaseSensitiveSearchResult CaseSensitiveSearch(string filename)
    {
        // Starts as NoMatch, so a missing file returns NoMatch, and so does any exception caught
        // below.
        CaseSensitiveSearchResult result = CaseSensitiveSearchResult.NoMatch;
        FileInfo currFile = new FileInfo(filename);
        if (!currFile.Exists)
            return result;
        try
        {
            var dir_path = Path.GetDirectoryName(filename);
            var file_name = Path.GetFileName(filename);
            var dir = currFile.Directory;
            // Each lookup searches with the name as given. A non-empty result counts as a case
            // match for that part, and the two results pick one of the four outcomes below. If the
            // file sits in a root folder, dir.Parent is null, the exception is caught, and the
            // result stays NoMatch.
            var dirAry = Directory.GetDirectories(dir.Parent.FullName, dir.Name);
            var fileAry = Directory.GetFiles(dir_path, file_name);
            result = dirAry.Length > 0 ? (fileAry.Length > 0 ? FilesUtil.CaseSensitiveSearchResult.ExactMatch
                                                             : FilesUtil.CaseSensitiveSearchResult.FileNameFuzzy)
                                       : (fileAry.Length > 0 ? FilesUtil.CaseSensitiveSearchResult.DirNameFuzzy
                                                             : FilesUtil.CaseSensitiveSearchResult.DirAndFileNameFuzzy);
        }
        catch (Exception e)
        {
            GameDebug.LogException(e, "unexpected exception throw by CaseSensitiveSearch");
        }
        
        return result;
    }

	///从ftp下载文件
	public static string downloadFromFtp(string savePath,string ftpPath,string ftpLoginname, string ftpLoginPwd, string md5Value, Action<long> notify)
    {
        FtpWebRequest request;
		FileStream outputStream = null;
        FtpWebResponse response = null;
        Stream ftpStream = null;
		try 
		{
			createFile(savePath); //重新创建要下载的文件
			// FileMode.Create truncates whatever createFile made or left, so a repeated download
			// starts from an empty file.
			outputStream = new FileStream(savePath,FileMode.Create);

            request = (FtpWebRequest)WebRequest.Create(new Uri(ftpPath));
            request.Credentials = new NetworkCredential(ftpLoginname, ftpLoginPwd);
            request.UseBinary = true;
            request.Method = WebRequestMethods.Ftp.DownloadFile;

            response = (FtpWebResponse)request.GetResponse();
            ftpStream = response.GetResponseStream();

            long cl = response.ContentLength;
            // 2 MB (2 × 1024 × 1024) read buffer.
            int bufferSize = 2097152;
            int readCount;
            byte[] buffer = new byte[bufferSize];
            long totalSize=0;
            readCount = ftpStream.Read(buffer, 0, bufferSize);
            while (readCount > 0)
            {
                outputStream.Write(buffer, 0, readCount);
                totalSize += readCount;
                // notify gets the running total, not the chunk size. After reads of 2097152 and
                // 500 bytes it gets 2097152, then 2097652.
                notify(totalSize);
                readCount = ftpStream.Read(buffer, 0, bufferSize);
            }

			// The streams are closed before hashing so the written bytes are on disk. The finally
			// block closes them again.
			ftpStream.Close();
		    outputStream.Close();
		    response.Close();

            Debug.Log("update res 4   4");
			//校验md5
			string serverFileMD5Value = getFileMD5Value(savePath);
			// Ordinal, case-sensitive comparison. getFileMD5Value returns uppercase hex, so
			// md5Value must also be uppercase hex to match.
			if (!serverFileMD5Value.Equals(md5Value))
            {
                Debug.Log("update res 4   5");
                return CodeChineseHelper.instance.GetCfg("168").Text;
			}
		}
		catch (Exception e) 
		{
			UnityEngine.Debug.Log(e.Message);
            return CodeChineseHelper.instance.GetCfg("169").Text + e.Message;
		}
        finally
        {
            if (ftpStream != null)
                ftpStream.Close();

            if (outputStream != null)
                outputStream.Close();

            if (response != null)
                response.Close();
        }

        return null;
	}

    ///解压zip文件到指定目录
    public static void UnzipFile(string zipFilePath, string folderName, Func<string, bool> filterFunc = null)
    {
        if (!File.Exists(zipFilePath))
            throw new Exception("Can not find " + zipFilePath);

        try
        {
            // Entry names are decoded as UTF-8. The setting is static, so it stays in effect for
            // later SharpZipLib use.
            ZipStrings.CodePage = Encoding.UTF8.CodePage;
            int size = 4096;
            byte[] data = new byte[size];
            using (ZipInputStream zipStream = new ZipInputStream(File.OpenRead(zipFilePath)))
            {
                if (!Directory.Exists(folderName))
                    Directory.CreateDirectory(folderName);

                string rootPath = Path.GetFullPath(folderName);
                // The trailing separator stops a sibling such as "out2" from passing the prefix
                // check when the target is "out".
                if (!rootPath.EndsWith(Path.DirectorySeparatorChar.ToString()))
                    rootPath += Path.DirectorySeparatorChar;

                ZipEntry theEntry;
                while ((theEntry = zipStream.GetNextEntry()) != null)
                {
                    string entryFullPath = Path.GetFullPath(folderName + "/" + theEntry.Name);
                    // Any entry whose resolved path falls outside the target folder, for example
                    // through "..", is logged and skipped.
                    if (!entryFullPath.StartsWith(rootPath, StringComparison.Ordinal))
                    {
                        Debug.Log("unzip skip entry outside target folder:" + theEntry.Name);
                        continue;
                    }

                    string directoryName = Path.GetDirectoryName(theEntry.Name);
                    string fileName = Path.GetFileName(theEntry.Name);

                    // Entry folders are created even for directory-only entries, which have an
                    // empty file name and write no file.
                    if (directoryName.Length > 0)
                        Directory.CreateDirectory(folderName + "/" + directoryName);

                    if (fileName != string.Empty)
                    {
                        string filePath = folderName + "/" + theEntry.Name;
                        // filterFunc sees the path as folderName + "/" + entry name. Returning
                        // false skips that entry's data.
                        if (filterFunc != null && !filterFunc(filePath))
                            continue;

                        using (FileStream streamWriter = File.Create(filePath))
                        {
                            while (true)
                            {
                                // Reads the current entry until Read returns 0, which ends that
                                // entry.
                                size = zipStream.Read(data, 0, data.Length);
                                if (size > 0)
                                    streamWriter.Write(data, 0, size);
                                else
                                    break;
                            }
                        }
                    }
                }
            }
        }
        catch (Exception e)
        {
            Debug.Log("unzip file exception:" + e.Message);
            throw;
        }
    }

    ///将源文件拷贝到指定目录文件
    public static void copyFile(string srcPath,string tarPath,Predicate<string> filter, bool isToLower = false)
    {
        try
        {
            //判断存储目录存不存在 不存在则创建； 

            if (tarPath[tarPath.Length - 1] != Path.DirectorySeparatorChar)
                tarPath += Path.DirectorySeparatorChar;

            //创建目标文件夹（如果不存在）
            if (!Directory.Exists(tarPath)) 
                Directory.CreateDirectory(tarPath);

            //得到源目标文件下所有的文件夹        
            String[] folders = Directory.GetDirectories(srcPath);
            foreach (string folder in folders) //遍历文件中所有文件夹
            {
                //调用自己 传入这个文件夹的路径   
                string tmp = folder.Substring(srcPath.Length);
                if (isToLower)
                    tmp = tmp.ToLower();
                copyFile(folder, tarPath+tmp, filter, isToLower);
            }

            string[] files = Directory.GetFiles(srcPath); //遍历文件夹中所有文件下的文件
            // Only the files left after applying the Filter extension with the given predicate are
            // copied.
            foreach (string file in files.Filter(filter))
            {
                string fileName = Path.GetFileName(file);
                if (isToLower)
                    fileName = fileName.ToLower();
                string tarFilePath = tarPath + fileName;
                if (File.Exists(tarFilePath))
                {
                    // File.Copy without overwrite throws if the target exists, so any existing
                    // target is deleted first.
                    File.Delete(tarFilePath);
                }
                File.Copy(file, tarFilePath); //调用File类的Copy方法
            }
        }
        catch (Exception e)
        {
            // Exceptions are only logged. A failure ends the copy at this level, and the caller
            // sees no error.
            Debug.Log(e.Message);
        }
    }////copyFile

    //移动文件
    public static void moveFiles(string srcPath, string tarPath)
    {
        try
        {
            if (tarPath[tarPath.Length - 1] != Path.DirectorySeparatorChar)
                tarPath += Path.DirectorySeparatorChar;     // 加上这个路径

            //创建目标文件夹（如果不存在）
            if (!Directory.Exists(tarPath))
                Directory.CreateDirectory(tarPath);

            //得到源目标文件下所有的文件夹  
            String[] folders = Directory.GetDirectories(srcPath);
            foreach (string folder in folders) //遍历文件中所有文件夹
            {
                //调用自己 传入这个文件夹的路径   
                moveFiles(folder, tarPath + folder.Substring(srcPath.Length));
            }

            string[] files = Directory.GetFiles(srcPath); //遍历文件夹中所有文件下的文件
            foreach (string file in files)
            {
                if (Directory.Exists(file))
                {
                    moveFiles(file, tarPath + Path.GetFileName(file));
                }
                else
                {
                    string tarFilePath = tarPath + Path.GetFileName(file);
                    if (File.Exists(tarFilePath))
                    {
                        // File.Move throws if the target exists, so any existing target is deleted
                        // first.
                        File.Delete(tarFilePath);
                    }
                    File.Move(file, tarFilePath);
                }
            }
        }
        catch (System.Exception e)
        {
			Debug.Log(e.Message);
        }  
    }
	
	///获取文件md5码
	public static string getFileMD5Value(string filePath)
    {
        string md5Value=string.Empty;
        MD5CryptoServiceProvider get_md5 = new MD5CryptoServiceProvider();
        FileStream get_file = null;
		try 
		{
			// FileShare.ReadWrite lets the hash run while another handle has the file open for
			// writing.
			get_file = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
			byte[] hash_byte = get_md5.ComputeHash(get_file);
			get_file.Close();
			md5Value = System.BitConverter.ToString(hash_byte).Replace("-", string.Empty);
		}
		catch (System.Exception e) {
            Debug.Log(e.Message);
		}
       
		return md5Value;
	}

    //获取指定目录下所有文件
    public static void GetFileList(string Path, List<FileInfo> list)
    {
        DirectoryInfo theFolder = new DirectoryInfo(Path);
        foreach (FileInfo NextFile in theFolder.GetFiles())
        {
            list.Add(NextFile);
        }
        foreach (DirectoryInfo NextFolder in theFolder.GetDirectories())
        {
            GetFileList(NextFolder.FullName, list);
        }
    }
    /// <summary>
    /// Lists the whole tree, then returns the first entry in GetFileList order: a file directly in
    /// Path if there is one, otherwise the first found deeper down. Returns null when the tree
    /// holds no files.
    /// </summary>
    public static FileInfo GetFile(string Path)
    {
        List<FileInfo> fileLiat = new List<FileInfo>();
        GetFileList(Path, fileLiat);

        foreach (var current in fileLiat)
        {
            return current;
        }
        return null;
    }

    //删除文件夹
    public static void deleteDirectory(string path)
    {
        try
        {
            if (!Directory.Exists(path))
                return;
            ClearFolder(path);

            // Directory.Delete without recursion needs the folder empty, which depends on
            // ClearFolder having succeeded.
            Directory.Delete(path);
        }
        catch (Exception ex)
        {
            Debug.Log("删除文件夹出现异常:" + ex.Message);
        }
    }


    /// <summary>
    /// Empties the folder but keeps it. Subfolders go through deleteDirectory, which calls back
    /// here. An exception stops the remaining deletions at this level.
    /// </summary>
    public static void ClearFolder(string path)
    {
        try
        {
            if (!Directory.Exists(path))
                return;
            string[] subfiles = Directory.GetFiles(path);            //获取当前路径下的所有子文件  
            string[] subfolders = Directory.GetDirectories(path);    //获取当前路径下的所有子文件夹  
            foreach (string subfolder in subfolders)                //找到子文件夹里所有的文件并删除  
            {
                deleteDirectory(subfolder);
            }

            foreach (string file in subfiles)                        //找到子文件夹中所有文件并删除  
            {
                if (Directory.Exists(file))
                {
                    deleteDirectory(file);
                }
                else
                {
                    File.Delete(file);                            //删除文件 
                }
            }
        }
        catch (Exception ex)
        {
            Debug.Log("删除文件夹出现异常:" + ex.Message);
        }
    }
    
    //判断文件夹是不是空的；
    public static bool CheckIsEmpthFolder(string path)
    {
        DirectoryInfo Information = new DirectoryInfo(path);

        // Counts direct entries only. A missing path makes GetFiles throw.
        if (Information.GetFiles().GetLength(0) > 0 || Information.GetDirectories().GetLength(0) > 0)
        {
            return false;
        }
        return true;
    }

	///新建文件
	static void createFile(string file)
	{
		// Creates an empty file only when none exists; an existing file is left as it is.
		if (!File.Exists(file)) 
		{
			FileStream fs = File.Create(file);
			fs.Close();
			fs.Dispose();
		}
	}

	///移动文件到指定路径，tarPath假如指定路径下面的子文件夹不存在，会自动创建
	public static void moveFile(string srcPath,string tarPath)
	{
		FileInfo theFile = new FileInfo(tarPath);
		if (theFile.Exists) 
		{
			theFile.Delete();
		}

		checkAndCreateParentPath(tarPath);

		File.Copy(srcPath, tarPath, true);
	}

	///检查上级目录是否存在，如不存在则创建
	public static void checkAndCreateParentPath(string filePath)
	{
		var folderInfo=new FileInfo(filePath);
		//父目录路径
		var parentPath=folderInfo.DirectoryName;
		// Recurses up to the nearest existing ancestor, then creates folders on the way back. For
		// "a/b/c.txt" with only "a" present, the call for "a/b" returns, then "a/b" is created.
		if (!Directory.Exists(parentPath)) 
		{
			checkAndCreateParentPath(parentPath);
			//创建父目录
			Directory.CreateDirectory(parentPath);
		}
	}

	/** 字符串转换为md5编码,先转换utf-8,然后转换为小写 */
	public static string StrToMD5(string str)
	{
		byte[] result=Encoding.GetEncoding("UTF-8").GetBytes(str);
		MD5 md5 = new MD5CryptoServiceProvider();
		byte[] output = md5.ComputeHash(result);
		string md5Str = "";
		for (int i = 0; i < output.Length; ++i) 
		{
			// "x2" already gives lowercase hex, so the result is 32 lowercase characters, unlike
			// the uppercase output of getFileMD5Value.
			md5Str +=  output[i].ToString("x2");
		}

		//转换为小写字母
		return md5Str.ToLower();
	}
}
