/*
 * Gives config rows as raw text per table path and key, caching the results. Old-style tables are
 * loaded whole through CfgCsvHelper.loadAllData. New-style tables use an index asset that gives
 * each key's byte offset, length and line count, and ReadByKey seeks to that row, unmasks only its
 * bytes and caches the text. File handles are kept open per path, and each read replaces the
 * pending close action set in GetBinaryReader, so reads close together share one open file. Header
 * lines are stored per path for GetHeaders.
 */
using UnityEngine;
using System.IO;
using System;
using System.Text;
using System.Collections.Generic;

/// <summary>
/// - Warning: 读取表的类
/// </summary>
public class CfgHelperLua
{
    /// <summary>
    /// Created lazily by Instance on first access.
    /// </summary>
    private static CfgHelperLua m_Instance;
    /// <summary>
    /// Old-style tables: for each path, every line keyed by its first column, with the header line
    /// under "key".
    /// </summary>
    private Dictionary<string, Dictionary<string, string>> dicDataOld;
    /// <summary>
    /// New-style tables: for each path, each key's location as read from the index asset.
    /// </summary>
    private Dictionary<string, Dictionary<string, CfgIndex>> dicIndexes;
    /// <summary>
    /// For each path, rows already read and unmasked, so a key is decoded only once.
    /// </summary>
    private Dictionary<string, Dictionary<string, string>> dicDataNew;
    /// <summary>
    /// For each path, the action returned by AsynUITask.Run for the pending close of that path's
    /// handles.
    /// </summary>
    private Dictionary<string, Action> dicActions;
    /// <summary>
    /// Open handles per path. GetFileStream and GetBinaryReader open them on demand, and the close
    /// action removes them.
    /// </summary>
    private Dictionary<string, FileStream> dicFileStream;
    private Dictionary<string, BinaryReader> dicBinaryReader;
    private Dictionary<string, string> dicHeaders;

    public static CfgHelperLua Instance
    {
        get
        {
            if (m_Instance == null)
            {
                m_Instance = new CfgHelperLua();
            }
            return m_Instance;
        }
    }

    public CfgHelperLua()
    {
        dicDataOld = new Dictionary<string, Dictionary<string, string>>();
        dicIndexes = new Dictionary<string, Dictionary<string, CfgIndex>>();
        dicDataNew = new Dictionary<string, Dictionary<string, string>>();
        dicActions = new Dictionary<string, Action>();
        dicFileStream = new Dictionary<string, FileStream>();
        dicBinaryReader = new Dictionary<string, BinaryReader>();
        dicHeaders = new Dictionary<string, string>();
    }

    /// <summary>
    /// 加载csv
    /// </summary>
    /// <param name="csvPath"></param>
    /// <param name="key"></param>
    /// <param name="isNewCsv"></param>
    /// <returns></returns>
    public string LoadCsv(string csvPath, string key, bool isNewCsv, string indexPath)
    {
        // The first call for a path decides which store holds it. indexPath is read only on that
        // first call. Unknown keys give an empty string.
        if (isNewCsv)
        {
            if (!dicIndexes.ContainsKey(csvPath))
            {
                Dictionary<string, CfgIndex> dicIndex = GetCsvIndexDic(csvPath, indexPath);
                // Both maps are registered together so ReadByKey can index them without checks. If
                // GetCsvIndexDic throws, neither is added, and the next call tries again.
                dicIndexes.Add(csvPath, dicIndex);
                dicDataNew.Add(csvPath, new Dictionary<string, string>());
            }

            return ReadByKey(key, csvPath);
        }
        else
        {
            if (!dicDataOld.ContainsKey(csvPath))
            {
                dicDataOld.Add(csvPath, CfgCsvHelper.loadAllData(csvPath));
                if (!dicHeaders.ContainsKey(csvPath))
                {
                    // Reads the header from the entry that loadAllData stores under "key".
                    dicHeaders.Add(csvPath, dicDataOld[csvPath]["key"]);
                }
            }

            try
            {
                if (dicDataOld[csvPath].ContainsKey(key))
                {
                    return dicDataOld[csvPath][key];
                }
            }
		    catch (System.Exception e)
		    {
                Debug.LogError(string.Concat("csvFile  " , csvPath , " don't have key " , key , "  exception  " , e));
		    }

            return string.Empty;
        }
    }

