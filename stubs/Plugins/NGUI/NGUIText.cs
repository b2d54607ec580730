// Stand-in for NGUI's NGUIText (the NGUI plug-in is not on this machine): the text measurer that labels set
// up (Prepare/finalSize/spacing) and the game reads glyph widths and printed sizes from. No font files are on
// this machine, so a glyph is as wide as the font size for full-width characters and half of it otherwise.
using UnityEngine;

public static class NGUIText
{
    public enum Alignment
    {
        Automatic,
        Left,
        Center,
        Right,
        Justified,
    }

    public static UIFont bitmapFont;
    public static int fontSize = 16;
    internal static float fontScale = 1f;
    public static Alignment alignment = Alignment.Left;
    public static float spacingX = 0f;
    public static float spacingY = 0f;
    internal static int maxLines = 0;
    internal static int rectWidth = 1000000;
    internal static int rectHeight = 1000000;
    public static bool encoding = true;

    public static int finalSize = 0;
    public static float finalSpacingX = 0f;
    public static float finalLineHeight = 0f;

    /// <summary>Applies the settings to the final values, as a label does before measuring.</summary>
    public static void Update()
    {
        finalSize = Mathf.RoundToInt(fontSize / Mathf.Max(fontScale, 0.0001f));
        finalSpacingX = spacingX * fontScale;
        finalLineHeight = (fontSize + spacingY) * fontScale;
    }

    /// <summary>Readies the glyphs of the text; the fixed metrics need no glyph data, so only the final size is made sure of.</summary>
    public static void Prepare(string text)
    {
        if (finalSize == 0) Update();
    }

    static bool IsFullWidth(int ch)
    {
        return (ch >= 0x1100 && ch <= 0x115F) || (ch >= 0x2E80 && ch <= 0xA4CF) || (ch >= 0xAC00 && ch <= 0xD7A3)
            || (ch >= 0xF900 && ch <= 0xFAFF) || (ch >= 0xFE30 && ch <= 0xFE4F) || (ch >= 0xFF00 && ch <= 0xFF60)
            || (ch >= 0xFFE0 && ch <= 0xFFE6);
    }

    /// <summary>The advance of one character at the final size.</summary>
    public static float GetGlyphWidth(int ch, int prev)
    {
        if (ch == '\n' || ch == '\r') return 0f;
        float size = finalSize > 0 ? finalSize : fontSize;
        return (IsFullWidth(ch) ? size : size * 0.5f) * fontScale;
    }

    static bool IsHex(char c)
    {
        return (c >= '0' && c <= '9') || (c >= 'a' && c <= 'f') || (c >= 'A' && c <= 'F');
    }

    /// <summary>
    /// When the text at index starts one of NGUI's markup symbols ([-], [b], [/b], [i], [u], [s], [c], [sub], [sup],
    /// their closing forms, [url=...], [/url], [RRGGBB], [RRGGBBAA]), moves index past it and returns true.
    /// </summary>
    public static bool ParseSymbol(string text, ref int index)
    {
        int length = text.Length;
        if (index + 3 > length || text[index] != '[') return false;
        if (text[index + 2] == ']')
        {
            if (text[index + 1] == '-') { index += 3; return true; }
            switch (text[index + 1])
            {
                case 'b': case 'i': case 'u': case 's': case 'c':
                    index += 3; return true;
            }
        }
        if (index + 4 <= length && text[index + 3] == ']' && text[index + 1] == '/')
        {
            switch (text[index + 2])
            {
                case 'b': case 'i': case 'u': case 's': case 'c':
                    index += 4; return true;
            }
        }
        if (index + 5 <= length && text[index + 4] == ']')
        {
            string sub = text.Substring(index + 1, 3);
            if (sub == "sub" || sub == "sup") { index += 5; return true; }
        }
        if (index + 6 <= length && text[index + 5] == ']')
        {
            string sub = text.Substring(index + 1, 4);
            if (sub == "/sub" || sub == "/sup" || sub == "/url") { index += 6; return true; }
        }
        if (index + 5 < length && text.Substring(index + 1, 4) == "url=")
        {
            int closing = text.IndexOf(']', index + 5);
            if (closing != -1) { index = closing + 1; return true; }
            index = length;
            return true;
        }
        if (index + 8 <= length && text[index + 7] == ']')
        {
            bool hex = true;
            for (int i = 1; i < 7; ++i) hex &= IsHex(text[index + i]);
            if (hex) { index += 8; return true; }
        }
        if (index + 10 <= length && text[index + 9] == ']')
        {
            bool hex = true;
            for (int i = 1; i < 9; ++i) hex &= IsHex(text[index + i]);
            if (hex) { index += 10; return true; }
        }
        return false;
    }

    /// <summary>The width of the longest line and the height of all lines of the text, markup left out.</summary>
    public static Vector2 CalculatePrintedSize(string text)
    {
        Vector2 v = Vector2.zero;
        if (string.IsNullOrEmpty(text)) return v;
        if (finalSize == 0) Update();
        float x = 0f, y = 0f, maxX = 0f;
        int prev = 0;
        for (int i = 0; i < text.Length; ++i)
        {
            char ch = text[i];
            if (ch == '\n')
            {
                if (x > maxX) maxX = x;
                x = 0f;
                y += finalLineHeight;
                prev = 0;
                continue;
            }
            if (ch < ' ') { prev = 0; continue; }
            if (encoding && ParseSymbol(text, ref i)) { --i; continue; }
            float w = GetGlyphWidth(ch, prev);
            if (w != 0f) x += w + finalSpacingX;
            prev = ch;
        }
        if (x > maxX) maxX = x;
        v.x = maxX > 0f ? maxX - finalSpacingX : 0f;
        v.y = y + finalLineHeight;
        return v;
    }

    /// <summary>Breaks the text into lines no wider than rectWidth, as a label shows it.</summary>
    internal static string WrapText(string text)
    {
        if (string.IsNullOrEmpty(text)) return text;
        if (finalSize == 0) Update();
        System.Text.StringBuilder sb = new System.Text.StringBuilder();
        float x = 0f;
        int lines = 1;
        for (int i = 0; i < text.Length; ++i)
        {
            char ch = text[i];
            if (ch == '\n')
            {
                if (maxLines > 0 && lines == maxLines) break;
                sb.Append(ch); x = 0f; ++lines;
                continue;
            }
            int start = i;
            if (encoding && ParseSymbol(text, ref i)) { sb.Append(text, start, i - start); --i; continue; }
            float w = GetGlyphWidth(ch, 0) + finalSpacingX;
            if (x > 0f && x + w - finalSpacingX > rectWidth)
            {
                if (maxLines > 0 && lines == maxLines) break;
                sb.Append('\n'); x = 0f; ++lines;
            }
            sb.Append(ch);
            x += w;
        }
        return sb.ToString();
    }
}
