/*
 * String helpers: emptiness and digit checks, number formatting with thousands separators or a
 * ten-thousand unit, NGUI color tagging, random names built from three lazily loaded name lists,
 * and quality names drawn from localized text entries.
 */
using System;
using LitJson;
using UnityEngine;


public static class StringUtils
{
	public const string Attribute_Percent_Key = "Percent";
	public const double Attribute_Percent_Value = 0.01;

	/// <summary>
	/// NGUI inline color tags in [rrggbb] form, for use with SetColor.
	/// </summary>
	public const string Color_Green = "[00ff00]";
	public const string Color_Black = "[000000]";
    public const string Color_Gray = "[393800]";

    public static bool isEmpty(this string value)
	{
		// Same result as string.IsNullOrEmpty; as an extension it can be called on a null
		// reference without throwing.
		return value == null || value == string.Empty;
	}



	public static string numberToThousands(long value)
	{
		// "N0" groups digits with the current culture's separator and drops decimals; e.g. 1234567
		// gives "1,234,567" under an English culture.
		return value.ToString("N0");
	}

    public static long thousandthToNumber(string value)
    {
        if (!string.IsNullOrEmpty(value))
        {
            // Accepts a sign, grouping separators and a decimal point, so "1,234" parses to 1234;
            // null or empty returns 0, and other malformed text throws.
            return long.Parse(value, System.Globalization.NumberStyles.AllowLeadingSign | System.Globalization.NumberStyles.AllowDecimalPoint | System.Globalization.NumberStyles.AllowThousands);
        }

        return 0;
    }
	/// <summary>
	/// 数字转换成万单位（最大为 百万）
	/// </summary>
	/// <param name="value"></param>
	/// <returns></returns>
	public static string numberToTenThousands(long value)
	{
		int maxValue = 1000000;
		int tenThousand = 10000;
		// Below one million the grouped number is shown. From one million up, the value is divided
		// by 10000 with truncation, e.g. 1234567 becomes 123, inserted into text entry "171".
		if (value < maxValue)
		{
			return numberToThousands(value);
		}
		else 
		{
			long num = value / tenThousand;
            return string.Format(CodeChineseHelper.instance.GetCfg("171").Text, num);
		}
	}

	public static string RandomName(eSex sex)
	{
		getNameList();
		string name;
		System.Random random=new System.Random();
		int index;
		// Random.Next's lower bound of 1 means index 0 of each list is never picked.
		index=random.Next(1,surName.Length);
		name=surName[index];
		if (sex == eSex.men)
		{
			//男
			index=random.Next(1,menName.Length);
			name+=menName[index];
		}else
		{
			//女
			index=random.Next(1,womenName.Length);
			name+=womenName[index];
		}
		return name;
	}
	private static string[] surName;
	private static string[] menName;
	private static string[] womenName;
	private static void getNameList()
	{
		// The lists load only once: surName serves as the loaded flag, and all three are filled
		// together.
		if (surName != null)
			return;
		TextAsset surNameAssets = AssetManager.Instance.LoadRes("Assets/Config/name/firstName.json", typeof(TextAsset)) as TextAsset;
		TextAsset menNameAssets = AssetManager.Instance.LoadRes("Assets/Config/name/secondName_1.json", typeof(TextAsset)) as TextAsset;
		TextAsset womenNameAssets = AssetManager.Instance.LoadRes("Assets/Config/name/secondName_0.json", typeof(TextAsset)) as TextAsset;
		// Each file holds names separated by '|'.
		surName=surNameAssets.text.Split('|');
		menName=menNameAssets.text.Split('|');
		womenName=womenNameAssets.text.Split('|');
	}

	/// <summary>
	/// 设置颜色 
	/// </summary>
	/// <param name="str">字符串</param>
	/// <param name="color">UIStringUtils.COLOR_GREEN </param>
	/// <returns></returns>
	public static string SetColor(string str, string color)
	{
		// "[-]" closes the color tag, so text after it returns to the previous color.
		return color + str + "[-]";
	}

	public static string GetQuality(int quality)
	{
		string qualityStr = string.Empty;
		// Values outside the five listed qualities return an empty string.
		switch ((eQualityType)quality)
		{
			case eQualityType.White:
                qualityStr = CodeChineseHelper.instance.GetCfg("49").Text;
				break;
			case eQualityType.Green:
                qualityStr = CodeChineseHelper.instance.GetCfg("50").Text;
				break;
			case eQualityType.Blue:
                qualityStr = CodeChineseHelper.instance.GetCfg("52").Text;
				break;
			case eQualityType.Purple:
                qualityStr = CodeChineseHelper.instance.GetCfg("55").Text;
				break;
			case eQualityType.Golden:
                qualityStr = CodeChineseHelper.instance.GetCfg("60").Text;
				break;
		}
		return qualityStr;
	}

	/// <summary>
	/// 是不是纯数字
	/// </summary>
	/// <param name="value"></param>
	/// <returns></returns>
	public static bool IsNumeric(string value)
	{
		if (isEmpty(value))
		{
			return false;
		}
		char[] chars = new char[value.Length];
		chars = value.ToCharArray();
		// Only ASCII digits pass; a sign, decimal point or whitespace makes the result false.
		for (int i = 0; i < chars.Length;i++) {
			if (chars[i] < '0' || chars[i] > '9') {
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// 是否是电话
	/// </summary>
	/// <param name="strInput"></param>
	/// <returns></returns>
	public static bool isTel(string strInput)
	{
		// The pattern isn't anchored, so any string containing such a group matches, e.g. "tel
		// 010-12345678 ext".
		return System.Text.RegularExpressions.Regex.IsMatch(strInput, @"\d{3}-\d{8}|\d{4}-\d{7}");
	}

	/// <summary> 
	/// 从一个字符串中提取出int数字 
	/// </summary> 
	/// <param name="str">字符串</param> 
	/// <returns></returns> 
	public static int GetNumberInt(string str)
	{
		int result = 0;
		if (str != null && str != string.Empty)
		{
			// 正则表达式剔除非数字字符（不包含小数点.） 
			str = System.Text.RegularExpressions.Regex.Replace(str, @"[^\d.\d]", "");
			// 如果是数字，则转换为int类型 
			if (System.Text.RegularExpressions.Regex.IsMatch(str, @"^[+-]?\d*[.]?\d*$"))
			{
				// A dotted result such as "1.5" passes the pattern but fails int.TryParse, which
				// leaves result at 0, as does a value beyond int range.
				int.TryParse(str, out result);
			}
		}
		return result;
	}
}