    public string GetHeaders(string csvPath)
    {
        if (dicHeaders.ContainsKey(csvPath))
        {
            return dicHeaders[csvPath];
        }
        return string.Empty;
    }

    public string GetTheWholeCsv(string csvFile)
    {
        return CfgCsvHelper.GetTheWholeCsv(csvFile);
    }

    private string InitConfigPath(string path)
    {
        string m_path = string.Empty;
        // Both candidate paths use the lower-cased name. For example, "Config/A.csv" becomes the
        // bundle load path followed by "/config/a.csv".
        m_path = string.Format("{0}/{1}", ResourceUpdateManager.Instance.GetAssetbundleLoadPath(), path.ToLower());
        // As the bundle loader does: the update folder first, else the packaged copy.
        if (!File.Exists(m_path))
            m_path = Application.streamingAssetsPath + "/" + path.ToLower();
        return m_path;
    }

    /// <summary>
    /// 读取csv文件，初始化字典
    /// </summary>
    /// <returns></returns>
    private Dictionary<string, CfgIndex> GetCsvIndexDic(string csvPath, string indexPath)
    {
        // Index rows are separated by '|' and columns by ','. The row "101,2048,96,7" gives key
        // 101 at byte 2048 with length 96 and lineCount 7. A missing asset gives an empty map, and
        // LoadCsv still caches it. A repeated key or a non-numeric field throws out of this
        // method.
        Dictionary<string, CfgIndex> dicCsvIndex = new Dictionary<string, CfgIndex>();
        TextAsset _txt = AssetManager.Instance.LoadRes(indexPath, typeof(TextAsset), false) as TextAsset;

        if (!_txt)
        {
            return dicCsvIndex;
        }

        string context = _txt.text;
        string[] contextRow = context.Split('|');
        List<string> listHeader = new List<string>();
        for (int i = 0; i < contextRow.Length; i++)
        {
            string[] contentCol = contextRow[i].Split(',');
            if (i == 0)
            {
                if (!dicHeaders.ContainsKey(csvPath))
                {
                    // The whole first row is kept as the header text for this path.
                    dicHeaders.Add(csvPath, contextRow[i]);
                }

                for (int j = 0; j < contentCol.Length; j++)
                {
                    listHeader.Add(contentCol[j]);
                }
            }
            else
            {
                //index 的格式：key,index,length,lineCount
                dicCsvIndex.Add(contentCol[0], new CfgIndex(int.Parse(contentCol[1]), int.Parse(contentCol[2]), int.Parse(contentCol[3])));
            }
        }

        return dicCsvIndex;
    }

    public FileStream GetFileStream(string csvPath)
    {
        if (!dicFileStream.ContainsKey(csvPath))
        {
            // If the file cannot be opened, File.Open throws. ReadByKey catches it and returns an
            // empty string.
            dicFileStream.Add(csvPath, File.Open(InitConfigPath(csvPath), FileMode.Open, FileAccess.Read));
        }
        return dicFileStream[csvPath];
    }

    public BinaryReader GetBinaryReader(string csvPath, FileStream fsReadCsv)
    {
        if (!dicBinaryReader.ContainsKey(csvPath))
        {
            dicBinaryReader.Add(csvPath, new BinaryReader(fsReadCsv));
        }

        //防止计时处理还没调用到,先调用一次
        if (dicActions.ContainsKey(csvPath))
        {
            dicActions[csvPath].DoOnceNull();
            dicActions[csvPath] = null;
            dicActions.Remove(csvPath);
        }

        // The scheduled action closes the reader and the stream and removes this path's three
        // entries, so the next read reopens the file.
        Action a = MultiTasks.AsynUITask.Run(5, () =>
        {
            dicActions[csvPath] = null;
            dicActions.Remove(csvPath);
            dicBinaryReader[csvPath].Close();
            dicBinaryReader[csvPath] = null;
            dicBinaryReader.Remove(csvPath);
            dicFileStream[csvPath].Close();
            dicFileStream[csvPath] = null;
            dicFileStream.Remove(csvPath);
        }, null);
        dicActions.Add(csvPath, a);

        return dicBinaryReader[csvPath];
    }

