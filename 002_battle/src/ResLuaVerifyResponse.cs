/*
 * Response data that pairs with ResLuaVerifyRequest. It holds a result flag, a main and a backup
 * download path, an MD5 string, a 64-bit download size and a file name. Each is a get/set property
 * over a private field with no checks, and each starts as false, null or 0 until set.
 */
using System;

public class ResLuaVerifyResponse
{
    private Boolean result;
    private String downloadPath;
    private String backupDownloadPath;
    private String md5Value;
    private Int64 downloadSize;
    private String fileName;

    public Boolean Result
    {
        get { return result; }
        set { result = value; }
    }
    public String DownloadPath
    {
        get { return downloadPath; }
        set { downloadPath = value; }
    }
    public String BackupDownloadPath
    {
        get { return backupDownloadPath; }
        set { backupDownloadPath = value; }
    }
    public String Md5Value
    {
        get { return md5Value; }
        set { md5Value = value; }
    }
    public Int64 DownloadSize
    {
        get { return downloadSize; }
        set { downloadSize = value; }
    }
    public String FileName
    {
        get { return fileName; }
        set { fileName = value; }
    }
}
