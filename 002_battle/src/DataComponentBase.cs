using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Base of the data components that load one table of template rows (TemplateBase) from a binary
/// file under StreamingAssets; PreLoad loads the table.
/// File layout, little-endian: column count (int32); per column its name (length-prefixed string)
/// and type code ('u' uint32, 'i' int32, 'f' float, 's' string); row count (int32); then each row's
/// values in column order.
/// </summary>
public abstract class DataComponentBase
{
    /// <summary>
    /// Resolves table paths such as "cfg/AssistConfig" to their file.
    /// </summary>
    protected sealed class FileManager
    {
        public string GetFullPath(string path)
        {
            return Path.Combine(Application.streamingAssetsPath, path + ".bytes");
        }
    }

    protected static readonly FileManager file_manager = new FileManager();

    public abstract void PreLoad();

    /// <summary>
    /// Reads the column header of the table file and pairs each column with the template's
    /// property of that name and type: the format holds one "code:name" entry a column, separated
    /// by ',', with an empty name for a column the template does not have. A missing file logs an
    /// error and gives null.
    /// </summary>
    protected string ParseFormat(string fullPath, Type templateType)
    {
        if (!File.Exists(fullPath))
        {
            Debug.LogError("DataComponentBase: table file not found: " + fullPath);
            return null;
        }
        using (var reader = new BinaryReader(File.OpenRead(fullPath)))
        {
            int columnCount = reader.ReadInt32();
            var entries = new string[columnCount];
            for (int i = 0; i < columnCount; i++)
            {
                string name = reader.ReadString();
                char code = (char)reader.ReadByte();
                PropertyInfo prop = templateType.GetProperty(name);
                bool bound = prop != null && prop.CanWrite && prop.PropertyType == TypeOfCode(code);
                entries[i] = code + ":" + (bound ? name : string.Empty);
            }
            return string.Join(",", entries);
        }
    }

    /// <summary>
    /// Reads every row of the table at path (relative, as for file_manager) into a new list of T,
    /// filling the properties the format binds. A null format (no file) leaves list as it was.
    /// </summary>
    protected void LoadFromBinary<T>(string path, ref List<T> list, string format) where T : TemplateBase, new()
    {
        if (format == null)
        {
            return;
        }
        string[] entries = format.Length == 0 ? new string[0] : format.Split(',');
        var props = new PropertyInfo[entries.Length];
        for (int i = 0; i < entries.Length; i++)
        {
            string name = entries[i].Substring(2);
            props[i] = name.Length == 0 ? null : typeof(T).GetProperty(name);
        }

        var rows = new List<T>();
        using (var reader = new BinaryReader(File.OpenRead(file_manager.GetFullPath(path))))
        {
            int columnCount = reader.ReadInt32();
            for (int i = 0; i < columnCount; i++)
            {
                reader.ReadString();
                reader.ReadByte();
            }
            int rowCount = reader.ReadInt32();
            for (int r = 0; r < rowCount; r++)
            {
                T row = new T();
                for (int c = 0; c < entries.Length; c++)
                {
                    object value = ReadValue(reader, entries[c][0]);
                    if (props[c] != null)
                    {
                        props[c].SetValue(row, value, null);
                    }
                }
                rows.Add(row);
            }
        }
        list = rows;
    }

    static Type TypeOfCode(char code)
    {
        switch (code)
        {
            case 'u': return typeof(uint);
            case 'i': return typeof(int);
            case 'f': return typeof(float);
            case 's': return typeof(string);
        }
        throw new InvalidDataException("unknown column type '" + code + "'");
    }

    static object ReadValue(BinaryReader reader, char code)
    {
        switch (code)
        {
            case 'u': return reader.ReadUInt32();
            case 'i': return reader.ReadInt32();
            case 'f': return reader.ReadSingle();
            case 's': return reader.ReadString();
        }
        throw new InvalidDataException("unknown column type '" + code + "'");
    }
}
