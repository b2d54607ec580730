/*
 * Pairs an update file's absolute path with its relative path as two plain get/set string
 * properties, with no checks.
 */
using UnityEngine;
using ICSharpCode.SharpZipLib.Zip;
using LitJson;

public class UpdateFileInfo
{
    public string AbsolutePath
    {
        get { return absolutePath; }
        set { absolutePath = value; }
    }

    public string RelativePath
    {
        get { return relativePath; }
        set { relativePath = value; }
    }

    private string absolutePath;
    private string relativePath;
}
