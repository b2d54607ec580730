/*
 * A lazily created singleton whose one method rewrites a header line. Each field that mentions
 * RefEnum is replaced by the type name after cs:, or by string when there is no cs:. Lines without
 * RefEnum come back unchanged.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using LumenWorks.Framework.IO.Csv;
using System.Text;

public class CsvMgr
{
    private static CsvMgr m_Instance = null;

    public static CsvMgr Instance
    {
        get
        {
            if (m_Instance == null)
            {
                m_Instance = new CsvMgr();
            }
            return m_Instance;
        }
    }

    /// <summary>
    /// 解决bug 路径中如果带有[RefEnum(cs:E_Equip_Quality)是类似这个的格式]
    /// </summary>
    /// <param name="line"></param>
    /// <returns></returns>
    public string DealWithEnumType(string line)
    {
        if (line.Contains("RefEnum"))
        {
            StringBuilder sb = new StringBuilder();
            // Quoted lines are split on the quote character and the pieces rejoined with nothing
            // between them, so the quotes vanish while commas outside them stay in their pieces;
            // int,"RefEnum(cs:Q)",string becomes int,Q,string.
            if (line.Contains("\""))
            {
                string[] array = line.Split('"');
                foreach (string a in array)
                {
                    string s = a;
                    if (s.Contains("RefEnum"))
                    {
                        if (s.Contains("cs:"))
                        {
                            // Splitting on comma, colon and both parentheses isolates the name:
                            // RefEnum(cs:E_Equip_Quality) yields RefEnum, cs, E_Equip_Quality and
                            // an empty token, and the token after cs is kept.
                            string[] tokens = s.Split(new char[] { ',', ':', '(', ')' });
                            for (int i = 0; i < tokens.Length; i++)
                            {
                                string token = tokens[i];
                                if (token.Equals("cs"))
                                {
                                    s = tokens[i + 1];
                                    break;
                                }
                            }
                        }
                        else
                        {
                            s = "string";
                        }
                    }
                    sb.Append(s);
                }
            }
            else
            {
                // Unquoted lines are split on commas and rejoined with a comma after each field.
                string[] array = line.Split(',');
                foreach (string a in array)
                {
                    string s = a;
                    if (s.Contains("RefEnum"))
                    {
                        if (s.Contains("cs:"))
                        {
                            string[] tokens = s.Split(new char[] { ',', ':', '(', ')' });
                            for (int i = 0; i < tokens.Length; i++)
                            {
                                string token = tokens[i];
                                if (token.Equals("cs"))
                                {
                                    s = tokens[i + 1];
                                    break;
                                }
                            }
                        }

                        else
                        {
                            s = "string";
                        }
                    }
                    sb.Append(s);
                    sb.Append(",");
                }
                // Drops the comma appended after the last field.
                sb.Remove(sb.Length - 1, 1);
            }
            return sb.ToString();
        }
        return line;
    } 
}