    private string ReadByKey(string key, string csvPath)
    {
        // Checked in order: key not in the index, then already decoded, then read from the file.
        if (!dicIndexes[csvPath].ContainsKey(key))
        {
            return string.Empty;
        }

        if (dicDataNew[csvPath].ContainsKey(key))
        {
            return dicDataNew[csvPath][key];
        }

        CfgIndex cfgIndex = dicIndexes[csvPath][key];
        try
        {
            FileStream fsReadCsv = GetFileStream(csvPath);
            // Sets the position on the shared stream before the reader is fetched, since the
            // reader reads from wherever the stream stands.
            fsReadCsv.Position = cfgIndex.index;

            BinaryReader br = GetBinaryReader(csvPath, fsReadCsv);
            byte[] binaryContent = new byte[cfgIndex.length];
            byte[] binaryChars = new byte[cfgIndex.length];

            br.Read(binaryContent, 0, cfgIndex.length);

            // 生成秘钥
            StringBuilder keyBuilder = new StringBuilder();
            // The key string is the row key followed by lineCount, index and length as decimal
            // text. Key "a" with lineCount 3, index 10 and length 4 gives "a3104".
            keyBuilder.Append(key);
            keyBuilder.Append(cfgIndex.lineCount);
            keyBuilder.Append(cfgIndex.index);
            keyBuilder.Append(cfgIndex.length);

            string skey = keyBuilder.ToString();
            byte[] asciiKey = System.Text.Encoding.UTF8.GetBytes(skey);
            int keyLen = skey.Length;

            // 解码
            for (int i = 0; i < binaryContent.Length; i++)
            {
                // With the key "a3104" and i = 6: n = 6 % 5 = 1, asciiKey[1] is '3' = 51, and bKey
                // = (6 + 51) % 255 = 57. Byte 6 is XORed with 57.
                int n = i % keyLen;
                byte bKey = (byte)((i + asciiKey[n])%255);
                binaryChars[i] = (byte)(binaryContent[i] ^ bKey);
            }

            string strContent = System.Text.Encoding.UTF8.GetString(binaryChars);

            if (strContent.Contains("\""))
            {
                // Commas inside quotes are kept from splitting the row.
                strContent = DealWithComma(strContent);
            }

            // Cached only after success. After an exception the empty result is not cached, so the
            // next call reads again.
            dicDataNew[csvPath].Add(key, strContent);

            return strContent;
        }
        catch (Exception e)
        {
            Debug.LogError("加载配置表异常，异常信息：" + e);
            return string.Empty;
        }
    }

    protected string DealWithComma(string str)
    {
        // Segments with odd indexes lie inside quotes. Their commas become "/comma" and the quote
        // marks are dropped. a,"b,c",d becomes a,b/commac,d.
        string[] strArray = str.Split('"');
        StringBuilder result = new StringBuilder();

        for (int i = 0; i < strArray.Length; i++)
        {
            string tmpStr = strArray[i];
            if (i % 2 == 1)
            {
                tmpStr = tmpStr.Replace(",", "/comma");
            }
            result.Append(tmpStr);
        }

        return result.ToString();
    }

    /// <summary>
    /// Byte offset and byte length of a row in the data file. lineCount is used only in building
    /// the row's key string.
    /// </summary>
    struct CfgIndex
    {
        public int index;
        public int length;

        public int lineCount;

        public CfgIndex(int index, int length, int lineCount)
        {
            this.index = index;
            this.length = length;
            this.lineCount = lineCount;
        }
    }
}
