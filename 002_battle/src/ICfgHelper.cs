/*
 * Base for singleton config helpers that return rows of type U by string key, in one of two modes.
 * With isNewCsvLoad false, LoadByPath fills cfgDictionary in one go through CfgCsvHelper. With
 * isNewCsvLoad true, InitCsvIndexDic reads an index of byte ranges. ReadByKey then reads one
 * record from the config file, unmasks and parses it, and caches it on first request. Subclasses
 * set the paths and the mode, typically from their ReLoad override.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Common;
using System.Text;
public abstract class ICfgHelper<T, U> where T : new() where U : class, new()
{
    protected Dictionary<string, U> cfgDictionary = new Dictionary<string, U>();

    protected string m_ConfigPath = string.Empty;
    protected string m_IndexPath = string.Empty;
    protected string m_FullConfigPath = string.Empty;

    private Dictionary<string, U> dicCsvData = new Dictionary<string, U>();

    private Dictionary<string, CfgIndex> dicIndex;

    protected bool isNewCsvLoad = false;

    private List<U> listAllCfg;

    private List<string> fieldNames = new List<string>();

    private Action actionCancel;

    /// <summary>
    /// ReLoad is virtual and is called here, so a subclass override runs after the subclass's field
    /// initializers but before its constructor body.
    /// </summary>
    protected ICfgHelper()
    {
        ReLoad();
    }

    protected void InitConfigPath()
    {
        m_FullConfigPath = string.Format("{0}/{1}", ResourceUpdateManager.Instance.GetAssetbundleLoadPath(), m_ConfigPath.ToLower());
    }

    /// <summary>
    /// The index text holds records separated by '|' with fields separated by ','. The first record
    /// lists the field names used for parsing. Each later record is key, byte offset, byte length,
    /// line count. For example, "7,120,40,3" maps key 7 to 40 bytes at offset 120 with line count
    /// 3. If the asset is missing, the error is logged and dicIndex stays null.
    /// </summary>
    protected void InitCsvIndexDic()
    {
        TextAsset stream = AssetManager.Instance.LoadRes(m_IndexPath, typeof(TextAsset), false) as TextAsset;
        if (!stream)
        {
            Debug.LogError(string.Format("加载Index配置表错误，配置表名称:{0}", m_IndexPath));
            return;
        }
        dicIndex = new Dictionary<string, CfgIndex>();
        string text = stream.text;
        string[] array = text.Split('|');
        for (int i = 0; i < array.Length; i++)
        {
            string[] strArr = array[i].Split(',');
            if (i == 0)
            {
                for(int j =0;j<strArr.Length;j++)
                {
                    fieldNames.Add(strArr[j]);
                }
            }
            else
            {
                dicIndex.Add(strArr[0], new CfgIndex(int.Parse(strArr[1]), int.Parse(strArr[2]), int.Parse(strArr[3])));
            }
           
        }
    }
    /// <summary>
    /// Keys that are not in the index give null, and parsed rows are served from dicCsvData.
    /// Otherwise the method seeks to the record's offset and reads length bytes. Each byte is XORed
    /// with (i + seed[i % seedLength]) % 255. The seed is the key, line count, offset and length
    /// joined as decimal text. For example, key 7, line count 3, offset 120 and length 40 give the
    /// seed "7312040", so byte 9 uses (9 + '1' (49)) % 255 = 58. On any exception the error is
    /// logged and nothing is cached, so the next call retries.
    /// </summary>
    protected U ReadByKey(string key)
    {
        if (!dicIndex.ContainsKey(key))
        {
            return null;
        }
        if (dicCsvData.ContainsKey(key))
        {
            return dicCsvData[key];
        }
        CfgIndex indexInfo = dicIndex[key];
        try
        {
            DelegateExtension.DoOnceNull(actionCancel);
            FileStream fileStream = CfgHelperLua.Instance.GetFileStream(m_ConfigPath);
            fileStream.Position = indexInfo.index;
            BinaryReader read = CfgHelperLua.Instance.GetBinaryReader(m_ConfigPath, fileStream);
            byte[] binaryContent = new byte[indexInfo.length];
            byte[] binaryChars = new byte[indexInfo.length];
            read.Read(binaryContent, 0, indexInfo.length);
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.Append(key);
            stringBuilder.Append(indexInfo.lineCount);
            stringBuilder.Append(indexInfo.index);
            stringBuilder.Append(indexInfo.length);
            string skey = stringBuilder.ToString();
            byte[] asciiKey = Encoding.UTF8.GetBytes(skey);
            // This uses the character count of the seed, so the seed must be ASCII for every
            // asciiKey[] index to be valid.
            int keyLen = skey.Length;
            for (int i = 0; i < binaryContent.Length; i++)
            {
                int keyIndex = i % keyLen;
                byte bKey = (byte)((i + asciiKey[keyIndex]) % 255);
                binaryChars[i] = (byte)(binaryContent[i] ^ bKey);
            }

            // Quoted fields have their commas replaced before parsing, so a comma inside quotes
            // does not split the field.
            string strContent = Encoding.UTF8.GetString(binaryChars);
            if (strContent.Contains("\""))
            {
                strContent = DealWithComma(strContent);
            }

            var item = BeanCopyUtil.FromCsvString<U>(fieldNames, strContent);
            dicCsvData.Add(key, item);
            return item;
        }
        catch (Exception e)
        {
            Debug.LogError("加载配置表异常，异常信息：" + e);
            return null;
        }
    }

    /// <summary>
    /// Splitting on '"' puts quoted text at the odd indexes. Commas there become "/comma", and the
    /// quote marks are dropped. For example, a,"b,c",d becomes a,b/commac,d.
    /// </summary>
    protected string DealWithComma(string str)
    {
        string[] strArr = str.Split('\"');
        StringBuilder strb = new StringBuilder();
        for (int i = 0; i < strArr.Length; i++)
        {
            string tmp = strArr[i];
            if (i % 2 == 1)
            {
                tmp = tmp.Replace(",", "/comma");
            }
            strb.Append(tmp);
        }
        return strb.ToString();
    }

    virtual public void ReLoad()
    {
    }

    private static T m_Instance = default(T);
    public static T instance
    {
        get
        {
            if (m_Instance == null)
            {
                // For a value-type T, default(T) is not null, so that value is used; for a class
                // T, a new T is constructed once.
                m_Instance = (default(T) != null) ? (default(T)) : (new T());
            }
            return m_Instance;
        }
    }

    public void LoadByPath(string cfgfilename, Action callBack=null)
    {
        cfgDictionary = CfgCsvHelper.load<U>(cfgfilename,callBack);
    }

    protected virtual void Init()
    {
    }

    /// <summary>
    /// In index mode every lookup, null key included, goes through ReadByKey. In dictionary mode a
    /// null, empty or unknown key returns null.
    /// </summary>
    public U GetCfg(string key)
    {
        if (isNewCsvLoad)
        {
            return ReadByKey(key);
        }
        else
        {
            if (string.IsNullOrEmpty(key) || cfgDictionary.ContainsKey(key) == false)
            {
                return null;
            }
            return cfgDictionary[key];
        }
    }

    public List<U> GetAllCfg()
    {
        // In index mode rows are read one at a time, so no full list exists and null is returned.
        if (isNewCsvLoad)
        {
            return null;
        }
        else
        {
            return cfgDictionary.Values.ToList();
        }
        
    }

    public List<string> GetAllKey()
    {
        return cfgDictionary.Keys.ToList();
    }

    public bool ContainsKey(string key)
    {
        // In index mode a key counts as present if it is in the index, even before its row has
        // been read.
        if(isNewCsvLoad)
        {
            if (dicIndex.ContainsKey(key))
            {
                return true;
            }
            return false;
        }
        else
        {
            if (cfgDictionary.ContainsKey(key))
            {
                return true;
            }
            return false;
        }
    }

    /// <summary>
    /// Describes one record in the config file: index is its byte offset, length its byte count,
    /// and lineCount is used only to build the unmasking seed.
    /// </summary>
    struct CfgIndex
    {
        public int index;
        public int length;
        public int lineCount;

        public CfgIndex(int index, int length,int lineCount)
        {
            this.lineCount = lineCount;
            this.index = index;
            this.length = length;
        }
    }
}
