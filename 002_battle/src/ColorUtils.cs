/*
 * Builds Unity colors from 0–255 channel values or from a hex text of the form RRGGBB, read two
 * digits per channel. Any pair that fails to parse as hex leaves that channel at 0.
 */
using UnityEngine;

public class ColorUtils {

    public static Color RGBToColor(int r, int g, int b)
    {
        // Each channel is divided by 255 into Unity's 0–1 range, so (255, 128, 0) gives about (1,
        // 0.502, 0) with alpha 1.
        return new Color((float)(r / 255f), (float)(g / 255f), (float)(b / 255f));
    }

    public static Color RGBStrColor(string rgbStr)
    {
        int r = 0, g = 0, b = 0;
        if (string.IsNullOrEmpty(rgbStr))
        {
            // Null or empty text gives opaque black.
            return new Color(r, g, b);
        }
        int len = rgbStr.Length;
        int tempInt;
        string tempStr = rgbStr;
        string leftStr = rgbStr;
        if(leftStr.Length >= 2)
        {
            tempStr = leftStr.Substring(0, 2);
            leftStr = leftStr.Substring(2, leftStr.Length - 2);
        }
        // Traced for "FF8000": r = 0xFF = 255 and leftStr becomes "8000". Next g = 0x80 = 128 and
        // leftStr becomes "00". Last b = 0.
        if (int.TryParse(tempStr, System.Globalization.NumberStyles.AllowHexSpecifier, null, out tempInt))
        {
            r = tempInt;
        }
        if (leftStr.Length >= 2)
        {
            tempStr = leftStr.Substring(0, 2);
            leftStr = leftStr.Substring(2, leftStr.Length - 2);
        }
        if (int.TryParse(tempStr, System.Globalization.NumberStyles.AllowHexSpecifier, null, out tempInt))
        {
            g = tempInt;
        }
        if (leftStr.Length >= 2)
        {
            tempStr = leftStr.Substring(0, 2);
            leftStr = leftStr.Substring(2, leftStr.Length - 2);
        }
        if (int.TryParse(tempStr, System.Globalization.NumberStyles.AllowHexSpecifier, null, out tempInt))
        {
            b = tempInt;
        }
        return RGBToColor(r, g, b);
    }
 }
